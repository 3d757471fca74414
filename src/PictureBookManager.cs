/*
 * Runs a collection screen. Start sets every icon on mOceanPanl to unlocked, locked or starred
 * from the player's per-entry counts in mFishZukanData, and Update then drives a state machine
 * keyed by mPictureBookManagerID. Most UI callbacks only record input in fields
 * (mOnClickIconInputNo, mEndModal, mPointerDown). Update reads those fields on its next frame and
 * clears the first two at the end of every frame, so input that arrives in a state that does not
 * read it is dropped. Opening an icon fills the detail modal and writes two PNG copies of that
 * entry's images for sharing; closing the modal deletes them. The first time every count reaches
 * 3, a saved flag is set and a celebration with three randomly timed effects plays before an end
 * modal.
 */
using UnityEngine;
using UnityEngine.UI;

public class PictureBookManager : MonoBehaviour
{
	/// <summary>
	/// Exclusive upper bound for each effect's idle delay. Integer Random.Range(0, 60) returns 0 to
	/// 59, so an idle effect waits that many of its HanabiWork calls before it fires again.
	/// </summary>
	const int MAXHANBI_RAND = 60;
	
	//花火エフェクトのプレハブ
	public GameObject mEfect01;
	/// <summary>
	/// Index 0, 1 and 2 in SetHanabi and HanabiWork map to mEfect01, mEfect02 and mEfect03. Each of
	/// these objects needs an AnimationController component.
	/// </summary>
	public GameObject mEfect02;
	public GameObject mEfect03;
	
	//オセアンパネル
	public GameObject mOceanPanl;
	
	/// <summary>
	/// Both modals need a child named "window" that carries a Tween. Update looks that child up by
	/// name every frame while it waits for a scale animation to finish.
	/// </summary>
	public GameObject mPictureBookInfModal;
	public GameObject mPictureBookEndModal;
	/// <summary>
	/// Shown when the celebration starts. It is hidden only after the end modal has finished
	/// scaling out.
	/// </summary>
	public GameObject mCongratulations;
	/// <summary>
	/// Handed to mPageScrollRect in Start. PictureBookInfModalSetPage and MakePictureBookInfModal
	/// switch them on and off.
	/// </summary>
	public GameObject mArrowRight;
	public GameObject mArrowLeft;
	
	/// <summary>
	/// Set by pointerdown, or by the Android back key while in Main. Update acts on it once by
	/// loading the "main" level, then clears it in the same frame.
	/// </summary>
	bool mPointerDown;
	
	/// <summary>
	/// Main, OpenModal, OpenModalInput and OpenCloseModal form a loop for the detail modal. The
	/// Congratulations states run once, in declaration order, and end back in Main. Each state
	/// waits for a flag, a Tween end or a timer before it advances.
	/// </summary>
	public enum ePictureBookManagerID
	{
		Main,
		OpenModal,
		OpenModalInput,
		OpenCloseModal,
		
		CongratulationsWark,
		CongratulationsEfect,
		CongratulationsOpen,
		CongratulationsInput,
		CongratulationsEnd,
	}
	
	/// <summary>
	/// Current state. Only Update and Start change it.
	/// </summary>
	ePictureBookManagerID mPictureBookManagerID;
	
	//モーダルを閉じる仕様
	private bool mEndModal;
	//花火の通知フラグ
	private bool[] mHanabbiFlag;
	//花火用のカウンター
	private int[] mHanabbiCount;
	//花火用のカウンター
	private int[] mHanabbiCountMax;
	//実は何秒間花火をするか
	private float mEfectTime;
	//コンガラチュレーション補助
	public PageScrollRect mPageScrollRect;
	
	//SNS用
	private int InputType;// 0 = Line 1=Twitter
	//SNS用画像保存パス
	private string mPath1;
	/// <summary>
	/// mPath1 and mPath2 stay null until MakeImage first runs. File.Exists returns false for a null
	/// path, so DeleteFaile does nothing before then.
	/// </summary>
	private string mPath2;
	/// <summary>
	/// Holds the message last built for share type 1. OnResult can then put it in the fallback
	/// page's query string after the post fails.
	/// </summary>
	private string toUploadMess = string.Empty;
	/// <summary>
	/// Set in MakePictureBookInfModal. The scroll rect is disabled while the modal scales in, and
	/// it is given this value once the tween ends.
	/// </summary>
	private bool mToPageScrollRectFlags;
	//設定アイテム番地
	private int mSelectItemNo;
	/// <summary>
	/// A value of -1 means no pending click. OnClickIcon stores an entry index here, and Update
	/// reads it only in Main and resets it to -1 every frame.
	/// </summary>
	private int mOnClickIconInputNo = -1;
	
	// Use this for initialization
	void Start()
	{
		// Called with ID 1, so an entry needs a count of at least 1 to appear unlocked. Entry 0
		// always appears unlocked.
		SetPictureBook(1);
		
		// One slot per effect object. The arrays must exist before the state can become
		// CongratulationsWark below, because the effect states index them on the first frame.
		mHanabbiCount = new int[3];
		mHanabbiCountMax = new int[3];
		mHanabbiFlag = new bool[3];
		for (int i=0;i<3;i++)
		{
			mHanabbiFlag[i] = false;
			mHanabbiCount[i] = 0;
			mHanabbiCountMax[i] = 0;
		}

		// Defaults for a fresh screen. The completion check just below can replace the state.
		mPictureBookManagerID = ePictureBookManagerID.Main;
		mPointerDown = false;
		mEndModal = false;
		mOnClickIconInputNo = -1;
		mEfectTime = 0;
		
		//一番最初だけ
		if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mCongratulations == 0)
		{
			//全部のコンプリチェック
			if(GetCongratulations() == true)
			{
				//ハナビへ
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mCongratulations = 1;
				// The flag is set and saved before the celebration plays. The sequence therefore
				// runs at most once per save, even if the scene is left partway through.
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
				// The celebration starts on the first Update that is not blocked by a fade.
				mPictureBookManagerID = ePictureBookManagerID.CongratulationsWark;
			}
		}
		
		//矢印よこへ
		mPageScrollRect.SetGameObject(mArrowRight,mArrowLeft);
		
		
	}
	
	// Update is called once per frame
	void Update()
	{
		//フェードと重ねんな
		if (GameManager.Instance.IsFading()) return;
		
		// During a fade Update returns before this chain. States do not advance, and pending flags
		// are kept rather than cleared.
		if (mPictureBookManagerID == ePictureBookManagerID.Main)
		{
			//図鑑
			if(mOnClickIconInputNo != -1)
			{
				//設定
				mPictureBookInfModal.SetActive(true);
				// Disabled during the scale-in so the page cannot be dragged mid-animation.
				// OpenModal turns it back on, or leaves it off, once the tween ends.
				mPageScrollRect.enabled = false;
				// Fills the texts and sprites, writes the two share PNGs, stores mSelectItemNo and
				// decides mToPageScrollRectFlags. The Scale call below must come after this, so
				// the window animates with its content in place.
				MakePictureBookInfModal(mOnClickIconInputNo);
				mPictureBookInfModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mPictureBookManagerID = ePictureBookManagerID.OpenModal;
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.OpenModal)
		{
			//設定ニャー
			if(mPictureBookInfModal.transform.Find("window").GetComponent<Tween>().GetEndTween() == true)
			{
				// Restores paging only if the entry's count allowed a second page (count 2 or more
				// in MakePictureBookInfModal).
				mPageScrollRect.enabled = mToPageScrollRectFlags;
				mPictureBookManagerID = ePictureBookManagerID.OpenModalInput;
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.OpenModalInput)
		{
			//設定止める
			if (mEndModal == true)
			{
				mPictureBookInfModal.transform.Find("window").GetComponent<Tween>().Scale(false);
				mPictureBookManagerID = ePictureBookManagerID.OpenCloseModal;
				
				// The share PNGs are removed as soon as closing starts, not after the tween. The
				// mPath values are kept, so the next MakeImage overwrites the same names.
				DeleteFaile();
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.OpenCloseModal)
		{
			//設定しまう
			if(mPictureBookInfModal.transform.Find("window").GetComponent<Tween>().GetEndTween() == true)
			{
				// The modal is hidden only after its scale-out finishes, so the animation stays
				// visible.
				mPictureBookInfModal.SetActive(false);
				mPictureBookManagerID = ePictureBookManagerID.Main;
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsWark)
		{
				//ハナビ
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.jingle_greatsuccess);
				// CongratulationsWark lasts a single frame. It starts the jingle, gives each
				// effect a fresh random delay of 0 to 59 calls, and records the start time for the
				// five-second timer.
				mCongratulations.SetActive(true);
				for (int i=0;i<3;i++)
				{
					mHanabbiCount[i] = 0;
					mHanabbiCountMax[i] = Random.Range(0,MAXHANBI_RAND);
				}
				// Time.time is scaled game time, so the five-second wait below stretches or pauses
				// along with Time.timeScale.
				mEfectTime = Time.time;
				mPictureBookManagerID = ePictureBookManagerID.CongratulationsEfect;
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsEfect)
		{
			//ハナビの時間おわり
			if (Time.time - mEfectTime >= 5.0f)
			{
				// Five seconds after mEfectTime the end modal opens. The effects keep cycling
				// through CongratulationsOpen and CongratulationsInput, and stop only in
				// CongratulationsEnd.
				mPictureBookEndModal.SetActive(true);
				mPictureBookEndModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mPictureBookManagerID = ePictureBookManagerID.CongratulationsOpen;
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsOpen)
		{
			//設定おわる
			if(mPictureBookEndModal.transform.Find("window").GetComponent<Tween>().GetEndTween() == true)
			{
				// Input is accepted only after the end modal has fully scaled in. A close click
				// during the animation is cleared at the end of the frame.
				mPictureBookManagerID = ePictureBookManagerID.CongratulationsInput;
			}
			
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsInput)
		{
			//設定終了ポチー
			if (mEndModal == true)
			{
				// Moving to CongratulationsEnd also stops HanabiWork calls. Any effect still
				// playing then stays active in its last state.
				mPictureBookManagerID = ePictureBookManagerID.CongratulationsEnd;
				mPictureBookEndModal.transform.Find("window").GetComponent<Tween>().Scale(false);
			}
			
		}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsEnd)
		{
			// The end modal and mCongratulations are hidden together once the scale-out tween
			// ends.
			if(mPictureBookEndModal.transform.Find("window").GetComponent<Tween>().GetEndTween() == true)
			{
				//設定しまうニャー
				mPictureBookEndModal.SetActive(false);
				mCongratulations.SetActive(false);
				mPictureBookManagerID = ePictureBookManagerID.Main;
			}
		}
		
		//花火にゅみゅみゅみゅみゅみゅ
		if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsEfect ||
			mPictureBookManagerID == ePictureBookManagerID.CongratulationsOpen ||
			mPictureBookManagerID == ePictureBookManagerID.CongratulationsInput )
		{
			// HanabiWork advances each effect's own counter by one call per frame, so delays are
			// counted in frames, not seconds.
			for (int i=0;i<3;i++)
			{
				HanabiWork(i);
			}
		}
		
		// Cleared after the state chain has read them. The Android back handling below sets
		// mEndModal after this point, so Update reads it on the next frame.
		mEndModal = false;
		mOnClickIconInputNo = -1;
		
		//AndroidのBackキー対応
		if (Application.platform == RuntimePlatform.Android)
		{
		    // The Escape key code receives the Android back button.
		    if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (mPictureBookManagerID == ePictureBookManagerID.Main)
				{
					// In Main the back key works like pointerdown but plays no sound. In the
					// celebration and modal input states it closes the open modal instead.
					if (mPointerDown == false)
					{
						//設定
						mPointerDown = true;
					}
					
				}else if (mPictureBookManagerID == ePictureBookManagerID.CongratulationsInput)
				{
					//設定終了ポチー
					mEndModal = true;
					
				}else if (mPictureBookManagerID == ePictureBookManagerID.OpenModalInput)
				{
					//設定ポチー
					mEndModal = true;
				}
			}
		}
		
		if (mPointerDown == true)
		{
			// Loads the "main" level once, then clears mPointerDown. This runs after the state
			// chain, so it can happen in any state where mPointerDown was set.
			GameManager.Instance.LoadLevel("main", 0.5f);
			mPointerDown = false;
		}
		
	}
	
	/// <summary>
	/// Integer Random.Range excludes its maximum, so the effect is placed at a local X from -200 to
	/// 199 and a Y from -250 to 249. Setting mHanabbiFlag makes HanabiWork watch the animation
	/// until isPlay turns false. Any no outside 0 to 2 sets only the flag and plays the sound.
	/// </summary>
	public void SetHanabi(int no)
	{
		int tmpRandX = Random.Range(0,400)-200;
		int tmpRandY = Random.Range(0,500)-250;
		Vector3 tmpPos = new Vector3(tmpRandX,tmpRandY,0);
		
		
		mHanabbiFlag[no] = true;
		//SE
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.cracker2);
		
		if(no == 0)
		{
			mEfect01.transform.localPosition = tmpPos;
			mEfect01.SetActive(true);
			mEfect01.GetComponent<AnimationController>().ToStart(1f);
			
		}else if(no == 1)
		{
			mEfect02.transform.localPosition = tmpPos;
			mEfect02.SetActive(true);
			mEfect02.GetComponent<AnimationController>().ToStart(1f);
			
		}else if(no == 2)
		{
			mEfect03.transform.localPosition = tmpPos;
			mEfect03.SetActive(true);
			mEfect03.GetComponent<AnimationController>().ToStart(1f);
			
		}
	}

	/// <summary>
	/// Each effect alternates between two phases. While idle, every call increments its counter,
	/// and once the counter reaches its drawn maximum the effect fires. While firing, it waits for
	/// AnimationController.isPlay to go false, then hides the effect and draws a new delay.
	/// Example: with max 3, the calls seeing counts 0, 1 and 2 only increment, the call seeing 3
	/// fires, and the leftover count of 4 is reset to 0 when the animation ends.
	/// </summary>
	public void HanabiWork(int no)
	{
		
		if(no == 0)
		{
			if (mHanabbiFlag[no] == true)
			{
				if(mEfect01.GetComponent<AnimationController>().isPlay == false)
				{
					//花火しまうよ
					mEfect01.SetActive(false);
					mHanabbiFlag[no] = false;
					//リセット
					mHanabbiCount[no] = 0;
					// New random delay of 0 to 59 calls before this effect fires again. A value of
					// 0 fires on the very next call.
					mHanabbiCountMax[no] = Random.Range(0,MAXHANBI_RAND);
				}
			}else
			{
				if (mHanabbiCount[no] >= mHanabbiCountMax[no])
				{
					SetHanabi(no);
				}
				// This also runs on the frame the effect fires. That extra count is discarded
				// because the finish branch resets it to 0.
				mHanabbiCount[no]++;
			}
			
		}else if(no == 1)
		{
			if (mHanabbiFlag[no] == true)
			{
				if(mEfect02.GetComponent<AnimationController>().isPlay == false)
				{
					//花火しまうよ
					mEfect02.SetActive(false);
					mHanabbiFlag[no] = false;
					//リセット
					mHanabbiCount[no] = 0;
					mHanabbiCountMax[no] = Random.Range(0,MAXHANBI_RAND);
				}
			}else
			{
				if (mHanabbiCount[no] >= mHanabbiCountMax[no])
				{
					SetHanabi(no);
				}
				mHanabbiCount[no]++;
			}
			
		}else if(no == 2)
		{
			if (mHanabbiFlag[no] == true)
			{
				if(mEfect03.GetComponent<AnimationController>().isPlay == false)
				{
					//花火しまうよ
					mEfect03.SetActive(false);
					mHanabbiFlag[no] = false;
					//リセット
					mHanabbiCount[no] = 0;
					mHanabbiCountMax[no] = Random.Range(0,MAXHANBI_RAND);
				}
			}else
			{
				if (mHanabbiCount[no] >= mHanabbiCountMax[no])
				{
					SetHanabi(no);
				}
				mHanabbiCount[no]++;
			}
			
		}
		
	}
	
	/// <summary>
	/// Sets every icon from the player's count for its entry. A count of at least ID enables the
	/// button and hides NotCharImage. It shows CharImageA for ID 1 or CharImageB for ID 2; any
	/// other ID leaves both images hidden. A lower count shows NotCharImage and disables the
	/// button. The star is shown whenever the count is 3 or more, whether or not the icon is
	/// locked.
	/// </summary>
	public void SetPictureBook(int ID)
	{
		// With ID 1, entry 0 is shown as unlocked with CharImageA whatever its count. For other
		// IDs, entry 0 follows the same count check as the rest.
		if (ID == 1)
		{
			//IDが1はビックリマーク
			mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageA").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv0/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv0").GetComponent<Button>().enabled = true;
			// Star for entry 0 needs a count of 3 or more, as for every other entry.
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[0] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv0/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv0/star").gameObject.SetActive(false);
			}
			
		}else
		{
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[0] >= ID)
			{
				mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageB").gameObject.SetActive(true);
				mOceanPanl.transform.Find("IconButtonLv0/Icon/NotCharImage").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv0").GetComponent<Button>().enabled = true;
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv0/Icon/CharImageB").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv0/Icon/NotCharImage").gameObject.SetActive(true);
				mOceanPanl.transform.Find("IconButtonLv0").GetComponent<Button>().enabled = false;
			}
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[0] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv0/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv0/star").gameObject.SetActive(false);
			}
		}
		
		// Entries 1 through 6 repeat the same pattern, each with its own data index and icon name
		// (Lv1, Lv2_1, Lv2_2, Lv3_1, Lv3_2, Lv3_3).
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[1] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv1/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv1").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[1] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv1/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv1/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv1/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv1").GetComponent<Button>().enabled = false;
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[1] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv1/star").gameObject.SetActive(false);
			}
		}
		
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[2] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_1").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[2] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_1/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv2_1").GetComponent<Button>().enabled = false;
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[2] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv2_1/star").gameObject.SetActive(false);
			}
		}
		
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[3] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_2").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[3] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv2_2/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv2_2").GetComponent<Button>().enabled = false;
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[3] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv2_2/star").gameObject.SetActive(false);
			}
		}
		
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[4] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_1").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[4] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_1/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv3_1").GetComponent<Button>().enabled = false;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[4] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_1/star").gameObject.SetActive(false);
			}
		}
		
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[5] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_2").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[5] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_2/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv3_2").GetComponent<Button>().enabled = false;
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[5] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_2/star").gameObject.SetActive(false);
			}
		}
		
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[6] >= ID)
		{
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageB").gameObject.SetActive(false);
			if(ID == 1)
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageA").gameObject.SetActive(true);
			}
			if(ID == 2)
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageB").gameObject.SetActive(true);
			}
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/NotCharImage").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_3").GetComponent<Button>().enabled = true;
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[6] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/star").gameObject.SetActive(false);
			}
		}else
		{
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageA").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/CharImageB").gameObject.SetActive(false);
			mOceanPanl.transform.Find("IconButtonLv3_3/Icon/NotCharImage").gameObject.SetActive(true);
			mOceanPanl.transform.Find("IconButtonLv3_3").GetComponent<Button>().enabled = false;
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[6] >= 3)
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/star").gameObject.SetActive(true);
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv3_3/star").gameObject.SetActive(false);
			}
		}
		
		// Covers data indices 7 to 21 in three groups of five. For example, i = 2 reads indices 9,
		// 14 and 19 and updates IconButtonLv4_3, IconButtonLv5_3 and IconButtonLv6_3. With the
		// indices above, the last index read is 21, so mFishZukanData needs at least 22 elements.
		for(int i=0;i<5;i++)
		{
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[7+i] >= ID)
			{
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				if(ID == 1)
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(true);
				}
				if(ID == 2)
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(true);
				}
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1)).GetComponent<Button>().enabled = true;
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[7+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(true);
				mOceanPanl.transform.Find("IconButtonLv4_" + (i+1)).GetComponent<Button>().enabled = false;
				
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[7+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv4_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[12+i] >= ID)
			{
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				if(ID == 1)
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(true);
				}
				if(ID == 2)
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(true);
				}
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1)).GetComponent<Button>().enabled = true;
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[12+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(true);
				mOceanPanl.transform.Find("IconButtonLv5_" + (i+1)).GetComponent<Button>().enabled = false;
				
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[12+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv5_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}
			
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[17+i] >= ID)
			{
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				if(ID == 1)
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(true);
				}
				if(ID == 2)
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(true);
				}
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1)).GetComponent<Button>().enabled = true;
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[17+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}else
			{
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageA").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/CharImageB").gameObject.SetActive(false);
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/Icon/NotCharImage").gameObject.SetActive(true);
				mOceanPanl.transform.Find("IconButtonLv6_" + (i+1)).GetComponent<Button>().enabled = false;
				
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[17+i] >= 3)
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/star").gameObject.SetActive(true);
				}else
				{
					mOceanPanl.transform.Find("IconButtonLv6_" + (i+1) + "/star").gameObject.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Assumes two pages. Page 0 shows only the right arrow, and any other value shows only the
	/// left arrow before the scroll rect moves.
	/// </summary>
	public void PictureBookInfModalSetPage(int no)
	{
		
		if (no == 0)
		{
			mArrowRight.SetActive(true);
			mArrowLeft.SetActive(false);
		}else
		{
			mArrowRight.SetActive(false);
			mArrowLeft.SetActive(true);
		}
		
		mPageScrollRect.SetPage(no);
	}
	
	/// <summary>
	/// Returns true only when every entry's count is at least 3. It stops at the first entry below
	/// 3, and an empty array returns true.
	/// </summary>
	public bool GetCongratulations()
	{
		
		bool compFlags = true;
		
		int length = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData.Length;
		for(int i=0;i<length;i++)
		{
			if (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[i] < 3)
			{
				compFlags = false;
				break;
			}
		}
		
		return compFlags;
		
	}
	
	/// <summary>
	/// The entry index no is 0-based, while the image names are 1-based with two digits. For
	/// example, no 4 loads character_05a and character_05b.
	/// </summary>
	public void MakePictureBookInfModal(int no)
	{
		mPictureBookInfModal.transform.Find("window/title/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[no].name;
		mPictureBookInfModal.transform.Find("window/Detail/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[no].Detail;
		
		string path = string.Empty;
		
		path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}a",no + 1);
		mPictureBookInfModal.transform.Find("window/Scroll View/Viewport/Content/CharImage1").GetComponent<Image>().sprite = Resources.Load<Sprite>(path);
		path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}b",no + 1);
		mPictureBookInfModal.transform.Find("window/Scroll View/Viewport/Content/CharImage2").GetComponent<Image>().sprite = Resources.Load<Sprite>(path);
		
		// Passes no + 1 because MakeImage builds the same 1-based names. Its PNGs must match the
		// sprites shown here.
		MakeImage(no+1);
		mSelectItemNo = no;
		// Resets the scroll to page 0. The arrow settings below then override the ones SetPage
		// just made.
		PictureBookInfModalSetPage(0);
		// A count of 2 or more unlocks paging to the second image. Otherwise the scroll is locked
		// and both arrows are hidden.
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishZukanData[no] >= 2)
		{
			mToPageScrollRectFlags = true;
			mPageScrollRect.SetFlags(true);
			mArrowRight.SetActive(true);
			mArrowLeft.SetActive(false);
		}else
		{
			mToPageScrollRectFlags = false;
			mPageScrollRect.SetFlags(false);
			mArrowRight.SetActive(false);
			mArrowLeft.SetActive(false);
		}
	}
	
	/// <summary>
	/// Ignored during a fade. Otherwise the index is stored and read by Update's next frame only if
	/// the state is Main.
	/// </summary>
	public void OnClickIcon(int no)
	{
		//フェードと重ねんな
		if (GameManager.Instance.IsFading()) return;
		
		mOnClickIconInputNo = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);		
	}
	
	/// <summary>
	/// Update loads the level on its next frame. The flag then survives the fade it starts, because
	/// Update returns early while fading.
	/// </summary>
	public void pointerdown()
	{
		//フェードと重ねんな
		if (GameManager.Instance.IsFading()) return;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mPointerDown = true;
	}
	
	/// <summary>
	/// The same flag closes the info modal in OpenModalInput and the end modal in
	/// CongratulationsInput. In other states Update clears it at frame end.
	/// </summary>
	public void OnClickPictureBookInfModal()
	{
		//フェードと重ねんな
		if (GameManager.Instance.IsFading()) return;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_cancel);
		mEndModal = true;
	}
	
	/// <summary>
	/// Changes page at once. Unlike the other handlers it has no fade check.
	/// </summary>
	public void OnClickPictureBookInfModalPage(int no)
	{
		PictureBookInfModalSetPage(no);
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}
	
	/// <summary>
	/// Share type 0 fills message 30005 with the selected entry's name and Detail and posts it to
	/// LINE with no image. Share type 1 fills message 30004 with the entry's name and posts it to
	/// Twitter with one of the PNGs written by MakeImage. InputType is recorded first so OnResult
	/// can pick the matching fallback. Any other value only plays the sound.
	/// </summary>
	public void OnClickPictureBookSNS(int no)
	{
		//フェードと重ねんな
		if (GameManager.Instance.IsFading()) return;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		
		if (no == 0)
		{
			InputType = 0;
			
			string mes = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30005);
			mes = mes.Replace("<fish>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mSelectItemNo].name);
			mes = mes.Replace("<flavor>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mSelectItemNo].Detail);
			
			Debug.Log(mes);
			SWorker.SocialWorker.PostLine(mes, string.Empty, OnResult);
		}
		
		if (no == 1)
		{
			InputType = 1;
			
			string mes = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30004,mSelectItemNo);
			mes = mes.Replace("<fish>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mSelectItemNo].name);
			toUploadMess = mes;
			
			Debug.Log(mes);
			
			// Page 0 shares mPath1 (the "a" image), and any other page shares mPath2 (the "b"
			// image). The files exist only while the modal is open, because closing it calls
			// DeleteFaile.
			string uploadimg = mPath1;
			if (mPageScrollRect.GetPage() == 0)
			{
				uploadimg = mPath1;
			}else
			{
				uploadimg = mPath2;
			}
			
			SWorker.SocialWorker.PostTwitter(toUploadMess,uploadimg , OnResult);
			
		}
	}
	
	/// <summary>
	/// Success does nothing. NotAvailable and Error both open a browser page chosen by the last
	/// InputType. For type 1 that page carries toUploadMess, escaped as UTF-8, in its query string.
	/// </summary>
	public void OnResult(SWorker.SocialWorkerResult res)
	{
		switch (res) {
		case SWorker.SocialWorkerResult.Success:
			break;
		case SWorker.SocialWorkerResult.NotAvailable:
			if (InputType == 0)
			{
				Application.OpenURL("http://line.naver.jp/");
			}else
			{
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(toUploadMess, System.Text.Encoding.UTF8));
			}
			
			break;
		case SWorker.SocialWorkerResult.Error:
			if (InputType == 0)
			{
				Application.OpenURL("http://line.naver.jp/");
			}else
			{
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(toUploadMess, System.Text.Encoding.UTF8));
			}
			break;
		}
	}
	
	/// <summary>
	/// Deletes any previous files, then writes both sprites' textures as PNGs under fixed names in
	/// persistentDataPath. EncodeToPNG encodes the sprite's whole texture, not just the sprite's
	/// rect, and Unity requires that texture to be readable.
	/// </summary>
	public void MakeImage(int no)
	{
		mPath1 = Application.persistentDataPath + "/twitterimg1.png";
		mPath2 = Application.persistentDataPath + "/twitterimg2.png";
		DeleteFaile();
		
		string path = string.Empty;
		
		path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}a",no);
		Sprite tmpSprite = Resources.Load<Sprite>(path);
		Texture2D tmpTexture = tmpSprite.texture;
		byte[] tmpBytes = tmpTexture.EncodeToPNG();
		System.IO.File.WriteAllBytes( mPath1 , tmpBytes );
		
		path = string.Empty;
		path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}b",no);
		tmpSprite = Resources.Load<Sprite>(path);
		tmpTexture = tmpSprite.texture;
		tmpBytes = tmpTexture.EncodeToPNG();
		System.IO.File.WriteAllBytes( mPath2 , tmpBytes );
	}
	
	/// <summary>
	/// Deletes each of the two share files only if it exists, so calling it twice, or before any
	/// file was written, is a no-op.
	/// </summary>
	public void DeleteFaile()
	{
		if (System.IO.File.Exists(mPath1))
		{
			System.IO.File.Delete(mPath1);
			
		}
		
		if (System.IO.File.Exists(mPath2))
		{
			System.IO.File.Delete(mPath2);
			
		}
	}
	/// <summary>
	/// Opens the LINE message page in the browser with mes escaped as UTF-8 and appended to the
	/// query string.
	/// </summary>
	public void  ToLine(string mes)
	{
		Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(mes, System.Text.Encoding.UTF8));
	}
}
