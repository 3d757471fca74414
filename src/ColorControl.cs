/*
 * Fades this object's UI Image between mBColor and mAColor over mColorTime seconds, with the shape
 * set by animCurve. StartControl fades toward mAColor and StartControlBack toward mBColor; both
 * first set the starting color, then run the ToColor coroutine.
 */
using UnityEngine;
using System.Collections;

public class ColorControl : MonoBehaviour {

	public Color mBColor;
	public Color mAColor;
	public float mColorTime;
	// 反転アニメーションが動いているか
	bool mWaitAnimeFlag = false;

	UnityEngine.UI.Image mTgetImage;
	Color mAToColor;
	public AnimationCurve animCurve = AnimationCurve.Linear (0, 0, 1, 1);

	public void StartControl()
	{


		mTgetImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		mTgetImage.color = mBColor;
		mAToColor = mAColor;
		
		mWaitAnimeFlag = true;

		StartCoroutine (ToColor());
	}

	public void StartControlBack()
	{
		
		
		mTgetImage = gameObject.GetComponent<UnityEngine.UI.Image>();
		mTgetImage.color = mAColor;
		mAToColor = mBColor;
		
		mWaitAnimeFlag = true;
		
		StartCoroutine (ToColor());
	}
	
	IEnumerator ToColor()
	{
		// 開始時間を取得
		float startTime = Time.time;
		
		// 開始ポジションを取得
		Color startPos = mTgetImage.color;
		
		// 移動距離を取得
		Color moveDistance = mAToColor - startPos;
		
		// mColorTime秒間ループ
		while ((Time.time - startTime) < mColorTime)
		{
			// 経過時間に対応するecolorを変化量を取得
			mTgetImage.color = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / mColorTime);
			
			yield return 0;
		}
		
		// アニメーションを停止
		mWaitAnimeFlag = false;
		
		yield break;
	}

	// アニメーションが終了しているか
	public bool IsEnd(){
		// Returns true while the fade coroutine is still running and false once it has finished.
		return mWaitAnimeFlag;
	}
}
