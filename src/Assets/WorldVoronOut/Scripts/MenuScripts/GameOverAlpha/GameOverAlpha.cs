/*
 * Runs the game-over overlay. alphaOn(true) fills the score labels, pauses the game and zeroes
 * both canvas groups; LateUpdate then fades this overlay in by step per frame while fading the
 * gameplay buttons group the opposite way. The replay and home buttons call alphaOn(false) with a
 * flag. The fade-out calls PlayerController.PlayAgain partway through. Once alpha drops below
 * zero, it deactivates the overlay and either hands over to MainMenuAlphaScript or leaves another
 * fade-in pending. Awake, OnEnable and Start_ find sibling objects by name under the parent, so
 * they depend on that hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverAlpha : MonoBehaviour {

	//more scripts
	//----------------------
	private Canvas_ screenComponentsCanvas_;
	private GameCenter GC;
	private Button replayB;
	private Button homeB;
	private GameObject bubbleButton;
	private Indicator indicator;
	//----------------------
	
private CanvasGroup buttonsGroup;
private PlayerController playerController;
public Text score;
public Text bestScore;
	//opacity func vars
	//----------------------

	private float step = 0.04f;
	private float alpha;
	private bool isChangeAlpha = false;
	private bool isAlphaOn = false;
	private CanvasGroup canvasGroup;
	//----------------------

	//flip func vars
	//----------------------

	private Image im;
	private Sprite spr;
	//---------------------

	//global timer
	//---------------------
	private TimerCounterInTimerMode timerCounterInTimerMode;
	//---------------------

	//replay gameOverAlpha
	private GameOverAnimateTable goAT;
	private GameScreenMenuController gameScreenMenuController;
	private bool isReplayGameOverAlphaOn = false;
	private bool isHideByHomeButton = false;
	private IAD iad;
	public WorldEmulation myWorldEmulation;
	private bool isReset = false;
	/// <summary>
	/// This must be called for the score labels to update, because alphaOn skips them while GC is
	/// unset.
	/// </summary>
	public void Inst_1(){
		GC = transform.parent.GetComponentInChildren<GameCenter>();
	}
	/// <summary>
	/// Unity runs Awake before OnEnable, so the lookups run twice on first activation. Start_
	/// inside Awake sets replayB and homeB before they are used here.
	/// </summary>
	void OnEnable(){
		Awake();
		replayB.interactable = true;
		homeB.interactable = true;
	}
	void Awake () {
		Start_();
		buttonsGroup = transform.parent.FindChild("ScreenComponentsCanvas_").
			GetComponent("CanvasGroup") as CanvasGroup;
		canvasGroup = GetComponent("CanvasGroup") as CanvasGroup;
		screenComponentsCanvas_ = transform.parent.FindChild("ScreenComponentsCanvas_").GetComponent<Canvas_>();
		indicator = buttonsGroup.transform.FindChild("Indicator").GetComponent<Indicator>();
	}

	//main func opac
	public void alphaOn(bool flag_){
		if(flag_){
			if(GC){
				if(!playerController) playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
				if(playerController.GetCurrentSessionPoints() > GC.showBF()){
				GC.saveScoreFree(playerController.GetCurrentSessionPoints());
				}
				score.text = playerController.GetCurrentSessionPoints().ToString();
				bestScore.text = GC.showBF().ToString();
			}
			alpha = 0;
			// These are resolved on the first alphaOn(true). replayGameOverAlphaOn needs iad from
			// here, so a fade-in must come before it.
			if(im == null){
				Transform go =  this.transform.FindChild("GameOverScoreTable");
				im = go.GetComponent<Image>();
				spr = im.sprite;
				goAT = go.GetComponent<GameOverAnimateTable>();
				iad = transform.parent.GetComponent<IAD>();
			}
			im.sprite = spr;
			goAT.call();
			this.gameObject.active = true;
			canvasGroup.alpha = 0;
			GameState.setPaused(true);
			buttonsGroup.alpha = 0;
		}
		isAlphaOn = flag_;
		isChangeAlpha = true;
	}
	void Start () {
		Start_();
	}
	void Start_(){
		timerCounterInTimerMode = transform.parent.FindChild("ScreenComponentsCanvas_").FindChild("TimeText_").GetComponent<TimerCounterInTimerMode>();
		gameScreenMenuController = transform.parent.GetComponent<GameScreenMenuController>();
		bubbleButton = transform.parent.FindChild("ScreenComponentsCanvas_").FindChild("BalloonButton_").gameObject;
		replayB = transform.FindChild("Replay_button").GetComponent<Button>();
		homeB = transform.FindChild("Home_button").GetComponent<Button>();
	}
	public void replayGameOverAlphaOn(){
		isReplayGameOverAlphaOn = true;
		alphaOn(false);
		GameState.setPaused(false);
		replayB.interactable = false;
		homeB.interactable = false;
		iad.doNotShowBigAd();
	}
	public void hideByHomeButton(){
		isHideByHomeButton = true;
		alphaOn(false);
		GameState.setMainMenu(true);
		replayB.interactable = false;
		homeB.interactable = false;
	}
	// Update is called once per frame
	void LateUpdate () {
	if(isChangeAlpha){
			if(isAlphaOn){
				// Only the first frame of a fade-in sees exactly 0, so the ad calls and the
				// indicator reset run once per fade-in.
				if(alpha == 0){
					iad.destroyBanner();
					iad.showBigAd();
					bubbleButton.SetActive(false);
					indicator.gameObject.SetActive(false);
					indicator.resetFuel();
					indicator.gameObject.SetActive(true);
				}
				alpha += step;
				if(alpha > 1){
					alpha = 1;
					isChangeAlpha = false;
				}
			} else {
				alpha -= step;
				// The threshold is 0.48 (12 × 0.04); fading from 1, it is crossed after 13 or 14
				// frames. isReset limits the restart to one per fade-out.
				if(alpha < step*12 && !isReset){
					GameObject pl = GameObject.FindGameObjectWithTag("Player");
					if(pl) pl.GetComponent<PlayerController>().PlayAgain();
					// hideByHomeButton sets the main-menu flag before fading, so only the replay
					// path restarts the world here.
					if(!GameState.isMainMenu()){
						myWorldEmulation.startGame();
					}
						isReset = true;
				}
				if(alpha < 0){
				if(isHideByHomeButton){
					screenComponentsCanvas_.alphaOn(false);
				}
					goAT.unCall();
					alpha = 0;
					isChangeAlpha = false;
					this.gameObject.active = false;
					if(isHideByHomeButton){
						isHideByHomeButton = false;
						this.gameObject.active = false;
						transform.parent.gameObject.GetComponent<MainMenuAlphaScript>().alphaOn(true);
						// Alpha is reset to 1 after isHideByHomeButton is cleared, so the last
						// frame leaves canvasGroup at 1 and buttonsGroup at 0.
						alpha = 1;
					} else if(isReplayGameOverAlphaOn){
						// alphaOn(false) sets isChangeAlpha again and isAlphaOn is then forced
						// true, leaving a fade-in pending for when the object is active again.
						alphaOn(false);
						isReplayGameOverAlphaOn = false;
						isAlphaOn = true;
					}
					isReset = false;
					removeRedLine();
					
					timerCounterInTimerMode.resetTimer();
					bubbleButton.SetActive(true);
					
				}
			}
			canvasGroup.alpha = alpha;
			// This is skipped while leaving through the home button, so the gameplay buttons group
			// keeps its alpha during that fade.
			if(!isHideByHomeButton) buttonsGroup.alpha = 1-alpha;
		}
		
	}
	private void removeRedLine(){
		Transform parent = transform.parent;
		Transform redLine = parent.FindChild("RedLine");
		if(redLine){
			Destroy(redLine.gameObject);
		}
	}
}
