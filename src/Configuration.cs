/*
 * Runs the settings screen as a state machine driven by Update. Button handlers only latch
 * requests into mToggleButton or mModlInput, and Update consumes them in the current mode. Opening
 * a text page fades out, swaps the visible panels, then fades back in before settling in TextView.
 * A value of -1 for ToggleID takes the same path back to the button list. One button opens a modal
 * through Tween scale animations. The sound and push toggles write their flags to the shared
 * player data, and leaving the screen saves that data and loads the main scene.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using P31RestKit;

public class Configuration : MonoBehaviour {

	private const string MAIL_ADRESS = "support@mail.example";
	private const string NEW_LINE_STRING = "\n";

	//--------テキスト--------
	public GameObject mTextviewObjct;
	public GameObject mButtonAllObjct;
	public GameObject mTitileImage;
	public GameObject mTitleText;
	public Text mTitleTxt;
	public Text mTxtView;

	public enum eConfigurationID
	{
		Main,			//メイン
		ToggleOut,		//トグルボックス消去
		ToggleIn,		//トグルボックス表示
		TextView,		//テキスト状態
		OpenModal,		//エラーモーダルを開くぞ
		OpenModalInput,	//エラーモーダル表示中(スマホの戻るボタン)
		CloseModal,		//エラーモーダルを閉じる
	};
	/// <summary>
	/// Selects the text page to show: 0, 1 or 2. A value of -1 means return to the button list.
	/// </summary>
	private int ToggleID = -1;


	//----モーダル関連---
	public GameObject TitleErrorModal;
	//スクロールレクト
	public ScrollRect mScrollRect;

	//クリック状況---
	bool mPointerDown;

	//サウンド設定----
	bool mSoundOnOff;		//サウンドのオンオフ
	public GameObject mSoundOnOffObjct;		//サウンドのオンオフオブジェクト

	//プッシュ通知設定
	bool mPushOnOff;		//プッシュ通知のオンオフ
	public GameObject mPushOnOffObjct;		//プッシュ通知オンオフオブジェクト


	/// <summary>
	/// Holds the button pressed during this frame. Update resets it to -1 after each frame, so a
	/// press is acted on at most once.
	/// </summary>
	int mToggleButton;
	eConfigurationID mConfigurationID;
	/// <summary>
	/// Is set to 0 by the modal's button and reset to -1 every frame. Only OpenModalInput reads it.
	/// </summary>
	int mModlInput;

	// Use this for initialization
	void Start () {
		// Copies the saved flags into local toggles. Only the value 1 counts as on.
		mPointerDown = false;

		//----サウンド設定 start----
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSoundFlag == 1) {
			mSoundOnOff = true;
		} else {
			mSoundOnOff = false;
		}
		SetButtonObject (mSoundOnOff, mSoundOnOffObjct);
		//----サウンド設定 end----

		//---pushカウント---
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mpushFlag == 1) {
			mPushOnOff = true;
		} else {
			mPushOnOff = false;
		}
		SetButtonObject (mPushOnOff, mPushOnOffObjct);


		mConfigurationID = eConfigurationID.Main;
		mToggleButton = -1;
	}
	// Update is called once per frame
	void Update () {

		//暗転中は操作禁止にする
		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading ()) {
			// Ignores all input while a scene fade is running. The latched values are not cleared
			// in that case.
			return;
		}

		//-----メインモード-----
		if (mConfigurationID == eConfigurationID.Main) {
			// Buttons 0 to 2 open a text page through a white-out fade, and ToggleOut waits for
			// that fade to end.
			if (mToggleButton == 0) {
				ToggleID = 0;
				mConfigurationID = eConfigurationID.ToggleOut;
				Fader.instance.WhiteOut (0.3f);
			} else if (mToggleButton == 1) {
				ToggleID = 1;
				mConfigurationID = eConfigurationID.ToggleOut;
				Fader.instance.WhiteOut (0.3f);
			} else if (mToggleButton == 2) {
				ToggleID = 2;
				mConfigurationID = eConfigurationID.ToggleOut;
				Fader.instance.WhiteOut (0.3f);
			} else if (mToggleButton == 3) {
				TitleErrorModal.SetActive (true);
				// Fills the message template's two placeholders with the player's two point counts
				// before showing the modal.
				string txt = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (59).Replace ("<KAKINA>", "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePoint);
				txt = txt.Replace ("<KAKINB>", "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin);
				TitleErrorModal.transform.Find ("window/textwin/text").GetComponent<Text> ().text = txt;

				TitleErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
				mConfigurationID = eConfigurationID.OpenModal;
			} else if (mToggleButton == 4) {
				// Button 4 opens the mailer and leaves the mode at Main.
				OpenMailer();
			}
			//-----モーダルを開く処理-----
		} else if (mConfigurationID == eConfigurationID.OpenModal) {
			// Waits for the window's open animation to finish before accepting input.
			if (TitleErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mConfigurationID = eConfigurationID.OpenModalInput;
			}
			//-----モーダル入力待ち-----
		} else if (mConfigurationID == eConfigurationID.OpenModalInput) {
			// Closes the modal on its button or while the Android back key is held.
			if (mModlInput != -1 ||
				(Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape))) {
				TitleErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (false);
				mConfigurationID = eConfigurationID.CloseModal;
			}
			//-----フォームを閉じる-----
		} else if (mConfigurationID == eConfigurationID.CloseModal) {
			if (TitleErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				TitleErrorModal.SetActive (false);
				mConfigurationID = eConfigurationID.Main;
			}
			//-----トグルボタンを閉じる処理-----
		} else if (mConfigurationID == eConfigurationID.ToggleOut) {
			// Swaps the panels only once the screen is fully white, so the change stays hidden.
			if (!Fader.instance.IsFading) {
				//-----トグルボタン出現処理-----
				if (ToggleID != -1) {
					mTitileImage.SetActive (false);
					mTitleText.SetActive (true);
					mTextviewObjct.SetActive (true);
					mButtonAllObjct.SetActive (false);
					if (ToggleID == 0) {
						mTitleTxt.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (39);
						mTxtView.text =  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (10011);
					} else if (ToggleID == 1) {
						mTitleTxt.text =  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (23);
						mTxtView.text =  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (10031);
					} else if (ToggleID == 2) {
						mTitleTxt.text =  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (24);
						mTxtView.text =  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (10021);
					}
				} else {
					mTitileImage.SetActive (true);
					mTitleText.SetActive (false);
					mTextviewObjct.SetActive (false);
					mButtonAllObjct.SetActive (true);
				}
				// Every fade-out is followed by a fade-in. ToggleIn then picks the next mode from
				// ToggleID.
				Fader.instance.WhiteIn (0.3f);
				mConfigurationID = eConfigurationID.ToggleIn;
			}
			//-----フォームを元に戻す-----
		} else if (mConfigurationID == eConfigurationID.ToggleIn) {
			//スクロールアップ
			mScrollRect.verticalNormalizedPosition = 1f;

			// Keeps the scroll view at the top until the fade-in ends.
			if (!Fader.instance.IsFading) {
				if (ToggleID == -1) {
					mConfigurationID = eConfigurationID.Main;
				} else {
					mConfigurationID = eConfigurationID.TextView;
				}
			}
		}
		//Androidの戻るボタンの処理
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown (KeyCode.Escape)) {
			// In Main, the back key leaves the screen. In TextView, it returns to the button list
			// by the same fade path.
			if (mConfigurationID == eConfigurationID.Main && !mPointerDown) {
				//--復帰--
				mPointerDown = true;
			} else if (mConfigurationID == eConfigurationID.TextView) {
				//--復帰--
				ToggleID = -1;
				mConfigurationID = eConfigurationID.ToggleOut;
				Fader.instance.WhiteOut (0.3f);
			}
		}
		//復帰処理。
		if (mPointerDown) {
			// Saves the setting changes before loading the main scene with a one-second
			// transition.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData ();//設定変更をセーブ。
			SingletonMonoBehaviour<GameManager>.Instance.LoadLevel ("main", 1f);
			mPointerDown = false;
		}

		mModlInput = -1;
		mToggleButton = -1;
	}

	//どこでもいいクリックで復帰してしまう処理？
	public void pointerdown(){
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		// A tap anywhere in Main leaves the screen. In TextView, a tap goes back to the buttons.
		// Other modes ignore it.
		if (mConfigurationID == eConfigurationID.Main) {
			mPointerDown = true;
		} else if (mConfigurationID == eConfigurationID.TextView) {
			//--復帰--
			ToggleID = -1;
			mConfigurationID = eConfigurationID.ToggleOut;
			Fader.instance.WhiteOut (0.3f);
		}
	}

	//エラー登録モーダル
	public void OnClickTitleErrorModal(){
		// Only records the press. Update closes the modal on the next frame if the mode is
		// OpenModalInput.
		mModlInput = 0;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_cancel);
	}

	/// <summary>
	/// トグルボタン
	/// </summary>
	/// <param name="no">No.</param>
	public void ToggleButton(int no){
		// Presses are ignored outside Main, so none can queue up during fades or while the modal
		// is open.
		if(mConfigurationID != eConfigurationID.Main) {
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mToggleButton = no;
	}

	/// <summary>
	/// オンオフボタン
	/// </summary>
	/// <param name="no">No.</param>
	public void OnOffButton(int no){
		if(mConfigurationID != eConfigurationID.Main) {
			return;
		}
		// The value 0 toggles sound and 1 toggles push notifications. Other values only play the
		// confirm sound.
		if (no == 0) {	//効果音
			mSoundOnOff = !mSoundOnOff;
			SetButtonObject (mSoundOnOff, mSoundOnOffObjct);
			if (mSoundOnOff) {
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSoundFlag = 1;
				// Sound turned on resumes the BGM, and sound turned off stops it. The player flag
				// changes at once, but it is saved only on exit.
				SingletonMonoBehaviour<SoundManager>.Instance.SetPlaySoundFlag (true);
				SingletonMonoBehaviour<SoundManager>.Instance.resBgm ();
			} else {
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSoundFlag = 0;
				SingletonMonoBehaviour<SoundManager>.Instance.SetPlaySoundFlag (false);
				SingletonMonoBehaviour<SoundManager>.Instance.StopBgmSettei ();
			}
		} else if (no == 1) {	//Push通知
			mPushOnOff = !mPushOnOff;
			SetButtonObject (mPushOnOff, mPushOnOffObjct);
			if (mPushOnOff) {
				// Only the stored flag changes here. Nothing else reacts to it in this method.
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mpushFlag = 1;

			} else {
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mpushFlag = 0;
			}
		}

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// buttonObj must have children named "On" and "Off"; Find returns null otherwise and SetActive then
	/// throws.
	/// </summary>
	public void SetButtonObject(bool isOn,GameObject buttonObj){
		if (isOn) {
			buttonObj.transform.Find ("On").gameObject.SetActive (true);
			buttonObj.transform.Find ("Off").gameObject.SetActive (false);
		} else {
			buttonObj.transform.Find ("On").gameObject.SetActive (false);
			buttonObj.transform.Find ("Off").gameObject.SetActive (true);
		}
	}

	public void OpenMailer()
	{
		// メールの件名
		string subject = "【問い合わせ】ウオノエちゃん";
		string body = "";
		string model = SystemInfo.deviceModel;

		// メール本文
		body += "【ID】"+ NEW_LINE_STRING + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mUserID + NEW_LINE_STRING;
		body += "【OS】" + NEW_LINE_STRING + SystemInfo.operatingSystem + NEW_LINE_STRING;
		body += "【端末種類】" + NEW_LINE_STRING + model + NEW_LINE_STRING;
		body += "【問い合わせ内容】" + NEW_LINE_STRING ;
		// Percent-encodes the body, so its line breaks survive inside the mailto URL.
		body = Uri.EscapeDataString(body);

		subject = Uri.EscapeDataString(subject);  // 件名に日本語を使えるようにする

		// メーラーを起動
		Application.OpenURL("mailto:" + MAIL_ADRESS + "?subject=" + subject + "&body=" + body);
	}
}
