/*
 * Flicker effect: every 0.07 to 0.1 seconds it hides the shown object from go and shows a random
 * one at a random z rotation.
 */
using UnityEngine;

public class Enemy5AnimatorDisplacement : MonoBehaviour {

	public GameObject[] 			go;
	int 							active;
	Vector3							an;
	/// <summary>
	/// Starting below zero makes the first Update swap at once; the same index can be picked twice
	/// in a row.
	/// </summary>
	float							time = -1;

	void Start () {
	}
	
	void Update () {
		
		if(time < 0) {
			int i = Random.Range (0,go.Length);
			go[active].SetActive(false);
			active = i;
			an.z = Random.Range(0f,360f);
			go[i].transform.eulerAngles = an;
			go[i].SetActive(true);
			time = Random.Range(0.07f,0.1f);
		} else {
			time -= Time.deltaTime;
		}
		
	}
}
