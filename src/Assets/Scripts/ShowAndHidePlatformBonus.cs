/*
 * Shows "+score" at a point, then destroys its object once more than one second has passed;
 * without Init, hideTime stays 0 and it goes on the first Update after time 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowAndHidePlatformBonus : MonoBehaviour {
	private const float SHOW_TIME = 1f;
	private float hideTime;

	public void Init(Vector3 pos, int score) {
		transform.position = pos;
		GetComponent<Text>().text = "+" + score;
		hideTime = Time.time + SHOW_TIME;
	}

	void Update () {
		if(Time.time > hideTime) {
			Destroy(this.gameObject);
		}
	}
}
