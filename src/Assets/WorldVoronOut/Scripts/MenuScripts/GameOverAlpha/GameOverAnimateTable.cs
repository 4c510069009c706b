/*
 * Update counts randomTime down by frame time. When it drops below zero, it restarts the count
 * with a random value between a and b seconds. call sets the count to 1, and unCall restores the
 * sprite saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverAnimateTable : MonoBehaviour {

	public float a = 2;
	public float b = 4;
	private float randomTime;
	private Image im;
	private Sprite spr;
	private bool isCall = false;
	private bool startRandCounter = true;
	
	// Use this for initialization
	void Start () {
		// The first reroll happens half a second after Start.
		randomTime = 0.5f;
		im = GetComponent<Image>();
		spr = im.sprite;
	}

	private void setTime(){
		randomTime = Random.RandomRange(a,b);
	}
	// Update is called once per frame
	void Update () {
		if(randomTime < 0){
			setTime();
			startRandCounter = false;
		} else {
			randomTime -= Time.deltaTime;
		}
	}
	public void endAni(){
		startRandCounter = true;
	}
	public void call(){
		isCall = true;
		randomTime = 1;
		
	}
	public void unCall(){
		isCall = false;
		im.sprite = spr;
	}
	public void offAni(){
		
	}
	public void randomOn(){
		
		
	}
}
