/*
 * Clears the isRotate Animator bool, which ShopTableActions sets when a purchase is refused.
 */
using UnityEngine;

public class ScoreSweet : MonoBehaviour {

Animator animSweetScore;
	// Use this for initialization
	void Start () {
	animSweetScore = GetComponent<Animator>();
	}

	public void stopAnimSweetScore(){
		animSweetScore.SetBool("isRotate", false);
	}
}
