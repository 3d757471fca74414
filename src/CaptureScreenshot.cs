/*
 * Takes a timestamp-named screenshot and polls until the file exists. It can load the file as a
 * texture and register it with the Android media scanner. It deletes the file unless saving was
 * requested. A caller runs Screenshot, waits until GetImageFlag is true, then calls MakTextuer.
 * SaveImage is optional, and DeleteFaile cleans up.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class CaptureScreenshot : MonoBehaviour {
	string mSSname;//名前
	string mPath;
	bool mScreenshotFlag = false;
	Texture2D ImageMoto;
	/// <summary>
	/// Set by SaveImage or GetSaveImageFlag so that DeleteFaile keeps the file. Screenshot clears
	/// it again.
	/// </summary>
	bool mNotDlete = false;
	//--Image変換--
	public static void ImageSave( string fileName )
	{
		//プラットフォームを限定
		if (Application.platform != RuntimePlatform.Android) {//iOSは別で
			// Media scanning exists only on Android, so other platforms do nothing here.
			return;
		}
		using(AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				using(AndroidJavaObject context = activity.Call<AndroidJavaObject>("getApplicationContext"))
				{
					using(AndroidJavaClass scannerClass = new AndroidJavaClass("android.media.MediaScannerConnection"))
					{
						using(AndroidJavaClass environment = new AndroidJavaClass("android.os.Environment"))
						{
							using(AndroidJavaObject externalStorageDirectory = environment.CallStatic<AndroidJavaObject>("getExternalStorageDirectory"))
							{
								string dirPath= externalStorageDirectory.Call<string>("toString") + "/DCIM/Camera/" + fileName;
								Debug.Log( "search path : " + dirPath );
								// Asks MediaScannerConnection to index the file as image/png, with
								// no completion callback.
								scannerClass.CallStatic( "scanFile" , context , new string[] {dirPath} , new string[] { "image/png" } , null );
							}
						}
					}
				}
			}
		}
	}

	public void Screenshot(){
		mScreenshotFlag = false;
		//--日付名--
		System.DateTime dt = System.DateTime.Now;
		mNotDlete = false;
		// The name has one-second resolution, so two captures in the same second share a name, for
		// example ss20240102030405.png.
		mSSname= "ss" + dt.Year.ToString("0000") + dt.Month.ToString("00") + dt.Day.ToString("00") + dt.Hour.ToString("00") + dt.Minute.ToString("00") + dt.Second.ToString("00") + ".png";
		switch (Application.platform) {
		case RuntimePlatform.IPhonePlayer:
			Application.CaptureScreenshot (mSSname);
			mPath = Application.persistentDataPath + "/" + mSSname;
			break;
		case RuntimePlatform.Android:
			// Walks four directories up from persistentDataPath. The capture below then writes
			// into DCIM/Camera.
			if (! Directory.Exists (Application.persistentDataPath + "/../../../../DCIM/Camera")) {
				Directory.CreateDirectory (Application.persistentDataPath + "/../../../../DCIM/Camera");
			}
			Application.CaptureScreenshot ("../../../../DCIM/Camera/" + mSSname);
			mPath =  Application.persistentDataPath + "/../../../../DCIM/Camera/" + mSSname;
			break;
		default:
			Application.CaptureScreenshot(mSSname);
			// On other platforms, mPath is the bare name, so File.Exists resolves it against the
			// working directory.
			mPath = mSSname;
			break;
		}
		// CaptureScreenshot writes the file later, not during this call, so completion is detected
		// by polling.
		StartCoroutine (ScreenshotWait());
	}

	void Update(){
	}

	public IEnumerator ScreenshotWait(){
		while (true) {
			// Checks once per frame. If the file never appears, this loops forever and the flag
			// stays false.
			if (File.Exists (mPath)) {
				break;
			}
			yield return 0;
		}
		mScreenshotFlag = true;
		yield break;
	}

	public bool GetImageFlag(){
		return mScreenshotFlag;
	}

	public bool SaveImage(){
		ImageSave (mSSname);
		mNotDlete = true;
		return true;
	}
	public int GetSaveImageFlag(){
		ImageSave (mSSname);
		mNotDlete = true;
		return 1;
	}
	/// <summary>
	/// Needs ScreenshotWait to have finished, or the file may not exist yet.
	/// </summary>
	public Texture2D MakTextuer(){
		byte[] tbin = ReadPngFile (mPath);
		// The 0x0 size is a placeholder, because LoadImage resizes the texture to the PNG's own
		// dimensions.
		ImageMoto = new Texture2D(0,0);
		ImageMoto.LoadImage (tbin);
		return ImageMoto;
	}

	public byte[] ReadPngFile(string path){
		byte[] readBinary;
		FileStream fileStream =
			new FileStream (path, FileMode.Open, FileAccess.Read);
		BinaryReader bin = new BinaryReader (fileStream);
		// Reads the whole file in one call. The length is cast to int.
		readBinary = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		return readBinary;
	}
	/// <summary>
	/// Destroys the texture that MakTextuer made, then removes the screenshot file unless it was
	/// marked as saved.
	/// </summary>
	public void DeleteFaile(){
		if (ImageMoto != null) {//メモリ開放
			Destroy (ImageMoto);
		}
		if (!mNotDlete) {
			File.Delete (mPath);
		}
	}
	public string GetPath(){
		return mPath;
	}
}
