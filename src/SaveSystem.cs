using UnityEngine;
using System.IO;
using LitJson;

/// <summary>
/// 会話フレーズ（自分と他のプレイヤーの言葉）のファイル保存
/// Keeps SaveData in one JSON file under persistentDataPath.
/// </summary>
public class SaveSystem
{
	const string FILE_NAME = "/chatdata.json";

	string FilePath
	{
		get { return Application.persistentDataPath + FILE_NAME; }
	}

	//ファイルがあるか
	public bool getInFile()
	{
		return File.Exists( FilePath );
	}

	//読み込み
	public SaveData load()
	{
		return JsonMapper.ToObject<SaveData>( File.ReadAllText( FilePath ) );
	}

	//書き込み
	public void save( SaveData data )
	{
		File.WriteAllText( FilePath, JsonMapper.ToJson( data ) );
	}
}
