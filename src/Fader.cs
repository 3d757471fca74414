/*
 * Fades a full-screen image's colour over game time. StartFade records the colour, start and end
 * alpha and start time, and Update moves the alpha a step each frame until the time is up. WhiteIn
 * with a scene name fades to white over 0.5 seconds, loads that scene, then fades back from white.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// 画面全体のフェード
/// Out fades a full-screen colour in until it covers the screen; In fades it away again. It lives
/// on an object that every scene keeps.
/// </summary>
public class Fader : MonoBehaviour
{
	public static Fader instance;

	//画面全体を覆う画像
	public Image mFadeImage;

	bool mIsFading;
	float mStartTime;
	float mFadeTime;
	Color mColor;
	float mFrom;
	float mTo;
	//フェードアウト後に読み込むシーン
	string mNextScene;

	public bool IsFading
	{
		get { return mIsFading; }
	}

	void Awake()
	{
		// A second Fader removes only its own component, so its object stays.
		if ( instance != null && instance != this )
		{
			Destroy( this );
			return;
		}
		instance = this;
	}

	public void BlackOut( float time ) { StartFade( new Color( 0f, 0f, 0f, 1f ), 0f, 1f, time ); }
	public void BlackIn( float time ) { StartFade( new Color( 0f, 0f, 0f, 1f ), 1f, 0f, time ); }
	public void WhiteOut( float time ) { StartFade( new Color( 1f, 1f, 1f, 1f ), 0f, 1f, time ); }
	public void WhiteIn( float time ) { StartFade( new Color( 1f, 1f, 1f, 1f ), 1f, 0f, time ); }

	//白くフェードアウトしてシーンを切り替え、白からフェードインする
	public void WhiteIn( string sceneName )
	{
		mNextScene = sceneName;
		WhiteOut( 0.5f );
	}

	void StartFade( Color color, float from, float to, float time )
	{
		mColor = color;
		mFrom = from;
		mTo = to;
		mFadeTime = time;
		mStartTime = Time.time;
		mIsFading = true;
		SetAlpha( from );
	}

	void SetAlpha( float alpha )
	{
		mFadeImage.color = new Color( mColor.r, mColor.g, mColor.b, alpha );
	}

	void Update()
	{
		if ( !mIsFading ) return;

		// A zero time finishes at the first Update; otherwise t is elapsed over duration, so 0.25
		// of 0.5 seconds gives alpha 0.5 when fading 0 to 1.
		float t = mFadeTime > 0f ? ( Time.time - mStartTime ) / mFadeTime : 1f;
		if ( t >= 1f )
		{
			t = 1f;
			mIsFading = false;
		}
		SetAlpha( mFrom + ( mTo - mFrom ) * t );

		if ( !mIsFading && mNextScene != null )
		{
			// Clearing mNextScene before loading stops the following fade-in from loading the
			// scene again.
			string scene = mNextScene;
			mNextScene = null;
			SceneManager.LoadScene( scene, LoadSceneMode.Single );
			WhiteIn( 0.5f );
		}
	}
}
