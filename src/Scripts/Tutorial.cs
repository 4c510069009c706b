/*
 * Holds tutorial state fields, two of them static and shared across scripts. Start caches the
 * attached Rigidbody2D's mass, and Update does nothing.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour {

    public static bool isTutorialModeOff;
    Vector2 PreUseRopeVelocity;
    float PlayerMass;

    float StartTimeBeforeShowJumpText;
    bool isWaitShowJumpText;
    bool isWaitJumpTap;

    float StartTimeBeforeShowUseRopeText;
    bool isWaitShowUseRopeText;
    bool isWaitUseRopeTap;

    float StartTimeBeforeShowReleaseRopeText;
    bool isWaitShowReleaseRopeText;
    bool isWaitReleaseRopeTap;

    public bool isActivateTutorialJump;
    bool isWaitPlayerLand;

    public static bool isSelfDestrRope;

    void Start()
    {
        // Needs a Rigidbody2D on the same object; otherwise GetComponent returns null and reading
        // mass throws.
        PlayerMass = GetComponent<Rigidbody2D>().mass;
    }
    void Update () 
    {
    }
}
