/*
 * Loads the ShopPanel prefab in Start; each createShop call spawns a fresh copy under the
 * grandparent and starts its Panel's GameOverAnimateTable.
 */
using UnityEngine;

public class CallShopButton : MonoBehaviour {
	UnityEngine.Object shopP;
	UnityEngine.Object shopT;
	// Use this for initialization
	void Start () {
	shopP = Resources.Load("ShopPanel");
	}

	public void createShop(){
		GameObject go = (GameObject)Instantiate(shopP);
		// This matches the child name GameScreenMenuController looks up; Instantiate would
		// otherwise add a "(Clone)" suffix.
		go.name = "ShopPanel";
		go.transform.SetParent(transform.parent.parent);
		go.transform.localScale = new Vector3(1, 1, 1);
		go.transform.FindChild("Panel").GetComponent<GameOverAnimateTable>().call();
	}
}
