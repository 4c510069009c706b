/*
 * Fires one laser shot per press of an on-screen button. On pointer down it takes a shot from the
 * player's pool, launches it and plays the laser sound. The pressed flag then blocks further shots
 * until pointer up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BlusterButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public GameObject PlayerObj;
    /// <summary>
    /// Stays true from a successful shot until the pointer is released, so holding the button fires
    /// only once.
    /// </summary>
    private bool isButtonPressed;

    void SetButtonPressedState(bool state)
    {
        isButtonPressed = state;
    }

    bool GetButtonPressedState()
    {
        return isButtonPressed;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // A shot needs both a fresh press and permission from the player's control state.
        if (!GetButtonPressedState() && PlayerObj.GetComponent<PlayerController>().AllowTapControlButtons())
        {
            // The pool activates the object and places it at the muzzle; EyeBlusterShot then
            // starts its motion.
            GameObject TempEyeBlusterObj = PlayerObj.GetComponent<EyeBlusterPoolScript>().GetEyeBlusterFromPull();
            TempEyeBlusterObj.GetComponent<EyeBluster>().EyeBlusterShot();
            PlayerObj.GetComponent<PlayerController>().Laser.Play();
            SetButtonPressedState(true);
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SetButtonPressedState(false);
    }
}
