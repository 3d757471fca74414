/*
 * Fills arrays of classes derived from JsonParamBase from JSON tables by reflection. parce_basic
 * finds the named table in the root object and counts its rows, and setObjects creates one
 * instance per row and fills each declared field. int, string, bool and float fields are read
 * directly, "array_" fields are built from numbered keys by parce_user_array, and other types are
 * filled by recursing into parce_basic with the nested table. LAST_TABLE_NAME is static state used
 * only in warnings.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Linq;
using System.Collections.Generic;
using System.IO.Compression;
using System.Security.Cryptography;
using MiniJSON;
public abstract class JsonParamBase {
	/// <summary>
	/// DeclaredOnly skips inherited fields, which is why parce_basic climbs the class chain before
	/// reading fields.
	/// </summary>
	const BindingFlags BindFlag = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;	
	/// <summary>
	/// Set only by the top-level parce_basic, so warnings from nested tables name the outer table.
	/// </summary>
	static string LAST_TABLE_NAME;
	
	/// <summary>
	/// テーブルデータ取得.
	/// </summary>
	/// @param	out	dat		テーブルの情報(model_xxx を使用する)
	/// @param	string		jsonText  jsonテキスト文
	/// @param	string		tableName 取得したいテーブラ名
	/// @return	bool		true or false
	/// データベースパーサー : 汎用データベースパーサー
	/// でtestdbテーブルのデータを取得したい場合
	/// parce_basic(out MT_AppName.database_param.model_testdb[], result, "testdb");
	public static bool parce_basic<Type>(out Type[] dat, string jsonText, string tableName) where Type: JsonParamBase {
		System.Type type = typeof(Type);
		LAST_TABLE_NAME = tableName;
		dat		 = null;
		JsonDic root = new JsonDic (jsonText);
		if (root == null) {
			Debug.LogWarning( "[json error] failed decode " + tableName );
			return false;
		}
		JsonList table = root.getJsonList(tableName);
		
		if (table == null) {
			Debug.LogWarning( "[json error] unknown table name " + tableName );
			return false;
		}
		
		JsonParamBase[] buf = null;
		// The shared overload fills a base-typed array, which is then copied element by element
		// into an array of the requested type.
		bool isSuccess = parce_basic(ref buf, type, table);
		if ( buf == null ) { return false; }
		
		int n = buf.Length;
		dat = new Type [n];
		for ( int i=0; i<n; ++i ) {
			dat[i] = buf[i] as Type;
		}
		return isSuccess;
	}
	/// <summary>
	/// Wraps the array overload; dat is null whenever that overload returns false.
	/// </summary>
	public static bool parce_basic<Type>(out List<Type> dat, string jsonText, string tableName) where Type: JsonParamBase {
		Type[] buf = null;
		bool isSucceed = parce_basic(out buf, jsonText, tableName);
		if ( isSucceed ) {
			dat = new List<Type>(buf);
		}
		else {
			dat = null;
		}
		return isSucceed;
	}
	/// <summary>
	/// 再帰処理用処理.
	/// </summary>
	/// @param	out	dat		テーブルの情報(model_xxx を使用する)
	/// @param	Type	t		データ構造
	/// @param	JsonList	root  テーブルの内容
	/// @warning	この関数を直接呼ばないでください
	public static bool parce_basic(ref JsonParamBase[] dat, System.Type t, JsonList table) {
		if (table == null) { return false; }
		
		// 構造体の情報を取得する
		FieldInfo[] members;
		// With C : B : JsonParamBase, parsing C reads only the fields declared on B, because the
		// climb stops at the class directly under JsonParamBase.
		if ( t.BaseType.Equals(typeof(JsonParamBase)) ) {
			members = t.GetFields(BindFlag);
		}
		else {
			Type checkType = t;
			while ( !checkType.BaseType.Equals(typeof(JsonParamBase)) ) {	// class 継承構造の一番上に行く。
				checkType = checkType.BaseType;
			}
			members = checkType.GetFields(BindFlag);
		}
		
		// 最初のionIDから行数を取得
		int num_results = table.getJsonDicCount();
		// A table with no rows gives a zero-length array of t and counts as success.
		if ( table == null || num_results <= 0 ) {
			dat = (JsonParamBase[]) Array.CreateInstance(t, 0);	// 要素数0の配列を作成。
			return true; 
		}
		dat = new JsonParamBase[num_results];
		// Array covariance lets setObjects write through object[] into the same array; each
		// element it stores is created as t.
		object[] arr = dat;
		return setObjects(ref arr, t, table, num_results, members);
	}
	
	/// <summary>
	/// 配列をパースする. member変数での配列にしかマッチしない点に注意。
	/// </summary>
	/// @param parent member変数を持っているオブジェクト(構造体)
	/// @param pendant 親のmember変数
	/// @return パースした配列
	private static System.Array parce_user_array( JsonDic elm, System.Type type, string array_name ) {
		// For field "array_score" this receives "score" and reads "score_1", "score_2" and so on
		// when "score_1" exists, otherwise "score1", "score2" and so on, stopping at the first
		// gap; keys score_1 to score_3 end with limit 4 and an array of 3.
		string num_array = array_name;
		int limit = 1;
		// JSONはここがスマート。最後の配列アイテムが見つかるまでカウント検索する。
		if ( elm.isExistKey(num_array + "_1") ) {
			num_array += "_";
		}
		while ( true ) {
			string str_num = num_array + limit.ToString();
			if ( !elm.isExistKey(str_num) ) { break; }	// 見つからなかったらおしまい。
			limit++;
		}
		
		Type item = type.GetElementType();		// 配列の要素取得
		System.Array sub = System.Array.CreateInstance(item, limit - 1);
		if ( item == typeof(System.Int32) ) {
			for ( int i=1; i<limit; ++i ) {
				string str_num = num_array + i.ToString();
				sub.SetValue( elm.getInt(str_num), i - 1);
			}
		}
		else if ( item == typeof(System.String) ) {
			for ( int i=1; i<limit; ++i ) {
				string	str_num = num_array + i.ToString();
				sub.SetValue( elm.getString(str_num), i - 1);
			}
		}
		else if ( item == typeof(System.Single) ) {
			for ( int i=1; i<limit; ++i ) {
				string	str_num = num_array + i.ToString();
				sub.SetValue( elm.getFloat(str_num), i - 1);
			}
		}
		else if ( item == typeof(System.Boolean) ) {
			for ( int i=1; i<limit; ++i ) {
				string	str_num = num_array + i.ToString();
				sub.SetValue( elm.getBool(str_num), i - 1);
			}
		}
		// Element types other than int, string, float and bool get an array of the right length
		// with every element left at its default.
		return sub;
	}
	
	/**
	 * 再帰処理用処理.
	 * @param	out	dat		テーブルの情報(model_xxx を使用する)
	 * @param	Type	t		データ構造
	 * @param	JsonList	root  テーブルの内容
	 * @warning	この関数を直接呼ばないでください
	 */
	protected static bool setObjects(ref object[] dat, System.Type t, JsonList entry, int num_results) {
		return setObjects(ref dat, t, entry, num_results, t.GetFields(BindFlag));
	}
	/// <summary>
	/// buf is declared once per row and shared by all of that row's nested fields.
	/// </summary>
	protected static bool setObjects(ref object[] dat, System.Type t, JsonList entry, int num_results, FieldInfo[] members) {
		for ( int i=0; i<num_results; ++i ) {	// テーブルはループしてください
			JsonDic n = entry.getJsonDic(i);
			dat[i] = System.Activator.CreateInstance(t);
			JsonParamBase[] buf = null;
			
			foreach ( FieldInfo member in members ) {
				// Takes the numbered-key route only when the field's own name has no value in the
				// row; IndexOf matches "array_" anywhere in the name, and Replace removes every
				// occurrence.
				if ( !n.isExist(member.Name) && member.FieldType.IsArray && member.Name.IndexOf("array_") >= 0 ) {
					string array_name = member.Name.Replace("array_", string.Empty);
					System.Array array = parce_user_array( n, member.FieldType, array_name );
					if ( array != null ) {
						member.SetValue(dat[i], array);
					}
				}
				else {
					// パース処理開始
					Type memtype = member.FieldType;
					if ( memtype.IsArray ) {
						memtype = memtype.GetElementType();
					}
					
					bool isSucceed = false;
					object value=null;
					
					if ( member.FieldType == typeof(int) ) {
						isSucceed = true;
						value = n.getInt(member.Name);
					}
					else if ( member.FieldType == typeof(string) ) {
						isSucceed = true;
						value = n.getString(member.Name);
						
					}
					else if ( member.FieldType == typeof(bool) ) {
						isSucceed = true;
						value = n.getBool(member.Name);
					}
					else if ( member.FieldType == typeof(float) ) {
						isSucceed = true;
						value = n.getFloat(member.Name);
					}
					else {
						// 標準パース処理ではない場合
						// ※パースしたjsonObjectが個数0の場合isSucceedはtrueになってしまう。
						JsonList table = n.getJsonList(member.Name);
						// A missing nested table makes getJsonList return null, so parce_basic
						// returns false and the field falls through to parce_ex or to the warning.
						isSucceed = parce_basic(ref buf, memtype, table);
						// A field that holds one row, not an array, takes the table's first row.
						value = member.FieldType.IsArray ? (object)buf : buf?.FirstOrDefault();

					}
					
					if ( isSucceed ) {
						if ( member.FieldType.IsArray ) {
							// 配列構造体の作成
							System.Array dat_array = System.Array.CreateInstance(memtype, buf.Length);
							for ( int ii=0; ii<buf.Length; ++ii ) {
								dat_array.SetValue( buf[ii], ii );
							}
							member.SetValue(dat[i], dat_array);
						}
						else {
							member.SetValue(dat[i], value);

						}
						
					}
					// 予約パーサー機能
					else if ( member.FieldType.GetMethod("parce_ex") != null ) {
						// parce_ex is called as a static method with the row object and its
						// JsonDic, and its return value replaces the whole row object.
						object[] prms = new object[2] { dat[i], n };
						dat[i] = member.FieldType.GetMethod("parce_ex").Invoke(null, prms);
					}
					else {
						// パースできない警告
						JsonDic check = n.getJsonDic(member.Name);
						// Warns only when the unparsed member is an object whose num_results is
						// above 0; other unparsed members are skipped without a message.
						if ( check != null && check.getInt("num_results") > 0 ) {
							Debug.LogWarning( "[json error] unknown member : " + LAST_TABLE_NAME + ":" + member.Name );
						}
					}
					
				}
			} // member
		} // ion row
		// Always reports success; failed fields show up only as warnings or as values left unset.
		return true;
	}
}
