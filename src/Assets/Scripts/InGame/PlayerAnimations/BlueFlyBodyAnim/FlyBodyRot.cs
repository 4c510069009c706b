/*
 * Runs the fly-body spin animation. Each FaceRotFlyAnim call reads the fly-body animator. While
 * flying, it shows the static rotation sprite once. A request from StartRotJuetAnim hides that
 * sprite and sets the spin bool for about 0.3 seconds. Once flying stops, the sprite, the bool and
 * every pending state are cleared.
 */
using UnityEngine;

public class FlyBodyRot : MonoBehaviour
{
    Animator anim;

    /// <summary>
    /// Request flag set by StartRotJuetAnim and consumed by the next FaceRotFlyAnim call.
    /// </summary>
    private bool isStartRotJuetAnim = false;
    /// <summary>
    /// Zero means no spin is running; otherwise it holds the time the spin started.
    /// </summary>
    private float StartAnimTime = 0;
    /// <summary>
    /// Keeps the static sprite from being re-enabled on every call while flying.
    /// </summary>
    private bool isChangeSpriteRender = false;

    // Use this for initialization
    void Start()
    {
        anim = transform.GetComponent("Animator") as Animator;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void StartRotJuetAnim()
    {
        isStartRotJuetAnim = true;
        StartAnimTime = 0;
    }


    public void FaceRotFlyAnim(Animator FlyBodyAnimator)
    {
        if (FlyBodyAnimator.GetBool("isFlyBody") && !isChangeSpriteRender)
        {
            transform.parent.FindChild("FlyBodyStaticRot").GetComponent<SpriteRenderer>().enabled = true;

            isChangeSpriteRender = true;
        }

        // Starting the spin hides the static sprite so only the animation shows.
        if (isStartRotJuetAnim)
        {
            transform.parent.FindChild("FlyBodyStaticRot").GetComponent<SpriteRenderer>().enabled = false;
            anim.SetBool("isFlyBodyRotJuet", true);

            StartAnimTime = Time.time;
            isStartRotJuetAnim = false;
        }

        if (StartAnimTime != 0)
        {
            // After 0.3 seconds the spin ends; clearing isChangeSpriteRender lets the next call
            // show the static sprite again.
            if (Time.time - StartAnimTime > 0.3f)
            {
                anim.SetBool("isFlyBodyRotJuet", false);
                StartAnimTime = 0;

                isChangeSpriteRender = false;
            }
        }

        // When flying ends, all spin state is reset, whatever its timing.
        if (!FlyBodyAnimator.GetBool("isFlyBody"))
        {
            anim.SetBool("isFlyBodyRotJuet", false);
            transform.parent.FindChild("FlyBodyStaticRot").GetComponent<SpriteRenderer>().enabled = false;
            isChangeSpriteRender = false;
            isStartRotJuetAnim = false;
            StartAnimTime = 0;
        }
    }

}
