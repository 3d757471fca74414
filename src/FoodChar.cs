/*
 * Makes a food character idle by bobbing up and down. After a random wait it eases to a random
 * point over duration seconds, and then returns to idling. Update counts idle frames and starts
 * Move. Move clears mMoveFlag when it arrives, which resumes the counting.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FoodChar : MonoBehaviour {

	public AnimationCurve animCurve = AnimationCurve.Linear(0, 0, 1, 1);
	public float    duration    = 15;      //  移動間隔    
	Vector3 inPosition;

	public void StartMove() {
		mWaitCount = 0;
		//------動作設定を乱数生成----
		int x = Random.Range (0, 420) - 210;
		int y = Random.Range (0, 500) - 250;
		//移動量 = 目標座標(B) - 開始座標(A)
		inPosition = new Vector3 (x, y, 0);
		StartCoroutine (Move ());
	}

	int mWaitCount = 0;
	int mWaitMaxCount = 30;
	bool mMoveFlag = false;

	bool mWaitAnimeFlag = false;
	int mWaitingCount = 0;
	int mWaitingCountMax = 30;
	void Update(){
		if (! mMoveFlag) {
			// The first move starts after 31 idle frames. Later waits are 100 to 579 frames.
			if (mWaitCount > mWaitMaxCount) {
				mWaitMaxCount = Random.Range (0, 480) + 100;
				mMoveFlag = true;
				StartMove ();
			}else{
				// Reverses the bob about every 31 frames, a swing of roughly 3.1 units at 0.1 per
				// frame.
				if(mWaitingCount > mWaitingCountMax){
					mWaitingCount = 0;
					mWaitAnimeFlag = ! mWaitAnimeFlag;
				}
				mWaitingCount ++;
				Vector3 pos = transform.localPosition;
				if (mWaitAnimeFlag) {
					pos.y -= 0.1f;
				} else {
					pos.y += 0.1f;
				}
				transform.localPosition = pos;
			}
			mWaitCount ++;
		}
	}
	IEnumerator Move(){
		// 移動開始時刻、開始座標
		var startTime  = Time.time;

		var startPos   = transform.localPosition;    // 自分の現在の座標

		//移動量 = 目標座標(B) - 開始座標(A)
		var moveDistance = inPosition - startPos;

		while (Time.time - startTime < duration) {

			// 開始位置 + 変化量 * AnimationCurveで0~1で指定した値
			transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);

			yield return 0;
		}
		transform.localPosition = startPos + moveDistance;

		// Returns control to Update's idle loop, which counts up from 0 again.
		mMoveFlag = false;
		yield break;
	}

}
