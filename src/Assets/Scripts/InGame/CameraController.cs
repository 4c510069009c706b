/*
 * Keeps the main camera a fixed distance ahead of the player on the x axis, locking y at 0 and z
 * at -10. It stops following while the replay camera flag is set or while the player reports the
 * camera as stopped.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{

    private GameObject PlayerObj;

	void Awake()
	{
        // Fixed starting position, set in Awake before any Update runs.
        transform.position = new Vector3(-1.5f, 0, -10);
	}
	
	// Use this for initialization
	void Start ()
	{
        InitPlayerObj();
	}

    private void InitPlayerObj()
    {
        PlayerObj = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update ()
	{

        if (PlayerObj != null && !PlayerController.isReplayCamera && !PlayerObj.GetComponent<PlayerController>().GetStopMoveCameraState())
        {
            // Stays 4 units ahead of the player; at player x = 12 the camera sits at x = 16.
            transform.position = new Vector3(PlayerObj.transform.position.x + 4, 0, -10);
        }

    }

}
