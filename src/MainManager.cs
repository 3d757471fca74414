/*
 * Runs the main fish screen as a state machine driven each frame. Update skips whole frames while
 * a scene fade runs, then picks one handler from mManagerID: feeding, story, evolution, final
 * evolution, search, growth gain, fever, question, talk, tutorial, share, review, accounting or
 * reset. After that it handles a pending menu choice, stores food and fish positions, and
 * refreshes the shared UI. Button handlers only store an input number or switch mode; the active
 * loop reads that number on a later frame and sets it back to -1, so each tap acts once. Food is
 * kept in step across mFoodGameObj (scene objects), GlobalParameter.FoodObjData (slot data),
 * Player.mFoodBufFlags (saved codes) and the mFoodBuf queue of tapped slots the fish eats in
 * order. Growth is stored in tenths in mFishSize, and IsLvUp decides when evolution takes over.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

//---------------------------------------
//メインマネージャー
//---------------------------------------
public class MainManager : MonoBehaviour
{
	//---------------------------------------------
	// インスペクタで設定するオブジェクト群	
	//---------------------------------------------
	public Slider mSlider;
	/// <summary>
	/// Red and blue sliders show the share of red and blue food eaten; SetSaknaColor fills them
	/// with ratios from 0 to 1.
	/// </summary>
	public Slider mSliderRed;
	public Slider mSliderBlue;
	public Text mLv;
	public Text mSkanaName;
	public Text mOukisa;
	public Text mUonoePint;
	public Text mStaminaA;
	public Text mStaminaB;
	public Text mStaminaTime;
	public Text mSakanaSedai;
	public Text mSakanaRed;
	public Text mSakanaBlue;
	public GameObject mLvUpObj;
	public GameObject mMessageBoard;
	public BoodMain mBoodMain;
	public GameObject mPlayerBack;
	public GameObject mEndHanabi;
	public GameObject mFeverGbj;
	public GameObject mFeverMoveGbj;
	public FeverMove mFeverMove;
	public GameObject mFeveBG;
	public Image mFeveBGImage;
	public MenuAnime mMenuAnime;
	public GameObject mStaminaTimeObj;
	public GameObject mLvUpInf;
	public GameObject mLvUpNew;
	public Image mBGImageObjct;
	public GameObject mEetEfect01;
	public GameObject mEetEfect02;
	public GameObject mFaveObjctRoot;
	public GameObject[] mHnabiEfect;
	public GameObject mEndindFadr;
	/// <summary>
	/// Per-firework state for the three bursts of the final evolution: the flag is true while that
	/// burst's animation plays.
	/// </summary>
	private bool[] mHanabbiFlag;
	/// <summary>
	/// Frames each idle firework has waited; HanabiWork relaunches it once this reaches the
	/// matching entry of mHanabbiCountMax.
	/// </summary>
	private int[] mHanabbiCount;
	/// <summary>
	/// Random wait per firework, drawn from 0 up to MAXHANBI_RAND - 1 frames each time a burst
	/// ends.
	/// </summary>
	private int[] mHanabbiCountMax;

	public GameObject mbubbleRoot;
	public GameObject mbubbleObject;
	
	//モーダル
	public GameObject mQuestionObj;
	public GameObject mEndModal;
	public Uiendmodal mUiendModal;
	public GameObject mSearchModal;
	public GameObject mSearchSelectModal;
	public GameObject mSearchSelectNotModal;
	public GameObject mParamEndModal;
	public GameObject mFeverEndModal;
	public GameObject mSNSModal;
	public GameObject mQuestionModal;
	public GameObject mReviewModal;
	public GameObject mTutorialModal;
	public GameObject mAccountingModal;
	public GameObject mAppErrorModal;
	public GameObject mAppYesNoModal;
	public GameObject mGetPointModal;
	public GameObject mGetPowrModal;

	//---------------------------------------------
	// シーン内で生成するオブジェクト群	
	//---------------------------------------------
	public GameObject mFoodOPoolObj;
	public GameObject mOriginalFoodAnimeObj;
	public PlayerMove mPlayer;
	public GameObject mPlayerObjct;
	public GameObject mPlayerRootObjct;
	private GameObject mPlayerPrehbObjct;
	public GameObject mOriginalPiintTextObj;
	public GameObject mPiintTextPoolObj;

	//ツイッター＆イベント用UI
	public CaptureScreenshot mCaptureScreenshot;
	private UISNS mUISNS;
	//eMainManagerID = 0 のときはゲームの処理を行う。それ以外は各演出に推移する。
	private eMainManagerID mManagerID = eMainManagerID.Main;

	//---------------------------------------------
	// プライベート変数	
	//---------------------------------------------
	private const int MAX_FOOD_BUF = 40;
	/// <summary>
	/// Rank at or above which a second-stage fish (mEvolutionType 1) goes to the final evolution
	/// sequence instead of a normal one.
	/// </summary>
	private const int MAX_LV = 7;
	/// <summary>
	/// Exclusive upper bound for the random firework delay, so each burst waits 0 to 59 frames.
	/// </summary>
	private const int MAXHANBI_RAND = 60;
	/// <summary>
	/// Set by OnClick and by the end of the final evolution; Update acts on it once, dispatching on
	/// mLevelNo, and then clears it.
	/// </summary>
	private bool mPointerDown = false;
	/// <summary>
	/// The 28 food prefabs loaded by LoadFoodMoto, indexed by food list ID 0 to 27.
	/// </summary>
	private GameObject[] mFoodAnimeImage = null;
	/// <summary>
	/// Scene food object per slot; the 30 indexes match FoodObjData and the slot number stored in
	/// mFoodBufFlags.
	/// </summary>
	private GameObject[] mFoodGameObj = new GameObject[30];
	/// <summary>
	/// Next free write position in mFoodBuf; it only grows within one eating run and returns to 0
	/// when the queue is cleared.
	/// </summary>
	private int mFoodIndexEnd = 0;
	/// <summary>
	/// Position in mFoodBuf of the food the fish is chasing or eating now.
	/// </summary>
	private int mFoodIndex = 0;
	/// <summary>
	/// Entries are food slot numbers 0 to 29 in tap order, with -1 meaning empty.
	/// </summary>
	private int[] mFoodBuf = new int [ MAX_FOOD_BUF ];//餌の追加用バッファ.enumの番号。
	/// <summary>
	/// Request to start chasing mFoodBuf[mFoodIndex]; GameMainLoop acts on it in the same frame and
	/// clears it.
	/// </summary>
	private bool mFoodStart = false;
	/// <summary>
	/// What the pending mPointerDown does: 100 opens accounting, 0 starts search, 1 to 3 load other
	/// scenes, -1 loads the opening scene.
	/// </summary>
	private int mLevelNo = 0;
	/// <summary>
	/// Time.time at which the current food spawn wait began; 0 means the wait has not started yet.
	/// </summary>
	private float mPopUpFoodStartTime = 0;
	/// <summary>
	/// True from the moment evolution is detected until LvUpLoop reaches its end step; it blocks
	/// food taps, food spawning and menu clicks.
	/// </summary>
	private bool nLvUp = false;
	//レベルアップ演出のトリガー != none の時に起動する。発生しても何もせず終了するものもある。
	private int mLvUpIndex = 0;
	/// <summary>
	/// Step to jump to when OnMessageBoardClick runs out of message pages during evolution.
	/// </summary>
	private int mLvUpNextIndex = 0;
	/// <summary>
	/// Resource folder and animation prefix of the current fish, used to build names such as "anm_"
	/// + name + "_02".
	/// </summary>
	private string mPlayerAnimeBaseName = string.Empty;
	/// <summary>
	/// Time.time when the firework phase started; the phase ends after 5 seconds.
	/// </summary>
	private float mfStartTime = 0;
	private AnimationController mPlayerAnimationController;
	/// <summary>
	/// One bite moves through 0, 1, 2 and back to 0; growth, colour counts and evolution checks are
	/// applied only in step 2.
	/// </summary>
	private int mEetStrp = 0;//0は何もしない。１はエフェクトを起動し、プレイヤーを休号させる。２はエフェクトと休号を待つ。
	/// <summary>
	/// Growth value of the food being eaten, read before its slot data is cleared, because step 2
	/// runs on a later frame.
	/// </summary>
	private float mEetParam = 0f;
	/// <summary>
	/// The eaten food's evolution field: 1 counts as red, 0 counts as blue, any other value adds to
	/// mFeverFoodNum.
	/// </summary>
	private int mEetColotNo = 0;
	/// <summary>
	/// Slot of the food being eaten, or -1 when no bite is in progress.
	/// </summary>
	private int mEetNowNo = -1;
	private eStoryID mStoryID = eStoryID.Start;
	/// <summary>
	/// First and last message IDs of the opening story; OnMessageBoardClick steps through them.
	/// </summary>
	private int mStoryTextIndex = 0;
	private int mStoryTextIndexMax = 0;
	/// <summary>
	/// Time.time when the fish reached its story position; the first story message waits 1 second
	/// after this.
	/// </summary>
	private float mStoryWaitTime = 0f;
	/// <summary>
	/// Last button pressed in the search modals, or -1; the value 100 closes the area list.
	/// </summary>
	private int mSearchInputData = -1;
	private eSearchID mSearchID = eSearchID.None;
	/// <summary>
	/// Area picked from the list, kept while the confirm or out-of-stamina modal is open.
	/// </summary>
	private int mSearchInputSelectData = -1;
	private eParamUpID mParamUpID = eParamUpID.None;
	/// <summary>
	/// Button pressed on the video-offer modal after a search: 0 watches, 1 skips.
	/// </summary>
	private int mParamUpInputData = -1;
	/// <summary>
	/// Total growth a ParamUp run applies: the marine area's Param (times 1.2 when SearchResult is
	/// 1) or, after fever, mFeverFoodNum.
	/// </summary>
	private float mParamUpData = 0f;
	/// <summary>
	/// Growth applied so far in the current ParamUp run; it climbs by a step per frame until it
	/// passes mParamUpData.
	/// </summary>
	private float mParamUpDataNow = 0f;
	/// <summary>
	/// Set when a watched video grants its reward during ParamUp; it doubles the points shown and
	/// added.
	/// </summary>
	private bool mParamUpInsenFlaf = false;
	/// <summary>
	/// True while a ParamUp run is in progress, so an evolution that interrupts it returns to
	/// ParamUp at Start2 rather than to Main.
	/// </summary>
	private bool mParamUpFlag = false;
	/// <summary>
	/// True for growth after a search, which ends with the power-up modal; fever growth sets it
	/// false and returns straight to Main.
	/// </summary>
	private bool mIsNextChance = false;
	/// <summary>
	/// Fish size the current ParamUp run must end at, taken at its Start step and written back when
	/// the run finishes.
	/// </summary>
	private int mParamUpReza = 0;
	private int mMotoFishSize = 0;
	private eFeverID mFeverID = eFeverID.None;
	/// <summary>
	/// True from the fever start button until the fever timer runs out; it switches spawned food to
	/// fever IDs, uses the fever spawn interval and skips saving food.
	/// </summary>
	private bool mFeverFlag = false;
	
	/// <summary>
	/// Growth summed from fever-only food (evolution value not 0 or 1); after a rewarded fever it
	/// becomes the ParamUp total.
	/// </summary>
	private float mFeverFoodNum = 0f;
	private int mFeverEndModalInputData = -1;
	/// <summary>
	/// Frames elapsed in the current fever, compared with fever_time / 1000 * 30.
	/// </summary>
	private int mFeverTimeCount = 0;
	/// <summary>
	/// Frame counter and colour index for the fever background; the colour changes once every 12
	/// frames.
	/// </summary>
	private int mFeverBGAnimeCount = 0;
	private int mFeverBGAnimeIndex = 0;
	/// <summary>
	/// Fever background colours built in Start: 01 is black at mAlpha, 02 to 06 come from the
	/// inspector vectors color01 to color05.
	/// </summary>
	private Color mFeverBgColor01;
	private Color mFeverBgColor02;
	private Color mFeverBgColor03;
	private Color mFeverBgColor04;
	private Color mFeverBgColor05;
	private Color mFeverBgColor06;
	
	/// <summary>
	/// Becomes true when the fever gauge fills; from then on mFeverStrotTime counts frames until
	/// the fever button appears.
	/// </summary>
	private bool mFeverStrotFlag = false;
	/// <summary>
	/// Frames counted since the gauge filled; the button appears once this passes 150.
	/// </summary>
	private int mFeverStrotTime = 0;
	/// <summary>
	/// True while the fever button is on screen; it stops the gauge checks until OnClick_Fever
	/// clears it.
	/// </summary>
	private bool mFeverStrotOnFlag = false;
	//問い合わせ
	public GameObject mButtonCommunicationOnj;
	public Button mButtonCommunication;

	
	/// <summary>
	/// Button number from the share UI, passed to UISNS.UpDate and then reset to -1.
	/// </summary>
	private int mSNSIDInputData = -1;

	private UIReview mUIReview;
	private int mReviewInputData = -1;
	
	//お悩み
	private eQuestion mQuestion = eQuestion.None; 
	/// <summary>
	/// Question chosen by MakeQuestion; its text, attribute and answer template drive the whole
	/// question flow.
	/// </summary>
	private Resource.ChatbotQuestion mQuestionData = null;
	public Text InputText;
	public InputField mInputField;
	public Button mQuestionYesButtom;
	private int mQuestionInputData = -1;
	/// <summary>
	/// Text the player last submitted, kept for the answer template after the input field is
	/// cleared.
	/// </summary>
	public string mInputTextMasta;

	//会話
	private eConversation mConversation = eConversation.None;
	/// <summary>
	/// Pages built by SetString, at most 10, each up to three lines of 17 characters.
	/// </summary>
	private string[] mBoodMessg;
	/// <summary>
	/// In talk mode this indexes mBoodMessg; in evolution mode it holds a message ID that
	/// OnMessageBoardClick increments up to mBoodIndexMax.
	/// </summary>
	private int mBoodIndex;
	private int mBoodIndexMax;
	/// <summary>
	/// Button pressed on the error modal, or -1; every loop that shows that modal watches it.
	/// </summary>
	private int mToErorrMesInputNum = -1;
	public IconAnime mConversationButtom;

	/// <summary>
	/// Talk picked by SetChatbotTalk; SetConversation reads its question text.
	/// </summary>
	private Resource.ChatbotTalk mChatbotTalk = null;
	
	/// <summary>
	/// 1 when the scene started from a search result; it selects the joint talk table and forces
	/// blue placeholder text.
	/// </summary>
	private int mSearchtFlag;

	private UIAccounting mUIAccounting;
	private int mUIAccountingInputData = -1;
	/// <summary>
	/// Step of the reset confirmation; OnClick_reset sets it back to OpenModal before entering the
	/// mode.
	/// </summary>
	private eDeleteFlld mDeleteFlld = eDeleteFlld.OpenModal;
	private int mDeleteFlldInput = -1;
	/// <summary>
	/// Shared by the points modal and the power-up modal; several loops wait for it to leave -1 and
	/// reset it each frame.
	/// </summary>
	public int mPointgetInput = -1;
    
	private UITutorial mUITutorial;
	private int mUITutorialInputData = -1;
	public GameObject mStaminaBach01;
	public GameObject mStaminaBach02;
	public Button mBoukenButton;
	public Button mShopButton;
	public KaiAnime mKaiAnime;
	public GameObject mKakinButton;
	/// <summary>
	/// Idle frame counter for the talk and question roll; a roll happens once it reaches 180.
	/// </summary>
	public int mTookHanteiCount = 0;
	/// <summary>
	/// Where the tutorial returns when UITutorial reports 2: 1 goes to the talk button flow, 2 to
	/// talk, 3 to the question flow, any other value to Main.
	/// </summary>
	private int mTutorialBackFlag = 0;


	//---------------------------------------------
	//実機の設定用
	//---------------------------------------------
	public Vector3 color01;
	public Vector3 color02;
	public Vector3 color03;
	public Vector3 color04;
	public Vector3 color05;
	/// <summary>
	/// Alpha for every fever background colour, also in 0 to 255.
	/// </summary>
	public float mAlpha;

	/// <summary>
	/// Set when a stamina purchase succeeds; when the out-of-stamina modal closes, stamina is
	/// raised to at least 3 and the flag is cleared.
	/// </summary>
	private bool issutamina;
	
	//---------------------------------------
	//初期化
	//---------------------------------------
	void Start()
	{
		// The modal helpers are created fresh each time the scene loads, so no modal state carries
		// over from an earlier visit.
		mUISNS = new UISNS();
		mUIReview = new UIReview();
		mUITutorial = new UITutorial();
		mUIAccounting = new UIAccounting();

		mTookHanteiCount = 0;
		mPointerDown = false;
		mIsNextChance = false;
		mLevelNo = 0;
		mSearchInputData = -1;
		mEetNowNo = -1;
		mParamUpData = 0f;
		mParamUpDataNow = 0f;
		mParamUpInsenFlaf = false;
		// -1 marks an empty queue entry; InputEvent and GameMainLoop both depend on it.
		for ( int i = 0; i < MAX_FOOD_BUF; i++ )
		{
			mFoodBuf[i] = -1;
		}
		nLvUp = false;

		// Player setup runs before anything that moves the fish or reads its flags below.
		mPlayer.Init();
		mFeverStrotFlag = false;
		mFeverStrotOnFlag = false;
		issutamina = false;
		// Three fireworks, each with its own flag, counter and random limit.
		mHanabbiCount = new int[ 3 ];
		mHanabbiCountMax = new int[ 3 ];
		mHanabbiFlag = new bool[ 3 ];

		for ( int i = 0; i < 3 ; i++ )
		{
			mHanabbiFlag[i] = false;
			mHanabbiCount[i] = 0;
			mHanabbiCountMax[i] = 0;
		}



		// Must run before MakeFoodInit, which takes prefabs from mFoodAnimeImage by list ID.
		LoadFoodMoto();

		// getColor divides each channel by 255, for example 128 becomes about 0.502.
		mFeverBgColor01 = new Color( 0f, 0f, 0f, getColor(mAlpha));
		mFeverBgColor02 = new Color( getColor(color01.x), getColor(color01.y), getColor(color01.z), getColor(mAlpha) );
		mFeverBgColor03 = new Color( getColor(color02.x), getColor(color02.y), getColor(color02.z), getColor(mAlpha) );
		mFeverBgColor04 = new Color( getColor(color03.x), getColor(color03.y), getColor(color03.z), getColor(mAlpha) );
		mFeverBgColor05 = new Color( getColor(color04.x), getColor(color04.y), getColor(color04.z), getColor(mAlpha) );
		mFeverBgColor06 = new Color( getColor(color05.x), getColor(color05.y), getColor(color05.z), getColor(mAlpha) );

		//現在ポイントのテキスト設定
		mUonoePint.text = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
		// The rank comes from the resource table row of the current fish, so it is refreshed from
		// data on every scene load.
		mSkanaName.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(42);
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].runk;
		mLv.text = "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID;
		mSakanaSedai.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(41);
		// The slider range is stored per player and changed only when SetPlayerLvUp moves to a new
		// fish.
		mSlider.maxValue = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax;
		
		// A zero size with no change still refreshes the slider and the size text.
		SetSakanaSize( 0f, false );
		SetSaknaColor();
		// Case 0 loads both the background for the rank and the fish prefab.
		MakeGameImage(0);

		// Rebuilds food from FoodObjData on later loads, or from the saved codes on the first
		// load.
		MakeFoodInit();


		//魚の初期位置
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos )
		{
			// PlayerInitPos is set just before another scene loads, so returning to this scene
			// puts the fish back where it was.
			mPlayerObjct.transform.localPosition = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mVPos;
			SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos = false;
		}
		else
		{
			// Otherwise the fish starts at the player's preset position at depth -1.
			mPlayerObjct.transform.localPosition = new Vector3( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX(), SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY(), -1 );
		}


		//体力と冒険ボタンの設定
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[3] == 1 )
		{
			// Tutorial flag 3 unlocks the stamina badges and the adventure button.
			mStaminaBach01.SetActive(true);
			mStaminaBach02.SetActive(true);
			mBoukenButton.interactable = true;
		}
		else
		{
			mStaminaBach01.SetActive(false);
			mStaminaBach02.SetActive(false);
			mBoukenButton.interactable = false;
		}

		//課金ボタンとショップボタン
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[1] == 1 )
		{
			// Tutorial flag 1 unlocks the purchase and shop buttons.
			mKakinButton.SetActive(true);
			mShopButton.interactable = true;
		}
		else
		{
			mKakinButton.SetActive(false);
			mShopButton.interactable = false;
		}


		//海底ボタン開くチュートリアル
		if (
		(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[1] == 1 &&
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] == 0 ) ||
		(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] == 1 &&
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[3] == 0 ) 
		)
		{
			// The animation is turned on when flag 1 is done but flag 2 is not, or flag 2 is done
			// but flag 3 is not.
			mKaiAnime.SetFlagAnime(true);
		}




		//ストーリー・通常・探索のトリガー設定
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mToStory == 0 || SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mToStory == 1 )
		{
			//ストーリー
			mPlayerObjct.transform.localPosition = new Vector3( 600, 300, -1 );
			// mToStory 0 or 1 plays the matching story from a fixed start point; StoryLoop decides
			// the messages.
			mManagerID = eMainManagerID.Story;
			mStoryID = eStoryID.Start;
			mSearchtFlag = 0;
		}
		else
		{
			//通常起動
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResultFlag )
			{
				//探索からの起動・パラパラ
				mSearchtFlag = 1;
				// Returning from a search starts a ParamUp run at its None step, which offers the
				// reward video or the points first.
				mIsNextChance = true;
				mParamUpFlag = true;
				mParamUpID = eParamUpID.None;
				mManagerID = eMainManagerID.ParamUp;
				mParamUpDataNow = 0f;
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResult == 1 )
				{
					//最大年取り
					mParamUpData = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea].Param * 1.2f;
				}
				else
				{
					// Any other search result uses the area's base growth; result 1 adds 20%, for
					// example Param 10 becomes 12.
					mParamUpData = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea].Param;
				}
				// Cleared so that a later reload of this scene does not replay the same result.
				SingletonMonoBehaviour<GlobalParameter>.Instance.SearchResultFlag = false;
			}
			else
			{
				//普通起動
				mSearchtFlag = 0;
				// A plain start goes straight to feeding.
				mManagerID = eMainManagerID.Main;
			}
		}



		//体力テキスト
		SetStaminaTime();


		//問い合わせ
		mButtonCommunicationOnj.SetActive(true);
		// The communication button stays disabled until tutorial flag 5 is set, which
		// ParamUpGoToMain does.
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[5] == 0 )
        {
			mButtonCommunication.interactable = false;
        }
        else
        {
			mButtonCommunication.interactable = true;
		}


		//バナーとインタースティシャル
		if ( SingletonMonoBehaviour<ImobileManager>.Instance != null )
		{
			// Ads are touched only when the ad manager instance exists in this run.
			SingletonMonoBehaviour<ImobileManager>.Instance.ImobileBanner();
			// Range(0, 100) yields 0 to 99, so values below 20 show an interstitial on 20 of 100
			// loads.
			if ( UnityEngine.Random.Range( 0 , 100 ) < 20 )
			{
				SingletonMonoBehaviour<ImobileManager>.Instance.ImobileInterstitial();
			}
		}

		//一時帰宅の確認
		if (
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] == 1 &&
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[3] == 0 
			)
		{	
			// Because this runs after the mode choice above, it replaces that mode with Tutorial
			// and marks flag 3 as seen.
			TutorialWork( 0 );
		}

		//メイン画面からの起動
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm( SoundManager.eBGMID.bgm_main );

	}

	//------------------------------------------------
	//画像の色
	//--------------------------------------------
	public float getColor( float co )
	{
		// co is a float, so the division is a float division; 255 gives 1 and 0 gives 0.
		return co / 255 ;
	}
	
	public void LoadFoodMoto()
	{
		
		//エサのResources 画像準備
		mFoodAnimeImage = new GameObject[ 28 ];
		
		// Both format arguments are i + 1 and only the second is used, so i = 0 loads
		// "esa/chr_esa001" through i = 27 loading "esa/chr_esa028".
		for ( int i = 0; i < 28; i++ )
		{
			string fileName = string.Format( "esa/chr_esa{1:D3}", ( i + 1 ), ( i + 1 )  );		
			mFoodAnimeImage[ i ] = Resources.Load<GameObject>( fileName );
			
		}
	}
	
	
	//------------------------------------------------------------
	//お悩み投稿関連
	//--------------------------------------------------------
	public void SetQuestion()
	{
		
		// On the first question the tutorial runs first; TutorialWork(1) sets mTutorialBackFlag 3
		// so the tutorial hands over to the question flow.
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] == 0 )
		{
			TutorialWork(1);
		}
		else
		{
			mManagerID = eMainManagerID.Question;
			mQuestion = eQuestion.None;
		}
		// Resetting FiberNumber starts the idle roll odds again from zero after any question
		// attempt.
		SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber = 0;
		
	}
	
	//-----------------------------------------------
	
	public void TookButton()
	{
		//会話テキスト決定
		if ( SetChatbotTalk() )
		{
			//おしゃべり開始
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] == 0 )
			{
				// The first talk also goes through the tutorial, which returns to Conversation at
				// its None step.
				TutorialWork(2);
			}
			else
			{
				mManagerID = eMainManagerID.Conversation;
				mConversation = eConversation.None;
			}
			
		}
		// FiberNumber is reset even when no talk could be picked.
		SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber = 0;
		
	}
	//------------------------------------------------
	//trueで会話あり
	public bool SetChatbotTalk()
	{
		// Picks a talk by cumulative weight: the roll from Range(0, 99) is 0 to 98, and the first
		// row whose running total reaches it wins. With weights 30, 50 and 20 and a roll of 45,
		// the totals are 30 and then 80, so the second row is picked.
		int talkval = 0;
		int no = UnityEngine.Random.Range( 0 , 99 );
		int probability = 0;
		//探索会話三人一緒
		if ( mSearchtFlag == 1 )
		{
			// After a search, talk type 2 and the probability2 weights are used instead of the
			// normal ones.
			talkval = 2;
		}
		Resource.ChatbotTalk[] ChatbotTalkdata = SingletonMonoBehaviour<GlobalResource>.Instance.GetChatbotTalk( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID + 1 , talkval );
		// No talk table for this fish and type means no talk.
		if ( ChatbotTalkdata == null )
		{
			return false;
		}
		for ( int i = 0 ; i < ChatbotTalkdata.Length; i++ )
		{
			//探索会話三人一緒
			if ( talkval == 2 )
			{
				probability += ChatbotTalkdata[i].probability2;
				if ( no <= probability )
				{
					mChatbotTalk = ChatbotTalkdata[i];
					break;
				}
			}
			else
			{
				probability += ChatbotTalkdata[i].probability;
				if ( no <= probability )
				{
					mChatbotTalk = ChatbotTalkdata[i];
					break;
				}
			}
		}
		// The result is false when mChatbotTalk holds no talk after the scan.
		if ( mChatbotTalk == null )
		{
			return false;
		}
		return true;

	}


	//------------------------------------------------
	//メインループ
	//--------------------------------------------
	void Update()
	{
		// While a scene fade runs, nothing below runs either, including input, position saving and
		// the bubbles.
		if ( SingletonMonoBehaviour<GameManager>.Instance.IsFading() )
			return;
		
		// Each mode handler runs its own step machine; modal buttons only store input that the
		// handler reads on its next frame.
		switch ( mManagerID )
		{
			case eMainManagerID.Main://ゲーム中
				GameMainLoop();
				break;
			case eMainManagerID.Story://ストーリー
				StoryLoop();
				break;
			case eMainManagerID.LvUp://進化演出
				LvUpLoop();
				break;
			case eMainManagerID.Search://探索演出
				SearchLoop();
				break;
			case eMainManagerID.EndLvUp://終端進化演出
				EndLvUpLoop();
				break;
			case eMainManagerID.ParamUp://パラメータアップ
				ParamUpLoop();
				break;
			case eMainManagerID.Fever://フィーバー
				FeverLoop();
				break;
			case eMainManagerID.SNS://ツイート共有
				// The three pending inputs go to the share UI and are cleared each frame; UpDate
				// returns 1 once the share flow is over.
				int endI = mUISNS.UpDate( mSNSIDInputData, mToErorrMesInputNum, mPointgetInput );
				mSNSIDInputData = -1;
				mPointgetInput = -1;
				mToErorrMesInputNum = -1;
				if ( endI == 1 )
				{
					mManagerID = eMainManagerID.Main;
				}
				break;
			case eMainManagerID.Question://お悩み
				QuestionLoop();
				break;
			case eMainManagerID.Conversation://会話
				ConversationLoop();
				break;
			case eMainManagerID.Tutorial://チュートリアル
				// Tutorial exit codes: 0 returns to Main, 1 starts search, 100 returns to Main and
				// spawns food at once, 2 returns as mTutorialBackFlag says.
				int TutorialEndFlag = mUITutorial.UpDate( mUITutorialInputData );
				mUITutorialInputData = -1;
				if ( TutorialEndFlag == 0 )
				{
					mPlayer.SetOnLvUpFlag( false );
					mManagerID = eMainManagerID.Main;
				}
				else if ( TutorialEndFlag == 1 )
				{
					mManagerID = eMainManagerID.Search;
				}
				else if ( TutorialEndFlag == 100 )
				{
					mPlayer.SetOnLvUpFlag( false );
					mManagerID = eMainManagerID.Main;
					// The spawn timer is reset and SetFoodObjct fills one slot immediately, so
					// food appears as soon as the tutorial ends.
					mPopUpFoodStartTime = 0;
					SetFoodObjct();
					
				}
				else if ( TutorialEndFlag == 2 )
				{
					if ( mTutorialBackFlag == 1 )
					{
						mManagerID = eMainManagerID.Conversation;
						mConversation = eConversation.ToButon;
					}
					else if ( mTutorialBackFlag == 2 )
					{
						mManagerID = eMainManagerID.Conversation;
						mConversation = eConversation.None;
					}
					else if ( mTutorialBackFlag == 3 )
					{
						mManagerID = eMainManagerID.Question;
						mQuestion = eQuestion.None;
						
					}
					else
					{
						mManagerID = eMainManagerID.Main;
					}
				}
				break;
			case eMainManagerID.Review://レビューキャンペーン
				// The review UI reports 1 when finished; its inputs are cleared every frame like
				// the share flow's.
				int REviewEndFlag = mUIReview.UpDate( mReviewInputData, mPointgetInput );
				mReviewInputData = -1;
				mPointgetInput = -1;
				if ( REviewEndFlag == 1 )
				{
					mManagerID = eMainManagerID.Main;
				}
				break;
			case eMainManagerID.Accounting:
				// The accounting UI reports 0 when finished, the opposite of the share and review
				// codes.
				int AccountingEndFlag = mUIAccounting.UpDate( mUIAccountingInputData , mToErorrMesInputNum );
				mUIAccountingInputData = -1;
				mToErorrMesInputNum = -1;
				if ( AccountingEndFlag == 0 )
				{
					mManagerID = eMainManagerID.Main;
				}
				break;
			case eMainManagerID.DeleteFlld://ゲームリセット
				DeleteFlldLoop();
				break;
		}
		//決定待ち演出
		if ( mPointerDown )
		{
			// mLevelNo 100 opens accounting and 0 opens search (through tutorial 4 the first
			// time); 1 to 3 load other scenes; -1 comes from the final evolution and loads the
			// opening.
			if ( mLevelNo == 100 )
			{
					mUIAccounting.Init( mAccountingModal , mAppErrorModal );
					mManagerID = eMainManagerID.Accounting;
			}
			else if ( mLevelNo == 0 )
			{
				mSearchID = eSearchID.Start;
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[4] == 0 )
				{
					TutorialWork( 3 );
				}
				else
				{
					mManagerID = eMainManagerID.Search;
				}
			}
			else if ( mLevelNo == 1 )
			{
				// Saving the position flag before leaving lets Start put the fish back on return;
				// the banner is hidden because the scene changes.
				SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos = true;
				SingletonMonoBehaviour<GameManager>.Instance.LoadLevel( "shop" ,0.5f);
				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
			}
			else if ( mLevelNo == 2 )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos = true;
				SingletonMonoBehaviour<GameManager>.Instance.LoadLevel( "picturebook" ,0.5f);
				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
			}
			else if ( mLevelNo == 3 )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.PlayerInitPos = true;
				SingletonMonoBehaviour<GameManager>.Instance.LoadLevel( "configuration" ,0.5f);
				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
			}
			else if ( mLevelNo == -1 )
			{
				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
                SingletonMonoBehaviour<GameManager>.Instance.LoadLevel( "opening" ,0.5f);

            }
			// Cleared after one dispatch so the menu action runs once per click.
			mPointerDown = false;

		}

		// Refreshed every frame because the stamina timer counts outside this class.
		SetStaminaTime();


		//位置の保存
		for ( int i = 0; i < 30 ; i++ )
		{
			// Food and fish positions are copied into the shared data every frame, so they survive
			// a scene change at any moment.
			if ( mFoodGameObj[i] != null )
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] != null )
				{
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mVPos = mFoodGameObj[i].transform.localPosition;
				}
			}
		}
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mVPos = mPlayerObjct.transform.localPosition;

		// The point total is redrawn every frame so any point change shows at once.
		mUonoePint.text = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);


		//バックボタンの設定
		if ( mManagerID != eMainManagerID.Search )
		{
			// The Android back key opens the exit modal unless a mode loop earlier in this frame
			// already used it and set inputBack.
			if ( Application.platform == RuntimePlatform.Android )
			{
				if ( Input.GetKeyDown(KeyCode.Escape) )
				{
					if ( !SingletonMonoBehaviour<GlobalManager>.Instance.inputBack )
					{
						SingletonMonoBehaviour<GlobalManager>.Instance.SetEndModal();
					}
							
				}
			}
		}



		//会話マーク
		if ( SingletonMonoBehaviour<ConversationTime>.Instance.nowConversationValue > 0 )
		{
			 // The talk button icon shows while talk charges remain.
			 mConversationButtom.SetIconButoon( true );
		}
		else
		{
			mConversationButtom.SetIconButoon( false );
		}

		// Cleared at the end of every frame so a back press marked as used blocks only this
		// frame's exit modal.
		SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = false;

		//泡生成
		Makebubble();
	}


	//ばぶる
	//------------------------------------------------
	//作成
	//--------------------------------------------
	public void Makebubble()
	{
		// Range(0, 300) yields 0 to 299 and the test passes for 0 and 1, so a bubble spawns on
		// about 2 of 300 frames.
		if ( UnityEngine.Random.Range( 0, 300 ) <= 1 )
		{
			GameObject mBubbleClone = null;
			mBubbleClone = GameObject.Instantiate( mbubbleObject );
			mBubbleClone.transform.SetParent( mbubbleRoot.transform , false );
			mBubbleClone.SetActive( true );
			mBubbleClone.GetComponent<BubbleObject>().Init();
		}
	}

	
	//------------------------------------------------
	//魚とお悩みのサイズ。param = アップサイズ、 bl := true = パラメータ変更 false = パラメータ変更しない
	//--------------------------------------------

	public void SetSakanaSize( float param , bool bl )
	{
		// Sizes are stored in tenths and truncated: a param of 0.5 adds 5, while 0.05 adds
		// nothing.
		if ( bl )
		{
			float setParam = param * 10f;
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize += (int)setParam;
		}
		SetSlidervalue();
		SetOukisatext();
		
		//プレイヤーサイズ更新
		UpdateFishSize();
	}

	public void SetSlidervalue()
	{
		// The slider shows progress toward this fish's evolution size: with evolutionnum 50, size
		// 35.0 and slider max 30, remaining is 15 and the value is 15.
		float remaining = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionnum - GetSakanaSizeF() ;
		mSlider.value = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax - remaining ;
	}
	
	public void SetaRezaSakanaSize( bool bl )
	{
		//パラメータがしんかしなかった時の処理
		if ( bl == true )
		{
			// The true case restores the size captured earlier, so a ParamUp run ends on its exact
			// total even if its last step went past it.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize = mParamUpReza;
			SetSlidervalue();
			SetOukisatext();

			//プレイヤーサイズ更新
			UpdateFishSize();
		}
		else
		{
			// The false case captures the target, for example size 200 plus growth 12.5 gives 325.
			mParamUpReza = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize + (int)(mParamUpData * 10);
		}
	}
	
	public void SetOukisatext()
	{
		int max = 0;
		// The size text counts from the previous fish's evolution size; the starting fish (both
		// IDs 0) counts from 1 instead.
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld == 0 && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID == 0 )
		{
			max = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].evolutionnum - 1;
		}
		else
		{
			max = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].evolutionnum - SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld].evolutionnum;		
		}
		
		float now = 0;
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld == 0 && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID == 0 )
		{
			// For example, previous evolutionnum 20, current 50 and size 35.0 give now 15.0 of max
			// 30; values below 0 show as 0.
			now = GetSakanaSizeF() - 1;
		}
		else
		{
			now = GetSakanaSizeF() - SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld].evolutionnum;
		}
		if ( now <= 0 )
		{
			now = 0;
		}	
		// Message 63 is a template whose <fishsizeA> and <fishsizeB> markers are replaced with
		// one-decimal values.
		string setMes = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 63 ).Replace( "<fishsizeA>", String.Format( "{0:F1}" , now ) );
		setMes = setMes.Replace( "<fishsizeB>", String.Format( "{0:F1}" , max ) );
		
		mOukisa.text = setMes;

	}

	public void SetSaknaColor()
	{
		// With no food eaten, both labels show message 22 and both sliders sit at the midpoint.
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed == 0 && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue == 0 )
		{
			mSakanaRed.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 22 );
			mSakanaBlue.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 22 );
			mSliderRed.value = 0.5f;
			mSliderBlue.value = 0.5f;
		}
		else
		{
			// For example 3 red and 1 blue give 75% and 25%, with slider values 0.75 and 0.25.
			int sum = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue;
			mSakanaRed.text = String.Format("{0:F0}" , ((float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed / sum) * 100) + "%";
			mSakanaBlue.text = String.Format("{0:F0}" , ((float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue / sum) * 100) + "%";
			mSliderRed.value = (float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed / sum;
			mSliderBlue.value = (float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue / sum;
		}
	}


	//------------------------------------------------
	//魚のサイズの設定
	//--------------------------------------------
	public void UpdateFishSize()
	{
		// The displayed size comes from the prefab scale set in MakeGameImage; this only resets
		// the player image's own scale.
		mPlayer.SetImageScale( 1f );
	}


	//------------------------------------------------
	//Resource からの魚の画像の生成
	//--------------------------------------------
	public void MakeGameImage( int no )
	{
		
		//背景
		if ( no == 0 )
		{
			// Case 0 also swaps the background sprite, chosen by rank from GUI/Textures/BG.
			mBGImageObjct.sprite = Resources.Load<Sprite>( "GUI/Textures/BG/BG_" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID);
		}
		//魚
		if ( no == 0 || no == 1 )
		{
			int fishSize = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetSakanaSize();
			if ( mPlayerPrehbObjct != null )
			{
				// The old fish prefab is destroyed first so only one fish model exists under the
				// root.
				GameObject.Destroy( mPlayerPrehbObjct );
			}
			// Evolution type 0 uses the A model and type 1 the B model of the same fish row.
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
			{
				mPlayerAnimeBaseName = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].FaileNameA;
			}
			else
			{
				mPlayerAnimeBaseName = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].FaileNameB;
			}
			// Loads "char/<name>/character" and scales it uniformly by the whole-number size from
			// the player data.
			mPlayerPrehbObjct = GameObject.Instantiate( Resources.Load<GameObject>( "char/" + mPlayerAnimeBaseName + "/character" ));
			mPlayerPrehbObjct.transform.localPosition = new Vector3( mPlayerPrehbObjct.transform.localPosition.x , mPlayerPrehbObjct.transform.localPosition.y , -1 );
			mPlayerPrehbObjct.transform.localScale = new Vector3( fishSize , fishSize , fishSize );
			mPlayerPrehbObjct.transform.SetParent( mPlayerRootObjct.transform , false );
			// The new AnimationController is bound to the child Animator named like the prefix,
			// which GameMainLoop then plays by name.
			mPlayerAnimationController = mPlayerPrehbObjct.AddComponent<AnimationController>();
			mPlayerAnimationController.Init( mPlayerPrehbObjct.transform.Find( mPlayerAnimeBaseName ).GetComponent<Animator>() );
		}		
	}



	//------------------------------------------------
	//進化時の色の判定
	//--------------------------------------------
	public bool GetSalkanaColor()
	{
		// True picks evolutionA in SetPlayerLvUp, false picks evolutionB.
		bool colorFlag = true;
		int sum = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue ;
		if ( sum == 0 )
		{
			// With no food eaten the roll is 0 to 98, and 0 to 50 means B, so B wins 51 times in
			// 99.
			if ( UnityEngine.Random.Range( 0, 99 ) <= 50 )
			{
				colorFlag = false;
			}
		}
		else
		{
			// The red share is rounded through "F0" formatting and compared with the fish's
			// PercentageA; 2 red and 1 blue give 67, which passes a threshold of 60.
			int per = int.Parse( String.Format("{0:F0}" , ((float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed / sum) * 100) );
			if ( per >= SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].PercentageA )
			{
				colorFlag = true;
			}
			else
			{
				colorFlag = false;
			}
		}
		return colorFlag;
	}

	public int GetSakanaSize()
	{
		// Integer division drops the tenths, so a size of 359 gives 35.
		return SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize / 10;
	}

	public float GetSakanaSizeF()
	{
		// Keeps the tenths, so 359 gives 35.9.
		return (float)SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize / 10f;
	}



	//------------------------------------------------
	//通常ゲームループ
	//--------------------------------------------
	public void GameMainLoop()
	{
		//バッファ処理。
		//エサが終端に達し、バッファにセットがあり、プレイヤーの食べ物動作終了のビットが設定されていたらすぐに動かす。
		if ( mPlayer.GetFoodEndNo() != -1 && mPlayer.GetIsEndFood() && mEetStrp == 0 )
		{

			// A bite starts when the player reports it reached a food slot and no earlier bite is
			// still in its effect steps.
			mPlayerAnimationController.SetPlay( "anm_" + mPlayerAnimeBaseName +"_02" );
			//次のエサがあればエフェクトの速度を変える
			float eatSpeed = 1f;
			// Reading one entry past the current one is why the last queue entry must stay -1;
			// when another food is queued, the effect plays at eat_speed.
			if ( mFoodBuf[ mFoodIndex + 1 ] != -1 )
			{
				eatSpeed = SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.eat_speed;
			}
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
			{
				mEetEfect01.SetActive( true );
				// The type 0 effect scales with size times 1.5.
				float size = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetSakanaSize() * 1.5f;
				mEetEfect01.transform.Find( "efe_eat001" ).transform.localScale = new Vector3( size , size , size );
				mEetEfect01.GetComponent<AnimationController>().ToStart( eatSpeed );
			}
			else
			{
				mEetEfect02.SetActive( true );
				// The type 1 effect uses half the size with a floor of 28 before the 0.7 factor,
				// so it never goes below 19.6.
				float size = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetSakanaSize() / 2;
				if ( size < 28f )
				{
					size = 28f;
				}
				size *= 0.7f;
				mEetEfect02.transform.Find( "efe_eat002" ).transform.localScale = new Vector3( size , size , size );
				mEetEfect02.GetComponent<AnimationController>().ToStart( eatSpeed );
			}
			
			// Growth and colour are read from the slot's food data here, because the slot is
			// cleared just below.
			mEetNowNo = mPlayer.GetFoodEndNo(); 
			mEetParam = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[mEetNowNo].mListID].Param;
			mEetColotNo = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[mEetNowNo].mListID].evolution;
			
			
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[mEetNowNo] != null )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[mEetNowNo] = null;
			}
			// Fever food is never written to the saved codes, so only regular food is removed from
			// them.
			if ( !mFeverFlag )
			{
				DeleteFoodSabe( mEetNowNo );
			}
			
			// Destroying and nulling the object frees the slot for SetFoodObjct.
			if ( mFoodGameObj[mEetNowNo] != null )
			{
				if ( mFoodGameObj[mEetNowNo] != null )
				{
					GameObject.Destroy( mFoodGameObj[mEetNowNo] );
				}
				mFoodGameObj[mEetNowNo] = null;
			}

			// The next frames wait for the effect animation in step 1.
			mEetStrp = 1;

			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_eat );
		}
		//エフェクトの表示・非表示が終了した時
		if ( mEetStrp == 1 )
		{
			// Once the effect stops, it is hidden and the fish returns to its idle animation; step
			// 2 then runs on a later frame.
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
			{
				if ( !mEetEfect01.GetComponent<AnimationController>().isPlay )
				{
					mEetEfect01.SetActive( false );
					mEetStrp = 2;	
					mPlayerAnimationController.SetPlay( "anm_" + mPlayerAnimeBaseName + "_01" );
				}
			}
			else
			{
				if ( !mEetEfect02.GetComponent<AnimationController>().isPlay )
				{
					mEetEfect02.SetActive( false );
					mEetStrp = 2;
					mPlayerAnimationController.SetPlay( "anm_" + mPlayerAnimeBaseName + "_01" );
				}
				
			}
		}
		//体力回復・色・体力の計算
		else if ( mEetStrp == 2 )
		{
			// Clearing the end flag keeps the start-of-bite check above from firing again for the
			// same food.
			mPlayer.SetIsEndFood( false );
			mEetStrp = 0;
			float endData = mEetParam;
			int getColotNo = mEetColotNo;
			// Red and blue counts feed the evolution branch choice, while fever-only food only
			// adds to the fever growth total.
			if ( getColotNo == 1 )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed ++;
			}
			else if ( getColotNo == 0 )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue ++;
			}
			else 
			{
				mFeverFoodNum += endData;
			}
			if ( getColotNo != 2 )
			{
				SetSaknaColor();
			}
			// The floating point text appears at the fish position and is tinted by the food's
			// evolution value.
			SetUpPointText( endData,(int)mPlayerObjct.transform.localPosition.x , (int)mPlayerObjct.transform.localPosition.y , getColotNo );
			SetSakanaSize( endData , true );

			//進化チェック
			if ( IsLvUp() )
			{
				// The final evolution is chosen only for a second-stage fish at rank 7 or above;
				// anything else uses the normal sequence.
				nLvUp = true;
				mLvUpIndex = 0;
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID >= MAX_LV && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 1 )
				{
					mManagerID = eMainManagerID.EndLvUp;
				}
				else
				{
					mManagerID = eMainManagerID.LvUp;
				}
			}
			else
			{
				// Without evolution, the save happens here; evolution saves later when its
				// sequence ends.
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
			}
			if ( nLvUp )
			{
				// Evolution drops every remaining tap and turns player raycasts back on.
				for ( int i = 0; i < MAX_FOOD_BUF; i++ )
				{
					mFoodBuf[i] = -1;
				}
				mFoodIndex = 0;
				mFoodIndexEnd = 0;
				mPlayer.ImageRaycastTarget( true );
			}
			else if ( mFeverFlag )
			{
				//フィーバー処理
				if ( mFeverTimeCount > ( SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.fever_time / 1000 * 30 ) )
				{
					// When the fever timer has run out, only the indexes are reset; the End step
					// of FeverLoop calls DeleteFood, which clears the buffer.
					mFoodIndex = 0;
					mFoodIndexEnd = 0;
					mPlayer.ImageRaycastTarget( true );
				}
				else
				{
					// No further tapped food ends the run: the queue is cleared and raycasts
					// return.
					if ( mFoodBuf[ mFoodIndex + 1 ] == -1 )
					{
						for ( int i = 0; i < MAX_FOOD_BUF; i++ )
						{
							mFoodBuf[i] = -1;
						}
						mFoodIndex = 0;
						mFoodIndexEnd = 0;
						mPlayer.ImageRaycastTarget( true );
					}
					else
					{
						// Otherwise the finished entry is cleared and the next one is chased in
						// this same frame below.
						mFoodBuf[mFoodIndex] = -1;
						mFoodIndex++;
						mFoodStart = true;
					}
				}
			}
			else
			{
				// Outside fever, the same rule applies: the run ends when nothing more is queued.
				if ( mFoodBuf[ mFoodIndex + 1 ] == -1 )
				{
					for ( int i = 0; i < MAX_FOOD_BUF; i++ )
					{
						mFoodBuf[i] = -1;
					}
					mFoodIndex = 0;
					mFoodIndexEnd = 0;
					mPlayer.ImageRaycastTarget( true );
					
				}
				else
				{
					mFoodBuf[mFoodIndex] = -1;
					mFoodIndex++;
					mFoodStart = true;
				}
			}
			// Marks that no food is being eaten.
			mEetNowNo = -1;
		}

		//次のエサバッファがあり、食べる準備状態なら食い付く動作をする。
		if ( mFoodStart && mFoodIndex >= 0 )
		{
			// Moves the fish toward the queued slot's current position; InputEvent or the step
			// above sets mFoodStart.
			mFoodStart = false;
			mPlayer.StartFoodMove( mFoodBuf[mFoodIndex] , mFoodGameObj[mFoodBuf[mFoodIndex]].transform.localPosition.x , mFoodGameObj[mFoodBuf[mFoodIndex]].transform.localPosition.y );
		}
		else 
		{
			//会話＋お悩みイベント
			if ( !nLvUp && !mFeverFlag )
			{
				// Talk and question rolls happen only when no food is being chased or eaten and no
				// effect is running.
				if ( mPlayer.GetFoodEndNo() == -1 && !mPlayer.GetIsEndFood() && mEetStrp == 0 )
				{
					// A roll is made once every 181 idle frames, since the count runs from 0 to
					// 180.
					if( mTookHanteiCount >= 180 )
					{
						mTookHanteiCount = 0;
						// The first roll only raises FiberNumber; later rolls trigger with a
						// chance of FiberNumber times 10 percent, so 3 gives 30 of 100. A miss
						// raises the chance by another 10.
						if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber == 0 )
						{
							SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber += 1;
						}
						else
						{
							int randa = UnityEngine.Random.Range( 0 , 100 );
							if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber * 10 > randa )
							{
								int rando = UnityEngine.Random.Range( 0 , 100 );
								// A trigger becomes a question when the second roll is at most
								// chatbot_question_fraction, for example 31 of 100 for a value of
								// 30; otherwise it tries a talk.
								if ( rando <= SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.chatbot_question_fraction )
								{
									SetQuestion();
								}
								else
								{
									TookButton();
								}
							}
							else
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FiberNumber += 1;
							}
						}
					}
					else
					{
						mTookHanteiCount ++;
                    }
				}
			}
		}


		
		


		//次のエサをだす。
		if ( !nLvUp )
		{
			// Food keeps spawning during fever too, on the fever interval.
			PopUpFood();

			//フィーバー判定
			if ( mFeverFlag )
			{
				//フィーバー終了判定。
				if ( mFeverTimeCount > ( SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.fever_time / 1000 * 30 ) && 
				mPlayer.GetFoodEndNo() == -1 && !mPlayer.GetIsEndFood() && mEetStrp == 0 )
				{
					// Fever ends only after the timer is up and no bite is in progress, so the
					// last bite finishes first.
					mFeverFlag = false;
					mManagerID = eMainManagerID.Fever;
					mFeverID = eFeverID.End;
				}

				//カウンタ追加
				mFeverTimeCount ++;
				// The colour changes on frames where the counter is 0, once every 12 frames; the
				// index starts at -1 in FeverLoop, so the first change picks colour 02 and then
				// cycles through 06.
				int setFeverBGAnimeCount = 12;

				if ( mFeverBGAnimeCount < setFeverBGAnimeCount && mFeverBGAnimeCount == 0 )
				{
					mFeverBGAnimeIndex += 1;
					mFeverBGAnimeIndex %= 5;

					if ( mFeverBGAnimeIndex == 0 )
					{
						mFeveBGImage.color = mFeverBgColor02;
					}
					if ( mFeverBGAnimeIndex == 1 )
					{
						mFeveBGImage.color = mFeverBgColor03;
					}
					if ( mFeverBGAnimeIndex == 2 )
					{
						mFeveBGImage.color = mFeverBgColor04;
					}
					if ( mFeverBGAnimeIndex == 3 )
					{
						mFeveBGImage.color = mFeverBgColor05;
					}
					if ( mFeverBGAnimeIndex == 4 )
					{
						mFeveBGImage.color = mFeverBgColor06;
					}
				}
				mFeverBGAnimeCount ++;
				mFeverBGAnimeCount %= setFeverBGAnimeCount;
			}
			else
			{
				//フィーバー開始判定
				if ( !mFeverStrotOnFlag )
				{
					if ( mFeverStrotFlag )
					{
						// After the gauge fills, the fever button appears about 150 frames later,
						// and LoadFeverInputObj fills its icons.
						if ( mFeverStrotTime > 150 )
						{
							mFeverStrotOnFlag = true;
							LoadFeverInputObj();
							mFeverStrotTime = 0;
						}
						mFeverStrotTime ++;
					}
					else
					{
						//溜まり状態のチェック
						if ( SingletonMonoBehaviour<FeverTime>.Instance.nowFeverValue >= 1 )
						{
							// A full gauge starts the countdown to the fever button.
							mFeverStrotTime = 0;
							mFeverStrotFlag = true;
						}
					}
				}
			}
		}
	}


	public bool IsLvUp()
	{
		// A second-stage fish (type 1) evolves when its whole size reaches the evolution size; a
		// first-stage fish (type 0) changes form when the slider reaches half its range. Each &&
		// binds before the ||.
		float nokori = (SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionnum - GetSakanaSizeF()) ;
		float slider = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax - nokori;
		// For example evolutionnum 50, slider max 30 and size 35.0 give remaining 15 and a slider
		// value of 15, which is half of 30, so a type 0 fish changes.
		if ( GetSakanaSize() >= SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionnum && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 1 ||
			slider >= SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax / 2f && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
		{
			return true ;
		}
		return false;
	}

	public void PopUpFood()
	{

		// The first call only stamps the time; a later call spawns one food after break_time ms
		// (fever_break_time during fever) and restarts the wait. With 3000 ms that is about 3
		// seconds plus one frame.
		if ( mPopUpFoodStartTime <= 0 )
		{
			mPopUpFoodStartTime = Time.time;
		}
		else
		{
			float popTime = 0;
			if ( mFeverFlag )
			{
				popTime = SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.fever_break_time / 1000f;
			}
			else
			{				
				popTime = SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.break_time /1000f ;
			}
			if ( ( Time.time - mPopUpFoodStartTime ) >= popTime )
			{
				mPopUpFoodStartTime = 0;
				SetFoodObjct();
			}
		}
	}

	/*****
	 * エサを最大数表示させる。重なり具合はランダムで設定。
	 */
	public void MakeFoodInit()
	{
		//2回目以降の起動は保持しているエサデータから作成
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodInitFlag )
		{
			// FoodInitFlag marks that food data already exists in this session, so food is rebuilt
			// from the shared slots with their last stored positions.
			for ( int i = 0; i < 30; i++ )
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] != null )
				{
					mFoodGameObj[i] = CloneFood( mOriginalFoodAnimeObj );
					CloneAnimeFood( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID , mFoodGameObj[i], mFoodAnimeImage[SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID] );
					mFoodGameObj[i].transform.localPosition = SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mVPos;
					// The event number is copied into a local for each slot so every listener
					// keeps its own value.
					int noInput = SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mEventNo;
					EventTrigger trigger = mFoodGameObj[i].GetComponent<EventTrigger>();
					EventTrigger.Entry entry = new EventTrigger.Entry();
					// PointerEnter fires as the pointer slides onto the food; InputEvent also
					// requires a pressed button, so dragging a held finger across food queues it.
					entry.eventID = EventTriggerType.PointerEnter;
					entry.callback.AddListener( ( eventData ) => { InputEvent( noInput ); } );
					trigger.triggers.Add( entry );
					mFoodGameObj[i].SetActive( true );
				}
			}
		}
		else
		{

			// The first visit marks the flag and builds food from the saved codes.
			SingletonMonoBehaviour<GlobalParameter>.Instance.FoodInitFlag = true;
			
			
			LoadFoodObjData();

		}
		
	}

	public void LoadFoodObjData()
	{
		//プレイヤーバッファからエサを作成
		for ( int i = 0; i < 30; i++ )
		{
			// Each saved code is (slot + 1) * 1000 + list ID, so 5007 becomes slot 4 with food 7.
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] != -1 )
			{
				int GetPopFoodNo = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] / 1000 -1;
				int GetPopFoodListID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] % 1000;
				// Only empty slots are filled, which lets this run after fever to bring back the
				// regular food that DeleteFood(false) hid.
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo] == null )
				{
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[ GetPopFoodNo ] = new FoodObj();
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mListID = GetPopFoodListID;
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mEventNo = GetPopFoodNo;

					mFoodGameObj[GetPopFoodNo] = CloneFood( mOriginalFoodAnimeObj );
					CloneAnimeFood( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mListID , mFoodGameObj[GetPopFoodNo], mFoodAnimeImage[SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mListID] );


					// The position written here from the fresh slot data is replaced at once by a
					// random one from -210 to 209 and -250 to 249.
					mFoodGameObj[GetPopFoodNo].transform.localPosition = SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mVPos;
					int randa = UnityEngine.Random.Range( 0, 420)-210;
					int randb = UnityEngine.Random.Range( 0, 500)-250;
					Vector3 pos = new Vector3( randa, randb, 0);
					mFoodGameObj[GetPopFoodNo].transform.localPosition = pos;
					int noInput = SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[GetPopFoodNo].mEventNo;
					EventTrigger trigger = mFoodGameObj[GetPopFoodNo].GetComponent<EventTrigger>();
					EventTrigger.Entry entry = new EventTrigger.Entry();
					entry.eventID = EventTriggerType.PointerEnter;
					entry.callback.AddListener( ( eventData ) => { InputEvent( noInput ); } );
					trigger.triggers.Add( entry );
					mFoodGameObj[GetPopFoodNo].SetActive( true );

				}
			} 
		}
		
	}

	public void LoadFeverInputObj()
	{
		// Builds the three icons of the fever start button, with the middle one (i == 1) using red
		// fever food and the others blue.
		mFeverMoveGbj.SetActive( true );
		mFeverMove.StartMove();
		for ( int i = 0 ; i < 3 ; i++ )
		{
			//以前のデータを削除
			if ( mFeverMoveGbj.transform.Find( "FoodRoot" + ( i + 1 ) + "/food" ) != null )
			{
				// The previous icon is destroyed first so repeated gauges do not stack icons.
				GameObject.Destroy( mFeverMoveGbj.transform.Find( "FoodRoot" + ( i + 1 ) + "/food" ).gameObject );
			}
			int foodID = 0;
			// The food level is the lower of the food data and the rank: rank 3 with red data 5
			// gives 3 - 1 + 14 = 16, and red data 1 always gives 14.
			if ( i == 1 )
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData == 1 )
				{
					foodID = 14;
				}
				else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID > SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData )
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData - 1 + 14;
				}
				else
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID -1 + 14;					
				}
			}
			else
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData == 1 )
				{
					foodID = 21;
				}
				else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID > SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData )
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData - 1 + 21;
				}
				else
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID -1 + 21;					
				}
			}
			// The sprite child is named by ID + 1, so ID 16 looks for "tex_esa017".
			string fileName = string.Format( "tex_esa{0:D3}", ( foodID + 1 )  );
			GameObject gb = null;
			gb = Instantiate( mFoodAnimeImage[foodID] );
			gb.name = "food";
			gb.transform.localPosition = new Vector3( 0 , 0 ,-1 );
			gb.transform.localScale = new Vector3( 64, 64 , 64 );
			// Sorting order 109 draws the icons above regular food, which uses 70.
			gb.transform.Find( fileName ).transform.GetComponent<SpriteRenderer>().sortingOrder = 109;
			gb.transform.SetParent( mFeverMoveGbj.transform.Find( "FoodRoot" + ( i + 1 ) ), false );

		}
	}

	/*****
	 * 空いている枠にエサを一つ表示させる。
	 */
	public void SetFoodObjct()
	{
		// Fills only the first empty slot below breakmax, so one call adds at most one food.
		for ( int i = 0; i < 30; i++ )
		{
			// breakmax from the resource data caps how many slots can hold food.
			if ( i >= SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.breakmax )
			{
				break;
			}
			if ( mFoodGameObj[i] == null )
			{
				// A slot whose data still exists but has no object is skipped rather than
				// overwritten.
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] == null )
				{
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] = new FoodObj();
					// Range(0, 2) picks red (0) or blue (1) with equal odds. List IDs are grouped
					// by sevens: regular red 0 to 6, regular blue 7 to 13, fever red 14 to 20,
					// fever blue 21 to 27.
					int randa = UnityEngine.Random.Range( 0, 2 );
					if ( !mFeverFlag )
					{
						if ( randa == 0 )
						{
							if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData == 1 )
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = 0;
							}
							else
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = PopFoodID(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData);
							}
						}
						else
						{
							if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData == 1 )
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = 7;
							}
							else
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = PopFoodID(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData) + 7;
							}
						}
					}
					else
					{
						if ( randa == 0 )
						{
							if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData == 1 )
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = 14;
							}
							else
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = PopFoodID(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData) + 14;
							}
						}
						else
						{
							if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData == 1 )
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = 21;
							}
							else
							{
								SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID = PopFoodID(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData) + 21;
							}
						}
					}
					// The food gets a random spot from -210 to 209 and -250 to 249 and a
					// PointerEnter listener that queues its slot.
					mFoodGameObj[i] = CloneFood( mOriginalFoodAnimeObj );
					CloneAnimeFood( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID , mFoodGameObj[i] ,mFoodAnimeImage[SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID]);
					int randa1 = UnityEngine.Random.Range( 0, 420)-210;
					int randb1 = UnityEngine.Random.Range( 0, 500)-250;
					Vector3 pos = new Vector3( randa1, randb1 , 0);
					mFoodGameObj[i].transform.localPosition = pos;
					SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mEventNo = i;
					EventTrigger trigger = mFoodGameObj[i].GetComponent<EventTrigger>();
					EventTrigger.Entry entry = new EventTrigger.Entry();
					entry.eventID = EventTriggerType.PointerEnter;
					entry.callback.AddListener( ( eventData ) => { InputEvent( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mEventNo ); } );
					trigger.triggers.Add( entry );
					mFoodGameObj[i].SetActive( true );
					// Only regular food is saved, so fever food disappears when the scene is left.
					if ( !mFeverFlag )
					{
						SetPopFoodSabe( i , SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i].mListID );
					}	
					break;
				}
			}
		}
	}


	//エサをプレイヤーバッファにセット
	public void SetPopFoodSabe( int no , int charno  )
	{
		// Stores (slot + 1) * 1000 + list ID in the first free code, so slot 0 with food 0 becomes
		// 1000 and never collides with the -1 empty mark. It saves only when a free code was
		// found.
		int foundIndex = -1;
		for ( int i = 0 ; i < 30 ; i++ )
		{
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] == -1 )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] = ( no + 1 ) * 1000 + charno;
				foundIndex = i;
				break;
			}
		}
		if ( foundIndex != -1 )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveFoodData();
		}
	}


	//エサをプレイヤーバッファから削除
	public void DeleteFoodSabe( int no  )
	{
		int foundIndex = -1;
		for ( int i = 0 ; i < 30 ; i++ )
		{
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] != -1 )
			{
				// Decodes the slot with the same formula and clears only the first code that
				// matches.
				if ( ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] / 1000 ) -1 == no )
				{
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] = -1;
					foundIndex = i;
					break;
				}
			}
		}
		if ( foundIndex != -1 )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveFoodData();
		}
	}
	
	//エサを削除。trueならプレイヤーバッファも削除する。
	public void DeleteFood( bool clearSaveBuffer )
	{
		// With false, fever can hide regular food while its saved codes stay for LoadFoodObjData;
		// with true, the reset screen also wipes the codes and saves.
		for ( int i = 0; i < 30; i++ )
		{
			if ( mFoodGameObj[i] != null )
			{
				if ( mFoodGameObj[i] != null )
				{
					GameObject.Destroy( mFoodGameObj[i] );
				}
				mFoodGameObj[i] = null;
			}
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] != null )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.FoodObjData[i] = null;
			}

			if ( clearSaveBuffer )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFoodBufFlags[i] = -1;
			}
		}
		for ( int i = 0; i < MAX_FOOD_BUF; i++ )
		{
			mFoodBuf[i] = -1;
		}
		mFoodIndex = 0;
		mFoodIndexEnd = 0;

		if ( clearSaveBuffer )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveFoodData();
		}
	}
	
	
	//エサIDの割合
	public int PopFoodID( int Lvndex )
	{
		// The rank picks which weight column of the FoodPop rows is used; ranks outside 1 to 7
		// skip every branch and return 0. Lvndex 3 reads rows 14 to 16 and returns 0 to 2.
		int ramdom = UnityEngine.Random.Range( 0 , 100 );
		int ramdommax = 0;
		int no = 0;

		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 1 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank1;
				// Cumulative draw from the FoodPop table: the row block starts at (Lvndex - 1) * 7
				// and the first i whose running total reaches the roll wins. If the weights sum to
				// less than the roll, the result falls back to 0.
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 2 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank2;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 3 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank3;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 4 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank4;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 5 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank5;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 6 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank6;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 7 )
		{
			for ( int i = 0; i < Lvndex ; i++ )
			{
				ramdommax += SingletonMonoBehaviour<GlobalResource>.Instance.FoodPop[ ( ( Lvndex - 1 ) * 7 ) + i ].rank7;
				if ( ramdom <= ramdommax )
				{
					no = i;
					break;
				}
			}
		}
		return no;
	}

	//ポイントテキストの生成

	public GameObject ClonePiintText()
	{
		// Point text clones are parented without keeping world position, so they take the pool's
		// layout.
		GameObject mClone = null;
		mClone = GameObject.Instantiate( mOriginalPiintTextObj ); 
		mClone.transform.SetParent( mPiintTextPoolObj.transform , false );
		return mClone;
	}

	public void SetUpPointText( float pint , int x , int y , int flag )
	{
		// flag is the eaten food's evolution value, passed to the text so it can style by colour.
		GameObject mClone = ClonePiintText();
		mClone.SetActive( true );
		mClone.GetComponent<PointUpMove>().StartMove( pint , x , y , flag );
	}


	//プレハブの作成
	public GameObject CloneFood( GameObject cloneobj )
	{
		// Parenting with false keeps the prefab's local transform under the food pool.
		GameObject mClone = null;
		mClone = GameObject.Instantiate( cloneobj ); 
		mClone.transform.SetParent( mFoodOPoolObj.transform , false );
		return mClone;
	}

	public void CloneAnimeFood( int ID , GameObject _root , GameObject cloneobj )
	{
		// The inner sprite is found by name, "tex_esa" plus ID + 1 in three digits, and placed
		// under the clone's "Direction" child at a size from FoodParam.
		string fileName = string.Format( "tex_esa{0:D3}", ( ID + 1 )  );
		GameObject gb = null;
		gb = Instantiate( cloneobj );
		gb.transform.localPosition = new Vector3( 0 , 0 ,-1 );
		gb.transform.localScale = new Vector3( SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[ID].size , SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[ID].size , 1 );
		gb.transform.Find( fileName ).transform.GetComponent<SpriteRenderer>().sortingOrder = 70;
		gb.transform.SetParent( _root.transform.Find( "Direction" ).transform , false );

	}
	public void MakeFaveObjct()
	{
		
		// Builds the 21 food icons of the fever intro school, each randomly red or blue, using the
		// same food-level rule as LoadFeverInputObj.
		for ( int i = 0; i < 21 ; i++ )
		{
			//以前のデータを削除
			if ( mFaveObjctRoot.transform.Find( "AnimeObjct" + ( i + 1 ) + "/food" ) != null )
			{
				GameObject.Destroy( mFaveObjctRoot.transform.Find( "AnimeObjct" + ( i + 1 ) + "/food" ).gameObject );
			}
			int foodID = 0;
			// Range(0, 2) gives 0 or 1 with equal odds for each icon.
			int randc = UnityEngine.Random.Range( 0, 2 );
			if ( randc == 0 )
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData == 1 )
				{
					foodID = 14;
				}
				else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID > SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData )
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData - 1 + 14;
				}
				else
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID -1 + 14;					
				}
			}
			else
			{
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData == 1 )
				{
					foodID = 21;
				}
				else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID > SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData )
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData - 1 + 21;
				}
				else
				{
					foodID = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID -1 + 21;					
				}
			}
			string fileName = string.Format( "tex_esa{0:D3}", ( foodID + 1 )  );
			GameObject gb = null;
			gb = Instantiate( mFoodAnimeImage[foodID] );
			gb.name = "food";
			gb.transform.localPosition = new Vector3( 0 , 0 ,-1 );
			// Sorting order 111 puts the school above the fever button icons (109).
			gb.transform.localScale = new Vector3( 64, 64 , 1 );
			gb.transform.Find( fileName ).transform.GetComponent<SpriteRenderer>().sortingOrder = 111;
			gb.transform.SetParent( mFaveObjctRoot.transform.Find( "AnimeObjct" + ( i + 1 ) ), false );

		}

	}
	

	//------------------------------------------------
	//体力表示用関数
	//--------------------------------------------
	public void SetStaminaTime()
	{
		// Both badges show the same stamina value.
		mStaminaA.text = "" + SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue;
		mStaminaB.text = "" + SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue;
		
		// The refill timer shows only below 3 stamina.
		if ( SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue < 3 )
		{
			mStaminaTimeObj.SetActive( true );
			// restStaminaTime is in seconds, split into two-digit minutes and seconds, so 125
			// shows 02 and 05.
			string minute = String.Format( "{0:D2}" , SingletonMonoBehaviour<StaminaTime>.Instance.restStaminaTime/60 );
			string second = String.Format( "{0:D2}" , SingletonMonoBehaviour<StaminaTime>.Instance.restStaminaTime%60 );
			mStaminaTime.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 21 ) + minute + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 1 ) + second ;
		}
		else
		{
			mStaminaTimeObj.SetActive( false );
		}
		
	}
	//------------------------------------------------
	//ストーリー演出ループ
	//--------------------------------------------
	public void StoryLoop()
	{
		// Story steps: swim to the preset spot, wait for arrival, pause 1 second, then show the
		// first message; OnMessageBoardClick pages through the rest.
		if ( mStoryID == eStoryID.Start )
		{
			mPlayer.SetOnLvUpFlag(true);
			mPlayer.StartStorMove( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX() , SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY() );
			mStoryID = eStoryID.ToMove;
		}
		else if ( mStoryID == eStoryID.ToMove )
		{
			// GetOnFoodFlag turning false marks the end of the scripted swim.
			if ( !mPlayer.GetOnFoodFlag() )
			{
				mStoryWaitTime = Time.time;
				mPlayer.SetIsEndFood( false );
				mStoryID = eStoryID.InputWait;
			}
		}
		else if ( mStoryID == eStoryID.InputWait )
		{
			// The 1 second pause lets the arrival settle before text appears.
			if ( Time.time - mStoryWaitTime > 1.0f )
			{
				mStoryID = eStoryID.InputBood;
				// Each story value has its own message ID range, 10101 to 10103 or 10121 to 10122.
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mToStory == 0 )
				{
					mStoryTextIndex = 10101;
					mStoryTextIndexMax = 10103;
				}
				else if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mToStory == 1 )
				{
					mStoryTextIndex = 10121;
					mStoryTextIndexMax = 10122;
				}
				mMessageBoard.SetActive( true );
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mStoryTextIndex ) );
			}
		}
	}
	//------------------------------------------------
	//レベルアップ演出ループ
	//--------------------------------------------
	public void LvUpLoop()
	{
		//0 = メッセージ表示
		//1 = タップで次ページに移動する処理
		//2 = メッセージボード閉じる
		//3 = 決まったところに展開
		//4 = 魚背景表示
		//5 = 魚背景の表示待ち
		//6 = レベルアップのエフェクト。
		//7 = エフェクトの待ち
		//8 = フェードイン開始
		//9 = フェードイン待ち
		if ( mLvUpIndex == (int)eLvUpID.Start )
		{
			//メッセージ
			mPlayer.SetOnLvUpFlag( true );
			// Evolution first shows messages: 15 alone for a first-stage fish, 17 to 18 for a
			// second-stage fish; the InputWait step waits until OnMessageBoardClick jumps to
			// CharMove.
			mMessageBoard.SetActive( true );
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
			{
				mBoodIndex = 15;
				mBoodIndexMax = 15;
			}
			else
			{
				mBoodIndex = 17;
				mBoodIndexMax = 18;
			}
			mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mBoodIndex ) );
			mLvUpIndex = (int)eLvUpID.InputWait;
			// InputWait has no branch here, so the loop idles until the message board click moves
			// it on.
			mLvUpNextIndex = (int)eLvUpID.CharMove;
		}
		else if ( mLvUpIndex == (int)eLvUpID.CharMove )
		{
			// Closes the board and moves the fish to the preset spot; the next step waits for
			// arrival.
			mLvUpIndex = (int)eLvUpID.CharMoveWait;
			//メッセージボード閉じる
			mMessageBoard.SetActive( false );
			
			//魚前進
			mPlayer.StartLvUpMove( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX() , SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY() );
		}
		else if ( mLvUpIndex == (int)eLvUpID.CharMoveWait )
		{
			//魚前進待ち
			if ( !mPlayer.GetOnFoodFlag() )
			{
				// Arrival clears the end flag so the feeding check does not treat the move as a
				// bite.
				mPlayer.SetIsEndFood( false );
				mLvUpIndex = (int)eLvUpID.CharBackWork;
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.CharBackWork )
		{
			//魚背景表示
			mPlayerBack.SetActive( true );
			// The background opens with its image hidden; the image returns after the white fade.
			mPlayerBack.transform.Find( "image" ).gameObject.SetActive( false );
			mPlayerBack.GetComponent<ColorControl>().StartControl();
			mLvUpIndex = (int)eLvUpID.CharBackWait;
		}
		else if ( mLvUpIndex == (int)eLvUpID.CharBackWait )
		{
			// Moves on once ColorControl.IsEnd() returns false.
			if ( !mPlayerBack.GetComponent<ColorControl>().IsEnd() )
			{
				mLvUpIndex = (int)eLvUpID.LvUpEfectWork;
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.LvUpEfectWork )
		{
			//レベルアップ効果音
			mLvUpObj.SetActive( true );
			// Plays the level-up effect at normal speed with its jingle.
			mLvUpObj.GetComponent<AnimationController>().ToStart( 1f );
			mLvUpIndex = (int)eLvUpID.LvUpEfectWait;
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.jingle_rankup );
		}
		else if ( mLvUpIndex == (int)eLvUpID.LvUpEfectWait )
		{
			// After the effect, SetPlayerLvUp changes the fish while the white fade starts, so the
			// swap happens behind the flash.
			if ( !mLvUpObj.GetComponent<AnimationController>().isPlay )
			{
				//サイズ変更＋色変更＋値変更
				SetPlayerLvUp();
				
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.jingle_evolution );
				Fader.instance.WhiteIn( 1.5f );
				mLvUpIndex = (int)eLvUpID.FadeInWork;
				
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.FadeInWork )
		{
			//レベルアップ演出終了
			mLvUpObj.SetActive( false );
			mLvUpIndex = (int)eLvUpID.FadeInWait;
			// Shows the background image again while the fade runs.
			mPlayerBack.transform.Find( "image" ).gameObject.SetActive( true );
		}
		else if ( mLvUpIndex == (int)eLvUpID.FadeInWait )
		{
			
			// After the fade the branch reads the type SetPlayerLvUp just changed: a new
			// first-stage fish shows 19 to 20, a fish that just became second-stage shows 16.
			if ( !Fader.instance.IsFading )
			{
				//メッセージ
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 0 )
				{
					mBoodIndex = 19;
					mBoodIndexMax = 20;
				}
				else
				{
					mBoodIndex = 16;
					mBoodIndexMax = 16;
				}
				mMessageBoard.SetActive( true );
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mBoodIndex ) );
				// The message board click then moves to LvUpEnd.
				mLvUpNextIndex = (int)eLvUpID.LvUpEnd;
				mLvUpIndex = (int)eLvUpID.InputWait;
				
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.SNSWork )
		{
			// The share step passes -1 for error input; when it reports 1 the evolution is over
			// and the next mode is chosen.
			int endI = mUISNS.UpDate( mSNSIDInputData, -1, mPointgetInput );
			if ( endI == 1 )
			{
				//進化中終わり
				mPlayer.SetOnLvUpFlag( false );
				// An evolution that interrupted a ParamUp run goes back to it at Start2, which
				// keeps the saved target.
				if ( mParamUpFlag )
				{
					mParamUpID = eParamUpID.Start2;
					mManagerID = eMainManagerID.ParamUp;
				}
				else
				{
					//チュートリアル表示　魚だけチェック
					if (
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[1] == 0 && 
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID == 2 
					)
					{
						// Reaching rank 2 for the first time opens the shop tutorial.
						TutorialWork( 4 );		
					}
					else if ( IsLvUp() )
					{
						// If growth already qualifies for another evolution, the sequence starts
						// over.
						nLvUp = true;
						mLvUpIndex = (int)eLvUpID.Start;
					}
					else
					{
						// Otherwise save and return to feeding.
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
						mManagerID = eMainManagerID.Main;
					}
				}
			}
			mSNSIDInputData = -1;
			
		}
		else if ( mLvUpIndex == (int)eLvUpID.LvUpEnd )
		{
			// A type 1 result means the fish only changed form this time: no points, and it
			// returns to ParamUp, another evolution or feeding.
			mLvUpInf.SetActive( false );
			mMessageBoard.SetActive( false );
			mPlayerBack.SetActive( false );
			nLvUp = false;
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 1 )
			{
				mPlayer.SetOnLvUpFlag( false );
				if ( mParamUpFlag )
				{
					mParamUpID = eParamUpID.Start2;
					mManagerID = eMainManagerID.ParamUp;
				}
				else
				{
					
					if ( IsLvUp() )
					{
						nLvUp = true;
						mLvUpIndex = (int)eLvUpID.Start;
					}
					else
					{
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
						mManagerID = eMainManagerID.Main;
					}
				}
			}
			else
			{
				// A full evolution awards the previous fish's getpoint through the points modal,
				// then shares.
				mLvUpIndex = (int)eLvUpID.PointGetOpen;
				
				mGetPointModal.SetActive( true );
				MakeGetPointModal( SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld ].getpoint , false );
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.PointGetOpen )
		{
			// Each modal step waits for its Tween to finish before it takes input or closes.
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mLvUpIndex = (int)eLvUpID.PointGetInput;
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.PointGetInput ) 
		{
			// Any button on the points modal closes it.
			if ( mPointgetInput != -1 )
			{
				mLvUpIndex = (int)eLvUpID.PointGetCloase;
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mLvUpIndex == (int)eLvUpID.PointGetCloase )
		{
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mGetPointModal.SetActive( false );
				mLvUpIndex = (int)eLvUpID.SNSWork;
				// After the points modal closes, the share UI opens with window 03.
				mUISNS.Init( UISNS.WINDOW_NO03 , mCaptureScreenshot , mSNSModal , mGetPointModal , mAppErrorModal );
			}
		}
		//入っている値のリセット
		mPointgetInput = -1;
	}
	public void MakeGetPointModal( int uppoint , bool save )
	{
		//ポイントモーダル作成
		//タイトル
		string setMesage = string.Empty;
		// The modal shows points before and after, then adds them, so the current total must be
		// read before AddPoint. For example 120 points plus 30 shows 120 and 150.
		setMesage = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 43 ).Replace( "<point>" , "" + uppoint );
		mGetPointModal.transform.Find( "window/textwin/growth/text" ).GetComponent<Text>().text = setMesage;
		setMesage = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 4 );
		mGetPointModal.transform.Find( "window/growthB/text" ).GetComponent<Text>().text = setMesage;
		setMesage = ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + uppoint ) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 4 );
		mGetPointModal.transform.Find( "window/growthA/text" ).GetComponent<Text>().text = setMesage;
		//ポイント加算
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint( uppoint , true );
	}
	
	//------------------------------------------------
	//進化
	//--------------------------------------------
	public void SetPlayerLvUp()
	{
		// A second-stage fish evolves into a new fish chosen by GetSalkanaColor; the new slider
		// range is the gap between the two evolution sizes, for example 50 - 20 = 30.
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 1 )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SetZukan( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID , 3 );
			//ここに現在のせいちょうどを代入してすでに調べる。
			int oldEvolutionnum = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionnum;
			// The old ID is kept so SetOukisatext and the points modal can refer to the previous
			// fish.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishIDOld = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID;
			mLvUpInf.SetActive( true );
			if ( GetSalkanaColor() )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionA - 1;
			}
			else
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionB - 1;
			}
			// Resource IDs are 1-based, so evolutionA and evolutionB are reduced by 1 before use
			// as row indexes.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].evolutionnum - oldEvolutionnum;
			mSlider.maxValue = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSliderMax;
			
			SetSlidervalue();
			
			// Colour counts start over for the new fish, so its branch depends only on food eaten
			// from now on.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRed = 0;
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlue = 0;
			SetSaknaColor();
			mSkanaName.text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 42 );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].runk;
			mLv.text = "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID;
			
			mPlayer.SetImageScale( 1f );
			UpdateFishSize();
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetZukanNew(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID) )
			{
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SetZukan( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID , 1 );
				mLvUpNew.SetActive( true );
			}
			else
			{
				mLvUpNew.SetActive( false );
			}
			// The new fish starts as a first-stage fish, and its question event list is cleared.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType = 0;
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mQuestionEvList = string.Empty;
			SetOukisatext();
		}
		else
		{
			// A first-stage fish only switches to its second-stage form under the same ID, which
			// MakeGameImage then shows with model B.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType = 1;
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SetZukan( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID , 2 );
			
		}
		//画像生成
		MakeGameImage(0);
		//位置の保存
		mPlayerObjct.transform.localPosition = new Vector3( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX() , SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY() , -1 );
	}
	//------------------------------------------------
	//終端進化演出ループ(特別EndLvUp)
	//--------------------------------------------
	public void EndLvUpLoop()
	{
		// Final evolution: background, 5 seconds of fireworks, a swim, messages 12 to 14, the fish
		// swims off while the screen fades, then points, an end modal and a return to the opening
		// scene with a fresh fish.
		if ( mLvUpIndex == (int)eEndLvUpID.Start )
		{
			//移動準備
			mPlayer.SetOnLvUpFlag( true );
			//背景
			mPlayerBack.SetActive( true );
			mPlayerBack.transform.Find( "image" ).gameObject.SetActive( false );
			mPlayerBack.GetComponent<ColorControl>().StartControl();
			// The enum skips CharBackWork, so Start goes straight to waiting on the background.
			mLvUpIndex = (int)eEndLvUpID.CharBackWait;
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.CharBackWait )
		{
			// Moves on once ColorControl.IsEnd() returns false, the same check LvUpLoop uses.
			if ( !mPlayerBack.GetComponent<ColorControl>().IsEnd() )
			{
				mLvUpIndex = (int)eEndLvUpID.LvUpEfectWork;
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.LvUpEfectWork )
		{
			//花火
			mEndHanabi.SetActive( true );
			// Each burst gets its own random delay so the three go off at different times.
			for ( int i = 0; i < 3; i++ )
			{
				mHanabbiCount[i] = 0;
				mHanabbiCountMax[i] = UnityEngine.Random.Range( 0, MAXHANBI_RAND );
			}
			mfStartTime = Time.time;
			mLvUpIndex = (int)eEndLvUpID.LvUpEfectWait;
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.LvUpEfectWait )
		{
			// Fireworks run for 5 seconds; HanabiWork drives them at the end of this method while
			// this step is active.
			if ( Time.time - mfStartTime > 5f )
			{
				mEndHanabi.SetActive( false );
				mPlayerBack.SetActive( false );
				//演出待ち
				mLvUpIndex = (int)eEndLvUpID.CharMove;
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.CharMove )
		{
			mLvUpIndex = (int)eEndLvUpID.CharMoveWait;
			// Swims the fish back to the preset spot before the messages.
			mPlayer.StartLvUpMove( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosX() , SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetsetPosY() );
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.CharMoveWait )
		{
			if ( !mPlayer.GetOnFoodFlag() )
			{
				//メッセージ
				mMessageBoard.SetActive( true );
				// Messages 12 to 14 play; OnMessageBoardClick then jumps to EndCharMoveWait.
				mBoodIndexMax = 14;
				mBoodIndex = 12;
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mBoodIndex ) );
				mLvUpIndex = (int)eEndLvUpID.InputWait;
				mLvUpNextIndex = (int)eEndLvUpID.EndCharMoveWait;
				mPlayer.SetIsEndFood( false );
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.EndCharMoveWait )
		{
			mMessageBoard.SetActive( false );
			// The fish swims off to (-1200, 200) while the ending fade runs.
			mPlayer.StartLvUpMove( -1200 , 200 );
			
			//終端記念
			//背景
			mEndindFadr.SetActive( true );
			mEndindFadr.GetComponent<ColorControl>().StartControl();
			mLvUpIndex = (int)eEndLvUpID.EndCharMoveWait2;
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.EndCharMoveWait2 )
		{
			// Points appear only after both the swim and the fade are done.
			if ( !mPlayer.GetOnFoodFlag() && !mEndindFadr.GetComponent<ColorControl>().IsEnd() )
			{
				//ポイント獲得表示
				mGetPointModal.SetActive( true );
				// The final fish awards its criteriauppoint and the music stops.
				MakeGetPointModal( SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID ].criteriauppoint , false );
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mLvUpIndex = (int)eEndLvUpID.GetPointOpen;
				SingletonMonoBehaviour<SoundManager>.Instance.StopBgm();
				
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.GetPointOpen )
		{
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mLvUpIndex = (int)eEndLvUpID.GetPointInput;
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.GetPointInput ) 
		{
			// Any points modal button closes it and then opens the end modal.
			if ( mPointgetInput != -1 )
			{
				mLvUpIndex = (int)eEndLvUpID.GetPointClose;
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.GetPointClose )
		{
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mGetPointModal.SetActive( false );
				//メッセージ画面
				mEndModal.SetActive( true );
				mEndModal.transform.Find( "title/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 55 );
				mEndModal.transform.Find( "textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 56 );
				// The end modal uses messages 55 and 56 and scales in.
				mEndModal.GetComponent<Tween>().Scale( true );
				mLvUpIndex = (int)eEndLvUpID.ModalWork;
				
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.ModalWork )
		{
			if ( mEndModal.GetComponent<Tween>().GetEndTween() )
			{
				mLvUpIndex = (int)eEndLvUpID.ModalWait;
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.ModalWait )
		{
			//バックキークリック
			if ( mUiendModal.GetInput() || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				// The end modal button or a held Android back key ends the sequence; inputBack
				// stops Update from also opening the exit modal this frame.
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mLvUpIndex = (int)eEndLvUpID.ModalEndWork;
			}
		}
		else if ( mLvUpIndex == (int)eEndLvUpID.ModalEndWork )
		{
			// Once the end modal has finished its tween, the run is wrapped up.
			if ( mEndModal.GetComponent<Tween>().GetEndTween() )
			{
				mEndModal.SetActive( false );
				// Update runs the mLevelNo -1 dispatch later in this same frame, which loads the
				// opening scene.
				mPointerDown = true;
				mLvUpIndex = -1;
				// Setting the step to -1 matches no branch, so the loop stays idle until the scene
				// changes.
				mLevelNo = -1;
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SetZukan( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID , 3 );
				// The fish is reset and saved before leaving, so the next run starts from a new
				// fish.
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.InitFish();
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
			}
		}
		//入っている値のリセット
		mPointgetInput = -1;

		//花火
		if ( mLvUpIndex == (int)eEndLvUpID.LvUpEfectWait )
		{
			// Fireworks are driven only while the firework step is active.
			for ( int i = 0; i < 3; i++ )
			{
				HanabiWork( i );
			}
		}
	}
	
	public void SetHanabi( int no )
	{
		// Places the burst at a random spot from -200 to 199 and -250 to 249 and plays it once.
		int randa = UnityEngine.Random.Range( 0, 400 ) - 200;
		int randb = UnityEngine.Random.Range( 0, 500 ) - 250;
		Vector3 pos = new Vector3( randa , randb , 0 );
		mHnabiEfect[no].transform.localPosition = pos;
		mHnabiEfect[no].SetActive( true );
		mHnabiEfect[no].GetComponent<AnimationController>().ToStart( 1f );
		mHanabbiFlag[no] = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.cracker2 );
	}
	
	public void HanabiWork( int no )
	{
		// A playing burst is hidden when its animation ends and gets a new random delay; an idle
		// burst counts frames up to that delay and then relaunches.
		if ( mHanabbiFlag[no] )
		{
			if ( !mHnabiEfect[no].GetComponent<AnimationController>().isPlay )
			{
				mHnabiEfect[no].SetActive( false );
				mHanabbiFlag[no] = false;
				mHanabbiCount[no] = 0;
				mHanabbiCountMax[no] = UnityEngine.Random.Range( 0, MAXHANBI_RAND );
			}
		}
		else if ( !mHanabbiFlag[no] )
		{
			if ( mHanabbiCount[no] >= mHanabbiCountMax[no] )
			{
				SetHanabi( no );
			}
			mHanabbiCount[no]++;
		}
	}

	//------------------------------------------------
	//探索ループ
	//--------------------------------------------
	public void SearchLoop()
	{
		// Search steps: open the area list, take a pick, confirm with stamina or offer a purchase
		// or video without it, then load the search scene.
		if ( mSearchID == eSearchID.Start )
		{
			//エリア選択の開始
			mSearchModal.SetActive( true );
			
			//モーダル作る
			MakeMarineArea();
			
			mSearchModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
			
			mSearchID = eSearchID.OpenWait;
		}
		else if ( mSearchID == eSearchID.OpenWait )
		{
			
			// The list is pinned to the top every frame while it opens.
			mSearchModal.transform.Find( "window/Scroll View" ).GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
			
			
			if ( mSearchModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.InputWait;
			}
		}
		else if ( mSearchID == eSearchID.InputWait )
		{
			// The close button (100) or a held Android back key closes the list; inputBack stops
			// the exit modal from also opening.
			if ( mSearchInputData == 100 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSearchModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mSearchID = eSearchID.EndWait;
			}
			else if ( mSearchInputData != -1 )
			{
				// Any other button is an area index: with stamina it opens the confirm modal,
				// without stamina the purchase and video modal.
				mSearchInputSelectData = mSearchInputData;
				//YES_NO判定モーダル表示
				if ( SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue > 0 )
				{
					// Confirming later takes one stamina, so this check needs at least 1.
					mSearchID = eSearchID.OpenSeleWait;
					mSearchSelectModal.SetActive( true );
					MakeSelectMarineArea( mSearchInputSelectData );
					mSearchSelectModal.transform.Find( "window" ).GetComponent<Tween>().Scale ( true );
				}
				else
				{
					mSearchID = eSearchID.OpenSeleNotWait;
					mSearchSelectNotModal.SetActive( true );
					
					// The video button shows only when Authentication is set, and it can be
					// pressed only when the ad manager is ready and video uses remain.
					if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication )
					{
						//動画ボタン
						mSearchSelectNotModal.transform.Find( "window/YesButton2" ).gameObject.SetActive( true );

						//asfuriで準備
						if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetInit() )
						{
							if ( SingletonMonoBehaviour<AdfriTime>.Instance.nowAdfriValue > 0 )
							{
								mSearchSelectNotModal.transform.Find( "window/YesButton2" ).GetComponent<Button>().interactable = true;
							}
							else
							{
								mSearchSelectNotModal.transform.Find( "window/YesButton2" ).GetComponent<Button>().interactable = false;
							}
						}
						else
						{
							mSearchSelectNotModal.transform.Find( "window/YesButton2" ).GetComponent<Button>().interactable = false;
						}
					}
					else
					{
						mSearchSelectNotModal.transform.Find( "window/YesButton2" ).gameObject.SetActive( false );
					}
					MakeSelectNotMarineArea( mSearchInputSelectData );
					mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().Scale ( true );
				}
			}
		}
		else if ( mSearchID == eSearchID.OpenSeleWait )
		{
			if ( mSearchSelectModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.InputSeleWait;
			}
		}
		else if ( mSearchID == eSearchID.InputSeleWait )
		{
			// Confirming stores the area, loads the search scene, takes one stamina and hides the
			// banner.
			if ( mSearchInputData == 0 )
			{
				//completeに格納
				SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea = mSearchInputSelectData;
				mSearchID = eSearchID.None;
				SingletonMonoBehaviour<GameManager>.Instance.LoadLevel( "search" ,0.5f);
				//体力低下
				SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue--;
				
				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
			}
			else if ( mSearchInputData == 1 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{

				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSearchID = eSearchID.EndSeleWait;
				mSearchSelectModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mSearchID == eSearchID.OpenSeleNotWait )
		{
			if ( mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.InputSeleNotWait;
			}
		}
		else if ( mSearchID == eSearchID.InputSeleNotWait )
		{
			if ( mSearchInputData == 0 )
			{
				// Button 0 buys product mPrtID[5]; the Kakinnsyori step polls the result.
				SingletonMonoBehaviour<AppStoreManager>.Instance.Product( SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID[5] );
				mSearchID = eSearchID.Kakinnsyori;
			}
			else if ( mSearchInputData == 1  )
			{
				// Button 1 plays a reward video, and PlayDouga polls its end.
				mSearchID = eSearchID.PlayDouga;
				SingletonMonoBehaviour<asfuriManager>.Instance.Play();
			}
			else if ( mSearchInputData == 2 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				// Button 2 or a held back key closes this modal and returns to the area list.
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSearchID = eSearchID.EndSeleNotWait;
				mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mSearchID == eSearchID.PlayDouga )
		{
			//動画が終了しているか確認
			if ( SingletonMonoBehaviour<asfuriManager>.Instance.ToEroor() )
			{
				//エラーモーダル表示
				mAppErrorModal.SetActive( true );
				// A video error shows message 60 and then goes back to this modal's input.
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 60 );
				mSearchID = eSearchID.ErrOpenModal;

			}
			else if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetEndDouga() )
			{
				//終了していたら内容を見る
				if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetincentiveFlag() )
				{
					//体力を増やす
					SingletonMonoBehaviour<AdfriTime>.Instance.nowAdfriValue --;
					// A rewarded video uses one video charge and adds one stamina; the player then
					// picks an area again from the list.
					SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue++;
					mSearchModal.transform.Find( "window/Number/txstA" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 28 );
				}
				//探索確定へ
				mSearchID = eSearchID.EndSeleNotWait;
				// After a video, rewarded or not, the modal closes and the list takes input again.
				mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mSearchID == eSearchID.ErrOpenModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.ErrModalInput;
			}
		}
		else if ( mSearchID == eSearchID.ErrModalInput )
		{
			if ( mToErorrMesInputNum != -1 )
			{
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mSearchID = eSearchID.ErrCloarModal;
			}
		}
		else if ( mSearchID == eSearchID.ErrCloarModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mAppErrorModal.SetActive( false );
				mSearchID = eSearchID.InputSeleNotWait;
			}
		}
		else if ( mSearchID == eSearchID.EndWait )
		{
			if ( mSearchModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchModal.SetActive( false );
				mManagerID = eMainManagerID.Main;
			}
		}
		else if ( mSearchID == eSearchID.EndSeleWait )
		{
			if ( mSearchSelectModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.InputWait;
				mSearchSelectModal.SetActive( false );
			}
		}
		else if ( mSearchID == eSearchID.EndSeleNotWait )
		{
			if ( mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				// After a purchase, stamina is raised to at least 3 here once the modal has
				// closed.
				if ( issutamina )
				{
					// A value of 3 or more is left as it is.
					if ( SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue < 3 )
					{
						SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue = 3 ;					
					}
					issutamina = false;
				}
				mSearchID = eSearchID.InputWait;				
				mSearchSelectNotModal.SetActive( false );
			}
		}
		else if ( mSearchID == eSearchID.Kakinnsyori )
		{
			//課金リザルト判定
			switch( SingletonMonoBehaviour<AppStoreManager>.Instance.GetProductResult() )
			{
				// Connecting keeps polling each frame.
				case AppStoreManager.eProductResult.Connecting:
				break;
				case AppStoreManager.eProductResult.Success:
					// Success ends the purchase, fills stamina to 3, closes the modal and
					// refreshes the area list text.
					SingletonMonoBehaviour<AppStoreManager>.Instance.EndProduct();
					issutamina = true;
					SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue = 3;
					mSearchID = eSearchID.EndSeleNotWait;
					mSearchSelectNotModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
					mSearchModal.transform.Find( "window/Number/txstA" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 28 );
				break;
				case AppStoreManager.eProductResult.Failure:
				case AppStoreManager.eProductResult.Cancel:
					// Failure and cancel show the store's error text; None shows a fixed text.
					// Both return to this modal's input after the error modal closes.
					mAppErrorModal.SetActive( true );
					mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
					mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<AppStoreManager>.Instance.GetToEroorMess();
					mSearchID = eSearchID.ToErorrMesOpen;
				break;
				case AppStoreManager.eProductResult.None:
					mAppErrorModal.SetActive( true );
					mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
					mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = "購入設定されていません。";
					mSearchID = eSearchID.ToErorrMesOpen;
				break;
			}
		}
		else if ( mSearchID == eSearchID.ToErorrMesOpen )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mSearchID = eSearchID.ToErorrMesInput;
			}
		}
		else if ( mSearchID == eSearchID.ToErorrMesInput )
		{
			if ( mToErorrMesInputNum != -1 )
			{
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mSearchID = eSearchID.ToErorrMesCloss;
			}
		}
		else if ( mSearchID == eSearchID.ToErorrMesCloss )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mAppErrorModal.SetActive( false );
				mSearchID = eSearchID.InputSeleNotWait;
				
			}
		}
		// Inputs are cleared at the end of each search frame, so a tap counts only in the step
		// that reads it.
		mSearchInputData = -1;
		mToErorrMesInputNum = -1;
	}
	public void MakeMarineArea()
	{
		
		// Message 38 shows when no area is unlocked; the list fills items 1 to mFishMarineAreaData
		// from the MarineArea rows.
		mSearchModal.transform.Find( "window/information/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 26 );
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaData == 0 )
		{
			mSearchModal.transform.Find( "window/ErrText" ).gameObject.SetActive( true );
			mSearchModal.transform.Find( "window/ErrText" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 38 );
		}
		else
		{
			mSearchModal.transform.Find( "window/ErrText" ).gameObject.SetActive( false );
		}
		
		
		mSearchModal.transform.Find( "window/Number/txstA" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 28 );
		
		// Each item shows the area's name, success rate, growth Param, point gain and whether its
		// max marker is on.
		for ( int i = 0; i < SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaData; i++ )
		{
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) ).gameObject.SetActive( true );
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) + "/Button/Areaname" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].name;
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) + "/Button/seikouritu/Num" ).GetComponent<Text>().text = "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum( i ) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 2 );
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) + "/Button/seityou/Num" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].Param + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 11 );
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) + "/Button/Point/PointText" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].getuppoint + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 4 );
			mSearchModal.transform.Find( "window/Scroll View/Viewport/Content/SearchItem" + ( i + 1 ) + "/Button/Max" ).gameObject.SetActive( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressMax( i ) );
		}
	}
	//------------------------------------------------
	//モーダル最初に表示
	//探索ループ
	//--------------------------------------------
	public void MakeSelectMarineArea( int no )
	{
		// Fills the confirm modal for one area with the same fields as its list item.
		mSearchSelectModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 27 );
		mSearchSelectModal.transform.Find( "window/title/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].name;
		mSearchSelectModal.transform.Find( "window/success/seikouritu/Num" ).GetComponent<Text>().text = "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum( no ) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 2 );
		mSearchSelectModal.transform.Find( "window/success/seityoudo/Num" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].Param  + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 11 );
		mSearchSelectModal.transform.Find( "window/success/growth/Pointtext" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].getuppoint + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 4 );
		mSearchSelectModal.transform.Find( "window/success/Max" ).gameObject.SetActive( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressMax( no ) );
		mSearchSelectModal.transform.Find( "window/Number/txstA" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 28 );
	}
	//------------------------------------------------
	//モーダル体力減ってる時NO_YES
	//探索ループ
	//--------------------------------------------
	public void MakeSelectNotMarineArea( int no )
	{
		// Fills the out-of-stamina modal for one area; its max marker sits at "window/Max" instead
		// of under "success".
		mSearchSelectNotModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 29 );
		mSearchSelectNotModal.transform.Find( "window/title/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].name;
		mSearchSelectNotModal.transform.Find( "window/success/seikouritu/Num" ).GetComponent<Text>().text = "" + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressNum( no ) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 2 );
		mSearchSelectNotModal.transform.Find( "window/success/seityoudo/Num" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].Param  + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 11 );
		mSearchSelectNotModal.transform.Find( "window/success/growth/Pointtext" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 5 ) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].getuppoint + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 4 );
		mSearchSelectNotModal.transform.Find( "window/Max" ).gameObject.SetActive( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.DistressMax( no ) );
		mSearchSelectNotModal.transform.Find( "window/Number/txstA" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 28 );
	}
	//------------------------------------------------
	//パラメータアップ
	//--------------------------------------------
	public void ParamUpLoop()
	{
		// Entry step: with Authentication a reward video is offered before the points; without it
		// the points modal opens at once.
		if ( mParamUpID == eParamUpID.None )
		{
			mPlayer.SetOnLvUpFlag( true );
			mParamUpInsenFlaf = false;
			// mParamUpInsenFlaf was cleared just above, so the points in the branch without
			// Authentication are never doubled.
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication )
			{
				mParamUpID = eParamUpID.MoveOpen;
				mParamEndModal.SetActive( true );
				mParamEndModal.transform.Find( "window/Detail/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 31 );
				mParamEndModal.transform.Find( "window/YesButton" ).gameObject.SetActive( true );
				if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetInit() )
				{
					mParamEndModal.transform.Find( "window/YesButton" ).GetComponent<Button>().interactable = true;
				}
				else
				{
					mParamEndModal.transform.Find( "window/YesButton" ).GetComponent<Button>().interactable = false;
				}
				mParamEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
			}
			else
			{
				mGetPointModal.SetActive( true );
				// Points come from the selected area's getuppoint.
				int uppoint = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[ SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea ].getuppoint;
				if ( mParamUpInsenFlaf )
				{
					uppoint *= 2;
				}
				MakeGetPointModal( uppoint , false );
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mParamUpID = eParamUpID.GetPointOpen;
				mMotoFishSize = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize;
			}
			
		}
		else if ( mParamUpID == eParamUpID.MoveOpen )
		{
			if ( mParamEndModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mParamUpID = eParamUpID.MoveInput;
			}
		}
		else if ( mParamUpID == eParamUpID.MoveInput )
		{
			// Button 0 plays the video; button 1 or a held back key closes the offer without a
			// reward.
			if ( mParamUpInputData == 0 )
			{
				//パラボーナス動画を見る場合
				
				mParamUpID = eParamUpID.ParamDouga;
				SingletonMonoBehaviour<asfuriManager>.Instance.Play();
			}
			else if ( mParamUpInputData == 1 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				// inputBack keeps Update from opening the exit modal on the same back press.
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				//パラボーナス動画を見ない場合
				mParamEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				
				mParamUpID = eParamUpID.MoveClose;

			}
		}
		else if ( mParamUpID == eParamUpID.ParamDouga )
		{
			//動画がエラーである時。
			if ( SingletonMonoBehaviour<asfuriManager>.Instance.ToEroor() )
			{
				//エラーモーダル表示
				mAppErrorModal.SetActive( true );
				// A video error shows message 60 and returns to the offer's input step.
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 60 );
				mParamUpID = eParamUpID.ErrOpenModal;

			}
			else if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetEndDouga() )
			{
				//終了していたら内容を見る
				mParamEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				//モーダル移動の演出が終わったらGetPointModal へ
				mParamUpID = eParamUpID.MoveClose;
				//パラボーナス状態にする
				if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetincentiveFlag() )
				{
					// The reward doubles the points in the MoveClose step.
					mParamUpInsenFlaf = true;
				}
			} 
		}
		else if ( mParamUpID == eParamUpID.ErrOpenModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mParamUpID = eParamUpID.ErrModalInput;
			}
		}
		else if ( mParamUpID == eParamUpID.ErrModalInput )
		{
			if ( mToErorrMesInputNum != -1 )
			{
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mParamUpID = eParamUpID.ErrCloarModal;
			}
		}
		else if ( mParamUpID == eParamUpID.ErrCloarModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mAppErrorModal.SetActive( false );
				// Error modal closed: wait for the offer buttons again.
				mParamUpID = eParamUpID.MoveInput;
			}
		}
		else if ( mParamUpID == eParamUpID.MoveClose )
		{
			if ( mParamEndModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				// When the offer closes, the points modal opens with base or doubled points.
				mParamEndModal.SetActive( false );
				//ポイント獲得モーダルへ。
				mGetPointModal.SetActive( true );
				int uppoint = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[ SingletonMonoBehaviour<GlobalParameter>.Instance.SelectMarineArea ].getuppoint;
				if ( mParamUpInsenFlaf )
				{
					uppoint *= 2;
				}
				MakeGetPointModal( uppoint , false );
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mParamUpID = eParamUpID.GetPointOpen;
				mMotoFishSize = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSize;
			}
		}
		else if ( mParamUpID == eParamUpID.GetPointOpen )
		{
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mParamUpID = eParamUpID.GetPointInput;
			}
		}
		else if ( mParamUpID == eParamUpID.GetPointInput ) 
		{
			if ( mPointgetInput != -1 )
			{
				//ポイント獲得画面終了
				mParamUpID = eParamUpID.GetPointClose;
				mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mParamUpID == eParamUpID.GetPointClose )
		{
			if ( mGetPointModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mGetPointModal.SetActive( false );
				// After the points, growth starts at Start, which captures the target size.
				mParamUpID = eParamUpID.Start;
				//パラメータアップ初回に戻る。
			}
		}
		else if ( mParamUpID == eParamUpID.Start )
		{
			// Start captures the target with SetaRezaSakanaSize(false) and starts the looping
			// sound; Start2 resumes after an evolution without taking a new target.
			mPlayer.SetOnLvUpFlag( true );
			mPlayer.SetParamUpFlag( true );
			SetaRezaSakanaSize( false );
			mParamUpID = eParamUpID.ParamUpEfect;
			SingletonMonoBehaviour<SoundManager>.Instance.PlayLoopSe( SoundManager.eSEID.se_poyo );
		}
		else if ( mParamUpID == eParamUpID.Start2 )
		{
			mPlayer.SetOnLvUpFlag( true );
			mPlayer.SetParamUpFlag( true );
			mParamUpID = eParamUpID.ParamUpEfect;
			SingletonMonoBehaviour<SoundManager>.Instance.PlayLoopSe( SoundManager.eSEID.se_poyo );
		}
		else if ( mParamUpID == eParamUpID.ParamUpEfect )
		{
			//パラメータ上昇ループ
			if ( mParamUpDataNow <= mParamUpData )
			{
				// The step size grows with the total so large gains do not take long: a total of
				// 35 uses 0.5 per frame, about 71 frames, and the last step can pass the total.
				float step = 0.1f;
				if ( mParamUpData < 10 )
				{
					step = 0.1f;
				}
				else if ( mParamUpData < 20 )
				{
					step = 0.2f;
				}
				else if ( mParamUpData < 50 )
				{
					step = 0.5f;
				}
				else if ( mParamUpData < 80 )
				{
					step = 0.8f;
				}
				else if ( mParamUpData < 100 )
				{
					step = 1f;
				}
				else if ( mParamUpData < 200 )
				{
					step = 2f;
				}
				else if ( mParamUpData < 300 )
				{
					step = 3f;
				}
				else if ( mParamUpData < 400 )
				{
					step = 4f;
				}
				else if ( mParamUpData < 500 )
				{
					step = 10f;
				}
				else if ( mParamUpData < 600 )
				{
					step = 11f;
				}
				else if ( mParamUpData < 700 )
				{
					step = 15f;
				}
				else if ( mParamUpData < 800 )
				{
					step = 20f;
				}
				else
				{
					step = 25f;
				}
				mParamUpDataNow += step;
				// Each step also goes through SetSakanaSize, so step 0.5 adds 5 tenths and redraws
				// the slider every frame.
				SetSakanaSize( step , true );
			}
			// Evolution is checked every frame and interrupts the run; mParamUpFlag stays true so
			// the evolution loop returns to Start2.
			if ( IsLvUp() )
			{
				//演出のフラグを切る。
				SingletonMonoBehaviour<SoundManager>.Instance.StopSe();
				mPlayer.SetParamUpFlag( false );
				//進化処理へ
				nLvUp = true;
				mLvUpIndex = 0;
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishRunkID >= MAX_LV && SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mEvolutionType == 1 )
				{
					mManagerID = eMainManagerID.EndLvUp;
				}
				else
				{
					mManagerID = eMainManagerID.LvUp;
				}
			}
			else if ( mParamUpDataNow >= mParamUpData )
			{
				//終了確認へ飛ばす
				SingletonMonoBehaviour<SoundManager>.Instance.StopSe();
				// The run ends once the applied amount reaches the total, and the size is set to
				// the exact target.
				mPlayer.SetParamUpFlag( false );
				SetaRezaSakanaSize( true );
				// A search run shows the power-up modal with the total; a fever run returns
				// straight to feeding.
				if ( mIsNextChance )
				{
					mGetPowrModal.SetActive( true );
					MakePowrUpModal( mParamUpData );
					mGetPowrModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
					mParamUpID = eParamUpID.ParamUpEndOpen;
				}
				else
				{
					// Fever growth ends here without the power-up modal.
					mPlayer.SetOnLvUpFlag( false );
					mParamUpFlag = false;
					mManagerID = eMainManagerID.Main;
				}
			}
		}
		else if ( mParamUpID == eParamUpID.ParamUpEndOpen )
		{
			if ( mGetPowrModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mParamUpID = eParamUpID.ParamUpEndInput;
			}
		}
		else if ( mParamUpID == eParamUpID.ParamUpEndInput )
		{
			if ( mPointgetInput != -1 )
			{
				//終了
				mParamUpID = eParamUpID.ParamUpEndClose;
				mGetPowrModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
		}
		else if ( mParamUpID == eParamUpID.ParamUpEndClose )
		{
			if ( mGetPowrModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				//終了
				mGetPowrModal.SetActive( false );
				// Clearing the flag keeps a later evolution from returning to ParamUp.
				mParamUpFlag = false;
				ParamUpGoToMain();
			}
		}
		//ここで入る値はReset
		mToErorrMesInputNum = -1;
		// Inputs read by this loop are cleared each frame.
		mParamUpInputData = -1;
		mPointgetInput = -1;
	}
	public void MakePowrUpModal( float upcm )
	{
		string setMesage = string.Empty;
		// Message 44's <cm> marker becomes the growth total with one decimal, for example 12.5.
		setMesage = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 44 ).Replace( "<cm>" , String.Format( "{0:F1}" , upcm ) );
		mGetPowrModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = setMesage;
	}
	public void ParamUpGoToMain()
	{
		// Returns to feeding and clears mExplorationFlag.
		mPlayer.SetOnLvUpFlag( false );
		mManagerID = eMainManagerID.Main;
		// Sets mExplorationFlag to -1 before the review check below.
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag = -1;
		//振り返りのチュートリアルを見る
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[5] == 0 || SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoReviewCount == 0 )
		{
			// The first return from a search, or a review count of 0, sets tutorial flag 5,
			// enables the communication button and, with Authentication, opens the review flow.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[5] = 1;
			mButtonCommunication.interactable = true;
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication )
			{
				mManagerID = eMainManagerID.Review;
				mUIReview.Init( mReviewModal,mGetPointModal );
			}
		}

		// Saves after every search growth run, whatever the review outcome.
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
	}
	//------------------------------------------------
	//フィーバー
	//--------------------------------------------
	public void FeverLoop()
	{
		//魚くる動き
		if ( mFeverID == eFeverID.None )
		{
			// Fever start: slide the menu out, hide regular food (keeping its saved codes), reset
			// the counters and play the school intro.
			mMenuAnime.SlideOut();
			mPlayer.SetIsEndFood( false );
			// DeleteFood(false) keeps the saved codes, so LoadFoodObjData can bring the food back
			// at the end.
			DeleteFood( false );
			mFeverID = eFeverID.Start;
			// The fever growth total starts from zero for each fever.
			mFeverFoodNum = 0;
			//魚くる演出
			mFeverTimeCount = 0;
			mFeverBGAnimeCount = 0;
			// -1 makes the first colour change pick index 0, colour 02.
			mFeverBGAnimeIndex = -1;
			mFeveBGImage.color = mFeverBgColor01;
			MakeFaveObjct();
			mFeverGbj.SetActive( true );
			// The school animation is started only after its icons are rebuilt by MakeFaveObjct.
			mFeverGbj.transform.Find( "AnimeObjct" ).GetComponent<FeverMove>().StartGyogun();
		}
		else if ( mFeverID == eFeverID.Start )
		{
			//終端判定
			if ( mFeverGbj.transform.Find( "AnimeObjct" ).GetComponent<FeverMove>().GetisEnd() )
			{
				// When the intro ends, the fever background shows and feeding resumes with
				// mFeverFlag still set, so fever food spawns.
				mFeveBG.SetActive( true );
				mFeverGbj.SetActive( false );
				// Main mode carries the fever on until its timer runs out.
				mManagerID = eMainManagerID.Main;
			}
		}
		else if ( mFeverID == eFeverID.End )
		{
			//終端処理
			DeleteFood( false );
			// End: fever food is removed and the main music returns.
			mPlayer.SetIsEndFood( false );
			mFeveBG.SetActive( false );
			SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm( SoundManager.eBGMID.bgm_main );
			// With Authentication a video offer decides whether fever growth is applied; without
			// it the regular food returns and the fever growth is dropped.
			if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Authentication )
			{
				//動画終わりモーダル出す
				mFeverEndModal.SetActive( true );
				mFeverEndModal.transform.Find( "window/Detail/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 30 );
				if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetInit() )
				{
					mFeverEndModal.transform.Find( "window/YesButton" ).GetComponent<Button>().interactable = true;
				}
				else
				{
					mFeverEndModal.transform.Find( "window/YesButton" ).GetComponent<Button>().interactable = false;
				}
				mFeverEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mFeverID = eFeverID.OpenModal;
			}
			else
			{
				//動画終わり通常
				LoadFoodObjData();
				// Without the offer, feeding resumes with the restored food.
				mManagerID = eMainManagerID.Main;
			}
		}
		else if ( mFeverID == eFeverID.OpenModal )
		{
			if ( mFeverEndModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mFeverID = eFeverID.ModalInput;
			}
		}
		else if ( mFeverID == eFeverID.ModalInput )
		{
			// Button 0 plays the video; button 1 or a held back key closes without a reward.
			if ( mFeverEndModalInputData == 0 )
			{
				//動画起動
				SingletonMonoBehaviour<asfuriManager>.Instance.Play();
				mFeverID = eFeverID.PlayDouga;
			}
			else if ( mFeverEndModalInputData == 1 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				//終了起動
				mFeverEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );				
				mFeverID = eFeverID.CloarModal2;
			}
		}
		else if ( mFeverID == eFeverID.PlayDouga )
		{
			//動画が終了しているか確認
			if ( SingletonMonoBehaviour<asfuriManager>.Instance.ToEroor() )
			{
				//エラーモーダル表示
				mAppErrorModal.SetActive( true );
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
				mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 60 );
				mFeverID = eFeverID.ErrOpenModal;

			}
			else if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetEndDouga() )
			{
				//終了していたら内容を見る
				if ( SingletonMonoBehaviour<asfuriManager>.Instance.GetincentiveFlag() )
				{
					// A rewarded video goes to CloarModal, which applies the fever growth; no
					// reward goes to CloarModal2, which does not.
					mFeverID = eFeverID.CloarModal;
				}
				else
				{
					//報酬なしの場合は通常に戻す。
					mFeverID = eFeverID.CloarModal2;
				}
				mFeverEndModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				
			}
		}
		else if ( mFeverID == eFeverID.CloarModal || mFeverID == eFeverID.CloarModal2 )
		{
			// Both close steps restore the saved regular food before leaving.
			if ( mFeverEndModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				//終端処理
				LoadFoodObjData();
				// Clears the player's end flag after the food comes back.
				mPlayer.SetIsEndFood( false );				
				//次の状態へ
				mFeverEndModal.SetActive( false );
				// CloarModal2 returns to feeding without any growth.
				if ( mFeverID == eFeverID.CloarModal2 )
				{
					mManagerID = eMainManagerID.Main;
				}
				else
				{
					// With no fever-only food eaten there is nothing to apply, so feeding resumes.
					if ( mFeverFoodNum <= 0 )
					{
						mManagerID = eMainManagerID.Main;
					}
					else
					{
						// Fever growth runs as a ParamUp from its Start step with the fever total
						// and no power-up modal at the end.
						mIsNextChance = false;
						mParamUpFlag = true;
						//初回1のパターンを作る
						mParamUpID = eParamUpID.Start;
						// Switching to ParamUp here skips its video offer and points steps.
						mManagerID = eMainManagerID.ParamUp;
						// The applied amount restarts at 0 and the fever total becomes the target.
						mParamUpDataNow = 0f;
						//成長力を変動させる。
						mParamUpData = mFeverFoodNum;
					}
				}
			}
		}
		else if ( mFeverID == eFeverID.ErrOpenModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mFeverID = eFeverID.ErrModalInput;
			}
		}
		else if ( mFeverID == eFeverID.ErrModalInput )
		{
			if ( mToErorrMesInputNum != -1 )
			{
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mFeverID = eFeverID.ErrCloarModal;
			}
		}
		else if ( mFeverID == eFeverID.ErrCloarModal )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mAppErrorModal.SetActive( false );
				mFeverID = eFeverID.ModalInput;
			}
		}
		// Inputs read by this loop are cleared each frame.
		mToErorrMesInputNum = -1;
		mFeverEndModalInputData = -1;
	}
	//------------------------------------------------
	//お悩み投稿の起動
	//--------------------------------------------
	public void QuestionLoop()
	{
		
		if ( mQuestion == eQuestion.None )
		{
			// The question opens on the message board; OnMessageBoardClick moves BoodMain to
			// YesNoInpput and shows message 40 with yes and no buttons.
			mPlayer.SetOnLvUpFlag( true );
			//メッセージを用意
			MakeQuestion();
			
			mMessageBoard.SetActive( true );
			// Shows the question text chosen by MakeQuestion.
			mBoodMain.StartMessag( mQuestionData.question );
			mQuestion = eQuestion.BoodMain;
		}
		else if ( mQuestion == eQuestion.YesNoInpput )
		{
			// Yes opens the input modal with every text field cleared.
			if ( mQuestionInputData == 0 )
			{
				mQuestionObj.SetActive ( false );
				mQuestion = eQuestion.OpenModal;
				// Clearing the field, the stored text and the label keeps an earlier answer from
				// showing up again.
				mInputField.text = string.Empty;
				mInputTextMasta = string.Empty;
				InputText.text = string.Empty;
			}
			else if ( mQuestionInputData == 1 || ( Application.platform == RuntimePlatform.Android && Input.GetKey( KeyCode.Escape ) ) )
			{
				// No or a held back key closes the question and returns to feeding.
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mMessageBoard.SetActive( false );
				mPlayer.SetOnLvUpFlag( false );
				mQuestionObj.SetActive ( false );
				mManagerID = eMainManagerID.Main;
			}
		}
		else if ( mQuestion == eQuestion.OpenModal )
		{
			// The modal repeats the question text, and its yes button starts disabled.
			mMessageBoard.SetActive( false );
			mQuestionModal.SetActive( true );
			mQuestionModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
			mQuestionModal.transform.Find( "window/Detail/text" ).GetComponent<Text>().text = mQuestionData.question;
			// The yes button stays disabled until InputText has text.
			mQuestionYesButtom.interactable = false;
			mQuestion = eQuestion.WaitModal;
		}
		else if ( mQuestion == eQuestion.WaitModal )
		{
			if ( mQuestionModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mQuestion = eQuestion.InputModal;
			}
		}
		else if ( mQuestion == eQuestion.InputModal )
		{
			// Yes checks the text against the NG list: if it passes, the text is saved locally,
			// sent with the question's attributeID1 through WWWManager and the modal closes. If it
			// fails, message 53 shows and input resumes.
			if ( mQuestionInputData == 0 )
			{
				//相談投稿
				if ( SetNGword( InputText.text ) )
				{
					
					//入力データを保存する。
					mInputTextMasta = InputText.text;
					//管理
					SingletonMonoBehaviour<GlobalParameter>.Instance.SaveInputData( mInputTextMasta, mQuestionData );
					//通信
					SingletonMonoBehaviour<WWWManager>.Instance.ConnectPost( mQuestionData.attributeID1 , mInputTextMasta );

					//通常次へ
					mQuestion = eQuestion.CloseModal1;
					mQuestionModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
					
				}
				else
				{
					//エラー
					mAppErrorModal.SetActive( true );
					mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
					mAppErrorModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 53 );
					//エラー表示へ
					mQuestion = eQuestion.ToErorrMesOpen;
				}
			}
			else if ( mQuestionInputData == 1 )
			{
				//終了処理
				mQuestion = eQuestion.CloseModal2;
				mQuestionModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
			}
			// The yes button is enabled every frame only while the label holds at least one
			// character.
			if ( InputText.text.Length >= 1 )
			{
				mQuestionYesButtom.interactable = true;					
			}
			else
			{
				mQuestionYesButtom.interactable = false;
			}
		}
		else if ( mQuestion == eQuestion.CloseModal1 || mQuestion == eQuestion.CloseModal2 )
		{
			// CloseModal1 (submitted) shows the answer; CloseModal2 (cancelled) returns to
			// feeding.
			if ( mQuestionModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mQuestionModal.SetActive( false );
				if ( mQuestion == eQuestion.CloseModal1 )
				{
					// The answer template's <answer> marker is replaced with the submitted text.
					string setAnswer = SingletonMonoBehaviour<GlobalResource>.Instance.GetChatbotAnswer( mQuestionData.attributeID1 ).Replace( "<answer>" , "" + mInputTextMasta );
					mMessageBoard.SetActive( true );
					mBoodMain.StartMessag( setAnswer );
					mQuestion = eQuestion.BoodRezaMain;
				}
				else
				{
					// Cancelling ends the question without an answer.
					mPlayer.SetOnLvUpFlag( false );
					mManagerID = eMainManagerID.Main;
					
				}
			}
		}
		else if ( mQuestion == eQuestion.ToErorrMesOpen )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mQuestion = eQuestion.ToErorrMesInput;
			}
		}
		else if ( mQuestion == eQuestion.ToErorrMesInput )
		{
			if ( mToErorrMesInputNum != -1 )
			{
				mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mQuestion = eQuestion.ToErorrMesCloss;
			}
		}
		else if ( mQuestion == eQuestion.ToErorrMesCloss )
		{
			if ( mAppErrorModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mAppErrorModal.SetActive( false );
				mQuestion = eQuestion.InputModal;
				
			}
		}
		//入っている値のリセット
		mToErorrMesInputNum = -1;
		// Inputs read by this loop are cleared each frame.
		mQuestionInputData = -1;
	}
	public void MakeQuestion()
	{
		//現在の魚の状態で出せる質問を取得
		Resource.ChatbotQuestion[] data = SingletonMonoBehaviour<GlobalResource>.Instance.GetQuestion( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID + 1 );
		// Picks any question offered for this fish (resource IDs are 1-based) with Range(0,
		// Length), so the list must not be empty.
		int no = UnityEngine.Random.Range( 0 , data.Length );
		mQuestionData = data[no];
		// A TimeID of -2 appends "id," to the question list, and -3 appends it to the question
		// event list.
		if ( mQuestionData.TimeID == -2 )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddQuestionList( mQuestionData.id + "," );
		}
		if ( mQuestionData.TimeID == -3 )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddQuestionEvList( mQuestionData.id + "," );
		}
		
	}
	public bool SetNGword( string inputmes )
	{
		//入力したものが使用できないかのチェック
		Resource.NGword[] ngdata = SingletonMonoBehaviour<GlobalResource>.Instance.NGword;
		//すべて判定チェック
		for ( int i = 0 ; i < ngdata.Length ; i++ )
		{
			// Returns false as soon as any NG word is found anywhere in the text.
			if ( 0 <= inputmes.IndexOf( ngdata[i].ngword ) )
			{
				return false;
			}
		}
		// Passing every NG word allows the post.
		return true;
	}
	//------------------------------------------------
	//会話ループ
	//--------------------------------------------
	public void ConversationLoop()
	{
		//おはなし
		if ( mConversation == eConversation.None )
		{
			// None comes from the idle roll or the tutorial, with a talk already chosen, and shows
			// it directly.
			SetConversation();
		}
		//おはなしボタン
		else if ( mConversation == eConversation.ToButon )
		{
			//会話回数が０じゃなければ実行
			if ( SingletonMonoBehaviour<ConversationTime>.Instance.nowConversationValue > 0 )
			{
				// The talk button spends one charge only when a talk could be picked; with no talk
				// it returns to feeding quietly.
				if ( SetChatbotTalk() )
				{
					SetConversation();
					SingletonMonoBehaviour<ConversationTime>.Instance.nowConversationValue--;
				}
				else
				{
					// No talk found: return to feeding without using a charge.
					mManagerID = eMainManagerID.Main;
				}
			}
			else
			{
				// Without charges, message 54 is paged onto the board instead.
				mPlayer.SetOnLvUpFlag( true );
				mMessageBoard.SetActive( true );
				mBoodIndex = 0;
				// SetString splits message 54 into pages before the first one is shown.
				SetString( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 54 ) );
				mBoodMain.StartMessag( mBoodMessg[mBoodIndex] );
				mBoodIndex++;
				mConversation = eConversation.BoodMain;
			}
		}
	}
	public void SetConversation()
	{
		// Fills the talk's <n> markers with coloured text, pages the result and shows the first
		// page.
		bool ngWord = false;
		string colorwor = string.Empty;
		//タッチ可能状態
		mPlayer.SetOnLvUpFlag( true );
		// The board opens and paging starts from page 0.
		mMessageBoard.SetActive( true );
		mBoodIndex = 0;

		//会話処理
		string TalkCencept = mChatbotTalk.question;
		// Finds up to three numeric markers in the talk text.
		int[] attribute = Getattribute( TalkCencept );
		
		
		// Entries of -1 are unused marker positions and are skipped.
		for ( int i = 0; i < attribute.Length ; i++ )
		{
			if ( attribute[i] != -1 )
			{
				//色ロジック
				if ( UnityEngine.Random.Range( 0 , 100 ) > 50 )
				{
					// Range(0, 100) above 50 means 51 to 99, so blue (ngWord true) wins 49 times
					// in 100 and red 51.
					colorwor = "<color=blue>";
					ngWord = true;
				}
				else
				{
					colorwor = "<color=red>";
					ngWord = false;
				}
				//探索会話用
				if ( mSearchtFlag == 1 )
				{
					// After a search every marker is blue.
					colorwor = "<color=blue>";
					ngWord = true;
				}
				//書き込みデータと色をセット
				string setString = SingletonMonoBehaviour<GlobalParameter>.Instance.GetTalkData( attribute[i] , ngWord );
				
				// A marker such as "<12>" becomes "<color=blue>" + the stored text + "</color>".
				TalkCencept = TalkCencept.Replace( "<" + attribute[i] + ">" , colorwor + setString + "</color>" );
			
			}
		}
		// Pages the finished text so colour tags stay balanced on every page.
		SetString( TalkCencept );
		
		mBoodMain.StartMessag( mBoodMessg[mBoodIndex] );
		mBoodIndex++;
		mConversation = eConversation.BoodMain;
	}
	public int[] Getattribute( string Talk )
	{
		// Returns up to three numbers found between < and >, with -1 where there are fewer. For
		// example "a<12>b<3>" gives 12, 3, -1.
		int[] returni = new int[3];
		returni[0] = -1;
		returni[1] = -1;
		returni[2] = -1;
		// nowPoint scans characters; nowFlag counts the markers found.
		int nowPoint = 0;
		int nowFlag = 0;
		for ( ;; )
		{
			//属性判定
			if ( Talk[nowPoint] == '<' )
			{
				// Collects the characters between the brackets; the text must parse as an integer.
				string nowString = string.Empty;
				for ( ;; )
				{
					// The brackets themselves are left out of nowString.
					if ( Talk[nowPoint] != '<' && Talk[nowPoint] != '>' )
					{
						nowString += Talk[nowPoint];
					}
					nowPoint ++;
					if ( Talk[ nowPoint - 1 ] == '>' )
					{
						break;
					}
				}
				// Fills the next result slot.
				returni[nowFlag] = int.Parse( nowString );
				
				nowFlag ++;
			}
			else
			{
				nowPoint ++;
			}
			// Stops after three markers or at the end of the text.
			if ( nowFlag >= 3 || nowPoint >= Talk.Length )
			{
				break;
			}
		}
		return returni;
	}
	//自動改行要求＋文字列代入
	public void SetString( string data )
	{
		//最大文字数
		int nowPoint = 0;
		// Each call replaces the pages and resets the page count, so paging starts from the new
		// text.
		mBoodMessg = new string[10];
		mBoodIndexMax = 0;
		//色データが入っているか
		bool colorInput = false;
		//一時色データ
		string colorData = string.Empty;
		// The closing tag appended wherever a page ends inside a colour run.
		string colond = "</color>";
		//最初から
		for ( ;; )
		{
			//色データが入っていたら入れておく
			if ( colorInput )
			{
				// A page that starts inside a colour run reopens it with the saved opening tag.
				mBoodMessg[ mBoodIndexMax ] += colorData;
			}
			
			//最大行まで
			for ( int i = 0; i < 100 ; i++ )
			{		
				// Counts characters on the current line; a line ends after 17.
				int mozi = 0;
				//横幅記録
				for ( ;; )
				{
					// Reads a character only while nowPoint is still inside the text.
					if ( nowPoint + 1 <= data.Length )
					{
						
						//文字チェック
						//改行
						if ( data[ nowPoint ] == '\n' )
						{
							// A newline sets the count to 16, so adding it brings the count to 17
							// and ends the line.
							mozi = 16;
						}
						else  if ( data[ nowPoint ] == '<' && data[ nowPoint + 1 ] == 'c' )
						{
							//色
							for ( ;; )
							{
								// Copies the whole opening tag into colorData and the page, so a
								// later page can reopen it.
								colorData += data[ nowPoint ];
								nowPoint ++;
								if ( data[ nowPoint - 1 ] == '>' )
								{
									break;
								}
							}
							// The opening tag is written into the page at once.
							mBoodMessg[ mBoodIndexMax ] += colorData;
							if ( data[ nowPoint ] == '\n' )
							{
								mozi = 16;
							}
							// Marks that a colour run is open.
							colorInput = true;
						}
						//色の終わり
						if ( data[ nowPoint ] == '<' && data[ nowPoint + 1 ] == '/' )
						{
							// A closing tag ends the run; it is skipped in the input and the fixed
							// closing tag is written instead.
							colorInput = false;
							
							for ( ;; )
							{
								nowPoint ++;
								if ( data[ nowPoint - 1 ] == '>' )
								{
									break;
								}
							}
							colorData = string.Empty;
							mBoodMessg[ mBoodIndexMax ] += colond;
							// The closing tag can end the text, as when a line ends on a placeholder.
							if ( nowPoint >= data.Length )
							{
								break;
							}
							if ( data[ nowPoint ] == '\n' )
							{
								mozi = 16;
							}
						}
						// Appends the character after any tag handling.
						mBoodMessg[ mBoodIndexMax ] += data[ nowPoint ];
					}
					nowPoint ++;
					mozi ++ ;
					// The line ends at the end of the text or after 17 characters.
					if ( nowPoint >= data.Length || mozi >= 17 )
					{
						break;
					}
				}
				// A page holds three lines (i from 0 to 2), so 40 plain characters make one page
				// of 17, 17 and 6.
				if ( nowPoint >= data.Length || i >= 2 )
				{
					if ( colorInput )
					{
						// A page that ends inside a colour run closes it so every page is valid
						// markup.
						mBoodMessg[ mBoodIndexMax ] += colond;
					}
					break;
				}
			}
			//次に行けるかをしらべ超えていたらテキスト終わり
			mBoodIndexMax ++;
			// mBoodIndexMax ends as the number of pages filled.
			if ( nowPoint >= data.Length )
			{
				break;
			}
		}
	}
	
	//------------------------------------------------
	//リセットループ
	//--------------------------------------------
	public void DeleteFlldLoop()
	{
		// Reset steps: open a yes/no modal with message 52, wait for it, then act on the answer
		// and close.
		if ( mDeleteFlld == eDeleteFlld.OpenModal )
		{
			mAppYesNoModal.SetActive( true );
			mAppYesNoModal.transform.Find( "window" ).GetComponent<Tween>().Scale( true );
			mAppYesNoModal.transform.Find( "window/textwin/text" ).GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 52 );
			mDeleteFlld = eDeleteFlld.WaitModal;
		}
		else if ( mDeleteFlld == eDeleteFlld.WaitModal )
		{
			if ( mAppYesNoModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				mDeleteFlld = eDeleteFlld.InputModal;
			}
		}
		else if ( mDeleteFlld == eDeleteFlld.InputModal )
		{
			// Yes (0) removes all food, including the saved codes, before the modal closes.
			if ( mDeleteFlldInput == 0 )
			{
				// The player's end flag is cleared before the food is removed.
				mPlayer.SetIsEndFood( false );
				DeleteFood( true );
				mAppYesNoModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mDeleteFlld = eDeleteFlld.CloseModal;
			}
			else if ( mDeleteFlldInput == 1 )
			{
				// No (1) closes the modal and keeps the food.
				mAppYesNoModal.transform.Find( "window" ).GetComponent<Tween>().Scale( false );
				mDeleteFlld = eDeleteFlld.CloseModal;
			}
		}
		else if ( mDeleteFlld == eDeleteFlld.CloseModal )
		{
			if ( mAppYesNoModal.transform.Find( "window" ).GetComponent<Tween>().GetEndTween() )
			{
				// After closing, feeding resumes.
				mAppYesNoModal.SetActive( false );
				mManagerID = eMainManagerID.Main;
			}
		}
		//入った値のリセット
		mDeleteFlldInput = -1;
	}
	//------------------------------------------------
	//タップ処理
	//--------------------------------------------
	public void OnClick( int no )
	{
		// Menu buttons work only in plain feeding with no evolution pending and no fever.
		if ( nLvUp || ( mManagerID != eMainManagerID.Main ) || mFeverFlag )
		{
			return;
		}
		// Only records the choice; Update acts on it later in the frame.
		mPointerDown = true;
		mLevelNo = no;
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
    }
	public void OnCkickKai( int no )
	{
		// Same gate as OnClick, and taps are also ignored while the menu is sliding.
		if ( nLvUp || ( mManagerID != eMainManagerID.Main ) || mFeverFlag )
		{
			return;
		}
		if ( mMenuAnime.GetMoveFlag() )
		{
			return;
		}
		// 0 slides the menu in, any other value slides it out.
		if ( no == 0 )
		{
			mMenuAnime.SlideIn();
		}
		else
		{
			mMenuAnime.SlideOut();
		}
        SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
    }
	public void InputEvent( int no )
	{
		// Food taps are ignored while evolution is pending.
		if ( nLvUp )
		{
			return;
		}
		// PointerEnter also fires with no press, so a pressed button is required before a food is
		// queued.
		if ( !Input.GetMouseButton( 0 ) )
		{
			return;
		}
		// notQueued stays true only when the slot is not already in the queue.
		int i = 0;
		bool notQueued = true;
		for ( i = 0; i < MAX_FOOD_BUF; i++ )
		{
			if ( mFoodBuf[i] == no )
			{
				notQueued = false;
				break;
			}
		}
		// mFoodIndexEnd only grows within one run. The last slot stays -1 for the look one past
		// the current bite, so a tap that finds no other slot free is dropped, and that food can be
		// slid over again after the run. Slots already queued are skipped.
		if ( notQueued && mFoodIndexEnd < MAX_FOOD_BUF - 1 )
		{
			mFoodBuf[ mFoodIndexEnd ] = no;
			mFoodIndexEnd++;
			// A chase starts at once only when this is the first entry and no bite is finishing;
			// otherwise GameMainLoop advances to it.
			if ( mFoodIndex == 0 && !mPlayer.GetIsEndFood() )
			{
				mFoodStart = true;
			}
		}
	}
	public void OnMessageBoardClick()
	{
		
		// A tap first finishes a message that is still showing; only a tap on a finished message
		// moves on.
		if ( mBoodMain.IsMessag() )
		{
			mBoodMain.EndMessag();
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else if ( mManagerID == eMainManagerID.Review || mManagerID == eMainManagerID.SNS )
		{
			// In review or share mode a tap closes the board and returns to feeding.
			mMessageBoard.SetActive( false );
			mManagerID = eMainManagerID.Main;
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else if ( mManagerID == eMainManagerID.Story)
		{
			// Steps through the story messages; after the last one the story is marked done
			// (mToStory 2), the first tutorial runs once if needed, and the game saves.
			mStoryTextIndex ++;
			if ( mStoryTextIndex > mStoryTextIndexMax )
			{
				mMessageBoard.SetActive( false );
				mPlayer.SetOnLvUpFlag( false );
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mToStory = 2;
				//ストーリー終わったらチュートリアル起動判定
				if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[0] == 0 )
				{
					// The first tutorial keeps the fish locked and marks tutorial flag 0 as done.
					mPlayer.SetOnLvUpFlag( true );
					mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_00 , mTutorialModal , mMessageBoard , mBoodMain );
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[ 0 ] = 1;
					mManagerID = eMainManagerID.Tutorial;
				}
				else
				{
					mManagerID = eMainManagerID.Main;
				}
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
			}
			else
			{
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mStoryTextIndex ) );
			}
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else if ( mManagerID == eMainManagerID.Tutorial )
		{
			// Tutorial text is message GetTutorialMessIndex() + page index; past the last page the
			// tutorial closes and feeding resumes.
			if ( mUITutorial.GetTutorialBoodIndex() > mUITutorial.GetTutorialBoodIndexMax() )
			{
				mManagerID = eMainManagerID.Main;
				mPlayer.SetOnLvUpFlag( false );
				mMessageBoard.SetActive( false );
			}
			else
			{
				// Takes the current page index, shows that message and stores the next index.
				int i = mUITutorial.GetTutorialBoodIndex();
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mUITutorial.GetTutorialMessIndex() + i ) );
				i ++;
				mUITutorial.SetTutorialBoodIndex( i );
			}
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else if ( mManagerID == eMainManagerID.Conversation )
		{
			// Talk pages come from mBoodMessg; after the last one, feeding resumes.
			if ( mBoodIndex >= mBoodIndexMax )
			{
				mPlayer.SetOnLvUpFlag( false );
				mManagerID = eMainManagerID.Main;
				mMessageBoard.SetActive( false );
			}
			else
			{
				mBoodMain.StartMessag( mBoodMessg[mBoodIndex] );
				mBoodIndex++;
			}
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else if ( mManagerID == eMainManagerID.Question )
		{
			//YES_NO入力モードの時
			if ( mQuestion != eQuestion.YesNoInpput )
			{
				// Taps do nothing while the yes/no buttons are up; otherwise BoodMain opens the
				// buttons and BoodRezaMain closes the answer.
				if ( mQuestion == eQuestion.BoodMain )
				{
					//モーダルモード
					mQuestionObj.SetActive ( true );
					mQuestion = eQuestion.YesNoInpput;
					//Yes_Noを表示させる。
					mMessageBoard.SetActive( true );
					mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( 40 ) );
				}
				else if ( mQuestion == eQuestion.BoodRezaMain )
				{
					// After the answer, the question flow ends and feeding resumes.
					mPlayer.SetOnLvUpFlag( false );
					mManagerID = eMainManagerID.Main;
					mMessageBoard.SetActive( false );
				}
				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
			}
		}
		//進化演出
		else if ( mManagerID == eMainManagerID.LvUp || mManagerID == eMainManagerID.EndLvUp )
		{
			// During evolution the message ID rises until mBoodIndexMax, and then the step stored
			// in mLvUpNextIndex takes over.
			if ( mBoodIndex >= mBoodIndexMax )
			{
				mLvUpIndex = mLvUpNextIndex;
			}
			else
			{
				mBoodIndex ++;
				mBoodMain.StartMessag( SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage( mBoodIndex ) );
			}
			
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
			// Any other mode just plays the sound and jumps to mLvUpNextIndex.
			mLvUpIndex = mLvUpNextIndex;
		}
		
	}
	//チュートリアル起動
	public void TutorialWork( int no )
	{
		// Each case starts one tutorial, marks its flag and switches to Tutorial mode: 0 is
		// tutorial 03 and unlocks stamina and adventure.
		if ( no == 0 )
		{
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_03 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[ 3 ] = 1;
			mManagerID = eMainManagerID.Tutorial;
			mStaminaBach01.SetActive(true);
			mStaminaBach02.SetActive(true);
			mBoukenButton.interactable = true;
		}
		// Cases 1, 2 and 5 all use tutorial 06 and differ only in where they return (question,
		// talk, or talk button).
		if ( no == 1 )
		{
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_06 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] = 1;
			mManagerID = eMainManagerID.Tutorial;
			mTutorialBackFlag = 3;
		}
		if ( no == 2 )
		{
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_06 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] = 1;
			mManagerID = eMainManagerID.Tutorial;
			mTutorialBackFlag = 2;
		}
		// Case 3 is the search tutorial and marks flag 4, so later searches skip it.
		if ( no == 3 )
		{
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_04 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[4] = 1;
			mManagerID = eMainManagerID.Tutorial;
		}
		// Case 4 is the shop tutorial; it marks flag 1 and enables the shop and purchase buttons.
		if ( no == 4 )
		{
			
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_01 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[1] = 1;
			mManagerID = eMainManagerID.Tutorial;
			mKaiAnime.SetFlagAnime(true);
			mShopButton.interactable = true;
			mKakinButton.SetActive( true );
		}
		if ( no == 5 )
		{
			
			mUITutorial.Init( UITutorial.eTutorialFlag.Tutorial_06 , mTutorialModal , mMessageBoard , mBoodMain );
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] = 1;
			mManagerID = eMainManagerID.Tutorial;
			mTutorialBackFlag = 1;
		}
		// Saves after any value, including one that matches no case.
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
	}
	
	//------------------------------------------------
	//探索入力検索
	//--------------------------------------------
	public void OnClick_SearchModal( int no )
	{
		// The area list takes input only while SearchLoop waits in InputWait.
		if ( mSearchID != eSearchID.InputWait )
		{
			return;
		}
		mSearchInputData = no;
		if ( mSearchInputData == 100 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
	}
	
	//Select入力
	public void OnClick_SearchSelectModal( int no )
	{
		// The confirm modal takes input only in its own input step.
		if ( mSearchID != eSearchID.InputSeleWait )
		{
			return;
		}
		mSearchInputData = no;
		if ( mSearchInputData == 0 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
	}
	public void OnClick_SearchSelectNotModal( int no )
	{
		// This modal's buttons are not gated by step; SearchLoop reads the value and clears it
		// each frame.
		mSearchInputData = no;
		if ( mSearchInputData == 0 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		//動画
		else if ( mSearchInputData == 1 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
	}
	
	
	public void OnClick_ParamEndModal( int no )
	{
		// 0 is watch and plays the OK sound; any other value plays the cancel sound.
		mParamUpInputData = no;
		if ( mParamUpInputData == 0 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
	}
	
	
	public void OnClick_FeverEndModal( int no )
	{
		// Same meaning for the fever-end offer: 0 watches, 1 closes.
		mFeverEndModalInputData = no;
		if ( mFeverEndModalInputData == 0 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
	}
	public void OnClick_Fever()
	{
		// The fever button works only during plain feeding.
		if ( mManagerID != eMainManagerID.Main )
		{
			return;
		}
		// The tap is ignored while no food is targeted, the bite end flag is clear, and an eat
		// effect is still in its steps.
		if ( mPlayer.GetFoodEndNo() == -1 && !mPlayer.GetIsEndFood() && mEetStrp != 0 )
		{
			return;
		}
		//フィーバー開始ボタンの演出を終了させる。
		mFeverMove.SetEnd();
		//開始前の状態に
		mFeverStrotFlag = false;
		// Both fever button flags are cleared so the gauge check starts over after this fever.
		mFeverStrotOnFlag = false;
		// Empties the gauge this fever used.
		SingletonMonoBehaviour<FeverTime>.Instance.nowFeverValue = 0;
		//フィーバーON
		mFeverFlag = true;
		// Fever starts at its None step, which plays the intro and clears regular food.
		mManagerID = eMainManagerID.Fever;
		mFeverID = eFeverID.None;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.jingle_fiver );
		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm( SoundManager.eBGMID.bgm_fiver );
	}
	public void OnClick_SNSID( int no )
	{
		// Share button 2 is cancel; other values confirm.
		mSNSIDInputData = no;
		if ( mSNSIDInputData == 2 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		}
	}
	public void OnClick_Question( int no )
	{
		// The question prompt buttons and the input modal buttons share mQuestionInputData;
		// QuestionLoop reads them by step.
		mQuestionInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_QuestionModal( int no )
	{
		// Same store as OnClick_Question, read by the input modal step.
		mQuestionInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_recommended()
	{
		// The talk button works only during plain feeding without fever.
		if ( mManagerID != eMainManagerID.Main || mFeverFlag )
		{
			return;
		}
		//会話　処理判定
		if ( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[7] == 0 )
		{
			// The first use runs tutorial 06, which returns to the talk button flow.
			TutorialWork(5);
		}
		else
		{
			// Later uses go straight to the talk button flow, which spends a charge.
			mManagerID = eMainManagerID.Conversation;
			mConversation = eConversation.ToButon;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_camera()
	{
		if ( mManagerID != eMainManagerID.Main || mFeverFlag )
		{
			return;
		}
		// Camera share opens window 01; the communication button opens window 02.
		mManagerID = eMainManagerID.SNS;
		mUISNS.Init( UISNS.WINDOW_NO01 , mCaptureScreenshot , mSNSModal , mGetPointModal , mAppErrorModal );
	}
	public void OnClick_communication()
	{
		if ( mManagerID != eMainManagerID.Main || mFeverFlag )
		{
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		// Opens the share UI with window 02.
		mManagerID = eMainManagerID.SNS;
		mUISNS.Init( UISNS.WINDOW_NO02 , mCaptureScreenshot , mSNSModal , mGetPointModal , mAppErrorModal );
	}
	public void OnClick_reset()
	{
		if ( mManagerID != eMainManagerID.Main || mFeverFlag )
		{
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
		// The reset step is set back to its start before entering the mode.
		mDeleteFlld = eDeleteFlld.OpenModal;
		mManagerID = eMainManagerID.DeleteFlld;
	}
	public void OnClick_ReviewModal( int no )
	{
		// Stored for the review UI, which reads it and clears it each frame.
		mReviewInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_TutorialModal( int no )
	{
		// Stored for the tutorial UI, read and cleared each frame.
		mUITutorialInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_AccountingModal( int no )
	{
		// Stored for the accounting UI, read and cleared each frame.
		mUIAccountingInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_AppErrorModal( int no )
	{
		// Shared by every loop that shows the error modal.
		mToErorrMesInputNum = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_AppYesNoModal( int no )
	{
		// Read by DeleteFlldLoop: 0 wipes the food, 1 keeps it.
		mDeleteFlldInput = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_ok );
	}
	public void OnClick_GetPointModal( int no )
	{
		// Both the points and power-up modals write mPointgetInput; any value other than -1 closes
		// them.
		mPointgetInput = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
	}
	public void OnClick_GetPowrModal( int no )
	{
		// Same store as OnClick_GetPointModal, read by the power-up modal steps.
		mPointgetInput = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe( SoundManager.eSEID.se_cancel );
	}
	/// <summary>
	/// The value in mManagerID picks which handler Update runs each frame; Main is also the only
	/// mode where menu buttons and idle rolls are accepted.
	/// </summary>
	public enum eMainManagerID
	{
		/* eMainManagerID
	0 = ノーマル
	1 = ストーリー
	2 = 進化演出起動
	3 = 終端進化演出起動
	4 = 探索演出
	5 = パラメータアップ
	6 = フィーバー
	7 = ツイートシェア
	8 = お悩み
	9 = 会話
	10 = レビューキャンペーン
	11 = 画面リセット
	12 = チュートリアル
	13 = 会計確認
	*/
		Main = 0,
		Story,
		LvUp,
		EndLvUp,
		Search,
		ParamUp,
		Fever,
		SNS,
		Question,
		Conversation,
		Review,
		DeleteFlld,
		Tutorial,
		Accounting,
	}
	/// <summary>
	/// StoryLoop's steps; InputBood has no branch there and waits for OnMessageBoardClick.
	/// </summary>
	public enum eStoryID
	{
		/****** eSTOEID
		0 = スタート
		1 = 魚を動かす
		2 = 待ち時間
		3 = 入力待ち　
		*/
		Start = 0,
		ToMove,
		InputWait,
		InputBood,
	}
	/// <summary>
	/// Steps of LvUpLoop stored in mLvUpIndex; InputWait has no branch and waits for
	/// OnMessageBoardClick to load mLvUpNextIndex.
	/// </summary>
	public enum eLvUpID
	{
		/*
		0 = タップで次ページに移動する処理
		1 = 魚を移動する処理
		2 = 魚の移動待ち
		3 = 魚を後ろに回す
		4 = 魚を後ろに回しエフェクト待ち
		5 = レベルアップ開催（サイズ変更・ループ表示開始・色決定・演出の起動）
		6 = ループ表示が終る
		7 = フェードアウト開始
		8 = フェードアウトパネル表示
		9 = フェードアウト終了
		10 = ポイント獲得モーダル出現
		11 = ポイント獲得モーダル入力
		12 = ポイント獲得モーダル終了
		13 = ツイート・シェア
		*/
		Start = 0,
		InputWait,
		CharMove,
		CharMoveWait,
		CharBackWork,
		CharBackWait,
		LvUpEfectWork,
		LvUpEfectWait,
		FadeInWork,
		FadeInWait,
		PointGetOpen,
		PointGetInput,
		PointGetCloase,
		SNSWork,
		LvUpEnd,
	}
	/// <summary>
	/// Steps of EndLvUpLoop; they share mLvUpIndex with eLvUpID, so the same number means a
	/// different step depending on the active mode.
	/// </summary>
	public enum eEndLvUpID
	{
		Start = 0,
		CharBackWork,
		CharBackWait,
		LvUpEfectWork,
		LvUpEfectWait,
		ModalWork,
		ModalWait,
		ModalEndWork,
		ModalEndWait,
		InputWait,
		CharMove,
		CharMoveWait,
		EndMesseag,
		EndCharMoveWait,
		EndCharMoveWait2,
		GetPointOpen,
		GetPointInput,
		GetPointClose,
		
	}
	
	/// <summary>
	/// None (-1) means no search is active; the click handlers compare against these steps before
	/// accepting input.
	/// </summary>
	public enum eSearchID
	{
		None = -1,
		Start = 0,
		OpenWait,
		EndWait,
		InputWait,
		OpenSeleWait,
		OpenSeleNotWait,
		InputSeleWait,
		InputSeleNotWait,
		EndSeleWait,
		EndSeleNotWait,
		PlayDouga,
		Kakinnsyori,
		ToErorrMesOpen,
		ToErorrMesInput,
		ToErorrMesCloss,
		ErrOpenModal,
		ErrModalInput,
		ErrCloarModal,
		
	}
	/// <summary>
	/// None (-1) is the entry step of ParamUpLoop; Start takes a new target size and Start2 resumes
	/// without one.
	/// </summary>
	public enum eParamUpID
	{
		None = -1,
		GetPointOpen = 0,
		GetPointInput,
		GetPointClose,
		MoveOpen,
		MoveInput,
		MoveClose,
		ParamDouga,
		Start,
		Start2,
		ParamUpEfect,
		ParamUpEfectEnd,
		ParamUpEndOpen,
		ParamUpEndInput,
		ParamUpEndClose,
		ErrOpenModal,
		ErrModalInput,
		ErrCloarModal,
		
	}
	/// <summary>
	/// None starts the fever intro; End begins the wrap-up that decides whether fever growth is
	/// applied.
	/// </summary>
	public enum eFeverID
	{
		None = 0,
		Start,
		End,
		OpenModal,
		ModalInput,
		CloarModal,
		CloarModal2,
		PlayDouga,
		ErrOpenModal,
		ErrModalInput,
		ErrCloarModal,
	}
	/// <summary>
	/// Steps of QuestionLoop; BoodMain and BoodRezaMain have no branch there and move on through
	/// OnMessageBoardClick.
	/// </summary>
	public enum eQuestion
	{
		None = 0,
		YesNoInpput,
		BoodMain,
		OpenModal,
		WaitModal,
		InputModal,
		CloseModal1,
		CloseModal2,
		BoodRezaMain,
		ToErorrMesOpen,
		ToErorrMesInput,
		ToErorrMesCloss,
	}
	/// <summary>
	/// None shows a talk already chosen; ToButon picks one and spends a charge; BoodMain waits for
	/// board taps.
	/// </summary>
	public enum eConversation
	{
		None = 0,
		ToButon,
		BoodMain,
		
	}
	/// <summary>
	/// Steps of DeleteFlldLoop; OnClick_reset sets OpenModal before each reset.
	/// </summary>
	public enum eDeleteFlld
	{
		OpenModal = 0,
		WaitModal,
		InputModal,
		CloseModal,
		
	}
	
}
