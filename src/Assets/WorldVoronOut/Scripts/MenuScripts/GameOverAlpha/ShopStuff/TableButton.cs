/*
 * Sets isUp on the animator of a ShopPanel child of this object's parent.
 */
using UnityEngine;

public class TableButton : MonoBehaviour {
		
	public void removeShop(){
		Transform t = transform.parent.FindChild("ShopPanel");
		Animator tAnim = t.GetComponent<Animator>();
		tAnim.SetBool("isUp", true);	
	}
}
