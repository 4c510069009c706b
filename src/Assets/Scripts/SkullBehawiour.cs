/*
 * Collectible skull. It fades in over about 20 frames while drifting up 0.01 per fixed step. Once
 * opaque it flies 0.2 units per fixed step towards one unit left of the target set by
 * setMovePoint. On arrival it awards one point, sets "isOn" on the target's animator and destroys
 * itself.
 */
using UnityEngine;

public class SkullBehawiour : MonoBehaviour {
	
	Transform				myTransform;
	SpriteRenderer			mySpriteRenderer;
	Color					color;
	/// <summary>
	/// Static, so all skulls share the animator taken from the first setMovePoint call.
	/// </summary>
	static private Animator		rectAnimator;
	PlayerController		pc;
	Transform				pointForMove;
	bool					isMove;
	Vector3					vrem = new Vector3(1,0);

	public void setMovePoint(UnityEngine.RectTransform p_) {
		pointForMove = p_.transform;
		if(!rectAnimator) {
			rectAnimator = p_.GetComponent<UnityEngine.Animator>();
		}
	}

	void Start () {
		myTransform = transform;
		mySpriteRenderer = GetComponent<SpriteRenderer>();
		
		color = mySpriteRenderer.color;
		color.a = 0;
		mySpriteRenderer.color = color;
	}

	void Update () {

		if(color.a < 1) {
			color.a += 0.05f;
			mySpriteRenderer.color = color;
			if(color.a >= 1) {
				color.a = 1;
				mySpriteRenderer.color = color;
				isMove = true;
			}
		}

	}
	
	void FixedUpdate () {
		

		// Without a move point the skull keeps drifting upward forever.
		if(isMove && pointForMove) {
			Vector3 f = pointForMove.position - vrem - myTransform.position;
			// A squared distance under 0.5 means within about 0.71 units, well above the 0.2 step,
			// so the skull can't overshoot forever.
			if(f.sqrMagnitude < 0.5f) {
				if(!pc) {
					pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
				}
				pc.AddAdditionalPoints(1);
				rectAnimator.SetBool("isOn", true);
				Destroy(this.gameObject);
			} else {
				Vector3 posVector = myTransform.position + f.normalized * 0.2f;
				myTransform.position = posVector;
			}
		} else {
			Vector3 p = myTransform.position;
			p.y += 0.01f;
			myTransform.position = p;
		}
	}
}
