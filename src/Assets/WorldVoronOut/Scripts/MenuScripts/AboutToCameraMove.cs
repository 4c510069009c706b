using UnityEngine;

public class AboutToCameraMove : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		       transform.position = new Vector3(Camera.main.GetComponent<Camera>().transform.position.x, transform.position.y, 0);
	}
}
