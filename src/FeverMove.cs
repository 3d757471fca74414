/*
 * Slides an object with an AnimationCurve between two local positions. StartMove makes Move
 * shuttle out to outPosition and back to inPosition until SetEnd is called. The object is then
 * deactivated after a return leg. StartGyogun and StartGyogunOP run a single leg to outPosition
 * and signal arrival through isEnd, which callers read with GetisEnd. The two modes therefore use
 * isEnd differently: Move treats it as a stop request, and GyogunMove treats it as a finished
 * signal.
 */
using UnityEngine;
using System.Collections;

public class FeverMove : MonoBehaviour
{
	public Vector3 inPosition;
	public Vector3 outPosition;
	public AnimationCurve animCurve = AnimationCurve.Linear(0, 0, 1, 1);
	public float    duration    = 0.5f;      //  移動間隔    
	bool isEnd = false;

	public void StartMove() {
		isEnd = false;
		transform.localPosition = inPosition;
		StartCoroutine (Move ());
    }

	IEnumerator Move(){
		bool returning = false;
		while (true) {
			// 移動開始時刻、開始座標
			var startTime = Time.time;
			var startPos  = transform.localPosition;    // 現在の座標

			Vector3 moveDistance;
			if (returning) {
				// 移動量 = 目標座標(B) - 開始座標(A)
				moveDistance = inPosition - startPos;
			} else {
				moveDistance = outPosition - startPos;
			}

			// Curve time runs from 0 to 1 over the duration. Halfway through a 0.5-second leg, the
			// curve is evaluated at 0.5.
			while (Time.time - startTime < duration) {
				// 開始位置 + 変化量 * AnimationCurveで0~1で指定した値
				transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);
				yield return 0;
			}
			// Snaps to the exact target, because the last frame usually stops just short of it.
			transform.localPosition = startPos + moveDistance;
			yield return 0;

			returning = !returning;
			// After an outward leg, returning is true, so the loop never stops there. The object
			// always ends back at inPosition.
			if (isEnd && !returning) {
				break;
			}
		}
		transform.gameObject.SetActive(false);

		yield break;
	}

	public void SetEnd(){
		isEnd = true;
	}
	public void StartGyogunOP(float y) {
		isEnd = false;
		transform.localPosition = inPosition;
		outPosition = new Vector3 (0, y, 0);
		StartCoroutine (GyogunMove ());
	}
	public void StartGyogun() {
		isEnd = false;
		transform.localPosition = inPosition;
		StartCoroutine (GyogunMove ());
	}
	IEnumerator GyogunMove(){
		float startTime;
		Vector3 startPos;
		Vector3 moveDistance;

		startTime = Time.time;
		startPos  = transform.localPosition;    // 現在の座標
		// 移動量 = 目標座標(B) - 開始座標(A)
		moveDistance = outPosition - startPos;

		while (Time.time - startTime < duration) {
			// 開始位置 + 変化量 * AnimationCurveで0~1で指定した値
			transform.localPosition = startPos + moveDistance * animCurve.Evaluate((Time.time - startTime) / duration);
			yield return 0;
		}
		transform.localPosition = startPos + moveDistance;
		yield return 0;

		// Marks arrival so callers polling GetisEnd know the single move has finished.
		isEnd = true;
		yield break;
	}
	public bool GetisEnd(){
		return isEnd;
	}
}
