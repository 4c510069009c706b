/*
 * Drives the jetpack from an on-screen button held by the pointer. While the button is held, each
 * Update calls the player's jetpack handler. The hold is dropped as soon as the menu controller
 * stops allowing force. Press and release also switch the menu's fly state and the player's fire
 * animation.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class JetPackButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool isPressed;
    /// <summary>
    /// Assigned from outside this script and used by every handler here.
    /// </summary>
    public GameObject PlayerObj;
    private GameObject MainMenu;

    // Use this for initialization
    void Start()
    {
        MainMenu = GameObject.Find("Main menu");
    }

    void InitPlayerObj()
    {
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }

    void SetPressedState(bool state)
    {
        isPressed = state;
    }

    bool GetPressedState()
    {
        return isPressed;
    }

    public bool getIsPressed()
    {
        return isPressed;
    }


    // Update is called once per frame
    void Update()
    {
        // The jetpack handler runs once per frame for as long as the hold lasts.
        if (getIsPressed())
        {
            PlayerObj.GetComponent<PlayerController>().JetPackButtonHandler();
        }

        // Dropping the press here ends thrust even while the finger is still down.
        if (!MainMenu.GetComponent<GameScreenMenuController>().isEnableAddForce())
        {
            SetPressedState(false);
        }
    }


    public void OnPointerDown(PointerEventData eventData)
    {
        if (!GetPressedState())
        {
            // The hold and fire animation start only when force is allowed and the player accepts
            // control input.
            if (MainMenu.GetComponent<GameScreenMenuController>().isEnableAddForce() && PlayerObj.GetComponent<PlayerController>().AllowTapControlButtons())
            {
                SetPressedState(true);
                PlayerObj.GetComponent<PlayerController>().SetFireAnim(true);
            }

            // Switched on for any press that is not already held, even when the hold itself was
            // refused.
            MainMenu.GetComponent<GameScreenMenuController>().flyOn(true);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Release always clears the hold, stops the fire animation and turns the fly state off.
        SetPressedState(false);
        PlayerObj.GetComponent<PlayerController>().AnimatorController("isFireAnimStart", false);
        MainMenu.GetComponent<GameScreenMenuController>().flyOn(false);
    }

}
