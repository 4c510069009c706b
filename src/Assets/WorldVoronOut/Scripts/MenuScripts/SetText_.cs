/*
 * Writes a string to the Text on its object, fetched on first use and cached.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetText_ : MonoBehaviour {
	private Text text_;

	public void setText(string text_s){
		if(!text_) text_ = GetComponent<Text>();
		text_.text = text_s;
	}
}
