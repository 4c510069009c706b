/*
 * When the system language name starts with Chinese, swaps the image sprite to spr and removes the
 * Animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameNameLocalization : MonoBehaviour {
	public Sprite spr;
	// Use this for initialization
	void Start () {
		string systemLang = Application.systemLanguage.ToString();
		if(systemLang.StartsWith("Chinese")){
			GetComponent<Image>().sprite = spr;
			Destroy(GetComponent<Animator>());
		}
	}
}
