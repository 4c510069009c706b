/*
 * Caches the ScoreNum and BestNum texts under the GameOverMenuCanvas child in Start. Both setters
 * need Start to have run, because the fields are null until then.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetScore : MonoBehaviour {
	//Canvas
	private Text score;
	private Text bestScore;
	// Use this for initialization
	void Start () {
		score = gameObject.transform.FindChild("GameOverMenuCanvas").FindChild("ScoreNum").GetComponent<Text>();
		bestScore = gameObject.transform.FindChild("GameOverMenuCanvas").FindChild("BestNum").GetComponent<Text>();
	}

	public void setGameOverScore(string score_){
		score.text = score_;
	}
	public void setGameOverBestScore(string score_){
		bestScore.text = score_;
	}
}
