/*
 * Puts a string into the Text below it and destroys its own object on offLine.
 */
using UnityEngine;
using UnityEngine.UI;

public class RedLineBehaviour : MonoBehaviour {
	public void lenText(string text_){
		GetComponentInChildren<Text>().text = text_;
	}

	public void offLine(){
		Destroy(this.gameObject);
	}
}
