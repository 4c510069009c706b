/*
 * Fuel gauge with nine animator bools named "1" to "9", each hiding one segment. FixedUpdate works
 * off queued requests in a fixed order: size pulse, reset, bonus refill, burn while flying, refill
 * one segment. While flying, one segment hides every 0.75 s until currentHideIndex reaches 7, and
 * isEnableAddForce then returns false. replay resets at once and pulses "isOut" for a single
 * frame, which LateUpdate clears.
 */
using UnityEngine;
using UnityEngine.UI;

public class Indicator : MonoBehaviour {

	private const float MAX_FLTY_TIME = 6F;
	private const float RESTORE_TIME_KOEF = 1f;
	private const int MAX_INDEX = 9;

	float					MAX_STEP_TIME;
	float					oneStepTime;
	
	string[] 				str;
	int 					currentHideIndex	= -1;
	int 					currentHideIndexOld	= -2;
	Animator				anim;
	Animation				myAnimation;
	
	RectTransform			rt;

	public bool 			On;
	float					colorer;
	Color					color;
	Color					color2;
	Vector3					sc;
	bool					resetF;
	
	public int				isB;
	bool					isAddF			= true;
	bool					isFly;
	bool					isReset;
	
	Image					myImage;
	
	bool					isResize		= false;
	bool					offSize 		= false;
	
	float					scaleSize 		= 1;
	void Awake () {

		MAX_STEP_TIME = .75f;
		
		oneStepTime = MAX_STEP_TIME;
		
		// The bool names are "1".."9", so str[i] refers to segment i+1.
		str = new string[MAX_INDEX];
		
		for (int i = 0; i < str.Length ; i++) {
			str[i] =  (i + 1).ToString(); 
		}
		
		anim 			= 	GetComponent<Animator>();
		myAnimation 	= 	anim.GetComponent<Animation>();
		myImage 		= 	GetComponent<Image>();
		rt 				= 	GetComponent<RectTransform>();
		sc.z 			= 	1;
		color2 			= 	myImage.color;
	}
	



	void FixedUpdate () {
		
		// The pulse grows by 0.02 per step and dims blue until the scale passes 1.1, then shrinks
		// by 0.1 per step and restores the saved colour once the scale is under 1.
		if(isResize) {
			if(!offSize) {
				scaleSize += 0.02f;
				sc.x = scaleSize;
				sc.y = scaleSize;
				rt.localScale = sc;
				if(scaleSize > 1.1F) offSize = true;
				color.b -= 0.1f;
				myImage.color = color;
			} else {
				scaleSize -= 0.1f;
				color.b += 0.1f;
				myImage.color = color;
				if(scaleSize < 1) {
					isResize = false;
					scaleSize = 1;
					myImage.color = color2;
				}
				sc.x = scaleSize;
				sc.y = scaleSize;
				rt.localScale = sc;
			}
		}
		// resetFuel only sets this flag, so the reset runs on the next fixed step.
		if(resetF) {
			isB = 0;
			isFly = false;
			currentHideIndex = -1;
			oneStepTime = MAX_STEP_TIME;
			for (int i = 0; i < MAX_INDEX; i++) {
				anim.SetBool(str[i], false);
			}
			resetF = false;
		}
		// fuelBonnus adds one and then two are taken off, so isB falls by one each step; every
		// such step rearms the refill below. For example, isB at 3 gives three rearmed steps.
		if(isB > 0) {
			fuelBonnus();
			isB -= 2;
		} 
		// Index 7 (MAX_INDEX - 2) is the last one hidden, so gauge bools "1" to "8" can be cleared
		// by burning and "9" never is.
		if(isFly && currentHideIndex < MAX_INDEX - 2) {
			if(oneStepTime <= 0.0F) {
				currentHideIndex++;
				// When the fifth segment goes out, the low-fuel warning on the sibling canvas
				// starts.
				if(currentHideIndex == 4) {
					Transform tt = transform.parent.parent.FindChild("ScreenComponentsCanvas_").FindChild("LowFuelIndicator");
					tt.GetComponent<LowFuelAnim>().StartAnim();
				}
				// Keeping old equal to the current index stops the refill block from undoing this
				// hide.
				currentHideIndexOld = currentHideIndex;
				anim.SetBool(str[currentHideIndex], true);
				oneStepTime = MAX_STEP_TIME;
			} else {
				oneStepTime -= Time.fixedDeltaTime;
			}
		}
		if(currentHideIndexOld != currentHideIndex) {
			// A refill only happens when the timer is full, so a step in which flying has just
			// lowered the timer skips it. Setting the timer to zero afterwards makes the next
			// flying step hide a segment at once.
			if(currentHideIndex > - 1 && oneStepTime >= MAX_STEP_TIME) {
				anim.SetBool(str[currentHideIndex], false);
				currentHideIndex--;
				oneStepTime = 0;
			}
			currentHideIndexOld = currentHideIndex;
		}
		if(currentHideIndex < MAX_INDEX - 2) {
			isAddF = true;
		} else {
			isAddF = false;
		}
	}

	public void resetFuel() {
		resetF = true;
	}

	public void fuelBonnus() {	
		oneStepTime = MAX_STEP_TIME;
		currentHideIndexOld = -2;
		isB++;
	}

	public void flyOn(bool isFly_) {
		isFly = isFly_;
	}

	/// <summary>
	/// Resets at once, unlike resetFuel, and sets "isOut", which LateUpdate clears after this
	/// frame.
	/// </summary>
	public void replay() {
		isB = 0;
		currentHideIndex = -1;
		currentHideIndexOld = currentHideIndex;
		anim.SetBool("isOut", true);
		for (int i = 0; i < MAX_INDEX; i++) {
			anim.SetBool(str[i], false);
		}
		isReset = true;
	}
	
	void LateUpdate () {
		if(isReset) {
			anim.SetBool("isOut", false);
			isReset = false;
		}
	}

	public bool isEnableAddForce() {
		return isAddF;
	}
	
	
	public void indicatorResizeFromBonus() {
		isResize = true;
		offSize = false;
		colorer = 0;
		color = myImage.color;
	}
}
