/*
 * Forwards gameplay UI updates to components that Start finds under ScreenComponentsCanvas_: the
 * score, length, time and life texts, the fuel Indicator and the timer. Every wrapper therefore
 * needs Start to have run. It also places record-distance markers from the RedLine prefab,
 * tracking at most two of them in the redLine and redLine2 slots.
 */
using UnityEngine;

public class GameScreenMenuController : MonoBehaviour {

	private SetText_ scoreText_;
	
	private SetText_ lenText_;
	
	private SetText_ liveCountText;
	private SetText_ timeText_;
	
	private BalloonButton_ balloonButton_;
	private Object redLineRes;
	private GameObject redLine;
	private GameObject redLine2;

	private TimerCounterInTimerMode gameTimer;

	private Indicator indicator;
	
	private ShopTableActions getShop(){
		Transform GO = transform.FindChild("GameOverMenuCanvas");
		// Returns null when either GameOverMenuCanvas or its ShopPanel child is missing.
		if(GO){
			Transform sT = GO.FindChild("ShopPanel");
			if(sT){
				return sT.GetComponent<ShopTableActions>();
			}
		}
		return null;
	}
	void Start () {
		//Canvas
		Transform c = transform.FindChild("ScreenComponentsCanvas_");
		scoreText_ = c.FindChild("ScoreText_").GetComponent<SetText_>();
		lenText_ = c.FindChild("LenText_").GetComponent<SetText_>();
		timeText_ = c.FindChild("TimeText_").GetComponent<SetText_>();
		balloonButton_ = c.FindChild("BalloonButton_").GetComponent<BalloonButton_>();
		redLineRes = Resources.Load("RedLine");
		gameTimer = transform.FindChild("ScreenComponentsCanvas_").FindChild("TimeText_").GetComponent<TimerCounterInTimerMode>();
		Transform i = c.FindChild("Indicator");
		indicator = i.GetComponent<Indicator>();
		// Takes the first child of the Indicator's first child, so it relies on that child order.
		liveCountText = i.transform.GetChild(0).GetChild(0).GetComponent<SetText_>();
	}
	public void flyOn(bool isFlyOn_){
		indicator.flyOn(isFlyOn_);
	}
	public bool isEnableAddForce(){
		return indicator.isEnableAddForce();
	}
	public void fuelBonnus(){
		indicator.fuelBonnus();
	}
	public void idicatorGetBonus(){
		indicator.indicatorResizeFromBonus();
	}
	//Функции для присвоения игровых пользовательских интерфейсов.
	//Присвоение очков (монет).
	public void setScoreText_(string text_){
		 	scoreText_.setText(text_);
	}	 
	
	//Присвоение длины.
	public void setLenText_(string text_){
		lenText_.setText(text_);
	}
	
	public void setExtraRopes_(string text_, bool isDn){
	}
	
	//Присвоение таймера.
	public void setTimeText_(string text_){
		timeText_.setText(text_);
	}

	//Оттанцовка красной линии рекорда по дистанции
	//-------------------------
	public void setRedLine(string text_, float position_x){
		// Calls at x = 10, 20, 30 create a line at 10, then create a line at 20 while turning off
		// the first, then only turn off the first again. A destroyed line compares equal to null,
		// so the next call recreates it.
		if(redLine == null){
			redLine  = Instantiate(redLineRes) as GameObject;
			redLine.GetComponent<RedLineBehaviour>().lenText(text_);
			redLine.transform.position = new Vector2 (position_x, 0);
			if(redLine2 != null){
				redLine2.GetComponent<RedLineBehaviour>().offLine();
			}
		} else {
			redLine.GetComponent<RedLineBehaviour>().offLine();
			if(redLine2 == null){
				redLine2  = Instantiate(redLineRes) as GameObject;
				redLine2.GetComponent<RedLineBehaviour>().lenText(text_);
				redLine2.transform.position = new Vector2 (position_x, 0);
			}
		}
	}
	//-------------------------
	//Нажатия на кнопки
	
	public void startTimer(){
		gameTimer.startTimer();
	}

	public void ResetEntourage(){
		// Looks up the object tagged WG on every call.
		GameObject.FindGameObjectWithTag("WG").GetComponent<WorldEmulation>().resetOnly();
	}

	public void setLiveCount(string txt_){
		liveCountText.setText(txt_);
	}
}
