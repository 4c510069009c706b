/*
 * Loads the AboutMenuCanvas prefab in Start. Every showMenuAbout call adds a new copy under the
 * grandparent, and MABOUT holds the latest one.
 */
using UnityEngine;

public class AboutButton : MonoBehaviour {

	Object about;
	GameObject MABOUT;
	// Use this for initialization
	void Start () {
		about = Resources.Load("AboutMenuCanvas");
	}

	public void showMenuAbout(){
		MABOUT = (GameObject)Instantiate(about);
		MABOUT.transform.SetParent(transform.parent.parent);

	}
}
