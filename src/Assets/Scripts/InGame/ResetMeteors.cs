/*
 * Collects this object's direct children tagged "PlatformSpear" and can clear their blood effect
 * on request.
 */
using System.Collections.Generic;
using UnityEngine;

public class ResetMeteors : MonoBehaviour
{
    private List<Transform> Spears = new List<Transform>();

    // Use this for initialization
    private void Awake()
    {
        // Iterating a Transform visits only direct children, so deeper spears are not collected.
        foreach (Transform Child in transform)
        {
            if (Child.gameObject.tag == "PlatformSpear")
            {
                Spears.Add(Child.transform);
            }
        }
    }

    // Update is called once per frame
    private void Update()
    {

    }

    public void ResetSpear()
    {
        for (int i = 0; i < Spears.Count; i++)
        {
            // Clears the blood animation bool, then hides the Blood child.
            Spears[i].FindChild("Blood").GetComponent<Animator>().SetBool("isStartSpearBloodAnim", false);
            Spears[i].FindChild("Blood").gameObject.SetActive(false);
        }
    }

}
