/*
 * Bobs this object by 0.2 local units per frame, reversing direction every mWaitingCountMax frames
 * (15 by default); only the first leg runs one frame longer.
 */
using UnityEngine;

public class PageNext : MonoBehaviour {
	// 待機アニメーション用
	private int mWaitingCount = 0;
	public int mWaitingCountMax = 15;
	bool mWaitAnimeFlag = true;

	void Update () {
		
		
		// ウェイトアニメーション用
		if (mWaitingCount > mWaitingCountMax) {
			mWaitingCount = 0;
			mWaitAnimeFlag = !mWaitAnimeFlag;
		} 
		mWaitingCount++;
		
		Vector3 localPosition = transform.localPosition;
		if (mWaitAnimeFlag) {
			localPosition.y -= 0.2f;
		} else {
			localPosition.y += 0.2f;
		}
		transform.localPosition = localPosition;

	}
}
