/*
 * Moves the second ceiling piece so that it leapfrogs the first as the player runs. When the
 * player crosses the first piece's KeyPoint going right, this piece jumps 20 units right of the
 * first; when the player crosses it going left, this piece jumps 20 units left. Crossings are
 * found by comparing this frame's player position with the previous frame's. ResetSecondCeil
 * restores the start position, clears pending transfers and skips one update.
 */
using UnityEngine;

public class SecondCeilManager : MonoBehaviour
{
    private GameObject CeilFirst;
    private Vector3 StartCeilSecondPos;
    /// <summary>
    /// Set by ResetSecondCeil so the following Update skips Move once, then clears itself.
    /// </summary>
    private bool isResetActvated = false;

    /// <summary>
    /// Player position from the previous Move call; it is not updated on a skipped frame.
    /// </summary>
    private Vector2 PrevPlayerPos;
    private bool isForwardTransfer = false;
    private bool isBackwardTransfer = false;

    [HideInInspector]
    public bool isSecondCeilTransfered = false;

    // Use this for initialization
    void Start()
    {
        StartCeilSecondPos = gameObject.transform.position;
        CeilFirst = GameObject.Find("CeilFirst");
    }

    // Update is called once per frame
    void Update()
    {
        if (!isResetActvated)
        {
            Move();
        }

        if (isResetActvated)
        {
            isResetActvated = false;
        }
    }

    void Move()
    {
        TransferDetection();

        if (isForwardTransfer)
        {
            // With the first piece at x = 30, this piece moves to x = 50, keeping its y and z.
            gameObject.transform.position = new Vector3(CeilFirst.transform.position.x + 20,
                                                        gameObject.transform.position.y,
                                                        gameObject.transform.position.z);
            // One-shot flag, cleared as soon as the move is made.
            isForwardTransfer = false;
        }

        if (isBackwardTransfer)
        {
            gameObject.transform.position = new Vector3(CeilFirst.transform.position.x - 20,
                                                        gameObject.transform.position.y,
                                                        gameObject.transform.position.z);
            isBackwardTransfer = false;
        }
    }

    private void TransferDetection()
    {
        // Forward crossing: the player is now at or past the KeyPoint but was before it last
        // frame; from prev 24.9 to now 25.2 with the KeyPoint at 25, the piece moves forward.
        if (PlayerController.PlayerPos.x >= CeilFirst.transform.FindChild("KeyPoint").position.x)
        {
            if (PrevPlayerPos.x < CeilFirst.transform.FindChild("KeyPoint").position.x)
            {
                isForwardTransfer = true;
            }
        }
        // Backward crossing mirrors the forward test; moving from 25.1 to 24.8 past a KeyPoint at
        // 25 sends the piece left.
        if (PlayerController.PlayerPos.x <= CeilFirst.transform.FindChild("KeyPoint").position.x)
        {
            if (PrevPlayerPos.x > CeilFirst.transform.FindChild("KeyPoint").position.x)
            {
                isBackwardTransfer = true;
            }
        }

        // Stored after both tests so that each test compares against the previous frame.
        PrevPlayerPos = PlayerController.PlayerPos;
    }


    /// <summary>
    /// Restores the start position, drops pending transfers and makes the next Update skip
    /// movement.
    /// </summary>
    public void ResetSecondCeil()
    {
        gameObject.transform.position = StartCeilSecondPos;
        isForwardTransfer = false;
        isBackwardTransfer = false;
        isResetActvated = true;
    }
}
