/*
 * Fades an Image's alpha in or out over AnimationTime seconds, driven by two flags that other code
 * sets. Each Update stores the time and, if both flags are set, drops the fade-in. It then steps
 * alpha by the elapsed time, clamping it at the bound and clearing the flag there.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintsAlphaChange : MonoBehaviour {

    float AnimationTime = 0.5f;
    float DeltaTime;
    float CurTime;
    float PrevTime;
    bool isGrowthAlpha;
    bool isDecreaseAlpha;

    Image spr;

    bool GetGrowthAlphaState()
    {
        return isGrowthAlpha;
    }

    public void SetGrowthAlphaState(bool state)
    {
        isGrowthAlpha = state;
    }

    bool GetDecreaseAlphaState()
    {
        return isDecreaseAlpha;
    }

    public void SetDecreaseAlphaState(bool state)
    {
        isDecreaseAlpha = state;
    }

    void Start () 
    {
        // Alpha change per second: 1 / 0.5 = 2, so a full fade takes half a second.
        DeltaTime = 1f / AnimationTime;
        spr = GetComponent<Image>();
	}

    void Update()
    {
        CurTime = Time.time;
        QuickTransition();


        if (GetGrowthAlphaState() || GetDecreaseAlphaState())
        {
            ChangeAlphaProcess();
        }

        // PrevTime is updated even when idle, so a new fade's first step covers only one frame.
        PrevTime = CurTime;
    }

    void QuickTransition()
    {
        if (GetGrowthAlphaState() && GetDecreaseAlphaState())
            SetGrowthAlphaState(false); //decrease alpha imediately
    }

    void ChangeAlphaProcess()
    {
        // PrevTime is zero only before the first Update finishes; skipping then avoids a step
        // measured from time zero.
        if (PrevTime != 0)
        {
            GrowthAlpha(CurTime);
            DecreaseAlpha(CurTime);
        }
    }

    void GrowthAlpha(float CurTime)
    {
        if (GetGrowthAlphaState())
        {
            Color col = spr.color;
            // For example, a 0.02 s frame raises alpha by 0.02 × 2 = 0.04.
            col.a += (CurTime - PrevTime) * DeltaTime;
            if (col.a >= 1)
            {
                col.a = 1;
                SetGrowthAlphaState(false);
            }
            spr.color = col;
        }
    }

    void DecreaseAlpha(float CurTime)
    {
        if (GetDecreaseAlphaState())
        {
            Color col = spr.color;
            // Mirrors the fade-in, clamping at 0 and clearing the fade-out flag.
            col.a -= (CurTime - PrevTime) * DeltaTime;
            if (col.a <= 0)
            {
                col.a = 0;
                SetDecreaseAlphaState(false);
            }
            spr.color = col;
        }
    }
}
