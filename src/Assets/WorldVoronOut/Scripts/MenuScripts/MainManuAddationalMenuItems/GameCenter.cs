/*
 * Tracks a best score in memory: Start loads the saved float, saveScoreFree raises it only for a
 * strictly higher score, and showBF returns it; nothing writes it back to PlayerPrefs.
 */
using UnityEngine;

public class GameCenter : MonoBehaviour {

	private long gameBestScoreF;
	private string scoreKeyF = "Final Endless Max Distance";
	
	public GameCenter(){
	}	
	
	void Start () {
		// The cast truncates, so a stored 12.9 loads as 12.
		gameBestScoreF = (long)PlayerPrefs.GetFloat(scoreKeyF);
	}
	
	public void saveScoreFree(int score){
		saveScore(false, score);
	}
	
	private void saveScore(bool isOnTime, long score){
		long prevscore = gameBestScoreF;
		if(score > prevscore)
		{
			gameBestScoreF = score;
			Debug.Log("isOnTime is " + isOnTime + " reported");
		} else 
			Debug.Log("ReportScore (long score) not called so as there contain heigher gameBestScore = " + prevscore);
	}
	
	public long showBF(){
		Debug.Log("Current best F = " + gameBestScoreF);
		return gameBestScoreF;
	}
	public void showGameCenter(){
		
	}
}
