/*
 * Holds static pause and main-menu flags shared by every caller; the game starts unpaused and in
 * the main menu.
 */
using UnityEngine;

public class GameState : MonoBehaviour {
	
	static bool isGamePaused;
	
	public static void setPaused(bool isPaused){
		isGamePaused = isPaused;
	}
	
	public static bool getPaused(){
		return isGamePaused;
	}

	static bool isMM = true;

	public static void setMainMenu(bool isInMm_){
		isMM = isInMm_;
	}
	public static bool isMainMenu(){
		return isMM;
	}
}
