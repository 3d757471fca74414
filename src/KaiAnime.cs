/*
 * Makes this object bob at x = -190 while SetFlagAnime(true) is in effect, switching between y = 5
 * and -5 every frame, then returning to y = 0 and resting 60 frames.
 */
using UnityEngine;
using UnityEngine.UI;

public class KaiAnime : MonoBehaviour {

	bool mIsAnime = false;
	int mWait = 0;
	bool mUpDown = false;
	int mAnimeCount = 0;

	public void SetFlagAnime(bool isanime)
	{
		mIsAnime = isanime;
		transform.localPosition = new Vector3 (-190, 0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!mIsAnime)
		{
			return;
		}

		if(mWait == 0)
		{
			if(mUpDown)
			{
				transform.localPosition = new Vector3 (-190, -5,0);
				mUpDown = false;
			}else{
				transform.localPosition = new Vector3 (-190, 5,0);
				mUpDown = true;
			}

			mAnimeCount++;
			// On the fifth step, the position set just above is replaced by y = 0, and the
			// 60-frame rest starts.
			if(mAnimeCount == 5)
			{
				mWait = 60;
				mAnimeCount = 0;
				transform.localPosition = new Vector3 (-190, 0,0);
			}
		}else{
			mWait -= 1;
		}
	}
}
