/*
 * Holds the player's save state in two objects, _saveData and _saveFoodData, which LitJson stores
 * as JSON strings in PlayerPrefs under SaveName and SaveFoodName. The public properties forward
 * directly to those objects' fields. So mSaveData, or mSaveFoodData for mFoodBufFlags, must first
 * be created by InitData or InitDataFood, or filled by LoadSaveData or LoadSaveFoodData. Several
 * methods read SakanaParam and MarineArea rows from GlobalResource by array position, so those
 * tables must be loaded first. The remaining methods manage the two point balances, the
 * mFishZukanData counters, per-area distress values and the comma-separated question-id lists.
 */
using UnityEngine;

using LitJson;


//--------------------------------------------------------------------------------
///プレーヤーセーブデータ用テーブル
//--------------------------------------------------------------------------------
public class PlayerSaveData
{	

	/// <summary>
	/// These are the PlayerPrefs keys for the two JSON blobs; renaming either means existing saves
	/// are no longer found.
	/// </summary>
	public const string SaveName="uonoedata";
	public const string SaveFoodName="Fooddata";

	public Vector3		mVPos;			//Vector3用の情報

	public _saveData mSaveData;
	public _saveFoodData mSaveFoodData;

	/// <summary>
	/// Each property reads or writes the matching field of mSaveData, so using one before mSaveData
	/// exists throws a NullReferenceException.
	/// </summary>
	public int			mDaveDataFlag{ get{ return mSaveData._mDaveDataFlag;} set{mSaveData._mDaveDataFlag = value;} }
	public int			mFishID{ get{ return mSaveData._mFishID;} set{mSaveData._mFishID = value;} }
	public int			mFishIDOld{ get{ return mSaveData._mFishIDOld;} set{mSaveData._mFishIDOld = value;} }
	public int			mFishRunkID{ get{ return mSaveData._mFishRunkID;} set{mSaveData._mFishRunkID = value;} }
	public int			mFishSedai{ get{ return mSaveData._mFishSedai;} set{mSaveData._mFishSedai = value;} }
	public int			mFishSize{ get{ return mSaveData._mFishSize;} set{mSaveData._mFishSize = value;} }
	public int			mFishMarineAreaData{ get{ return mSaveData._mFishMarineAreaData;} set{mSaveData._mFishMarineAreaData = value;} }
	public int			mFishFoodRedData{ get{ return mSaveData._mFishFoodRedData;} set{mSaveData._mFishFoodRedData = value;} }
	public int			mFishFoodBlueData{ get{ return mSaveData._mFishFoodBlueData;} set{mSaveData._mFishFoodBlueData = value;} }
	public int			mFishUonoePoint{ get{ return mSaveData._mFishUonoePoint;} set{mSaveData._mFishUonoePoint = value;} }
	public int			mFishUonoePointKakin{ get{ return mSaveData._mFishUonoePointKakin;} set{mSaveData._mFishUonoePointKakin = value;} }
	public int			mSliderMax{ get{ return mSaveData._mSliderMax;} set{mSaveData._mSliderMax = value;} }
	public int			mFishFoodRed{ get{ return mSaveData._mFishFoodRed;} set{mSaveData._mFishFoodRed = value;} }
	public int			mFishFoodBlue{ get{ return mSaveData._mFishFoodBlue;} set{mSaveData._mFishFoodBlue = value;} }
	public int			mCongratulations{ get{ return mSaveData._mCongratulations;} set{mSaveData._mCongratulations = value;} }
	public int			mEvolutionType{ get{ return mSaveData._mEvolutionType;} set{mSaveData._mEvolutionType = value;} }
	public int			mPointHUyo{ get{ return mSaveData._mPointHUyo;} set{mSaveData._mPointHUyo = value;} }
	public int			mSoundFlag{ get{ return mSaveData._mSoundFlag;} set{mSaveData._mSoundFlag = value;} }
	public int			mpushFlag{ get{ return mSaveData._mpushFlag;} set{mSaveData._mpushFlag = value;} }
	public int			mToStory{ get{ return mSaveData._toStory;} set{mSaveData._toStory = value;} }
	public int			mtoReviewCount{ get{ return mSaveData._toReviewCount;} set{mSaveData._toReviewCount = value;} }
	public int			mtoKakinFkag{ get{ return mSaveData._toKakinFkag;} set{mSaveData._toKakinFkag = value;} }
	public int			mExplorationFlag{ get{ return mSaveData._ExplorationFlag;} set{mSaveData._ExplorationFlag = value;} }
	
	public string		mUserID{ get{ return mSaveData._mUserID;} set{mSaveData._mUserID = value;} }
	public string		mQuestionList{ get{ return mSaveData._mQuestionList;} set{mSaveData._mQuestionList = value;} }
	public string		mQuestionEvList{ get{ return mSaveData._mQuestionEvList;} set{mSaveData._mQuestionEvList = value;} }


	public int[]		mFishMarineAreaSuccessData{ get{ return mSaveData._mFishMarineAreaSuccessData;} set{mSaveData._mFishMarineAreaSuccessData = value;} }
	public int[]		mFishZukanData{ get{ return mSaveData._mFishZukanData;} set{mSaveData._mFishZukanData = value;} }
	public int[]		mTutorialFlags{ get{ return mSaveData._mTutorialFlags;} set{mSaveData._mTutorialFlags = value;} }
	/// <summary>
	/// This one forwards to mSaveFoodData instead, which is saved under its own key.
	/// </summary>
	public int[]		mFoodBufFlags{ get{ return mSaveFoodData._mFoodBufFlags;} set{mSaveFoodData._mFoodBufFlags = value;} }
	
	public class _saveData
	{
		public string		_mUserID;

		public int			_mDaveDataFlag;
		public int			_mFishID;
		public int			_mFishIDOld;
		public int			_mFishRunkID;
		public int			_mFishSedai;
		public int			_mFishSize;
		public int			_mFishMarineAreaData;
		public int			_mFishFoodRedData;
		public int			_mFishFoodBlueData;
		public int			_mFishUonoePoint;
		public int			_mFishUonoePointKakin;
		public int			_mSliderMax;
		public int			_mFishFoodRed;
		public int			_mFishFoodBlue;
		public int			_mCongratulations;
		public int			_mEvolutionType;
		public int			_mPointHUyo;
		public int			_mSoundFlag;
		public int			_mpushFlag;
		public int			_toStory;
		public int			_toReviewCount;
		public int			_toKakinFkag;
		public int			_ExplorationFlag;

		public string		_mQuestionList;
		public string		_mQuestionEvList;

		
		public int[]			_mFishMarineAreaSuccessData;
		public int[]			_mFishZukanData;
		public int[]			_mTutorialFlags;
		
		/// <summary>
		/// Leaves every field at its default; Init supplies the starting values for new data.
		/// </summary>
		public _saveData()
		{
		}

		public void Init()
		{
			_mDaveDataFlag=0;
			_mFishID=0;
			_mFishIDOld=0;
			_mFishRunkID=0;
			_mFishSedai=0;
			_mFishSize=0;
			_mFishMarineAreaData=0;
			_mFishFoodRedData=0;
			_mFishFoodBlueData=0;
			_mFishUonoePoint=0;
			_mFishUonoePointKakin=0;
			_mSliderMax=0;
			_mFishFoodRed=0;
			_mFishFoodBlue=0;
			_mCongratulations=0;
			_mEvolutionType=0;
			_mPointHUyo=0;
			_mSoundFlag=0;
			_mpushFlag=0;
			_toStory=0;
			_toReviewCount=0;
			_toKakinFkag=0;
			// _ExplorationFlag is the only scalar that starts at -1 rather than 0.
			_ExplorationFlag=-1;
			
			_mQuestionList=string.Empty;
			_mQuestionEvList=string.Empty;
			_mUserID=string.Empty;
			
			
			
			// These lengths fix a new save at 9 area success counters, 22 mFishZukanData entries
			// and 10 tutorial flags. Loaded saves keep whatever lengths their JSON had.
			_mFishMarineAreaSuccessData=new int[9];
			_mFishZukanData=new int[22];
			_mTutorialFlags=new int[10];
			
			for(int i = 0;i < 9;i++)
			{
				_mFishMarineAreaSuccessData[i]=0;	
			}
			for(int i = 0;i < 22;i++)
			{
				_mFishZukanData[i]=0;	
			}
			for(int i = 0;i < 10;i++)
			{
				_mTutorialFlags[i]=0;	
			}
		}

	}
	public class _saveFoodData
	{
		public int[]			_mFoodBufFlags;
		public _saveFoodData()
		{
		}
		
		public void Init()
		{
			
			// There are 30 food slots, all starting at -1.
			_mFoodBufFlags=new int[30];
			for(int i = 0;i < 30;i++)
			{
				_mFoodBufFlags[i]=-1;	
			}

			
		}
		
	}


	public void InitData()
	{
		// Starts from Init's zeroed record and then overrides the starting values below.
		mSaveData = new _saveData();
		mSaveData.Init ();		
		
		mFishIDOld = 0;
		mFishRunkID = 1;
		mFishSize  = 10;
		// Reads SakanaParam at array position mFishID (0 here), so GlobalResource must be loaded
		// first. For example, evolutionnum 5 with size 10 gives 5 - 10/10 = 4.
		mSliderMax = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].evolutionnum - mFishSize/10;
		mFishSedai = 1;
		
		// Entry 0 starts at 1, so GetZukanNew(0) is false from the beginning.
		mFishZukanData[0]  = 1;
		
		mFishFoodRedData = 1;
		mFishFoodBlueData = 1;
		
		mSoundFlag = 1;
		mpushFlag = 1;
		
	}
	
	
	public void InitDataFood()
	{
		mSaveFoodData = new _saveFoodData();
		mSaveFoodData.Init ();		

	}
	
	
	
	
	/// <summary>
	/// Resets the current fish to id 0 at size 10 for a new generation and keeps the points, the
	/// mFishZukanData counters and the area data.
	/// </summary>
	public void InitFish()
	{
		mFishIDOld = 0;
		mFishID = 0;
		mFishRunkID = 1;
		mFishSize  = 10;
		mSliderMax = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].evolutionnum - mFishSize/10;
		
		mToStory = 1;
		mFishFoodRed = 0;
		mFishFoodBlue = 0;
		mEvolutionType = 0;
		
		mFishSedai++;
		// For example, 98 becomes 99, while 99 would become 100 and is pulled back to 99.
		if(mFishSedai >= 99)mFishSedai = 99;
		
	}
	
	public bool LoadSaveData()
	{
		string loadJSON=string.Empty;
		// A missing key yields the empty string. If ToObject throws, the catch logs it and
		// mSaveData keeps its previous value. The method returns true only when ToObject produced
		// a non-null object.
		loadJSON = PlayerPrefs.GetString(SaveName, loadJSON);

		try
		{
			mSaveData = JsonMapper.ToObject<_saveData>(loadJSON);
			if (mSaveData!=null)
			{
				return (true);
			}
		}
		catch
		{
			Debug.LogError ("[セーブデータ]ステージデータのパースに失敗 key: uonoedata");
		}
		return (false);	
	}
	
	public void SaveAllSaveData()
	{
		// The flag is set before serialising so the saved JSON holds 1; InitSaveSaveData writes
		// the record without touching the flag.
		mDaveDataFlag = 1;
		string saveJSON = JsonMapper.ToJson(mSaveData);
		// SetString only stages the value; Unity writes PlayerPrefs to disk on PlayerPrefs.Save or
		// on a normal quit.
		PlayerPrefs.SetString(SaveName, saveJSON);
		
		
	}
	
	public void InitSaveSaveData()
	{	
		string saveJSON = JsonMapper.ToJson(mSaveData);
		PlayerPrefs.SetString(SaveName, saveJSON);
		
		
	}
	
	public void SaveFoodData()
	{
		string saveJSON = JsonMapper.ToJson(mSaveFoodData);
		PlayerPrefs.SetString(SaveFoodName, saveJSON);
	}
	
	public bool LoadSaveFoodData()
	{
		string loadJSON=string.Empty;
		loadJSON = PlayerPrefs.GetString(SaveFoodName, loadJSON);
		
		try
		{
			// Follows the same pattern as LoadSaveData, applied to the food record and its key.
			mSaveFoodData = JsonMapper.ToObject<_saveFoodData>(loadJSON);
			if (mSaveFoodData!=null)
			{
				return (true);
			}
		}
		catch
		{
			Debug.LogError ("[セーブデータ]ステージデータのパースに失敗 key: Fooddata");
		}
		return (false);	
	}

	
	public int DistressNum(int no)
	{
		int num=0;
		
		// Once an area's success count reaches distresscount, distressmax is returned directly.
		// Otherwise the result is distress plus distressnum per success, capped at distressmax.
		// For example, distress 10, distressnum 5, count 2 and max 30 give 20. no indexes both
		// arrays by position.
		if(mFishMarineAreaSuccessData[no] >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distresscount)
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax;			
		}
		
		num = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distress + (mFishMarineAreaSuccessData[no]*SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressnum);
		if(num >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax)
		{
			num=SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax;		
		}
		
		return num;
	}
	
	public bool DistressMax(int no)
	{
		if(mFishMarineAreaSuccessData[no] >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distresscount)return true;			
		return false;
	}
	
	
	public int DistressNumNext(int no)
	{
		int num=0;
	
	
		// Uses the same formula for one more success; with the numbers above, next 3 gives 25.
		int next = (mFishMarineAreaSuccessData[no] +1);
		
		if(next >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distresscount)
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax;			
		}
		
		
		num = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distress + (next*SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressnum);
		if(num >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax)
		{
			num=SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].distressmax;		
		}
		
		return num;
	}
	




	
	public bool GetZukanNew(int ID)
	{
		if(mFishZukanData[ID] >= 1)return false;
		return true;
	}
	
	public void SetZukan(int ID,int num)
	{
		// Keeps the larger value, so an entry never decreases. For example, a stored 2 stays 2
		// with num 1 and becomes 3 with num 3.
		if(num >= mFishZukanData[ID])
		{
			mFishZukanData[ID] = num;	
		}
	}
	
	
	
	
	public int GetsetPosX()
	{
		// mEvolutionType 0 picks the base fields and any other value picks the B fields;
		// GetsetPosY and GetSakanaSize make the same choice.
		if(mEvolutionType == 0)
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].setPosX;		
		}
		return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].setPosBX;
	}
	
	public int GetsetPosY()
	{
		if(mEvolutionType == 0)
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].setPosY;		
		}
		return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[mFishID].setPosBY;
	}


	public int GetSakanaSize()
	{
		if(mEvolutionType == 0)
		{
			// The fish id here comes from GlobalParameter's Player, not from this object's
			// mFishID.
			return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].sakanaSaize;		
		}
		return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].sakanaSaizeB;
	}
	
	//----------------------------------
	// ウノエポント計算
	//----------------------------------

	public int GetUonoePoint()
	{
		// The spendable total is the sum of both balances.
		return mFishUonoePoint + mFishUonoePointKakin;
	}
	
	public void AddPoint(int num,bool bl)
	{
		
		if(bl)
		{
			mFishUonoePoint += num;		
			
		}
		else
		{
			mFishUonoePointKakin += num;		
		}
		
	}
	
	public void PullPoint(int num)
	{
		mFishUonoePoint -= num;
		// Spending draws on mFishUonoePoint first and moves any shortfall onto
		// mFishUonoePointKakin. For example, balances 30 and 100 with num 50 leave -20, so Kakin
		// becomes 80 and the normal balance 0.
		if(mFishUonoePoint <= 0)
		{
			mFishUonoePointKakin += mFishUonoePoint;
			mFishUonoePoint = 0;
		}
		
		
	}

	public void AddQuestionList(string qid)
	{
		// qid is appended as is, and isQuestionList splits on commas, so the caller supplies the
		// separator: "12," then "15," gives "12,15,".
		mQuestionList = mQuestionList + qid;
	                                  
	}
	
	/// <summary>
	/// Returns true when id is absent, which is how GetQuestion keeps questions not yet asked; an
	/// empty list excludes nothing.
	/// </summary>
	public bool isQuestionList(int id)
	{
		if(mQuestionList == string.Empty)
		{
			return true;
		}
		else
		{
			string [] cols = mQuestionList.Split(','); 
			if(cols == null)
			{
				return true;
			}
			else
			{
				for(int i=0;i < cols.Length;i++)
				{
					// Empty pieces, such as the one after a trailing comma, are skipped; any other
					// non-numeric piece makes int.Parse throw out of this method.
					if(cols[i] != string.Empty)
					{
						int Value = int.Parse(cols[i]);
						if(Value == id)
						{
							return false;
						}
					}
				}
			}
		}
		return true;
	}
	
	
	public void AddQuestionEvList(string qid)
	{
		mQuestionEvList = mQuestionEvList + qid;
		
	}
	
	/// <summary>
	/// Uses the same scheme as isQuestionList, applied to mQuestionEvList.
	/// </summary>
	public bool isQuestionEvList(int id)
	{
		if(mQuestionEvList == string.Empty)
		{
			return true;
		}
		else
		{
			string [] cols = mQuestionEvList.Split(','); 
			if(cols == null)
			{
				return true;
			}
			else
			{
				for(int i=0;i < cols.Length;i++)
				{
					if(cols[i] != string.Empty)
					{
						int Value = int.Parse(cols[i]);
						if(Value == id)
						{
							return false;
						}
					}
				}
			}
		}
		return true;
	}

	
}
