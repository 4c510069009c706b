/*
 * Scrolls one background segment sideways by the player's horizontal movement each frame, scaled
 * by ParallaxCoef, and jumps it ahead of its partner segment once the player passes the partner's
 * PlayPass child. Two instances reference each other through OtherPart and pass the
 * isCurrentTransfered flag between them, so the segments leapfrog in turn. Reset puts the segment
 * back at its start position and skips the next movement step.
 */
using UnityEngine;

public class BackgroundMove : MonoBehaviour
{
    public float ParallaxCoef;
    private Vector3 StartPos;
    /// <summary>
    /// Set by Reset so that the next Update in which the camera is moving skips Move once, then
    /// clears itself.
    /// </summary>
    private bool isResetActvated = false;

    [HideInInspector]
    public bool isCurrentTransfered = false;

    private GameObject PlayerObj;

    public GameObject OtherPart;
    private Transform OtherPartPlayPass;


    // Use this for initialization
    void Start()
    {
        StartPos = gameObject.transform.position;
        OtherPartPlayPass = OtherPart.transform.FindChild("PlayPass");
        InitPlayerObj();
    }

    private void InitPlayerObj()
    {
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Nothing moves while the player reports the camera as stopped, and a pending reset flag
        // also stays set until the camera moves again.
        if (!PlayerObj.GetComponent<PlayerController>().GetStopMoveCameraState())
        {
            if (!isResetActvated && PlayerObj.GetComponent<PlayerController>().GetPlayerAliveState())
            {
                Move();
            }

            if (isResetActvated)
            {
                isResetActvated = false;
            }
        }
    }

    void Move()
    {
        if (PlayerController.x_delta != 0)
        {
            gameObject.transform.Translate(PlayerController.x_delta * ParallaxCoef, 0, 0);
        }

        // Jumps only once per pass: the flag blocks repeats until the partner jumps and clears it.
        if (PlayerController.PlayerPos.x > OtherPartPlayPass.transform.position.x && !isCurrentTransfered)
        {
            // Places this segment 40 units right of its partner; with the partner at x = 10 it
            // lands at x = 50, keeping its own y and z.
            gameObject.transform.position = new Vector3(OtherPart.transform.position.x + 40, gameObject.transform.position.y , gameObject.transform.position.z);
            isCurrentTransfered = true;
            // Clearing the partner's flag lets the partner jump in turn once the player passes
            // this segment's PlayPass.
            OtherPart.GetComponent<BackgroundMove>().isCurrentTransfered = false;
        }
    }

    public void Reset()
    {
        gameObject.transform.position = StartPos;
        isCurrentTransfered = false;
        isResetActvated = true;
    }
}
