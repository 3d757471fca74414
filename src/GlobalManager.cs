/*
 * Handles app-wide startup. Awake keeps the first instance alive across scene loads at 30 frames
 * per second and destroys duplicates along with their GameObject, so getinitFlag returns 1 only on
 * the survivor. InitData loads resident resources, creates the shared parameters, loads or creates
 * the player, food and phrase save data, applies the sound setting and sets up purchases with
 * product IDs from the accounting table. SetEndModal shows the exit modal.
 */
using UnityEngine;
using System;
/*
全体を管理するクラス
*/
public class GlobalManager : SingletonMonoBehaviour<GlobalManager> 
{
	const string BURODAKCT_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	//初期化フラグ
	int initFlag;
	
	public GameObject mAppEndModal;
	public AppEndModal mAppEndModalMain;

	//エンドボタンを推したかどうか
	public bool inputBack;

	void Awake () 
	{
		initFlag = 0;
		if( this != SingletonMonoBehaviour<GlobalManager>.Instance ) 
		{
			Destroy ( gameObject );
			Destroy ( this );
			return;
		}
		Application.targetFrameRate = 30;
		DontDestroyOnLoad( gameObject );
		initFlag = 1;
	}

	public void InitData()
	{
		//初期化フラグを立てる
		SingletonMonoBehaviour<GameManager>.Instance.SetInit( true );
	
		//ローカルに保存してあるリソースをロードする
		SingletonMonoBehaviour<GlobalResource>.Instance.LoadResidentData();
		//グローバルパラメータ初期化
		SingletonMonoBehaviour<GlobalParameter>.Instance.Init();
		
		//保存したデータをロードする 失敗したら初期化する
		if( !SingletonMonoBehaviour<GlobalParameter>.Instance.Player.LoadSaveData() ) 
		{
			//日時を読み込む
			DateTime d = DateTime.Now;
			//プレイヤーの情報を初期化する
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.InitData();
			// New IDs are "an-" followed by 14 digits: four for the year, then two each for month,
			// day, hour, minute and second.
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mUserID = "an-"
				+d.Year.ToString("0000")
					+d.Month.ToString("00")
						+d.Day.ToString("00")
							+d.Hour.ToString("00")	
								+d.Minute.ToString("00")
									+d.Second.ToString("00");
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.InitSaveSaveData();
		}

		if( !SingletonMonoBehaviour<GlobalParameter>.Instance.Player.LoadSaveFoodData() ) 
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.Player.InitDataFood();
		}
		
		// Sized by chatbot_property_num before loading; a saved file then replaces the whole
		// object, and otherwise defaults fill it.
		SingletonMonoBehaviour<GlobalParameter>.Instance._SaveData.InitSaveData( SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.chatbot_property_num );
			
		//ファイルを読み込む
		if( SingletonMonoBehaviour<GlobalParameter>.Instance.saveload.getInFile() ){
			//読み込む
			SingletonMonoBehaviour<GlobalParameter>.Instance._SaveData = SingletonMonoBehaviour<GlobalParameter>.Instance.saveload.load();
		}else{
			MakeInitFiale();	
		}
		
		
		if( SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mSoundFlag == 1 )
		{
			SingletonMonoBehaviour<SoundManager>.Instance.SetPlaySoundFlag( true );
		}
		else
		{
			SingletonMonoBehaviour<SoundManager>.Instance.SetPlaySoundFlag( false );
		}

		//課金データの更新
		SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID = new string[ SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam.Length ];
		// Replaces the array made by Init with one androidTapID per accounting entry, in table
		// order.
		for( int k = 0; k < SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam.Length; k++ )
		{
			SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID[k] = SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[k].androidTapID;
		}
		
		SingletonMonoBehaviour<AppStoreManager>.Instance.Initialization( BURODAKCT_KEY, SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID );
		
		SingletonMonoBehaviour<FiveManager>.Instance.Init();
	}
	
	public void MakeInitFiale()
	{	
		// Each attribute has 20 phrase slots seeded from Defaultvoice entry a*20+b, so attribute 2
		// slot 5 reads entry 45; own and others' lists get the same defaults before saving.
		for(int a = 0; a < SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.chatbot_property_num; a++){
			for(int b = 0; b < 20; b++){
				SingletonMonoBehaviour<GlobalParameter>.Instance._SaveData.mydaga[a].mes[b] = SingletonMonoBehaviour<GlobalResource>.Instance.Defaultvoice[a*20+b].voice;
				SingletonMonoBehaviour<GlobalParameter>.Instance._SaveData.othersdaga[a].mes[b] = SingletonMonoBehaviour<GlobalResource>.Instance.Defaultvoice[a*20+b].voice;
			}
		}
		SingletonMonoBehaviour<GlobalParameter>.Instance.saveload.save( SingletonMonoBehaviour<GlobalParameter>.Instance._SaveData );
	}
	
	//モーダルを呼び出す関数
	public void SetEndModal()
	{
		mAppEndModal.SetActive( true );
		// Init runs only when the modal reports it is not already working.
		if( mAppEndModalMain.getWork() == false )
		{
			mAppEndModalMain.Init();
		}
	}
	
	
	
	public int getinitFlag(){ return initFlag; }
 
}
