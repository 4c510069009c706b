/*
 * When the application goes to the background and the game isn't already paused, it pauses the
 * game and spawns the "PauseText" prefab from Resources. pauseHideButton later removes that
 * overlay through MenuPauseScript.
 */
using UnityEngine;

public class MainMenuPause : MonoBehaviour {
	
	GameObject		pausedAnimation;
	RectTransform 	rectTransform;
	bool			isHided;

	public void OnApplicationPause(bool pauseStatus) {
		// Records the background state on every call, even when the game is already paused and
		// nothing else happens.
		isHided = pauseStatus;
		if(!GameState.getPaused()) {
			if(pauseStatus) {
				if(pausedAnimation != null) {
					// Only one pause overlay exists at a time; an older one is destroyed first.
					Destroy(pausedAnimation);
				}
				GameState.setPaused(true);
				Object pause = Resources.Load("PauseText");
				pausedAnimation = Instantiate(pause) as GameObject;
			}
		}
	}
	
	public void pauseHideButton() {
		if(pausedAnimation != null) {
			MenuPauseScript	mps = pausedAnimation.GetComponent<MenuPauseScript>();
			mps.beginPauseAnimation();
		}
	}
	
	public bool getIsHided() {
		return isHided;
	}
}
