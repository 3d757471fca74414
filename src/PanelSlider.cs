using UnityEngine;

/// <summary>
/// メニューのアイコンパネルをスライドさせる
/// Moves the panel from where it stands to mInPosition or mOutPosition over mSlideTime seconds.
/// </summary>
public class PanelSlider : MonoBehaviour
{
	public Vector3 mInPosition;
	public Vector3 mOutPosition;
	public float mSlideTime = 0.3f;

	Vector3 mFrom;
	Vector3 mTo;
	float mStartTime = float.MinValue;

	public void SlideIn()
	{
		Slide( mInPosition );
	}

	public void SlideOut()
	{
		Slide( mOutPosition );
	}

	void Slide( Vector3 to )
	{
		mFrom = transform.localPosition;
		mTo = to;
		mStartTime = Time.time;
	}

	void Update()
	{
		if ( Time.time - mStartTime > mSlideTime + Time.deltaTime ) return;
		float t = ( Time.time - mStartTime ) / mSlideTime;
		transform.localPosition = mFrom + ( mTo - mFrom ) * ( t < 1f ? t : 1f );
	}

	//スライド中か（時間で決まるので、パネルが非表示でも終わる）
	public bool GetMoveFlag()
	{
		return Time.time - mStartTime < mSlideTime;
	}
}
