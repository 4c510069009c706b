/*
 * Spinning hazard: it turns at 200.5 degrees per second while its CircleCollider2D is enabled and
 * stops when the collider is disabled. Player contact outside pause is reported with the parent's
 * tag.
 */
using UnityEngine;

public class Enemy3Behaviour : MonoBehaviour {

	Rigidbody2D				myRigidbody2D;
	CircleCollider2D 		circle;
	PlayerController		pp;

	void Start () {
	
		myRigidbody2D = GetComponent<Rigidbody2D>();
		
		myRigidbody2D.angularVelocity = 200.5f;
		circle = GetComponent<CircleCollider2D>();
	}
	
	void Update (){
		
		// Reapplied every frame so that the spin follows the collider's enabled state, whoever
		// toggles it.
		if(circle.enabled) {
			myRigidbody2D.angularVelocity = 200.5f;
		} else {
			myRigidbody2D.angularVelocity = 0;
		}
	}
	
	void OnCollisionEnter2D (Collision2D coll_) {

		if(coll_.collider.CompareTag("Player")) {
			if(!GameState.getPaused()){
				if(!pp) {
					pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
				}
				if(pp){
					pp.PlayerDeathFromEnemys(transform.parent.tag);
				}
			}
		}
	}
}
