/*
 * Fades a CanvasGroup in or out, one step of 0.05 alpha per frame, after alphaOn starts it. A full
 * fade takes 20 frames. A fade out that reaches 0 also deactivates the object, which ends its
 * Update calls.
 */
using UnityEngine;

public class Canvas_ : MonoBehaviour {
	CanvasGroup 						canvasGroup;
	bool 								isChangeAlpha;
	bool 								isAlphaOn;
	float 								step = 0.05f;

	public void alphaOn(bool flag_) {
		// The group is fetched here rather than in Update because Update touches it only while
		// isChangeAlpha is set, and only this method sets that flag.
		if(!canvasGroup) {
			canvasGroup = GetComponent<CanvasGroup>();
		}
		isAlphaOn 		= flag_;
		isChangeAlpha 	= true;
	}

	void Update () {
		if(isChangeAlpha) {
			if(isAlphaOn) {
				canvasGroup.alpha += step;
				if(canvasGroup.alpha >= 1) {
					canvasGroup.alpha = 1;
					isChangeAlpha = false;
				}
			} else {
				canvasGroup.alpha -= step;
				if(canvasGroup.alpha <= 0) {
					canvasGroup.alpha = 0;
					isChangeAlpha = false;
					gameObject.SetActive(false);
				}
			}
		}
	}
}
