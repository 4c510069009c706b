/*
 * Switches its object's collider off with stop and back on with start.
 */
using UnityEngine;

public class E1_K : MonoBehaviour {
	public void stop(){
		GetComponent<Collider2D>().enabled = false;
	}

	public void start(){
		GetComponent<Collider2D>().enabled = true;
	}
}
