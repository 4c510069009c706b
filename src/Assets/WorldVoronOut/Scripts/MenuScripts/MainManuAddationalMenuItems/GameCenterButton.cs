/*
 * Finds the GameCenter component by type name in Start, forwards showGameCenter to it and lets
 * callers toggle the button's interactability. Both of these need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCenterButton : MonoBehaviour {

	Button buttom;
	// Use this for initialization
	GameCenter gameCenter;
	
	public void setEnabled(bool fl_){
	buttom.interactable = fl_;
	}

	void Start () {
		gameCenter = gameObject.GetComponent("GameCenter") as GameCenter;
		buttom = gameObject.GetComponent<Button>();
	}
	public void showGameCenter(){
		gameCenter.showGameCenter();
	}
}
