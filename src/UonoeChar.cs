/*
 * Bobs the object up and down by moving its local y position 0.1 each frame and reversing
 * direction every 31 frames.
 */
using UnityEngine;

public class UonoeChar : MonoBehaviour {

	//	上下に動かす処理のため利用
	private bool		mWaitAnimeFlag;
	//	上下に動かす処理のカウント
	private int			mWaitingCount;
	/// <summary>
	/// The count must exceed this value before the direction flips, so each direction lasts 31
	/// frames.
	/// </summary>
	private int			mWaitingCountMax = 30;
	//---------------------------------------------------
	void Update () {

		//	待機モーションのカウントが限界に達したら
		if( mWaitingCount > mWaitingCountMax ) {

			//	カウントの初期化処理
			mWaitingCount = 0;
			mWaitAnimeFlag = !mWaitAnimeFlag;
		}
		mWaitingCount ++;

		//	ポジションを取得
		Vector3 work_pos = transform.localPosition;

		//	ポジションをずらす
		if( mWaitAnimeFlag ) {

			// The up and down phases have equal length and step size, so the object returns to its
			// starting height.
			work_pos.y -= 0.1f;

		} else {

			work_pos.y += 0.1f;
		}

		//	ポジションを再設定
		transform.localPosition = work_pos;
	}
}
