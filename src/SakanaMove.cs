/*
 * Moves this object's local position to a target over two seconds in a coroutine, shaped by
 * animCurve, while callers poll isTimeOver and GetMoveEnd each frame.
 */
using UnityEngine;
using System.Collections;

public class SakanaMove : MonoBehaviour {

	public AnimationCurve animCurve = AnimationCurve.Linear(0.0f, 0.0f, 1.0f, 1.0f);
	private float duration = 2.0f;

	private Vector3 inPosition;
	
	private bool mTimeOver;
	private bool mMoving;

	public void StartMove(float x,float y)
	{
		// mMoving is true while moving and false once finished; it starts as false, so check it
		// only after StartMove.
		mMoving = true;
		mTimeOver = false;
		inPosition = new Vector3(x,y,0);
		StartCoroutine(Move());

	}
	
	
	IEnumerator Move()
	{
		float	startTime = Time.time;
		Vector3	startPos = transform.localPosition;
		Vector3	moveDistance = inPosition - startPos;
		while(Time.time - startTime < duration)
		{
			if(Time.time - startTime > 1.2f)
			{
				mTimeOver = true;
			}
			// The curve input runs 0 to 1; with the linear default the object is halfway after 1
			// second, and the target z is always 0.
			transform.localPosition = startPos + (moveDistance * animCurve.Evaluate((Time.time - startTime) / duration));
			yield return 0;
		}
		
		// Snaps to the exact target, since the last loop frame stops short of 1.
		transform.localPosition = startPos + moveDistance;
		mMoving = false;
	}

	public bool isTimeOver()
	{
		return mTimeOver;
	}
	
	public bool GetMoveEnd()
	{
		return mMoving;
	}

	public Vector3 GetPos()
	{
		return transform.localPosition;
	}
}
