/*
 * Holds state shared across scenes: the player save data, the phrase save data with its
 * SaveSystem, and selection and search values exposed as properties. Init creates fresh objects
 * and reads the last daily-reset time from PlayerPrefs, and Hizukekoeta clears daily values when
 * the day has changed. GetMessage fills a message's tag from stamina, fish or generation data.
 * Phrases typed by the player or received from others are kept per attribute in 20-slot rings and
 * saved, and GetTalkData returns a random one.
 */
using UnityEngine;
using System;
/*
シーン間受け答え汎用クラス
*/
public class GlobalParameter : SingletonMonoBehaviour<GlobalParameter> 
{
	/*
	プレイヤー情報セーブデータ
	*/
	private PlayerSaveData mPlayer;
	
	/*データ汎用用変数変数*/
	private int mSelectMarineArea;			//選択している浜辺
	
	/*どういう検索結果を得たかな*/
	private int mSearchResult;				//検索結果情報		
	
	/*検索情報をGPに入れてるかどうか*/
	private bool	mSearchResultFlag;
	
	/*プレイヤーの初期化情報を行います。*/
	private	bool mPlayerInitPos;			
	
	/*世代情報*///A.B.Zみたいなやつ
	//AB匹目
	private int		mFiberNumber;			

	//何人目か
	private int		mConversationNumber;
	
	//会話の語尾変更とか
	private int		mWordNumber;
	
	
	//セーブデータ
	private SaveData				mSaveData;
	private SaveSystem				mSaveSystem;			
	
	//最終起動日時
	private DateTime 			LoadTimer;	

	public FoodObj[] mFoodObj = new FoodObj[30];

	//認証データ
	bool mAuthentication;		
		
	//課金ID
	public string[]			_mPrtID;

	//食い物情報取得
	bool mFoodInitFlag;
	

	void Awake () 
	{
		if( this != SingletonMonoBehaviour<GlobalParameter>.Instance ) 
		{
			Destroy(this);
			return;
		}
	}

	/*
	初期化
	*/
	public void Init()
	{
		//プレイヤーデータ
		mPlayer 			= new PlayerSaveData ();
		//浜辺情報初期化
		mSelectMarineArea = 0;

		//検索結果初期化
		mSearchResult = 0;
		
		//検索結果情報フラグ
	    mSearchResultFlag = false; 
		
		//プレイヤーの初期化情報を行います。
		mPlayerInitPos = false;
		//セーブデータ
		mSaveData		= new SaveData ();
		mSaveSystem		= new SaveSystem ();


		//A.B.Zみたいなやつ
		mFiberNumber = 0;
		mConversationNumber = 0;
		mWordNumber = 0;
		
		//最終起動日時
		string bebetubi = PlayerPrefs.GetString("Timerlasttime",DateTime.Now.ToString());
		// A missing key defaults to now, so the first Hizukekoeta after a fresh install finds no
		// day change.
		LoadTimer = DateTime.Parse(bebetubi);	
		
		mAuthentication = false;
		// GlobalManager.InitData later replaces this with one entry per accounting row.
		_mPrtID = new string[7];
		
		mFoodInitFlag = false;

	}

	//セーブ情報
	public SaveSystem saveload{
		get { return mSaveSystem; }
		set	{ mSaveSystem = value; }
	}

	//セーブクラス
	public SaveData _SaveData{
		get { return mSaveData; }
		set	{ mSaveData = value; }
	}

	//プレイヤーの保存データ
	public PlayerSaveData Player{
		get { return mPlayer; }
		set	{ mPlayer = value; }
	}

	/*浜辺情報*/
	public int SelectMarineArea{
		get { return mSelectMarineArea; }
		set	{ mSelectMarineArea = value; }
	}

	/*検索結果情報*/
	public int SearchResult{
		get { return mSearchResult; }
		set	{ mSearchResult = value; }
	}

	/*検索結果情報フラグ*/
	public bool SearchResultFlag{
		get { return mSearchResultFlag; }
		set	{ mSearchResultFlag = value; }
	}
	
	public int FiberNumber{
		get { return mFiberNumber; }
		set { mFiberNumber = value; }
	}
	
	public int ConversationNumber{
		get { return mConversationNumber; }
		set { mConversationNumber = value; }
	}
	
	public int WordNumber{
		get { return mWordNumber; }
		set { mWordNumber = value; }
	}

	//プレイヤーの初期化情報を行います。
	public bool PlayerInitPos{
		get { return mPlayerInitPos; }
		set { mPlayerInitPos = value; }
	}

	/// <summary>
	/// Read-only access to the 30-element mFoodObj array.
	/// </summary>
	public FoodObj[] FoodObjData {
		get { return mFoodObj; }
	}
	
	/*認証*/
	public bool Authentication{
		get { return mAuthentication; }
		set { mAuthentication = value; }
	}

	/// <summary>
	/// Alias of the public field _mPrtID.
	/// </summary>
	public string[]	 mPrtID
	{
		get { return _mPrtID; }
		set { _mPrtID = value; }
	}

	//食い物情報取得
	public bool FoodInitFlag{
		get { return mFoodInitFlag; }
		set { mFoodInitFlag = value; }
	}
	
	/*
	戻ってきた時に日付が変わっていたら日ごとの情報をリセットする
	*/
	public void Hizukekoeta(){
		
		// When the day has changed, the daily question list and the points are cleared and
		// saved. The current time is then always stored as the new reference.
		DateTime bebefore = DateTime.Now;		
		
		// Components are compared one by one, so a later month triggers the reset even when its
		// day number is smaller.
		if((LoadTimer.Year < bebefore.Year)
			||(LoadTimer.Month < bebefore.Month)
				||(LoadTimer.Day < bebefore.Day)
		){
			mPlayer.mQuestionList = string.Empty;
			mPlayer.mPointHUyo = 0;
			mPlayer.InitSaveSaveData();
		}
		
		
		//保存
		LoadTimer = DateTime.Now;
		// Written with ToString and read back with DateTime.Parse in Init, so both sides use the
		// current culture's format.
		PlayerPrefs.SetString("Timerlasttime",LoadTimer.ToString());
	}
	
	/*
	メッセージを取得するぜ（タグ付きのメッセージを取って来れるよ☆）
	*/	
	public string GetMessage( int no )
	{
		string retStr = string.Empty;
		//リソースからメッセージを取得
		Resource.MessageTable param = SingletonMonoBehaviour<GlobalResource>.Instance.GetMessage( no );
 		// An unknown message number yields an empty string.
 		if( param == null )
		{
			return string.Empty;
		}
		
		//メッセージタグ以外だったら
		if( param.tagFlug == 0 )
		{
			return param.text;
		}
		
		//検査をパスしたらちゃんと変える
		retStr = param.text;
		// Only the one tag named in param.tag is replaced: with tag "<fish>" and mFishID 3, every
		// "<fish>" becomes SakanaParam[3].name, and any other placeholder stays as written.
		switch( param.tag )
		{
			case "<explorenum>":
					retStr = retStr.Replace( "<explorenum>", string.Empty + SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue );
					break;
			case "<fish>":
					retStr = retStr.Replace( "<fish>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ mPlayer.mFishID ].name );
					break;
			case "<generation>":
					retStr = retStr.Replace( "<generation>", string.Empty + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSedai );
					break;
		}
		
		//以下チェックは行わない
		
		return retStr;
	}
	
	/*
	IDで変換できるメッセージを取得するぜ（タグ付きのメッセージを取って来れるよ☆）
	*/	
	public string GetMessage( int no, int selectno )
	{
		string retStr = string.Empty;
		
		
		//リソースからメッセージを取得
		Resource.MessageTable param = SingletonMonoBehaviour<GlobalResource>.Instance.GetMessage( no );
 		if( param == null )
		{
			return string.Empty;
		}
		
		//メッセージタグ以外だったら
		if( param.tagFlug == 0 )
		{
			return param.text;
		}
		
		//検査をパスしたらちゃんと変える
		retStr = param.text;
		switch( param.tag )
		{
			case "<explorenum>":
					retStr = retStr.Replace( "<explorenum>", string.Empty + SingletonMonoBehaviour<StaminaTime>.Instance.nowStaminaValue );
					break;
			//魚プレゼント
			case "<fish>":
					// A selectno of -1 falls back to the player's own fish; any other value
					// indexes SakanaParam directly.
					if( selectno != -1)
					{
						retStr = retStr.Replace( "<fish>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ selectno ].name );
					}
					else
					{
						retStr = retStr.Replace( "<fish>", SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[ mPlayer.mFishID ].name );
					}
					break;
			//世代
			case "<generation>":
					retStr = retStr.Replace( "<generation>", string.Empty + SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishSedai );
					break;
		}
		
		//以下チェックは行わない
		
		return retStr;
	}
	
	/*
	入力された言葉を保存する
	*/
	public void	SaveInputData( string  mes, Resource.ChatbotQuestion  data )
	{
		//メイン属性に保存
		if( data.attributeID1 != -1 )
		{
			// Index is the next slot to write and wraps at 20: with Index 19 the phrase goes to
			// slot 19 and Index becomes 0, so the 21st phrase overwrites the oldest.
			int index = mSaveData.mydaga[ data.attributeID1 ].Index;
			mSaveData.mydaga[ data.attributeID1 ].mes[ index ] = mes ;
			mSaveData.mydaga[ data.attributeID1 ].Index ++;
			mSaveData.mydaga[ data.attributeID1 ].Index	%=	20;
		}
		
		// A value of -1 means no attribute; when both are set, the same phrase lands in two rings,
		// and every call writes the save file.
		if( data.attributeID2 != -1 )
		{
			int index2 = mSaveData.mydaga[ data.attributeID2 ].Index;
			mSaveData.mydaga[ data.attributeID2 ].mes[ index2 ] = mes;
			mSaveData.mydaga[ data.attributeID2 ].Index ++;
			mSaveData.mydaga[ data.attributeID2 ].Index	%=	20;
		}
		
		mSaveSystem.save( mSaveData );
	}
	
	/*
	他の人の言葉を保存する
	*/
	public void	SaveNetData( Resource.ChatWord[] word )
	{
		// A null array returns without saving.
		if( word == null )
		{
			return;
		}
		
		for( int i = 0; i < word.Length; i++ )
		{
			if( word[i] == null )
			{
				continue;
			}
			// Entries with attr 200 or 201 are never stored, nor are null entries or attributes
			// outside othersdaga; the file is saved once after the loop even if nothing was added.
			if( word[i].attr != 200 && word[i].attr != 201 )
			{
				if( word[i].attr < 0 || word[i].attr >= mSaveData.othersdaga.Length )
				{
					continue;
				}
				int index = mSaveData.othersdaga[ word[i].attr ].Index;
				mSaveData.othersdaga[ word[i].attr ].mes[ index ] = word[i].word ;
				mSaveData.othersdaga[ word[i].attr ].Index ++;
				mSaveData.othersdaga[ word[i].attr ].Index	%=	20;
			}
		}
		mSaveSystem.save( mSaveData );
	}
	
	/*
	メッセージを返してくれる
	
	とりま返してくれるよ
	*/
	public string	GetTalkData( int ID, bool fromOthers  )
	{
		// The upper bound is exclusive, so this picks any of the 20 slots from 0 to 19. fromOthers false
		// reads own phrases and true reads other players'.
		int ram = UnityEngine.Random.Range( 0, 20 );
		Debug.Log( "ID " + ID + " rand " + ram  + " mSaveData.mydaga[ ID ] " + mSaveData.mydaga.Length);
		if(!fromOthers){
			// ID indexes the rings directly, so callers must pass a value from 0 up to the
			// attribute count minus one.
			return mSaveData.mydaga[ ID ].mes[ ram ] ;
		}
		else
		{
			return mSaveData.othersdaga[ ID ].mes[ ram ] ;
		}
	}
	
	void Start()
	{
		
	}
	void Update()
	{
	}
}
