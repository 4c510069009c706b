/*
 * Shows a low-fuel animation by activating this object and setting the animator's bool, and
 * EndAnim hides it again. Awake caches the Animator and then deactivates the object, so it starts
 * hidden.
 */
using UnityEngine;

public class LowFuelAnim : MonoBehaviour {

    Animator anim;
    bool isAnimState;
    float ResetTime;

    void Awake()
    {
        anim = transform.GetComponent<Animator>();
        gameObject.SetActive(false);
	}

	void Start () 
    {
	}
	void Update () 
    {
    }

    /// <summary>
    /// Ends the animation more than 2 seconds after StartAnim; a ResetTime of 0 means no timeout is
    /// pending.
    /// </summary>
    void ResetAnim()
    {
        if (ResetTime != 0)
            if (Time.time - ResetTime > (2f))
            {
                EndAnim();
                ResetTime = 0;
            }
    }

    public void StartAnim()
    {
        // If it is already running, it is switched off first, so a repeat call restarts it.
        if (GetAnimState())
        {
            anim.SetBool("isStartLowFuelAnim", false);
            gameObject.SetActive(false);
        }


        gameObject.SetActive(true);
        anim.SetBool("isStartLowFuelAnim", true);
        isAnimState = true;
        ResetTime = Time.time;
    }

    public void EndAnim()
    {
        gameObject.SetActive(false);
        anim.SetBool("isStartLowFuelAnim", false);
        isAnimState = false;
    }

    bool GetAnimState()
    {
        return isAnimState;
    }
}
