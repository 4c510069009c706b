/*
 * Trigger-based hazard that kills the player on entry, with no pause check.
 */
using UnityEngine;

public class Enemy7Behawiour : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D coll_) {
		if(coll_.CompareTag("Player")) {
			coll_.GetComponent<PlayerController>().PlayerDeathFromEnemys(tag);
		}
	}
}
