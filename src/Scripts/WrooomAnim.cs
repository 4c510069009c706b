/*
 * Shows a short animation by activating this object and setting the animator's bool. Update ends
 * it automatically about 2 seconds after StartAnim.
 */
using UnityEngine;

public class WrooomAnim : MonoBehaviour {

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
        ResetAnim();
	}

    /// <summary>
    /// Ends the animation after more than 2 seconds; a ResetTime of 0 means no timeout is pending.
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
        // If it is already running, it is switched off first, so a repeat call restarts it and its
        // timeout.
        if (GetAnimState())
        {
            anim.SetBool("isStartWrooomAnim", false);
            gameObject.SetActive(false);
        }


        gameObject.SetActive(true);
        anim.SetBool("isStartWrooomAnim", true);
        isAnimState = true;
        ResetTime = Time.time;
    }

    public void EndAnim()
    {
        gameObject.SetActive(false);
        anim.SetBool("isStartWrooomAnim", false);
        isAnimState = false;
    }

    bool GetAnimState()
    {
        return isAnimState;
    }
}
