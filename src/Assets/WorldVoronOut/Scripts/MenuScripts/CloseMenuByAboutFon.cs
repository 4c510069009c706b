/*
 * Sets the showMenuAboutState integer of the sibling AboutPanel's Animator to 2.
 */
using UnityEngine;

public class CloseMenuByAboutFon : MonoBehaviour {

	public void hideAbout(){
		GameObject anim = transform.parent.FindChild("AboutPanel").gameObject;
		anim.GetComponent<Animator>().SetInteger("showMenuAboutState", 2);
	}
}
