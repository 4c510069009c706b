using UnityEngine;

public class TeethCollision2 : MonoBehaviour
{
    Animator anim;

    // Use this for initialization
    void Start()
    {
        anim = transform.GetComponent("Animator") as Animator;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void PlayerTeethCollision()
    {
        anim.SetBool("isTeethCollision", true);
    }

}
