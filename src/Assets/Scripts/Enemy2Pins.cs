/*
 * Rocking hazard that kills the player on contact. While its parent is tagged "EnemyBigThorn" and
 * has a child count other than 2, it swings back and forth between 0 and -40 degrees through its
 * Rigidbody2D. Any contact with the player while the game is not paused is reported with the
 * parent's tag.
 */
using UnityEngine;



public class Enemy2Pins : MonoBehaviour {

	Rigidbody2D				myRigidbody2D;
	float					an;
	float					step;
	string					tt;
	PlayerController 		pp;
	bool					isRotate;

	void Start () {

		isRotate = true;
		step = 0.6f;
		myRigidbody2D = GetComponent<Rigidbody2D>();
		// Random start angle and random starting direction, so that neighbouring pins swing out of
		// step.
		an = Random.Range(0,-40);
		if(Random.Range(0,-40) % 2 == 0 ) {
			step *= -1;
		}
		tt = transform.parent.tag;
		// With exactly two children under the parent, this pin stays still.
		if(transform.parent.childCount == 2) {
			isRotate = false;
		}
		
	}

	void Update () {

		if(isRotate) {
			
			if(tt.Equals("EnemyBigThorn")) {
				
				if(!pp) {
					pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
				}
				// The angle moves 0.6 per frame and turns back at the limits; for example, with an
				// at -0.3 and step at 0.6, a would be 0.3, so step flips to -0.6 and a becomes
				// -0.9.
				float a	= an + step;
				if(a > 0 || a < - 40) {
					step *= -1;
					a = an + step;
				}
				an = a;

				myRigidbody2D.MoveRotation(an);
			}
		}
	}
	
	void OnCollisionEnter2D (Collision2D coll_) {

		if(coll_.collider.CompareTag("Player")) {
			if(!GameState.getPaused()) {
				if(!pp) {
					pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
				}
				if(pp) {
					pp.PlayerDeathFromEnemys(transform.parent.tag);
				}
			}
		}
	}



}
