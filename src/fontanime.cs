using UnityEngine;

/// <summary>
/// フォント拡縮.
/// </summary>
public class fontanime : MonoBehaviour {
	private RectTransform	mTransform;		// トランスフォーム
	private bool			mUpDown;

	// Use this for initialization
	void Awake () {
		mTransform = GetComponent<RectTransform> ();
		mUpDown = true;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 scale = mTransform.localScale;

		// Scale changes by 0.01 per frame, and direction flips once x passes 1.2 or drops below
		// 0.8. Z is kept as it was.
		if (mUpDown) {
			scale.x += 0.01f;
			scale.y += 0.01f;

			if (scale.x > 1.2f) {
				mUpDown = false;
			}

		} else {
			scale.x -= 0.01f;
			scale.y -= 0.01f;

			if (scale.x < 0.8f) {
				mUpDown = true;
			}
		}

		mTransform.localScale = new Vector3( scale.x , scale.y , scale.z );
	}
}
