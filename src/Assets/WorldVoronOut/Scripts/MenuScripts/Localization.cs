/*
 * On start, sets the Text's string and font: str_ with Font_Rus for Russian, str_2 with Font_Ch
 * for any Chinese variant, otherwise leaves both.
 */
using UnityEngine;
using UnityEngine.UI;

public class Localization : MonoBehaviour {
	public string str_, str_2;
	// Use this for initialization
	void Start () {
		Text t = GetComponent<Text>();
		string systemLang = Application.systemLanguage.ToString();
		if(systemLang == "Russian"){
		t.text = str_;
		t.font = Resources.Load<Font>("Font_Rus");
		} else if(systemLang.StartsWith("Chinese")){
		t.text = str_2;
		t.font = Resources.Load<Font>("Font_Ch");
		}
	}
}
