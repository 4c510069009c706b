/*
 * Enemy holder that marks its EnemyKill parts to rest, can bob up and down, and spawns a skull
 * aimed at the length text.
 */
using UnityEngine;

public class EEE_KILL : MonoBehaviour {
	private const float HARD_MOTION_AMPLITUDE = 1f;
	private const float HARD_MOTION_SPEED = 2f;

	private RectTransform lenText_;
	private bool isHardMotion = false;
	private float motionTime;
	private float motionOffset;

	public void rest(){
		foreach(EnemyKill enemyKill in GetComponentsInChildren<EnemyKill>()) enemyKill.rest = true;
		isHardMotion = false;
	}

	public void setHardMotion(){
		motionTime = 0;
		motionOffset = 0;
		isHardMotion = true;
	}

	public void callSkull(){
		if(!lenText_){
			// Looked up once and cached; needs the Menu-tagged object with that child path.
			lenText_ = GameObject.FindGameObjectWithTag("Menu").transform.FindChild("ScreenComponentsCanvas_").FindChild("LenText_").GetComponent<RectTransform>();
		}
		GameObject skull = Instantiate(Resources.Load("Skull")) as GameObject;
		skull.transform.position = transform.position;
		skull.GetComponent<SkullBehawiour>().setMovePoint(lenText_);
	}

	void Update () {
		if(isHardMotion){
			motionTime += Time.deltaTime;
			float offset = Mathf.Sin(motionTime * HARD_MOTION_SPEED) * HARD_MOTION_AMPLITUDE;
			// Moves by the change in the sine since last frame, so the object stays within 1 of
			// where setHardMotion began; at motionTime 0.785, offset is sin(1.57), about 1.
			transform.position += new Vector3(0, offset - motionOffset, 0);
			motionOffset = offset;
		}
	}
}
