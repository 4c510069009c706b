/*
 * On start, aligns this object's x position with the main camera's.
 */
using UnityEngine;

public class SetGameNameX : MonoBehaviour {

	void Start () {
		transform.position = new Vector3(Camera.main.transform.position.x,transform.position.y,transform.position.z);
	}
}
