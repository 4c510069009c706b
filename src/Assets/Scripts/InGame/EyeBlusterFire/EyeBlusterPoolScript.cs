/*
 * Pools laser shots for the player. Start creates 50 inactive, hierarchy-hidden instances of the
 * prefab and finds the muzzle child. GetEyeBlusterFromPull hands out the first inactive one,
 * activated at the muzzle with its start position recorded for the range check. Shots return to
 * the pool by deactivating themselves.
 */
using UnityEngine;

public class EyeBlusterPoolScript : MonoBehaviour
{

    private Transform EyeBlusterStartPos;
    public GameObject EyeBlusterPrefab;
    private GameObject[] EyeBlusterObj;
    /// <summary>
    /// Fixed at 50, so no more than 50 shots can be active at once.
    /// </summary>
    private int PullSize = 50;

    // Use this for initialization

    void InitEyeBlusterPull()
    {
        EyeBlusterObj = new GameObject[PullSize];

        for (int i = 0; i < PullSize; i++)
        {
            EyeBlusterObj[i] = Instantiate(EyeBlusterPrefab) as GameObject;
            // Hidden from the editor hierarchy only; the objects still exist and run in the scene.
            EyeBlusterObj[i].hideFlags = HideFlags.HideInHierarchy;
            EyeBlusterObj[i].SetActive(false);
        }
    }

    void Start()
    {
        InitEyeBlusterPull();
        EyeBlusterStartPos = transform.FindChild("EyeBlusterStartPos");
    }

    public GameObject GetEyeBlusterFromPull()
    {
        for(int i = 0; i < PullSize; i++)
        {
            // Linear scan that picks the first inactive slot.
            if (!EyeBlusterObj[i].activeInHierarchy)
            {
                EyeBlusterObj[i].SetActive(true);
                EyeBlusterObj[i].transform.position = EyeBlusterStartPos.position;
                // Records the muzzle position so the shot can measure how far it has flown.
                EyeBlusterObj[i].GetComponent<EyeBluster>().SetStartPosition(EyeBlusterStartPos.position);
                return EyeBlusterObj[i];
            }
        }
        // Returned when every pooled shot is still active.
        return null;
    }

}
