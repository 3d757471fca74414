/*
 * Shows i-mobile banner and interstitial ads on Android, and skips every call when the player's
 * mtoKakinFkag equals 1. The first ImobileBanner call registers and starts the inline spot and
 * keeps the returned view id; later calls only make that view visible again, and OffImobileBanner
 * hides it. ImobileInterstitial registers its full-screen spot once, using InterstitialViewId as a
 * done-flag, then shows the ad on every call.
 */
using UnityEngine;

/// <summary>
/// ImobileのManager.
/// </summary>
public class ImobileManager : SingletonMonoBehaviour< ImobileManager > {
	public bool		isTest;			// テスト
	public string	PID;			// パブリッシャーID
	public string	MID_ios;		// メディアネットワークID
	public string	MID_android;	// メディアネットワークID

	int InterstitialViewId;			// インタースティシャル
	int BannerAdViewId;				// フッター広告

	/// <summary>
	/// Stays true until the banner has been registered; ImobileBanner sets it to false so that
	/// registering and starting the spot run only once.
	/// </summary>
	bool isBanner		= true;		// 広告　

	/// <summary>
	/// 初期化.
	/// </summary>
	void Awake () {
		if (this != SingletonMonoBehaviour< ImobileManager >.Instance) {
			Destroy (this);
			return;
		}

		isBanner = true;
		InterstitialViewId = 0;
		BannerAdViewId = 0;
		IMobileSdkAdsUnityPlugin.setTestMode(false);
	}

	/// <summary>
	/// Imobileのバナー広告.
	/// </summary>
	public void ImobileBanner(){
		if (SingletonMonoBehaviour< GlobalParameter >.Instance.Player.mtoKakinFkag == 1) {
			return;
		}

		string kijyu	= string.Empty;
		string mpub		= string.Empty;

		kijyu		= MID_android;
		mpub		= "YOUR_BANNER_SPOT_ID";

		if (isBanner) {
			IMobileSdkAdsUnityPlugin.registerInline (PID,
				kijyu,
				mpub);

			IMobileSdkAdsUnityPlugin.start(mpub);
			BannerAdViewId = IMobileSdkAdsUnityPlugin.show (
				mpub,
				IMobileSdkAdsUnityPlugin.AdType.AUTO,
				IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER,
				IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM,
				true);

			isBanner	= false;

		} else {
			IMobileSdkAdsUnityPlugin.setVisibility (BannerAdViewId, true);
		}
	}

	/// <summary>
	/// Imobileの誠意広告を消す.
	/// </summary>
	public void OffImobileBanner(){
		if (SingletonMonoBehaviour< GlobalParameter >.Instance.Player.mtoKakinFkag == 1) {
			return;
		}

		IMobileSdkAdsUnityPlugin.setVisibility (BannerAdViewId, false);
	}

	/// <summary>
	/// Imobileインタースティシャル.
	/// </summary>
	public void ImobileInterstitial()
	{
		if (SingletonMonoBehaviour< GlobalParameter >.Instance.Player.mtoKakinFkag == 1) {
			return;
		}

		string kijyu	= string.Empty;
		string mpub		= string.Empty;

		kijyu		= MID_android;
		mpub		= "YOUR_INTERSTITIAL_SPOT_ID";

		// InterstitialViewId does not hold a view id here: 0 means not yet registered and 1 means
		// registered. A second call therefore skips straight to show.
		if (InterstitialViewId == 0) {
			IMobileSdkAdsUnityPlugin.registerFullScreen (
				PID, 
				kijyu, 
				mpub);
			IMobileSdkAdsUnityPlugin.start(mpub);
			InterstitialViewId = 1;
		}
		IMobileSdkAdsUnityPlugin.show (mpub);

	}
}
