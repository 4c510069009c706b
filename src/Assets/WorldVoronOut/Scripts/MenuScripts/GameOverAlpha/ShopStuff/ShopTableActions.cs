/*
 * Drives the shop panel. Start caches labels, shows the player's total score and seeds both item
 * prices in PlayerPrefs on first run. The sweets purchases deduct a price from the
 * PlayerController total when the total covers it, and otherwise start the ScoreSweet rotation.
 * getShop and removeShop only set Animator bools, and destroy hides the sibling ShopTable and
 * removes this panel. Score reads go through the object tagged Player, so the sweets purchases do
 * nothing when no such object exists.
 */
using UnityEngine;
using UnityEngine.UI;
public class ShopTableActions : MonoBehaviour {
	// Use this for initialization
	private Animator anim;
	private Transform table;
	private Text shopScoreText;
	private Animator animSweetScore;
	private GameScreenMenuController gameScreenMenuController;
	private bool isD = false;
	private Text sweetCostTextR;
	private Text sweetCostTextB;
	private int ROPE_COST = 150;
	private int BUBBLE_COST = 150;
	private string ar = "g49";
	private string yb = "fc25";

	void Start () {
		gameScreenMenuController = transform.parent.parent.GetComponent<GameScreenMenuController>();
		anim = GetComponent<Animator>();
		table = transform.parent.FindChild("ShopTable").transform;
		Transform GD = transform.FindChild("ScoreSweet");
		animSweetScore = GD.GetComponent<Animator>();
		shopScoreText = GD.GetChild(0).GetComponent<Text>();
		GameObject pl = GameObject.FindGameObjectWithTag("Player");
		if(pl) shopScoreText.text = pl.GetComponent<PlayerController>().GetTotalScore().ToString();
		sweetCostTextR = transform.FindChild("GoldPanel").FindChild("CostTextRope").GetComponent<Text>();
		sweetCostTextB = transform.FindChild("GoldPanel").FindChild("CostTextBubble").GetComponent<Text>();
		//when it first start application
		int r_ = PlayerPrefs.GetInt(ar);
		// GetInt returns 0 for a missing key, so on a first run 150 is stored under both keys.
		if(r_ == 0) {
			PlayerPrefs.SetInt(ar, ROPE_COST);
			PlayerPrefs.SetInt(yb, BUBBLE_COST);
		}
		sweetCostTextR.text = PlayerPrefs.GetInt(ar).ToString();
		sweetCostTextB.text = PlayerPrefs.GetInt(yb).ToString();
	}

	public void getShop(){
		this.gameObject.active = true;
		anim.SetBool("isDn", true);
	}
	public void removeShop(){//the table anim is inverted
		anim.SetBool("isUp", true);
	}
	public void destroy(){
		// isD limits the table deactivation and the Destroy to one run, even if destroy is called
		// again before the deferred Destroy takes effect.
		if(!isD){
			table.gameObject.SetActive(false);
			Destroy(this.gameObject);
		}
		isD = true;
	}
	//call for sweets
	public void buyRopeForSweets(){
		int i = ROPE_COST;
		GameObject pl = GameObject.FindGameObjectWithTag("Player");
		if(pl){
			int myScores = pl.GetComponent<PlayerController>().GetTotalScore();
			// This equals myScores >= i. With 150, the purchase goes through and leaves 0; with
			// 149, the result is -1 and the rotation plays.
			if(myScores - i > -1){
				//set first values
				PlayerPrefs.SetInt(ar, ROPE_COST);
				PlayerController playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
				playerController.TotalScoreDeduction(i);
				sweetCostTextR.text = ROPE_COST.ToString();
				shopScoreText.text = playerController.GetTotalScore().ToString();
			}
			else
			{
				animSweetScore.SetBool("isRotate", true);
			}
		}
	}

	public void buyBubbleForSweets(){
		// The price is read from PlayerPrefs under yb and written back unchanged after a
		// successful purchase.
		int i = PlayerPrefs.GetInt(yb);
		GameObject pl = GameObject.FindGameObjectWithTag("Player");
		if(pl){
			int myScores = pl.GetComponent<PlayerController>().GetTotalScore();
			if(myScores - i > -1){
				//set first values
				PlayerPrefs.SetInt(yb, i);
				PlayerController playerController = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
				playerController.TotalScoreDeduction(i);
				sweetCostTextB.text = PlayerPrefs.GetInt(yb).ToString();
				shopScoreText.text = playerController.GetTotalScore().ToString();
			}
			else
			{
				animSweetScore.SetBool("isRotate", true);
			}
		}
	}

	public void buyRopeForDollarButton(){}
	public void buyBubbleForDollarButton(){}
	public void buyRopeForDollar(){
		PlayerController pl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		sweetCostTextR.text = PlayerPrefs.GetInt(ar).ToString();
	}
	public void buyBubbleForDollar(){
		PlayerController pl = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
		sweetCostTextB.text = PlayerPrefs.GetInt(yb).ToString();
	}
}
