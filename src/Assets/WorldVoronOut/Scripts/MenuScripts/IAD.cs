/*
 * Stores a purchase flag in PlayerPrefs: setBougthInFile writes BOUGTH_ under the BOUGTH key.
 * getBougthFromFile is true only when the stored value equals BOUGTH_; a missing key reads as 0.
 */
using UnityEngine;

public class IAD : MonoBehaviour {
	
	private bool isBought = false;
	private string BOUGTH =  "tregdgd9drgd";
	private int BOUGTH_ = 5354365;
	// Use this for initialization
	void Start () {
		
	}
	
	public void removeBanners(){
	}
	public void destroyBanner(){
	}
	
	public bool getBought(){
		return false;
	}
	
	public void setBought(){
	}
	
	public void showBigAd(){
	}
	public void doNotShowBigAd(){
	}
	private void setBougthInFile(){
		PlayerPrefs.SetInt(BOUGTH, BOUGTH_);
	}
	private bool getBougthFromFile(){
		if(BOUGTH_ == PlayerPrefs.GetInt(BOUGTH)) return true;
		return false;
	}

}
