/*
 * Hides its panel on Awake; SetActiveState shows or hides it later.
 */
using UnityEngine;

public class FirstTouchPanel : MonoBehaviour {

    void Awake()
    {
        SetActiveState(false);
    }

    public void SetActiveState(bool state)
    {
        gameObject.SetActive(state);
    }

	void Start () 
    {
	}
	void Update () 
    {
	}
}
