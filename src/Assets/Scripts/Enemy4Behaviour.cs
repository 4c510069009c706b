/*
 * Rotating, animated hazard. It forces its angular velocity to the inspector value angVel every
 * frame, and it reports player contact outside pause with its own tag rather than a parent's.
 */
using UnityEngine;

public class Enemy4Behaviour : MonoBehaviour {
	
	Rigidbody2D				myRigidbody2D;
	PlayerController		pp;
	public float				angVel;
	Animator 				anim;
	
	void Start () {
		
		myRigidbody2D = GetComponent<Rigidbody2D>();
		anim = GetComponent<Animator>();
		// Starting "Lights" at a random normalized time keeps several copies from flashing in
		// sync.
		anim.Play("Lights",0, Random.Range(0f,1f));
	}
	
	void Update () {

		if(!pp) {
			pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
		}
		myRigidbody2D.angularVelocity = angVel;
	}
	
	void OnCollisionEnter2D (Collision2D coll_) {
		
		if(coll_.collider.CompareTag("Player")) {
			if(!GameState.getPaused()) {
				if(!pp) {
					pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
				}
				if(pp){
					pp.PlayerDeathFromEnemys(tag);
				}
			}
		}
	}
}
