/*
 * Landing on this thorn circle calls ThornEnemyHeadLanding on the player, with no pause check.
 */
using UnityEngine;

public class EnemyThorCircle : MonoBehaviour {
	
	PlayerController pc;

	void OnCollisionEnter2D (Collision2D coll_) {
		
		if(coll_.transform.CompareTag("Player")) {
			if(!pc) {
				pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
			}
			pc.ThornEnemyHeadLanding();
		}
	}
}
