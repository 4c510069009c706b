/*
 * On a Russian system language, widens the RectTransform to rusWidth and collapses both horizontal
 * anchors to minMaxAnchor.
 */
using UnityEngine;

public class Buttonlocalization : MonoBehaviour {
	  private RectTransform rt;
	public float minMaxAnchor;
	public float rusWidth = 200f;
	// Use this for initialization
	void Start () {
		string systemLang = Application.systemLanguage.ToString();

		if(systemLang == "Russian"){
		rt = GetComponent<RectTransform>();
		rt.sizeDelta = new Vector2(rusWidth, rt.sizeDelta.y);
		
		rt.anchorMax = new Vector2(minMaxAnchor, rt.anchorMax.y);
		
		// The position saved here is restored after anchorMin changes, so the button keeps its
		// place on screen.
		Vector2 pos = rt.position;
	
		rt.anchorMin = new Vector2(minMaxAnchor, rt.anchorMin.y);
		rt.position = pos;
		}
	}
	

}
