/*
 * Moves a GameObject's localPosition or localScale between the min and mout vectors over duration
 * seconds, shaped by animCurve, in a coroutine. Position and Scale set the starting value and
 * start the coroutine. GetEndTween lets per-frame state machines poll for the end of the tween.
 */
using UnityEngine;
using System.Collections;

public class Tween : MonoBehaviour {
	public AnimationCurve	animCurve = AnimationCurve.Linear (0f, 0f, 1f, 1f);
	public Vector3	min;
	public Vector3	mout;
	public float	duration  = 15f;
	
	private bool mEndTween;
	private bool mMode;
	
	public void Position(bool inout) {
		if (inout) {
			// true snaps to min and animates toward mout; false does the reverse.
			gameObject.transform.localPosition = min;
		} else {
			gameObject.transform.localPosition = mout;
		}
		
		mMode = inout;
		mEndTween = false;
		
		StartCoroutine(PositionMove());
	}
	
	private IEnumerator PositionMove() {	
		float startTime = Time.time;
		Vector3 startPos = gameObject.transform.localPosition;
		
		Vector3 moveDistance;
        if (mMode) {
			moveDistance = mout - startPos;
		} else {
			moveDistance = min - startPos;
		}
		 
		while (Time.time - startTime < duration) {
			// The curve is sampled at normalized time; with duration 15, three seconds in it is
			// evaluated at 0.2.
			gameObject.transform.localPosition = startPos +  moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);
			yield return 0;
		}
			
		// After the loop the value is set exactly to the target, because the last sampled frame
		// may stop short of it.
		gameObject.transform.localPosition = startPos + moveDistance;
		mEndTween = true;
	}
	
	public void Scale(bool inout) {
		
		if (inout) {
			// Only opening scale tweens play the window-open sound.
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_openwindow);
			gameObject.transform.localScale = min;
		} else {
			gameObject.transform.localScale = mout;
		}
		mMode = inout;
		// This is cleared before the coroutine starts, so pollers wait until it ends.
		mEndTween = false;
		
		StartCoroutine(ScaleMove());
	}
	
	private IEnumerator ScaleMove() {		
		float startTime = Time.time;
		Vector3 startPos = gameObject.transform.localScale;
		
		Vector3 moveDistance;
        if (mMode) {
			moveDistance = mout - startPos;
		} else {
			moveDistance = min - startPos;
		}

		while (Time.time - startTime < duration) {
			gameObject.transform.localScale = startPos + moveDistance *  animCurve.Evaluate((Time.time - startTime) / duration);
			yield return 0;
		}

		gameObject.transform.localScale = startPos + moveDistance;
		mEndTween = true;
	}
	
	public bool GetEndTween() {
		return mEndTween;
	}
}
