/*
 * Unpauses the game and destroys the pause overlay it sits on.
 */
using UnityEngine;

public class MenuPauseScript : MonoBehaviour {
	public void beginPauseAnimation() {
		GameState.setPaused(false);
		Destroy(this.gameObject);
	}
}
