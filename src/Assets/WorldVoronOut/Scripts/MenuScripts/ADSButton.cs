/*
 * Destroys its parent object when PlayerPrefs holds the ad-removed marker, checked in Start and
 * written by isAdsRemoved.
 */
using UnityEngine;
using UnityEngine.UI;

public class ADSButton : MonoBehaviour {

	private Button buttom;
	private string removed = "rr34";
	private int removed_ = 640;
	// Use this for initialization
	void Start () {
		buttom = gameObject.GetComponent<Button>();
		// A missing key reads as 0, which never equals the marker, so the parent stays.
		int adsRemoved = PlayerPrefs.GetInt(removed);
		if(adsRemoved == removed_){
			Destroy(transform.parent.gameObject);
		}
	}
	
	public void removeAds(){
		
	}
	

	public void isAdsRemoved(){
		PlayerPrefs.SetInt(removed, removed_);
		Destroy(transform.parent.gameObject);
	}

}
