/*
 * Loads master tables from JSON text assets under Resources/Parameter into a GlobalResourceData
 * held by a scene singleton, and serves lookups over them. LoadResidentData must run before any
 * getter, because every getter reads through mResourceData. Each table is built by
 * LoadTableResident, which parses the asset, quicksorts the rows by their integer id field through
 * reflection and logs duplicate ids. That sort lets GetMessage binary-search the message table.
 * The chatbot queries instead scan their tables twice, counting matches and then copying them into
 * an array of exactly that size.
 */
using UnityEngine;
using System.IO;
using System;
using System.Reflection;

/// <summary>
/// グローバルリソース
/// GlobalDataでは無いが、Specified.xlsのレコードデータを提供する為にここに定義
/// </summary>
public class GlobalResource : SingletonMonoBehaviour<GlobalResource>
{
	/// <summary>中身=テーブルデータ</summary>
	private GlobalResourceData mResourceData;




    //-----------------------------------------------
    // 初期化
    //-----------------------------------------------
    private void Awake()
    {
        // Destroy(this) removes only this duplicate component, not its GameObject, so the object
        // that Instance found keeps the tables.
        if (this != GlobalResource.Instance)
        {
            Destroy(this);
        }
    }
	
	/// <summary>
	/// リソースデータ読み込み
	/// </summary>
	public void LoadResidentData()
	{
		mResourceData = null;
		// A new container has every table null, which matters because LoadTableResident skips any
		// table that is already set.
		mResourceData = new GlobalResourceData();
		
		// Every table is keyed and sorted on "id". A table whose asset fails to load stays null,
		// and its getter then returns null or throws.
		LoadTableResident(ref mResourceData.MessageTable, "id", "m_game_message");
		LoadTableResident(ref mResourceData.SpecifiedValue, "id", "m_game_specified_value");
		LoadTableResident(ref mResourceData.SakanaParam, "id", "m_game_sakana_param");
		LoadTableResident(ref mResourceData.FoodParam, "id", "m_game_food_param");
		LoadTableResident(ref mResourceData.FoodPop, "id", "m_game_food_pop");
		LoadTableResident(ref mResourceData.MarineArea, "id", "m_game_ marinearea_param");

		LoadTableResident(ref mResourceData.ChatbotQuestion, "id", "m_game_chatbot_question");
		LoadTableResident(ref mResourceData.ChatbotTalk, "id", "m_game_chatbot_talk");
		LoadTableResident(ref mResourceData.NGword, "id", "m_game_chatbot_NGword");
		LoadTableResident(ref mResourceData.Defaultvoice, "id", "m_game_chatbot_defaultvoice");
		LoadTableResident(ref mResourceData.ChatbotAnswer, "id", "m_game_chatbot_answer");
		LoadTableResident(ref mResourceData.AccountingParam, "id", "m_game_accounting_param");
	}
	
	/// <summary>
	/// エラーメッセージの取得
	/// </summary>
	public Resource.MessageTable GetMessage(int id)
	{
		try
		{
			int min = 0;
			int mid = 0;
			// The binary search relies on the ascending id order left by LoadTableResident. For
			// example, with ids 1,3,5,7 and id 5, mid 1 holds 3 so min becomes 2, and mid 2 then
			// holds 5, which is returned. Before loading, the null container throws, and the catch
			// logs it before null is returned.
			int max = (mResourceData.MessageTable.Length - 1);
			while (min <= max)
			{
				mid = (min + max) / 2;
				if (mResourceData.MessageTable[mid].id == id)
					return mResourceData.MessageTable[mid];
				else if (mResourceData.MessageTable[mid].id < id)
					min = mid + 1;
				else
					max = mid - 1;
			}
			Debug.LogError("MessageTable( id=" + id + " ) Nothing!");		// メッセージテーブル検索失敗
		}
		catch (System.Exception e)
		{
			Debug.LogError("" + e);
		}
		return null;
	}
	
	/// <summary>
	/// 単一額データの取得
	/// </summary>
	public Resource.SpecifiedValue SpecifiedValue
	{
		// Only the first row is used; an empty or null table throws here.
		get { return mResourceData.SpecifiedValue[0]; }

	}
	public Resource.SakanaParam[] SakanaParam
	{
		get { return mResourceData.SakanaParam; }
		
	}
	public Resource.FoodParam[] FoodParam
	{
		get { return mResourceData.FoodParam; }
		
	}
	public Resource.FoodPop[] FoodPop
	{
		get { return mResourceData.FoodPop; }
		
	}

	public Resource.MarineArea[] MarineArea
	{
		get { return mResourceData.MarineArea; }
		
	}
	public Resource.NGword[] NGword
	{
		get { return mResourceData.NGword; }
		
	}
	public Resource.Defaultvoice[] Defaultvoice
	{
		get { return mResourceData.Defaultvoice; }
		
	}
	public Resource.ChatbotAnswer[] ChatbotAnswer
	{
		get { return mResourceData.ChatbotAnswer; }
		
	}
	public Resource.AccountingParam[] AccountingParam
	{
		get { return mResourceData.AccountingParam; }
		
	}

	
	/// <summary>
	/// Keeps one fish's questions whose id is in neither of the player's asked lists. The counting
	/// pass and the filling pass must test identical conditions, or the array size will not match.
	/// With no match the result is an empty array, not null.
	/// </summary>
	public Resource.ChatbotQuestion[] GetQuestion(int SakanaID)
	{
		int  cnt=0;

		for (int i = 0; i < mResourceData.ChatbotQuestion.Length; i++)
		{
			if (mResourceData.ChatbotQuestion[i].sakanaID == SakanaID && 
			    SingletonMonoBehaviour<GlobalParameter>.Instance.Player.isQuestionList(mResourceData.ChatbotQuestion[i].id) &&
			    SingletonMonoBehaviour<GlobalParameter>.Instance.Player.isQuestionEvList(mResourceData.ChatbotQuestion[i].id)	)
			{
				cnt++;
			}
		}
		Resource.ChatbotQuestion[] Qlist = new Resource.ChatbotQuestion[cnt];
		
		cnt=0;
		for (int i = 0; i < mResourceData.ChatbotQuestion.Length; i++)
		{
			if (mResourceData.ChatbotQuestion[i].sakanaID == SakanaID && 
			    SingletonMonoBehaviour<GlobalParameter>.Instance.Player.isQuestionList(mResourceData.ChatbotQuestion[i].id) &&
			    SingletonMonoBehaviour<GlobalParameter>.Instance.Player.isQuestionEvList(mResourceData.ChatbotQuestion[i].id)	)
			{
				Qlist[cnt] = mResourceData.ChatbotQuestion[i];
				cnt++;
			}
		}
		return Qlist;
	}

	public string GetChatbotAnswer(int ID)
	{
		// ID is an array position, not the row's id field. A null table or an out-of-range ID
		// gives the literal string "false".
		if(mResourceData.ChatbotAnswer==null || ID<=-1 || ID>= mResourceData.ChatbotAnswer.Length )return "false";
		// Random.Range with int arguments excludes the upper bound, so rand is 0–98. Values 0–50
		// give answer1 and 51–98 give answer2.
		int rand = UnityEngine.Random.Range(0, 99);
		if(rand<=50)return mResourceData.ChatbotAnswer[ID].answer1;
		return mResourceData.ChatbotAnswer[ID].answer2;
	}
	
	public Resource.ChatbotTalk[] GetChatbotTalk(int _SakanaID,int talkval)
	{
		int  cnt=0;
		for (int i = 0; i < mResourceData.ChatbotTalk.Length; i++)
		{
			// talkval 0 or 1 selects every row of the fish whatever its own talkval is; 2 selects
			// only rows marked 2; any other value matches nothing.
			if(talkval==0 || talkval==1)
			{
				if (mResourceData.ChatbotTalk[i].sakanaID == _SakanaID )
				{
					cnt++;
				}
			}else
			{
				if (talkval==2 && mResourceData.ChatbotTalk[i].sakanaID == _SakanaID  && mResourceData.ChatbotTalk[i].talkval==talkval)
				{
					cnt++;
				}
			}
		}
		
		// Unlike GetQuestion, having no match returns null here rather than an empty array.
		if(cnt==0)return null;
		
		Resource.ChatbotTalk[] Talklist = new Resource.ChatbotTalk[cnt];
		cnt=0;
		for (int i = 0; i < mResourceData.ChatbotTalk.Length; i++)
		{
			if(talkval==0 || talkval==1)
			{
				if (mResourceData.ChatbotTalk[i].sakanaID == _SakanaID )
				{
					
					Talklist[cnt] = mResourceData.ChatbotTalk[i];
					cnt++;
				}
			}else
			{
				if (talkval==2 && mResourceData.ChatbotTalk[i].sakanaID == _SakanaID  && mResourceData.ChatbotTalk[i].talkval==talkval)
				{
					
					Talklist[cnt] = mResourceData.ChatbotTalk[i];
					cnt++;
				}
			}
		}
		return Talklist;
	}
	
	/// <summary>
	/// JSONファイルからのテーブル読み込み（メモリ常駐版）
	/// </summary>
	public static void LoadTableResident<T>(ref T[] table, string name, string file) where T : JsonParamBase
	{
		try
		{
			if (table != null)
				return;
			// If loading fails, table is null and reading table.Length on the next line throws.
			// The catch logs it and the table stays null.
			table = LoadJsonDataResident<T>(file);		// テーブルデータ構築
			
			// テーブルの並び替え（クイックソートします）
			QSortTable<T>(ref table, name, 0, table.Length - 1);

			var table_field = typeof(T).GetField(name);				// フィールド検索
			// 重複の検査
			for (int i = 1; i < table.Length; i++)
			{
				int ix1 = (int)table_field.GetValue(table[i - 1]);
				int ix0 = (int)table_field.GetValue(table[i]);
				// After the ascending sort a row can only equal or exceed the row before it, so >=
				// catches equal ids. Duplicates are only logged and stay in the table, where
				// GetMessage may return either of them.
				if (ix1 >= ix0) Debug.LogError(file + ":" + name + " [" + ix1 + "] is duplicated!");
			}
		}
		catch (System.Exception e)
		{
			Debug.LogError("" + e);
		}
	}
	
	/// <summary>
	/// JSONファイルからのデータ読み込み（メモリ常駐版）
	/// </summary>
	public static T[] LoadJsonDataResident<T>(string name) where T : JsonParamBase
	{
		// ロードするJSONファイルのタイプ指定 
		T[] table = null;
		
		try
		{
			// The path is relative to a Resources folder and has no extension. A missing asset
			// skips parsing and leaves table null.
			var jsonAsset = Resources.Load<TextAsset>("Parameter/" + name);
			
			if (jsonAsset)
			{
				string jsonText = jsonAsset.text;
				JsonParamBase.parce_basic(out table, jsonText, Path.GetFileName(name));
			}

			if (table == null) Debug.LogError("LoadJsonData parce_basic Failed! : " + name);
		}
		catch (System.Exception e)
		{
			Debug.LogError("" + e);
		}
		
		return (table);
	}
	
	/// <summary>
	/// テーブルの並び替え
	/// </summary>
	public static void QSortTable<T>(ref T[] table, string name, int left, int right)
	{
		try
		{
			if (table == null)
				return;
			var table_field = typeof(T).GetField(name);				// フィールド検索
			int pl = left;
			int pr = right;
			// This is a Hoare-style partition around the middle row's key. The scans stop at keys
			// that are not below or not above the pivot, swap them, and repeat until the pointers
			// cross; each remaining side is then sorted recursively. The key is read by reflection
			// and cast to int, so the named field must be an int.
			int pivot = (int)table_field.GetValue(table[(left + right) / 2]);
			do
			{
				int ix0 = (int)table_field.GetValue(table[pl]);
				int ix1 = (int)table_field.GetValue(table[pr]);
				while (ix0 < pivot)
				{
					pl++;
					ix0 = (int)table_field.GetValue(table[pl]);
				}
				while (pivot < ix1)
				{
					pr--;
					ix1 = (int)table_field.GetValue(table[pr]);
				}
				if (pl >= pr)
					break;
				T temp = table[pl];
				table[pl] = table[pr];
				table[pr] = temp;
				pl++;
				pr--;
			}
			while (true);
			if (left < pl - 1)
				QSortTable<T>(ref table, name, left, pl - 1);
			if (pr + 1 < right)
				QSortTable<T>(ref table, name, pr + 1, right);
		}
		catch (System.Exception e)
		{
			// 呼び出し元の情報を取得する
			var st = new System.Diagnostics.StackTrace(false);
			// Frame 1 is the immediate caller: LoadTableResident on the first call, or QSortTable
			// itself inside a recursion.
			Debug.LogError("QSortTable call =" + st.GetFrame(1).GetMethod().Name + " FullName=" + st.GetFrame(1).GetMethod().ReflectedType.FullName);
			Debug.LogError("QSortTable(fieldName=" + name + ")" + e);
		}
	}



	void Start ()
	{

	}
	
	void Update ()
	{
	}
}
