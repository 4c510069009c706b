/*
 * A collectible pulled toward the player after getBonus is called. Each physics step it moves part
 * of the way to a point offset from the player and shrinks, then it deactivates once close enough.
 * resetBonusToPlace clears that state so the object can be reused.
 */
using UnityEngine;

public class BonusBehaviour : MonoBehaviour {

	CircleCollider2D				cir;
	Animator						anim;
	/// <summary>
	/// These statics are shared by every bonus, so the tag lookups run only while they are unset.
	/// </summary>
	static PlayerController			pc;
	static 	Transform				pcTransform;
	Transform						myTransform;
	Rigidbody2D						rb;
	static GameScreenMenuController	gameScreenMenuController;
	/// <summary>
	/// This offset is in the player's local space, so the target follows the player's rotation.
	/// </summary>
	Vector2							dis = new Vector2(0.2f,0);
	
	Vector2							pos;
	float							k;
	Vector3							sc;
	bool							isHide;
	bool							isContacted;

	void Awake () {

		myTransform = transform;
		cir = GetComponent<CircleCollider2D>();

		anim = GetComponent<Animator>();

		rb = GetComponent<Rigidbody2D>();

		if(!gameScreenMenuController) {
			gameScreenMenuController = GameObject.FindGameObjectWithTag("Menu").GetComponent<GameScreenMenuController>();
		}

		if(!pc) {
			pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
			pcTransform = pc.transform;
		}
	}

	void FixedUpdate () {
		if(isContacted && !isHide) {
			if(!pc) {
				pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
				pcTransform = pc.transform;
			}

			float l = (rb.position - (Vector2)pcTransform.TransformPoint(dis)).magnitude;

			if(!isHide && l < 0.1f) {
				isHide = true;
				gameObject.SetActive(false);
			} else {
				
				// k grows by 0.02 each step, e.g. k=0.2 after ten steps: scale 0.8 and a 20% move
				// of the remaining gap.
				k += 0.02f;
				
				float s = 1 - k;
				sc.Set(s,s, 1);
				myTransform.localScale = sc;
				
				pos = ((Vector2)pcTransform.TransformPoint(dis) - rb.position) * k;
				rb.position += pos;
			}
		}
	}
	
	public void resetBonusToPlace() {
		sc.Set(1,1, 1);
		myTransform.localScale = sc;
		cir.enabled = true;
		if(anim) {
			// A random start time keeps reused bonuses out of sync.
			anim.Play(0, 0, Random.Range(0F, 1F));
		}
		isContacted = false;
		isHide = false;
		k = 0;
	}
	
	public void getBonus() {
		// LiveStar bonuses skip the menu indicator.
		if(!tag.Equals("LiveStar")) {
			gameScreenMenuController.idicatorGetBonus();
		}
		// Turning the collider off prevents a second pickup while the bonus is flying to the
		// player.
		cir.enabled = false;
		isContacted = true;
	}
}
