/*
 * Shows whole seconds since startTimer through its SetText_ each frame; resetTimer stops counting
 * and blanks it.
 */
using UnityEngine;

public class TimerCounterInTimerMode : MonoBehaviour {
	private SetText_ timeText_;
	private bool isCount = false;
	private float startTime;

	public void startTimer(){
		startTime = Time.time;
		isCount = true;
	}

	public void resetTimer(){
		isCount = false;
		getTimeText_().setText(string.Empty);
	}

	void Update () {
		if(isCount){
			// Casting truncates: 2.9 seconds shows as 2.
			getTimeText_().setText(((int)(Time.time - startTime)).ToString());
		}
	}

	private SetText_ getTimeText_(){
		if(!timeText_) timeText_ = GetComponent<SetText_>();
		return timeText_;
	}
}
