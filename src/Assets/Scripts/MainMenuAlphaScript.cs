/*
 * Main menu fade controller. alphaOn(true) fades the menu in at 0.05 alpha per frame, about 20
 * frames, and then enables its buttons, unpauses and marks the main menu state. alphaOn(false)
 * starts the game at once: it unpauses, starts the player, shows and fades in the HUD canvas and
 * resets fuel. After that it fades the menu out and deactivates the buttons array. Start resolves
 * every child by name and must run before alphaOn, because alphaOn uses the HUD canvas and the
 * indicator.
 */
using UnityEngine;

public class MainMenuAlphaScript : MonoBehaviour {

	public GameObject[]					buttons;
	GameObject							MainMenuCanvasGO;
	CanvasGroup 						canvasGroup;
	bool 								isChangeAlpha;
	bool 								isAlphaOn;
	float 								step = 0.05f;
	Canvas_								screenComponentsCanvas_;
	PlayerController					plCon;
	Indicator							indicator;
	GameObject							AboutGO;
	GameObject							SoundGO;
	GameObject							ADSGO;
	GameObject							GCGO;
	UnityEngine.UI.Button				AboutButton;
	UnityEngine.UI.Button				SoundButton;
	UnityEngine.UI.Button				ADSButton;
	UnityEngine.UI.Button				GameCrnterButton;

	/// <summary>
	/// The Game Center button is never toggled here, and the ADS button is optional because its
	/// image may be absent.
	/// </summary>
	void manageButtonsOn(bool fl_) {
		AboutButton.interactable		= fl_;
		SoundButton.interactable		= fl_;
		if(ADSButton) {
			ADSButton.interactable	= fl_;
		}
	}

	public void alphaOn(bool flag_) {

		if(!plCon) {
			plCon = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		}
		if(!flag_) {
			GameState.setPaused(false);
			GameState.setMainMenu(false);
			plCon.StartGame();
			screenComponentsCanvas_.gameObject.SetActive(true);
			screenComponentsCanvas_.alphaOn(true);
			indicator.resetFuel();
		}
		canvasGroup.interactable = flag_;
		isAlphaOn 		= flag_;
		isChangeAlpha 	= true;
		// Buttons stay non-interactive during any fade; for fade-in they are re-enabled only when
		// alpha reaches 1. The buttons array is activated so it shows while fading.
		manageButtonsOn(false);
		for (int i = 0; i < buttons.Length; i++) {
			buttons[i].SetActive(true);
		}
	}
	
	void Start () {
		MainMenuCanvasGO 			= 		transform.FindChild("MainMenuCanvas").gameObject;
		AboutGO 					= 		MainMenuCanvasGO.transform.FindChild("AboutImage").GetChild(0).gameObject;
		SoundGO						= 		MainMenuCanvasGO.transform.FindChild("SoundImage").GetChild(0).GetChild(0).gameObject;
		// ADSImage may not exist, so ADSGO and ADSButton can stay null.
		Transform h = MainMenuCanvasGO.transform.FindChild("ADSImage");
		if(h) {
			ADSGO 					= 		h.GetChild(0).gameObject;
		}
		GCGO  						= 		MainMenuCanvasGO.transform.FindChild("GameCenterImage").GetChild(1).gameObject;
		screenComponentsCanvas_  	= 		transform.FindChild("ScreenComponentsCanvas_").GetComponent<Canvas_>();
		canvasGroup 				= 		MainMenuCanvasGO.GetComponent("CanvasGroup") as UnityEngine.CanvasGroup;
		AboutButton 				= 		AboutGO.GetComponent<UnityEngine.UI.Button>();
		SoundButton 				= 		SoundGO.GetComponent<UnityEngine.UI.Button>();
		if(ADSGO) {
			ADSButton				= 		ADSGO.GetComponent<UnityEngine.UI.Button>();
		}
		GameCrnterButton			= 		GCGO.GetComponent<UnityEngine.UI.Button>();
		GameOverAlpha go 			=		transform.FindChild("GameOverMenuCanvas").GetComponent<GameOverAlpha>();
		// Inst_1 is called on the game over menu during this Start.
		go.Inst_1();
		indicator 					=		screenComponentsCanvas_.transform.FindChild("Indicator").GetComponent<Indicator>();
	}
	
	void Update () {
		
		// On Android, the back key, which Unity maps to Escape, quits the application.
		if(Application.platform == RuntimePlatform.Android) {
			if(Input.GetKey(KeyCode.Escape)) {
				Application.Quit();
			}
		}
		
		
		if(isChangeAlpha) {
			if(isAlphaOn) {
				canvasGroup.alpha += step;
				if(canvasGroup.alpha >= 1) {
					canvasGroup.alpha = 1;
					isChangeAlpha = false;
					manageButtonsOn(true);
					GameState.setPaused(false);
					GameState.setMainMenu(true);
					 
				}
			} else {
				canvasGroup.alpha -= step;
				// The extra buttons are deactivated only once the fade-out completes.
				if(canvasGroup.alpha <= 0) {
					for (int i = 0; i < buttons.Length; i++) {
						buttons[i].SetActive(false);
					}
					canvasGroup.alpha = 0;
					isChangeAlpha = false;
				}
			}
		}
	}
}
