/*
 * Runs the exploration scene as a frame-driven state machine: Start rolls or restores a success,
 * great-success or failure result, and Update advances mSearchManagerID one state at a time. It
 * moves through fades, the fish's swim across and back, the result display and then the branch for
 * that result. Button callbacks only record a value or switch state when the current state expects
 * them, and Update reads and clears those values. A failure offers either taking growth points and
 * returning to the opening scene, or a store purchase that turns the run into a success. Success
 * returns to the main scene.
 */
using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// サーチ管理クラス.
/// </summary>
public class SearchManager : MonoBehaviour
{
	/// <summary>
	/// The m message board.
	/// </summary>
	public GameObject mMessageBoard;

	/// <summary>
	/// Bood main.
	/// </summary>
	public BoodMain mBoodMain;

	/// <summary>
	/// The m back bg.
	/// </summary>
	public GameObject mBackBG;

	/// <summary>
	/// The m char.
	/// </summary>
	public GameObject mChar;

	/// <summary>
	/// The m sincethen.
	/// </summary>
	public GameObject mSincethen;

	/// <summary>
	/// The m player.
	/// </summary>
	public SearchPlayerMove mPlayer;

	/// <summary>
	/// The m title.
	/// </summary>
	public GameObject mTitle;

	/// <summary>
	/// The m title name.
	/// </summary>
	public Text mTitleName;

	/// <summary>
	/// The m title icon objct.
	/// </summary>
	public Image mTitleIconObjct;

	/// <summary>
	/// The m result.
	/// </summary>
	public GameObject mResult;

	/// <summary>
	/// The m failure modal.
	/// </summary>
	public GameObject mFailureModal;

	/// <summary>
	/// The m get point modal.
	/// </summary>
	public GameObject mGetPointModal;

	/// <summary>
	/// The m BGI mage objct.
	/// </summary>
	public Image mBGImageObjct;

	/// <summary>
	/// The m back bg image.
	/// </summary>
	public Image mBaclBg;

	/// <summary>
	/// The m BGalf.
	/// </summary>
	public int mBGalf;

	/// <summary>
	/// The m result_success.
	/// </summary>
	public GameObject mResult_success;

	/// <summary>
	/// The m result_greatsuccess.
	/// </summary>
	public GameObject mResult_greatsuccess;

	/// <summary>
	/// The m tutorial modal.
	/// </summary>
	public GameObject mTutorialModal;


	/// <summary>
	/// Shown when the store purchase fails, is cancelled or is unavailable; OnClick_AppErrorModal
	/// records the button that closes it.
	/// </summary>
	public GameObject mAppErrorModal;

	/// <summary>
	/// The m search manager I.
	/// </summary>
	private eSearchManagerID mSearchManagerID;

	/// <summary>
	/// The m search manager I D input.
	/// </summary>
	private eSearchManagerID mSearchManagerIDInput;

	/// <summary>
	/// The m failure modal input data.
	/// </summary>
	private int mFailureModalInputData = -1;

	/// <summary>
	/// The m UIT utorial input data.
	/// </summary>
	private int mUITutorialInputData = -1;

	/// <summary>
	/// The m ation input num.
	/// </summary>
	private int mToErorrMesInputNum = -1;

	/// <summary>
	/// The m result identifier.
	/// </summary>
	private int mResultId;

	/// <summary>
	/// The m get point input data.
	/// </summary>
	private int mGetPointInputData = -1;

	/// <summary>
	/// The m x.
	/// </summary>
	private int[] mX;

	/// <summary>
	/// The m y.
	/// </summary>
	private int[] mY;

	/// <summary>
	/// The m font time.
	/// </summary>
	private float mFontTime;

	/// <summary>
	/// The m on ont wait click.
	/// </summary>
	private bool mOnontWaitClick;



	/// <summary>
	/// The m UIT utorial.
	/// </summary>
	private UITutorial mUITutorial;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// Every run starts in Main, so the first Update shows the opening message.
		mSearchManagerID = eSearchManagerID.Main;
		mUITutorial = new UITutorial ();
		MakeGameImage ();
		UpdateFishSize ();
		// Waypoint buffers handed to mPlayer.StartMove: slot 0 is where the fish is placed and
		// later slots are its targets; only three of the five slots are ever written.
		mX = new int[5];
		mY = new int[5];

		// mExplorationFlag is -1 when no result is pending, so a new result is rolled; any other
		// value is a result saved by an earlier run and is reused.
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag == -1) {
			// Random.Range with ints excludes the upper bound, so number is 0..98; with a
			// DistressNum of 30, rolls 0..30 (31 of 99) succeed.
			int number = UnityEngine.Random.Range (0, 99);
			if (number <= SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea)) {
				mResultId = 0;
				// Rolls 0..20 upgrade a success to great success, so 21 of every 99 successes
				// become great successes.
				if (UnityEngine.Random.Range (0, 99) <= 20) {
					mResultId = 1;
				}
			} else {
				mResultId = 2;
			}

			// While tutorial flag 5 is still 0 the roll is overridden and the exploration always
			// succeeds.
			if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags [5] == 0) {
				mResultId = 0;
			} else {
				// The review counter only counts down between its ends: 5 becomes 4, while 10
				// stays 10 and 0 stays 0.
				if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount != 10 &&
				    SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount != 0) {
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount--;
				}
			}
			// The result is saved before anything is shown, so leaving the scene and coming back
			// replays the same result instead of rolling again.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag = mResultId;
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData ();
		} else {
			mResultId = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm (SoundManager.eBGMID.bgm_explore);
		mOnontWaitClick = false;
	}

	/// <summary>
	/// Makes the game image.
	/// </summary>
	public void MakeGameImage()
	{
		// Loads the background by rank, the area icon by the 1-based area number (area 0 uses icon
		// _1), and instantiates the fish prefab under mChar, scaled uniformly by GetSakanaSize.
		int sakanaSize = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetSakanaSize();
		mBGImageObjct.sprite = Resources.Load<Sprite>("GUI/Textures/BG/BG_" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID);
		mTitleIconObjct.sprite = Resources.Load<Sprite>("GUI/Textures/shop/button_marinearea_icon_" + (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea + 1));
		GameObject charObj;

		// mEvolutionType 0 picks the FaileNameA prefab folder; any other value picks FaileNameB.
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0) {
			charObj = GameObject.Instantiate (Resources.Load<GameObject>("char/" + SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].FaileNameA + "/character"));
		}else {
			charObj = GameObject.Instantiate (Resources.Load<GameObject>("char/" + SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].FaileNameB + "/character"));
		}
		// Z is set to -1 before parenting; SetParent with false keeps these local values relative
		// to mChar.
		charObj.transform.localPosition = new Vector3( charObj.transform.localPosition.x, charObj.transform.localPosition.y, -1);
		charObj.transform.transform.localScale = new Vector3(sakanaSize, sakanaSize, sakanaSize);
		charObj.transform.SetParent (mChar.transform, false);
	}

	public void UpdateFishSize() {
		// Resets the mChar container to unit scale, so the fish's size comes only from the child's
		// own scale set in MakeGameImage.
		float fish_size = 1;
		mChar.transform.localScale = new Vector3 (fish_size, fish_size, 1);
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{
		// While a scene fade is running the whole frame is skipped, including the input clearing
		// and back-button check at the end.
		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading ()) {
			return;
		}
		if (mSearchManagerID == eSearchManagerID.Main) {
			// The message board shows message 9; InputWait holds until OnMessageBoardClick
			// switches to the state stored in mSearchManagerIDInput, here FadeWork.
			mMessageBoard.SetActive (true);

			mBoodMain.StartMessag (SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (9));
			mSearchManagerID = eSearchManagerID.InputWait;
			mSearchManagerIDInput = eSearchManagerID.FadeWork;
		}else if (mSearchManagerID == eSearchManagerID.FadeWork) {
			mMessageBoard.SetActive (false);
			// Hides the board and starts a half-second fade; FadeWork2 sets up the title on the
			// very next frame while the fade is still running.
			Fader.instance.BlackIn (0.5f);
			mSearchManagerID = eSearchManagerID.FadeWork2;
		}else if (mSearchManagerID == eSearchManagerID.FadeWork2) {
			mBackBG.SetActive (false);
			mTitle.SetActive (true);

			// Message 49 is a template whose "<marine>" tag is replaced with the selected area's
			// name.
			mTitleName.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (49).Replace ("<marine>", SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea].name);	
			mSearchManagerID = eSearchManagerID.FadeWait;
		}else if (mSearchManagerID == eSearchManagerID.FadeWait) {
			if (Fader.instance.IsFading == false) {
				mChar.SetActive (true);
				// Builds a two-leg path: the fish starts at (1000,600), swims to its saved spot,
				// then leaves to (-1600,600), spending 3 seconds on each leg.
				mX [0] = 1000;
				mY [0] = 600;
				mX [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX();
				mY [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY();
				mX [2] = -1600;
				mY [2] = 600;

				mPlayer.StartMove (3.0f, 2, mX, mY);
				// FiveManager plays only when mtoKakinFkag is 0 and Authentication is set;
				// CharMoveWork then also waits for it to finish.
				if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoKakinFkag == 0 && SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication) {
					SingletonMonoBehaviour<FiveManager>.Instance.Play ();
				}
				mSearchManagerID = eSearchManagerID.CharMoveWork;
			}
		}else if (mSearchManagerID == eSearchManagerID.CharMoveWork) {
			// Both the swim and any FiveManager playback must end before the white fade-out
			// starts.
			if (mPlayer.GetIsEnd () == true && SingletonMonoBehaviour<FiveManager>.Instance.isPlay () == false) {
				Fader.instance.WhiteOut (0.5f);
				mSearchManagerID = eSearchManagerID.CharMoveIn;
			}
		}else if (mSearchManagerID == eSearchManagerID.CharMoveIn) {
			if (Fader.instance.IsFading == false) {

				mTitleName.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (50).Replace ("<marine>", SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea].name);	
				// Once the screen is white, the title switches to message 50 and a slow 5-second
				// white fade-in starts.
				Fader.instance.WhiteIn (5.0f);
				mSearchManagerID = eSearchManagerID.CharMoveInWait;
				// On failure the fish does not swim back; GetIsEnd still reports true from the
				// finished two-leg move, so CharMoveInWait only waits for the fade.
				if (mResultId != 2) {
					mX [0] = 1000;
					mY [0] = 600;
					mX [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX();
					mY [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY();
					mPlayer.StartMove (5.0f, 1, mX, mY);
				}
			}
		}else if (mSearchManagerID == eSearchManagerID.CharMoveInWait) {
			if (Fader.instance.IsFading == false) {
				if (mPlayer.GetIsEnd () == true) {
					if (mResultId != 2) {
						// GetWord runs only for the two success results.
						GetWord ();
					}
					SingletonMonoBehaviour<SoundManager>.Instance.StopBgm ();
					if (mResultId == 0) {
						mResult.transform.Find ("success").gameObject.SetActive (true);
						mResult_success.SetActive (true);
						SingletonMonoBehaviour<SoundManager>.Instance.PlaySe (SoundManager.eSEID.jingle_success);
					}else if (mResultId == 1) {
						mResult.transform.Find ("greatsuccess").gameObject.SetActive (true);
						mResult_greatsuccess.SetActive (true);
						SingletonMonoBehaviour<SoundManager>.Instance.PlaySe (SoundManager.eSEID.jingle_greatsuccess);
					}else {
						mBackBG.SetActive (true);
						// mBGalf is an alpha on a 0–255 scale; for example 128 gives a black
						// backdrop at about 0.5 opacity behind the failure display.
						mBaclBg.color = new Color (0, 0, 0, mBGalf / 255.0f);
						mResult.transform.Find ("failure").gameObject.SetActive (true);
						SingletonMonoBehaviour<SoundManager>.Instance.PlaySe (SoundManager.eSEID.jingle_gameover);
					}
					mFontTime = Time.time;
					mSearchManagerID = eSearchManagerID.FontWait;
				}
			}
		}else if (mSearchManagerID == eSearchManagerID.FontWait) {
			// Advances once 1.5 seconds have passed and the jingle has stopped, or at once when
			// OnFontWaitClick has set the flag.
			if (((Time.time - mFontTime) > 1.5f && SingletonMonoBehaviour<SoundManager>.Instance.IsPlaySe () == false) || mOnontWaitClick == true) {
				mOnontWaitClick = false;
				if (mResultId != 2) {
					mMessageBoard.SetActive (true);
					mBoodMain.StartMessag (SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (10));
					mSearchManagerID = eSearchManagerID.InputWait;
					mSearchManagerIDInput = eSearchManagerID.End;
					// The result is published to GlobalParameter at the same time the closing
					// message starts; dismissing it reaches End, which loads the main scene.
					SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResult = mResultId;
					SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResultFlag = true;
				}else {
					// On the first failure only, tutorial 5 is shown before the failure modal; the
					// flag is saved right away so it never shows again.
					if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags [6] == 0) {
						mUITutorial.Init (UITutorial.eTutorialFlag.Tutorial_05, mTutorialModal, null, null);
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags [6] = 1;
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData ();
						mSearchManagerID = eSearchManagerID.Tutorial;
					}else {
						mFailureModal.SetActive (true);
						MakeFailureModal ();
						mFailureModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
						mSearchManagerID = eSearchManagerID.FailureModalOpen;
					}
				}
			}
		}else if (mSearchManagerID == eSearchManagerID.Tutorial) {
			// The tutorial button value is passed in once and then cleared; UpDate returning 0
			// means the tutorial is done, and the failure modal opens next.
			int tutorialResult = mUITutorial.UpDate (mUITutorialInputData);
			mUITutorialInputData = -1;
			if (tutorialResult == 0) {
				mFailureModal.SetActive (true);
				MakeFailureModal ();
				mFailureModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
				mSearchManagerID = eSearchManagerID.FailureModalOpen;
			}
		}else if (mSearchManagerID == eSearchManagerID.FailureModalOpen) {
			if (mFailureModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween () == true) {
				mSearchManagerID = eSearchManagerID.FailureModalInput;
			}
		}else if (mSearchManagerID == eSearchManagerID.FailureModalInput) {
			// Button 0 takes the growth points; button 1 starts the store purchase for product
			// slot 6. Any other value is ignored and cleared.
			if (mFailureModalInputData == 0) {
				mGetPointModal.SetActive (true);
				MakeGetPointModal ();
				mGetPointModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
				mSearchManagerID = eSearchManagerID.GetPointOpen;
			}else if(mFailureModalInputData == 1) {
				SingletonMonoBehaviour<AppStoreManager>.Instance.Product (SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID[6]);
				mSearchManagerID = eSearchManagerID.Kakin;
			}
			mFailureModalInputData = -1;
		}else if (mSearchManagerID == eSearchManagerID.End) {
			// None matches no branch, so after a scene load is requested, Update does nothing more
			// besides the back-button check.
			SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("main", 0.5f);
			mSearchManagerID = eSearchManagerID.None;
		}else if (mSearchManagerID == eSearchManagerID.End2) {
			SingletonMonoBehaviour<GameManager>.Instance.LoadLevel ("opening", 0.5f);
			mSearchManagerID = eSearchManagerID.None;
		}else if (mSearchManagerID == eSearchManagerID.Kakin) {
			// The purchase result is polled each frame; Connecting keeps waiting, and Success
			// moves on through SetReResultData, which switches the state to ReResultIn.
			switch (SingletonMonoBehaviour<AppStoreManager>.Instance.GetProductResult ()) {
			case AppStoreManager.eProductResult.Connecting:
				break;
			case AppStoreManager.eProductResult.Success:
				SetReResultData ();
				break;
			case AppStoreManager.eProductResult.Failure:
			case AppStoreManager.eProductResult.Cancel:
				mAppErrorModal.SetActive (true);
				mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
				// Failure and Cancel show the store's own error text in the shared error modal.
				mAppErrorModal.transform.Find ("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<AppStoreManager>.Instance.GetToEroorMess();
				mSearchManagerID = eSearchManagerID.ToErorrMesOpen;
				break;
			case AppStoreManager.eProductResult.None:
				mAppErrorModal.SetActive (true);
				mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
				// None shows a fixed message saying purchases are switched off.
				mAppErrorModal.transform.Find ("window/textwin/text").GetComponent<Text>().text = "購入設定がOFFになっています。";
				mSearchManagerID = eSearchManagerID.ToErorrMesOpen;
				break;
			}
		}else if (mSearchManagerID == eSearchManagerID.ToErorrMesOpen) {
			if (mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween () == true) {
				mSearchManagerID = eSearchManagerID.ToErorrMesInput;
			}
		}else if (mSearchManagerID == eSearchManagerID.ToErorrMesInput) {
			// Any button value closes the error modal; the value is cleared at the end of this
			// same frame.
			if (mToErorrMesInputNum != -1) {
				mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (false);
				mSearchManagerID = eSearchManagerID.ToErorrMesCloss;
			}
		}else if (mSearchManagerID == eSearchManagerID.ToErorrMesCloss) {
			if (mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween () == true) {
				mAppErrorModal.SetActive (false);
				// After the error modal closes, control returns to the failure choices so the
				// player can pick again.
				mSearchManagerID = eSearchManagerID.FailureModalInput;
			}
		}else if (mSearchManagerID == eSearchManagerID.ReResultIn) {
			// Clears the failure display and backdrop and shrinks the failure modal; the next
			// state waits for that tween to finish.
			mResult.transform.Find ("failure").gameObject.SetActive (false);
			mBackBG.SetActive (false);
			mFailureModal.transform.Find ("window").GetComponent<Tween> ().Scale (false);
			mSearchManagerID = eSearchManagerID.ReResultWindOut;
		}else if (mSearchManagerID == eSearchManagerID.ReResultWindOut) {
			if (mFailureModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween () == true) {
				mFailureModal.SetActive (false);
				mX [0] = 1000;
				mY [0] = 600;
				mX [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX();
				mY [1] = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY();
				// The fish swims in from (1000,600) to its spot over 5 seconds, as in a normal
				// success.
				mPlayer.StartMove (5.0f, 1, mX, mY);
				mSearchManagerID = eSearchManagerID.ReResultMove;
			}
		}else if (mSearchManagerID == eSearchManagerID.ReResultMove) {
			if (mPlayer.GetIsEnd () == true) {
				// The bought run is reported as a plain success (0), with message 51 shown before
				// returning to the main scene.
				mResultId = 0;
				mMessageBoard.SetActive (true);
				mBoodMain.StartMessag (SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (51));
				mSearchManagerID = eSearchManagerID.InputWait;
				mSearchManagerIDInput = eSearchManagerID.End;
				SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResult = mResultId;
				SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResultFlag = true;
			}
		}else if (mSearchManagerID == eSearchManagerID.GetPointOpen) {
			if (mGetPointModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween () == true) {
				mSearchManagerID = eSearchManagerID.GetPointInput;
			}
		}else if (mSearchManagerID == eSearchManagerID.GetPointInput) {
			// Any button accepts the points. The pending result is cleared, the area's success
			// count and growth points go up, the fish is reset, and everything is saved before the
			// black fade-out.
			if (mGetPointInputData != -1) {
				mSearchManagerID = eSearchManagerID.SincethenOpen;
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag = -1;
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaSuccessData [SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea] ++;
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint (SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam [SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].criteriauppoint, true);
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.InitFish ();
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData ();
				Fader.instance.BlackOut (0.5f);
			}
		}else if (mSearchManagerID == eSearchManagerID.SincethenOpen) {
			if (Fader.instance.IsFading == false) {
				mFailureModal.SetActive (false);
				mGetPointModal.SetActive (false);
				mResult.SetActive (false);
				mTitle.SetActive (false);
				mSincethen.SetActive (true);
				mBackBG.SetActive (true);
				// A fully opaque black backdrop sits behind the "since then" screen while the
				// fade-in plays.
				mBaclBg.color = new Color (0, 0, 0, 1);
				Fader.instance.BlackIn (0.5f);
				mSearchManagerID = eSearchManagerID.SincethenOpenIn;
			}
		}else if (mSearchManagerID == eSearchManagerID.SincethenOpenIn) {
			if (Fader.instance.IsFading == false) {
				mFontTime = Time.time;
				mSearchManagerID = eSearchManagerID.SincethenWork;
			}
		}else if (mSearchManagerID == eSearchManagerID.SincethenWork) {
			// The "since then" screen stays for 3 seconds, then End2 loads the opening scene.
			if ((Time.time - mFontTime) > 3.0f) {
				mSearchManagerID = eSearchManagerID.End2;
			}
		}
		// These two button values are cleared every frame, so a click counts only for the first
		// Update after it.
		mGetPointInputData = -1;
		mToErorrMesInputNum = -1;

		if (Application.platform == RuntimePlatform.Android) {	/* バックボタン */
			// GetKey is true on every frame the key is held, so SetEndModal is called on each of
			// those frames.
			if (Input.GetKey(KeyCode.Escape)) {
				SingletonMonoBehaviour<GlobalManager>.Instance.SetEndModal();
			}
		}
	}

	/// <summary>
	/// Sets the reresult data.
	/// </summary>
	public void SetReResultData() {
		// Closes the purchase, then grants the same area success and growth points as a failure
		// would. mExplorationFlag is saved as 0, so a reload would restore this run as a success.
		SingletonMonoBehaviour<AppStoreManager>.Instance.EndProduct ();
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaSuccessData [SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea] ++;
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint (SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam [SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].criteriauppoint, true);
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag = 0;
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData ();
		mSearchManagerID = eSearchManagerID.ReResultIn;
	}

	/// <summary>
	/// Makes the failure modal.
	/// </summary>
	public void MakeFailureModal()
	{
		string line = string.Empty;
		// Fills the failure modal. Message 57 is the heading, and both choice panels list
		// DistressNum followed by DistressNumNext, each wrapped in messages 1 and 2.
		line = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (57);
		mFailureModal.transform.Find ("window/Inf/text").GetComponent<Text> ().text = line;

		line = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(1);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(2);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(3);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNumNext (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(2);
		mFailureModal.transform.Find ("window/Commit/success/text").GetComponent<Text> ().text = line;

		line = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(1);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(5);
		// The growth panel shows the fish's criteriauppoint between messages 1+5 and message 4.
		line += SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].criteriauppoint;
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
		mFailureModal.transform.Find ("window/Commit/growth/text").GetComponent<Text> ().text = line;

		line = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(1);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(2);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(3);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNumNext (SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea);
		line += SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(2);
		// The search panel gets exactly the same text as the commit panel's success line.
		mFailureModal.transform.Find ("window/Search/success/text").GetComponent<Text> ().text = line;

	}

	/// <summary>
	/// Makes the get point modal.
	/// </summary>
	public void MakeGetPointModal()
	{
		string line = string.Empty;
		// Message 43's "<point>" tag is replaced with criteriauppoint. This runs before AddPoint,
		// so growthB shows the current points and growthA the total after the gain, for example
		// 120 and 150 for a gain of 30.
		line = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (43).Replace ("<point>", "" + SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam [SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].criteriauppoint);
		mGetPointModal.transform.Find ("window/textwin/growth/text").GetComponent<Text> ().text = line;

		line = (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint ()) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (4);
		mGetPointModal.transform.Find ("window/growthB/text").GetComponent<Text> ().text = line;

		line = (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint () + SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam [SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].criteriauppoint) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage (4);
		mGetPointModal.transform.Find ("window/growthA/text").GetComponent<Text> ().text = line;
	}

	/// <summary>
	/// Gets the word.
	/// </summary>
	public void GetWord()
	{
		// A WordNumber of 0 only steps to 1; later calls roll for a server request.
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber == 0) {
			SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber ++;
		}else {

			int number = UnityEngine.Random.Range (0, 100);

			// The chance is WordNumber × 10 percent against a 0..99 roll; for example, WordNumber
			// 3 hits on rolls 0..29, or 30%.
			if ((SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber * 10) > number) {
				// Range(0, 5) gives 0..4, so type is 1..5.
				int type = UnityEngine.Random.Range (0, 5) + 1;

				SingletonMonoBehaviour<WWWManager>.Instance.ConnectGet (type);
				SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber = 0;
			}else {
				SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber ++;
				// A miss adds one and wraps at 10, so 9 becomes 0, and the next call only steps it
				// to 1 again.
				SingletonMonoBehaviour<GlobalParameter>.Instance.WordNumber %= 10;
			}
		}
	}

	/// <summary>
	/// Raises the message board click event.
	/// </summary>
	public void OnMessageBoardClick()
	{
		// Active only in InputWait. A click while text is still printing completes the text; the
		// next click moves to the stored follow-up state.
		if (mSearchManagerID != eSearchManagerID.InputWait) {
			return;
		}
		if (mBoodMain.IsMessag() == true) {
			mBoodMain.EndMessag ();
		} else {
			mSearchManagerID = mSearchManagerIDInput;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// Raises the button click event.
	/// </summary>
	/// <param name="no">No.</param>
	public void OnButtonClick(int no) 
	{
		// Recorded only while the failure choices are open; Update reads the value on its next
		// pass.
		if (mSearchManagerID != eSearchManagerID.FailureModalInput) {
			return;
		}

		mFailureModalInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// Raises the font wait click event.
	/// </summary>
	public void OnFontWaitClick() 
	{
		// Only the result-display wait accepts this click; it skips the rest of the 1.5-second or
		// jingle wait.
		if (mSearchManagerID != eSearchManagerID.FontWait) {
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mOnontWaitClick = true;
	}

	/// <summary>
	/// Raises the click tutorial modal event.
	/// </summary>
	/// <param name="no">No.</param>
	public void OnClick_TutorialModal(int no)
	{
		// Not limited by state; the value is read and cleared only in the Tutorial state.
		mUITutorialInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	public void OnClick_AppErrorModal(int no)
	{
		// Read only in ToErorrMesInput; any value closes the error modal.
		mToErorrMesInputNum = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// Raises the click get point modal event.
	/// </summary>
	/// <param name="no">No.</param>
	public void OnClick_GetPointModal(int no)
	{
		// Read only in GetPointInput; any value accepts the points.
		mGetPointInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// サーチマネージャID.
	/// </summary>
	public enum eSearchManagerID
	{
		/// <summary>
		/// Main is the starting state. InputWait hands control to mSearchManagerIDInput after the
		/// message board is dismissed. None stops the state machine.
		/// </summary>
		None = -1,
		Main,
		InputWait,
		FadeWork,
		FadeWork2,
		FadeWait,
		CharMoveWork,
		CharMoveIn,
		CharMoveInWait,
		FontWait,
		FailureModalOpen,
		FailureModalInput,
		End,
		End2,
		GetPointOpen,
		GetPointInput,
		ReResultIn,
		ReResultMove,
		ReResultWindOut,
		Tutorial,
		SincethenOpen,
		SincethenOpenIn,
		SincethenWork,
		Kakin,
		ToErorrMesOpen,
		ToErorrMesInput,
		ToErorrMesCloss,
	};
}
