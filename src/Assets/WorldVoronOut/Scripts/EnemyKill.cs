/*
 * Switches an enemy between killed and restored: both set the animator's isOn flag and toggle sbs
 * and e1, and kill also calls callSkull.
 */
using UnityEngine;

public class EnemyKill : MonoBehaviour {
	public EEE_KILL eeekill;
	public Animator anim;
	public E1_K e1;
	public Enemy3Behaviour sbs;
	public Rigidbody2D en3RB;
	private Vector2 zero = new Vector2();
	public bool rest = false;
	public bool ison = false;

	public void restore(){
		if(en3RB) sbs.enabled = true;
		anim.SetBool("isOn", false);
		if(e1) e1.start();
	}
	
	public void kill(){
		if(en3RB) sbs.enabled = false;
		anim.SetBool("isOn", true);
		if(e1) e1.stop();
		eeekill.callSkull();
	}

	void Update(){
		// Each flag is cleared before its action runs, so setting it once triggers exactly one
		// call.
		if(rest){
			rest = false;
			restore();
		}
		if(ison){
			ison = !ison;
			kill();
		}
	}
}
