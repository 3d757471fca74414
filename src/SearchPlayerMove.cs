/*
 * Moves an object along a waypoint path in local space, and bobs it up and down while it is idle.
 * StartMove places the object at the first point and runs the Move coroutine, which works through
 * the following points in order. IsEnd lets callers poll for the end of the move.
 */
using UnityEngine;
using System.Collections;

public class SearchPlayerMove : MonoBehaviour
{
	// カーブ
	public AnimationCurve animCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);

	// 移動速度
	private float duration = 15f;

	/// <summary>
	/// The m in position.
	/// </summary>
	private Vector3 inPosition;

	private bool mMoveFlag;

	private bool mWaitAnimeFlag;

	private int mWaitingCount;

	/// <summary>
	/// When idle, the bob changes direction about every 31 frames, moving 0.1 units per frame.
	/// </summary>
	private int mWaitingCountMax = 30;

	private bool IsEnd;

	private int mMoveCount;
	private int[] mX;
	private int[] mY;

	/// <summary>
	/// x and y are kept by reference, not copied. movecount is the number of legs, so each array
	/// needs at least movecount + 1 entries. time is the length of each leg in seconds.
	/// </summary>
	public void StartMove(float time, int movecount, int[] x, int[] y) {
		duration = time;
		mMoveCount = movecount;
		mX = x;
		mY = y;
		gameObject.transform.localPosition = new Vector3 (mX [0], mY [0], 0);
		mMoveFlag = true;
		IsEnd = false;
		// A move still running stops, so only the new one places the object and sets IsEnd.
		StopAllCoroutines();
		StartCoroutine(Move());
	}

	void Update() {
		if (mMoveFlag == true) {
		} else {
			if (mWaitingCount > mWaitingCountMax) {
				mWaitingCount = 0;
				mWaitAnimeFlag = !mWaitAnimeFlag;
			}
			mWaitingCount++;

			Vector3 tempPos = gameObject.transform.localPosition;

			if (mWaitAnimeFlag == true) {
				tempPos.y -= 0.1f;
			} else {
				tempPos.y += 0.1f;
			}

			gameObject.transform.localPosition = tempPos;
		}
	}

	/// <summary>
	/// Move this instance.
	/// </summary>
	IEnumerator Move()
	{
		// Each leg starts from the actual current position, so the curve shapes every leg from its
		// own start point.
		for (int i = 0; i < mMoveCount; i ++) {
			inPosition = new Vector3 (mX [i + 1], mY [i + 1], 0);

			// 現在位置
			float startTime = Time.time;
			Vector3 startPos = transform.localPosition;
			Vector3 moveDistance = inPosition - startPos;
			while (Time.time - startTime < duration) {
				transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);
				yield return 0;
			}
			// Snaps exactly onto the target, since the last frame of the loop usually stops short
			// of a curve value of 1.
			transform.localPosition = startPos + moveDistance;
		}
		IsEnd = true;
	}

	public bool GetIsEnd () {
		return IsEnd;
	}
}
