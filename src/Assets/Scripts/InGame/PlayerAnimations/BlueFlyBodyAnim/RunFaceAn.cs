/*
 * Switches two face animation bools on the object's Animator through integer flags.
 */
using UnityEngine;

public class RunFaceAn : MonoBehaviour
{
    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent("Animator") as Animator;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlayRunBlinkFaceAnimation(int status)
    {
        // 1 sets the bool and 0 clears it; any other value leaves it unchanged.
        if (status == 1)
        {
            anim.SetBool("isRunBlinkAnStart", true);
        }
        if (status == 0)
        {
            anim.SetBool("isRunBlinkAnStart", false);
        }
    }

    public void PlayRunUpiFaceAnimation(int status)
    {
        // Same 1/0 rule as the blink method.
        if (status == 1)
        {
            anim.SetBool("isRunUpiAnStart", true);
        }
        if (status == 0)
        {
            anim.SetBool("isRunUpiAnStart", false);
        }
    }

}
