using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// アドFURIKUNのマネージャー.
/// </summary>
public class asfuriManager : SingletonMonoBehaviour< asfuriManager >{
	public AdfurikunMovieRewardUtility mAdFuri;		// アドFURIKUN

	private bool isInit;				// 初期化された
	private bool isError;				// エラー
	private bool isincentiveFlag;		// インセンティブ
	private bool isEndDouga;			// 動画再生終わり

	private int isErooCount;

	// Use this for initialization
	void Awake () {
		if (this != SingletonMonoBehaviour< asfuriManager >.Instance) {
			Destroy (this);
			return;
		}

		// 初期化.
		isInit = false;
		isincentiveFlag = false;
		isEndDouga = false;

		// 初期化部分.
		mAdFuri.setMovieRewardSrcObject (base.gameObject);			// 動画
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// 動画再生までの処理.
	/// </summary>
	public void MovieRewardCallback(ArrayList vars){
		// The first argument is the status code, cast to ADF_MovieStatus. Statuses not listed
		// below are ignored.
		int statusCode = (int)vars [0];
		AdfurikunMovieRewardUtility.ADF_MovieStatus msg = (AdfurikunMovieRewardUtility.ADF_MovieStatus)statusCode;

		switch (msg) {
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:		// 準備がおわった.
			isInit		= true;
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:					// スタート.
			// BGMを止める.
			SingletonMonoBehaviour<SoundManager>.Instance.StopBgmSettei();
			break;

		// OK grants the reward. Clearing isInit makes Play refuse until the next PREPARE_SUCCESS.
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.OK:					// 動画再生終わったよ.
			isincentiveFlag		= true;
			isInit		= false;
			break;

		case AdfurikunMovieRewardUtility.ADF_MovieStatus.FAILURE:				// ダメでした.
			// The counter is shared with StartMovie and reset by Play. Failures retry playback
			// until the count reaches 10, and then isError is raised.
			isErooCount++;
			if( isErooCount < 10 )
			{
				mAdFuri.playMovieReward();
			}
			else
			{
				isError		= true;
			}
			break;

		// BGM stopped at START is resumed here.
		case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:					// 動画が閉じられました.
			isEndDouga	= true;
			isInit		= false;
			SingletonMonoBehaviour<SoundManager>.Instance.resBgm ();			// 終わったらBGM
			break;

		}
	}

	/// <summary>
	/// プレイムービー.
	/// </summary>
	public void Play()
	{
		if( !isInit )
		{
			return;
		}

		isError	= false;
		isErooCount	= 0;
		isEndDouga = false;
		// Each video earns its own reward: only its own OK sets this again.
		isincentiveFlag = false;
		StartCoroutine( StartMovie() );
	}

	/// <summary>
	/// Checks every 0.5 s, starting from the count of 0 set by Play. After two unready checks
	/// (about 1 s) it gives up and sets isError.
	/// </summary>
	private IEnumerator StartMovie(){
		while( !mAdFuri.isPreparedMovieReward() )
		{
			yield return new WaitForSeconds(0.5f);

			isErooCount++;

			if( isErooCount >= 2 )
			{
				isError	= true;
				break;
			}
		}

		if( !isError )
		{
			mAdFuri.playMovieReward();
		}
	}

	/// <summary>
	/// インセンティブが発生したかどうか.
	/// </summary>
	public bool GetincentiveFlag()
	{
		return isincentiveFlag;
	}

	/// <summary>
	/// 初期化したかどうか.
	/// </summary>
	public bool GetInit()
	{
		return isInit;
	}

	/// <summary>
	/// 動画が終わった.
	/// </summary>
	public bool GetEndDouga()
	{
		return isEndDouga;
	}

	/// <summary>
	/// エラーになったかどうか.
	/// </summary>
	public bool ToEroor()
	{
		return isError;
	}
}
