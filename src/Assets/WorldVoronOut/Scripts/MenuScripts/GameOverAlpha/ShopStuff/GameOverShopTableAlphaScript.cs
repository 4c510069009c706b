/*
 * Changes the Image alpha by 0.05 per frame: oTableActionButton fades it in and
 * offTableActionButton fades it out. The fade-in takes priority because it returns early.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverShopTableAlphaScript : MonoBehaviour {
	private Image im;
	private bool off = false;
	private bool on = false;
	// Use this for initialization
	void Start () {
		 im = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {
		if(on){
			// Starting from 0, alpha stops near 0.95, because 0.95 + 0.05 is not below 1.
			if(im.color.a + 0.05f < 1){
				im.color = new Color( im.color.r, im.color.g, im.color.b, im.color.a + 0.05f );
				return;
			} else {
				on = false;
			}
		}
		if(off){
			// The fade-out snaps to exactly 0 on its last step.
			if(im.color.a - 0.05f > 0){
			im.color = new Color( im.color.r, im.color.g, im.color.b, im.color.a - 0.05f );
			} else {
				off = false;
				im.color = new Color( im.color.r, im.color.g, im.color.b, 0);
			}
		}
	}
	public void offTableActionButton(){
		off = true;
	}
	public void oTableActionButton(){
		on = true;
	}
}
