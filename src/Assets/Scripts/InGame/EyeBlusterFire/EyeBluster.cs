/*
 * Controls one pooled laser shot. Once EyeBlusterShot is called, it moves right at a fixed
 * velocity until it has flown 20 units from its start position or hits an object on layer 4. A hit
 * kills the target, adds points and plays a collision animation before a short delayed Reset.
 * Reset parks and deactivates the object, which makes it free for the pool to hand out again.
 */
using UnityEngine;

public class EyeBluster : MonoBehaviour
{
    private Vector2 StartPosition;
    /// <summary>
    /// False until EyeBlusterShot is called; Reset and hits set it back to false, which stops the
    /// velocity writes.
    /// </summary>
    private bool isAllowFire = false;

    private GameObject PlayerObj;
    private Animator anim;
    private SpriteRenderer spr;

    private Transform FirstCollisionPart;
    private Transform SecondCollisionPart;
    private Transform ThirdCollisionPart;

    // Use this for initialization
    void Start()
    {
        anim = gameObject.GetComponent<Animator>();
        spr = gameObject.GetComponent<SpriteRenderer>();

        // The child parts "1", "2" and "3" are found by name and are only switched off here, in
        // Reset.
        FirstCollisionPart = transform.FindChild("1");
        SecondCollisionPart = transform.FindChild("2");
        ThirdCollisionPart = transform.FindChild("3");

        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        DistanceAutoDestroy();
    }

    void FixedUpdate()
    {
        if (GetAllowFireState())
        {
            // Rewritten on every physics step, so the shot keeps a constant 15 units per second to
            // the right.
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
        }
    }

    void SetAllowFireState(bool state)
    {
        isAllowFire = state;
    }

    bool GetAllowFireState()
    {
        return isAllowFire;
    }

    public void EyeBlusterShot()
    {
        SetAllowFireState(true);
    }

    public void SetStartPosition(Vector2 pos)
    {
        StartPosition = pos;
    }

    Vector2 GetStartPosition()
    {
        return StartPosition;
    }

    void DistanceAutoDestroy()
    {
        // The range is measured from the pool-set start position; a shot started at x = 3 resets
        // once it passes x = 23.
        if  ((transform.position.x - GetStartPosition().x) > 20.0f)
        {
            Reset();
        }
    }

    void Reset()
    {
        // Moved far off-screen, and the sprite and animation state restored for the next use.
        gameObject.transform.position = new Vector2(-100, -100);
        SetAllowFireState(false);
        spr.enabled = true;
        anim.SetBool("isStartLaserBeamCollisionAnim", false);
        FirstCollisionPart.gameObject.SetActive(false);
        SecondCollisionPart.gameObject.SetActive(false);
        ThirdCollisionPart.gameObject.SetActive(false);
        // Deactivating last is what returns the shot to the pool, which checks activeInHierarchy.
        gameObject.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // Only objects on layer 4 count as hits; the object must carry an EnemyKill component.
        if (other.gameObject.layer == 4)
        {
            other.GetComponent<EnemyKill>().kill();

            // A hit is worth 10 extra points.
            PlayerObj.GetComponent<PlayerController>().AddAdditionalPoints(10);

            // Hides the beam sprite, plays the collision animation and stops the shot in place.
            spr.enabled = false;
            anim.SetBool("isStartLaserBeamCollisionAnim", true);
            SetAllowFireState(false);
            gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);

            // Delays Reset by 0.2 seconds so the collision animation can show before the object is
            // parked.
            Invoke("Reset", 0.2f);
        }
    }
}
