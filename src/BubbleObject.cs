/*
 * Animates one bubble. Init randomizes its lifetime, rise speed and start position, then starts
 * UpdateBu. Each frame, UpdateBu grows the bubble, sways it sideways and lifts it. It then fades
 * the bubble out and destroys its object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BubbleObject : MonoBehaviour {
		//---ちょっとずつ画像を変更---
		int mLifeMax;
		int mLifeCount;
		int degree;
		float movespeed;
		int mBaseX;
		bool mEnd;
		public Image mImage;
		public int mArlf;
		bool islocalScale;
		public float mtoScale;

		public void Init(){
			mLifeCount = 0;
			degree = 0;
			// Gives a lifetime of 200 to 399 frames, since int Random.Range excludes its maximum.
			mLifeMax = 200 + Random.Range(0,200);
			movespeed = (1 + Random.Range(1, 5)) / 10.0f;
			mBaseX = Random.Range(0, 420) - 210;
			int Y = Random.Range(0, 500) - 350;
			transform.localPosition = new Vector3(mBaseX, Y, 1);
			mImage.color =  new Color(1f, 1f, 1f, mArlf / 255f);
			transform.localScale = new Vector3(mtoScale, mtoScale, 1);
			mEnd = false;
			islocalScale = true;
			StartCoroutine (UpdateBu ());
		}
		IEnumerator UpdateBu(){
			while (true) {
				if (islocalScale) {
					mtoScale += 0.005f;
					if (mtoScale >= 0.5f) {
						islocalScale = false;
						mtoScale = 0.5f;
					}
					transform.localScale = new Vector3(mtoScale, mtoScale, 1);
				}
				// Converts degrees to radians. Degree climbs 2 per frame, so the 30-unit sway
				// repeats every 180 frames.
				float th = 0.0174532925f * degree;
				transform.localPosition = new Vector3(mBaseX + 30 * Mathf.Cos(th), transform.localPosition.y + movespeed, transform.localPosition.z);
				degree += 2;
				mLifeCount++;
				if (mLifeCount >= mLifeMax) {
					mEnd = true;
				}
				if (mEnd) {
					mImage.color =  new Color(1f, 1f, 1f, mArlf / 255f);
					// With mArlf at 255, alpha drops 5 per frame and the object is destroyed after
					// 51 frames.
					mArlf -= 5;
					if (mArlf <= 0) {
						break;
					}
				}
				yield return 0;
			}
			Destroy(gameObject);
		}
}
