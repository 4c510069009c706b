/*
 * Acts as the outer pull zone of a black hole. The object spins steadily. When the player enters,
 * it marks the player as inside, blocks control, starts the death animation and records the
 * contact time. While the player stays, it pulls the player toward the CenterForPlayer sibling,
 * spins them and raises their drag. Leaving clears only the inside flag.
 */
using UnityEngine;

public class OutPartBlackHole : MonoBehaviour {

    private GameObject PlayerObj;
    private Transform CenterForPlayer;
    private float StartContactTime;

	// Use this for initialization
	void Start () {
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
        // CenterForPlayer is a sibling, found through the parent.
        CenterForPlayer = gameObject.transform.parent.FindChild("CenterForPlayer");
	}
	
	// Update is called once per frame
	void Update () {
        // Angle grows by 30 degrees per second of game time.
        gameObject.GetComponent<Rigidbody2D>().MoveRotation(Time.time * 30);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            PlayerObj.GetComponent<PlayerController>().SetPlayerInBlackHoleOutPartState(true);
            PlayerObj.GetComponent<PlayerController>().SetBlockPlayerControlState(true);
            PlayerObj.GetComponent<PlayerController>().AnimatorController("isStartBlackHoleDeathAnim", true);
            PlayerObj.GetComponent<PlayerController>().PlayerDeathFromEnemys("BlackHole");
            // Start of contact, used as the zero point for the player's spin.
            StartContactTime = Time.time;
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            // Control blocking and the death call made on entry are not undone here.
            PlayerObj.GetComponent<PlayerController>().SetPlayerInBlackHoleOutPartState(false);
        }  
    }

    private void OnTriggerStay2D(Collider2D other)
    {
        if (other.tag == "Player")
        {
            Vector2 BlackHoleForce;

            // Unit direction from the player to the center, scaled to a constant force of 200.
            BlackHoleForce = (CenterForPlayer.transform.position - other.transform.position).normalized;

            BlackHoleForce *= 200;

            // The pull is skipped only when the player is at the center on both axes.
            if (!Mathf.Approximately(CenterForPlayer.transform.position.x, other.transform.position.x) ||
                !Mathf.Approximately(CenterForPlayer.transform.position.y, other.transform.position.y))
            {
                other.gameObject.GetComponent<Rigidbody2D>().AddForce(BlackHoleForce, ForceMode2D.Force);
            }

            // Spins the player 50 degrees per second since contact; 2 seconds in, the angle is
            // 100.
            other.GetComponent<Rigidbody2D>().MoveRotation((Time.time - StartContactTime) * 50);
            // Raises linear drag to 17 on every stay frame.
            other.GetComponent<Rigidbody2D>().drag = 17;
        }
        
    }

}
