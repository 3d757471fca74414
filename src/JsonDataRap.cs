/*
 * Wraps the untyped dictionaries and lists that MiniJSON produces. JsonDic reads typed values by
 * key and turns a missing key or a null value into a default: -1, -1f, false, an empty string or
 * null. JsonList hands back its elements as JsonDic rows. MiniJsonRap offers the same typed reads
 * as static functions over a raw IDictionary.
 */
using System;
using System.Collections;

using MiniJSON;

	#region Jsonクラス
	/**
	 * リストの配列がjsonの基本系" entry "を返す。
	 */
public class JsonList
{
	/// <summary>
	/// getJsonDic casts each element to IDictionary, so every element must be a JSON object or the
	/// cast throws.
	/// </summary>
	private	IList	jsonObj;
	
	public JsonList ( IList list ) {
		this.jsonObj = list;
	}
	
	#region getter/setter methods
	public JsonDic getJsonDic(int index) {
		return new JsonDic( (IDictionary)jsonObj[index] );
	}

	//--------------
	public int getJsonDicCount() {
		return jsonObj.Count;
	}
	
	#endregion
}
	
	
	/**
	 * 辞書型で取得
	 */
public class JsonDic
{
	public IDictionary	jsonObj;
	
	/// <summary>
	/// The parsed root is cast to IDictionary, so JSON whose top level is an array fails the cast
	/// here.
	/// </summary>
	public JsonDic (string response_body) {
		this.jsonObj = (IDictionary)Json.Deserialize(response_body);
	}
	
	public JsonDic (IDictionary response_body) {
		this.jsonObj = response_body;
	}
	
	#region getter/setter methods
	/**
	 * IDictionary型を得る
	 */
	public JsonList getJsonList(string key) {
		// Accepts either an array stored directly under the key, as in {"t":[...]}, or an object
		// holding it under "entry", as in {"t":{"entry":[...]}}; returns null if neither is found.
		IList li = getIList( key );	// dicから直接取るパターンから
		if ( li == null ) {				// entry -> リストを取得するパターンがあるので追加
			JsonDic dm = getJsonDic(key);
			if ( dm == null ) { return null; }
			li = dm.getIList("entry");
			if ( li == null ) { return null; }
		}
		return new JsonList(li);
	}

	//--------------
	public int getInt(string key) {
		// Parses the text form of the value, so 5 and "5" both give 5, while "5.0" makes
		// Int32.Parse throw; a stored -1 cannot be told apart from a missing key.
		if ( this.jsonObj == null ) { return -1; }
		object val = this.jsonObj[key];
		if ( val == null ) { return -1; }
		return Int32.Parse( val.ToString() );
	}

	/// <summary>
	/// キーに対するデータが存在しているか調べます
	/// </summary>
	/// <returns><c>true</c>, if exist was ised, <c>false</c> otherwise.</returns>
	public bool isExist(string key) {
		// Counts a key whose value is null as absent, whereas isExistKey checks only whether the
		// key is present.
		object val = this.jsonObj[key];
		if ( val == null ) { return false; }
		return true;
	}

	public bool isExistKey(string key) {
		return jsonObj.Contains(key);
	}

	//--------------
	private IDictionary getIDictionary(string key) {
		return this.jsonObj[key] as IDictionary;
	}
	
	public JsonDic getJsonDic(string key) {
		IDictionary dic = getIDictionary(key);
		if ( dic == null ) { return null; }
		return new JsonDic( dic );
	}

	//--------------
	public float getFloat(string key) {
		if ( this.jsonObj == null ) { return -1f; }
		object val = this.jsonObj[key];
		if ( val == null ) { return -1f; }
		return float.Parse( val.ToString() );
	}

	//--------------
	public bool getBool(string key) {
		if ( this.jsonObj == null ) { return false; }
		object val = this.jsonObj[key];
		if ( val == null ) { return false; }
		string str = val.ToString();
		// Only these five spellings count as true, so "1" or "yes" read as false; a JSON true
		// becomes "True" through ToString.
		if ( str == "True" || str == "T" || str == "true" || str == "t" || str == "TRUE" ) {
			return true;
		}
		return false;
	}

	//--------------
	private IList getIList(string key) {
		if ( this.jsonObj == null ) { return null; }
		object val = this.jsonObj[key];
		if ( val == null ) { return null; }
		return val as IList;
	}
	
	//--------------
	public string getString(string key) {
		if ( this.jsonObj == null ) { return string.Empty;  }
		object val = this.jsonObj[key];
		if ( val == null ) { return string.Empty;  }
		return val.ToString();
	}
	#endregion
}

public class MiniJsonRap
{
	//--------------
	public static int getInt(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return -1; }
		object val = jsonObj[key];
		if ( val == null ) { return -1; }
		return Int32.Parse( val.ToString() );
	}

	//--------------
	public static float getFloat(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return -1f; }
		object val = jsonObj[key];
		if ( val == null ) { return -1f; }
		return float.Parse( val.ToString() );
	}

	//--------------
	public static bool getBool(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return false; }
		object val = jsonObj[key];
		if ( val == null ) { return false; }
		string str = val.ToString();
		if ( str == "True" || str == "T" || str == "true" || str == "t" || str == "TRUE" ) {
			return true;
		}
		return false;
	}

	//--------------
	public static ArrayList getArrayList(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return null; }
		object val = jsonObj[key];
		if ( val == null ) { return null; }
		// Uses a direct cast, so any other kind of value throws instead of giving null as getIList
		// does.
		return (ArrayList) val;
	}

	//--------------
	public static IList getIList(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return null; }
		object val = jsonObj[key];
		if ( val == null ) { return null; }
		return val as IList;
	}
	
	//--------------
	public static string getString(IDictionary jsonObj, string key) {
		if ( jsonObj == null ) { return string.Empty;  }
		object val = jsonObj[key];
		if ( val == null ) { return string.Empty;  }
		return val.ToString();
	}
}
#endregion
