/*
 * Moves the first ceiling piece so that it leapfrogs the second as the player runs. When the
 * player crosses the second piece's KeyPoint going right, this piece jumps 20 units right of the
 * second; when the player crosses it going left, this piece jumps 20 units left. Crossings are
 * found by comparing the player's position now with its position on the previous frame.
 * ResetFirstCeil restores the start position and skips one update.
 */
using UnityEngine;

public class FirstCeilManager : MonoBehaviour
{
    private GameObject CeilSecond;
    private Vector3 StartCeilFirstPos;
    /// <summary>
    /// Set by ResetFirstCeil so the following Update skips Move once, then clears itself.
    /// </summary>
    private bool isResetActvated = false;

    /// <summary>
    /// Player position from the previous Move call, used to detect a crossing; it is not updated on
    /// a skipped frame.
    /// </summary>
    private Vector2 PrevPlayerPos;
    private bool isForwardTransfer = false;
    private bool isBackwardTransfer = false;

    [HideInInspector]
    public bool isFirstCeilTransfered = false;

    // Use this for initialization
    void Start()
    {
        StartCeilFirstPos = gameObject.transform.position;
        CeilSecond = GameObject.Find("CeilSecond");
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
            // With the second piece at x = 10, this piece moves to x = 30, keeping its y and z.
            gameObject.transform.position = new Vector3(CeilSecond.transform.position.x + 20,
                                                        gameObject.transform.position.y,
                                                        gameObject.transform.position.z);
            // Transfer flags are one-shot and are cleared as soon as they are acted on.
            isForwardTransfer = false;
        }

        if (isBackwardTransfer)
        {
            gameObject.transform.position = new Vector3(CeilSecond.transform.position.x - 20,
                                                        gameObject.transform.position.y,
                                                        gameObject.transform.position.z);
            isBackwardTransfer = false;
        }
    }

    private void TransferDetection()
    {
        // Forward crossing: the player is now at or past the KeyPoint but was before it last
        // frame; from prev 14.8 to now 15.1 with the KeyPoint at 15, the piece moves forward.
        if (PlayerController.PlayerPos.x >= CeilSecond.transform.FindChild("KeyPoint").position.x)
        {
            if (PrevPlayerPos.x < CeilSecond.transform.FindChild("KeyPoint").position.x)
            {
                isForwardTransfer = true;
            }
        }
        // Backward crossing mirrors the forward test; standing exactly on the KeyPoint triggers
        // neither on the next frame.
        if (PlayerController.PlayerPos.x <= CeilSecond.transform.FindChild("KeyPoint").position.x)
        {
            if (PrevPlayerPos.x > CeilSecond.transform.FindChild("KeyPoint").position.x)
            {
                isBackwardTransfer = true;
            }
        }

        // Stored after both tests so that each test compares against the previous frame.
        PrevPlayerPos = PlayerController.PlayerPos;
    }

    /// <summary>
    /// Restores the start position and makes the next Update skip movement.
    /// </summary>
    public void ResetFirstCeil()
    {
        gameObject.transform.position = StartCeilFirstPos;
        isFirstCeilTransfered = false;
        isResetActvated = true;
    }
}
