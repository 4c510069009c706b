/*
 * Holds a starButton handler for button events, whose body is empty.
 */
using UnityEngine;

public class StarButton : MonoBehaviour {
	public void starButton(){
	}
}
