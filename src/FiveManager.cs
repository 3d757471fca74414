/*
 * Wraps the ad SDK as a singleton. Init configures and initializes the SDK and must run before
 * Play. Play loads a fresh 320x180-format ad, polling twice per second until it is loaded or
 * fails, then places it. isPlay reports whether the ad is still running by reading a static event
 * code that Listener callbacks write, and it removes the ad once that code shows an end state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class FiveManager : SingletonMonoBehaviour<FiveManager>
{
	public GameObject mFiveAdObject = null;

	private bool isInit = false;
	private bool iError = false;

	public FiveAdW320H180 w320h180;
	Listener mListener;
	FiveAdConfig mFiveConfig;

	public string iosID = string.Empty;
	public string androidID = string.Empty;
	public string iosSlotID = string.Empty;
	public string androidSlotID = string.Empty;

	void Awake()
	{
		// Keeps only the registered singleton instance and removes this component from duplicates.
		if (this != SingletonMonoBehaviour<FiveManager>.Instance) {
			Destroy (this);
			return;
		}
		isInit = false;
	}

	public void Init(){
		mFiveConfig = new FiveAdConfig(androidID);
		mFiveConfig.formats.Add(FiveAdFormat.FiveAdFormatInterstitialPortrait);
		mFiveConfig.formats.Add(FiveAdFormat.FiveAdFormatInterstitialLandscape);
		mFiveConfig.formats.Add(FiveAdFormat.FiveAdFormatInFeed);
		mFiveConfig.formats.Add(FiveAdFormat.FiveAdFormatW320H180);
		mFiveConfig.isTest = false;

		FiveAd.Initialize (mFiveConfig, mFiveAdObject);
		FiveAd.EnableLoading (true);
		mListener = new Listener();

		isInit = true;
		iError = false;
	}

	public void Play(){
		if (! isInit) {
			return;
		}
		StartCoroutine (StartMovie ());
	}

	IEnumerator StartMovie(){
		if (w320h180 != null) {
			w320h180.Remove ();
		}
		iError = false;

		// Removes any previous ad first, then sizes the new one from the shorter screen side. On a
		// 1080x1920 screen, that gives 1080.
		w320h180 = new FiveAdW320H180(androidSlotID, Mathf.Min(Screen.width, Screen.height));
		mListener.init();
		w320h180.SetListener(mListener);
		w320h180.LoadAd();
		// If the SDK never reports Loaded or Error, this keeps polling forever.
		while (w320h180.GetState() != FiveAdState.FiveAdStateLoaded) {
			if (w320h180.GetState () == FiveAdState.FiveAdStateError) {
				iError = true;
				break;
			}
			yield return new WaitForSeconds (0.5f);
		}
		if (! iError) {
			int width = w320h180.GetWidth();
			int height = w320h180.GetHeight();
			// Centers the ad horizontally against the bottom edge. A 1080x608 ad on a 1080x1920
			// screen is placed at x 0, y 1312.
			int x = (Screen.width / 2) - (width / 2);
			int y = Screen.height - height;
			w320h180.Add(x, y);
		}
	}

	public void Delete(){
		if (w320h180 != null) {
			w320h180.Remove ();
		}
	}

	public bool isPlay(){
		if (! isInit) {
			return false;
		}
		if (iError) {
			return false;
		}
		// Codes 1, -2 and 0 all mean the ad has finished. Because Event starts at 0, isPlay stays
		// false until StartMovie's init sets Event to -1.
		if (Listener.Event == 1 ||
			Listener.Event == -2 ||
			Listener.Event == 0 ) {
			Delete ();
			return false;
		}
		return true;
	}

	public class Listener : FiveAdListener
	{
		/// <summary>
		/// Static, so every Listener instance shares one code. -1 means loading or playing, -2
		/// means error and 1 means watched to the end.
		/// </summary>
		public static int Event = 0;
		public void init(){
			Event = -1;
		}

		// 広告を受信した時に呼ばれます.
		public void OnFiveAdLoad(FiveAdInterface f) {
		}

		// 広告受信に失敗したり、動画の再生に失敗した場合に呼び出されます.
		public void OnFiveAdError(FiveAdInterface f, FiveAdErrorCode errorCode) {
			Event = -2;
		}

		// 動画をタップを検知した時に呼ばれます.
		public void OnFiveAdClick(FiveAdInterface f) {
		}

		// 動画を閉じた時に呼ばれます.
		public void OnFiveAdClose(FiveAdInterface f) {
		}

		// 動画がスタートした事を検知した時に呼ばれます.
		public void OnFiveAdStart(FiveAdInterface f) {
		}

		// 動画がポーズした事を検知した時に呼ばれます.
		public void OnFiveAdPause(FiveAdInterface f) {
		}

		// 動画が再開された事を検知した時に呼ばれます.
		public void OnFiveAdResume(FiveAdInterface f) {
			// 広告のポーズ後、再度広告が開始された時（再開）に呼ばれます.
		}

		// 動画が最後まで再生された事を検知した時に呼ばれます.
		public void OnFiveAdViewThrough(FiveAdInterface f) {
			Event = 1;
		}

		// リプレイ機能を使って動画が再生された時に呼ばれます.
		public void OnFiveAdReplay(FiveAdInterface f) {
		}

		public int GetEvent(){
			return(Event);
		}

	}
}
