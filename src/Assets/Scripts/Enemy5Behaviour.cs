/*
 * Static hazard that reports player contact with its own tag while the game is not paused.
 */
using UnityEngine;

public class Enemy5Behaviour : MonoBehaviour {

	PlayerController	pp;

	void Update () {

		if(!pp) {
			pp = GameObject.FindGameObjectsWithTag("Player")[0].GetComponent<PlayerController>();
		}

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
