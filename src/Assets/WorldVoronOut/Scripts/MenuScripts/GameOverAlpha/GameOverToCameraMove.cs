/*
 * Each LateUpdate copies the main camera's x onto this object, keeping its own y and forcing z to
 * 0.
 */
using UnityEngine;

public class GameOverToCameraMove : MonoBehaviour {
	
	private Transform myTransform;
	private Transform camTr;

	void Start () {
		myTransform = transform;
		camTr = Camera.main.GetComponent<Camera>().transform;
	}

	void LateUpdate () {
		myTransform.position = new Vector3(camTr.position.x, myTransform.position.y, 0);
	}
}
