/*
 * Drives three share dialogs as per-frame state machines: a screenshot share with saving
 * (WINDOW_NO01), a text share paying a one-time point bonus (WINDOW_NO02), and a share of the
 * current fish's icon (WINDOW_NO03). The caller runs Init once with the window number and modal
 * objects, then UpDate every frame with button inputs until it returns 1 after the dialog closes.
 * Each window scales open with a Tween, waits for it, takes input, then tweens closed. Posting
 * goes through SocialWorker, whose result arrives in OnResult.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Text;
using System.IO;

using SWorker;

public class UISNS {
	/// <summary>
	/// States shared by the three windows; the saveImage states belong to WINDOW_NO01 and the
	/// PointGet states to WINDOW_NO02.
	/// </summary>
	public enum eSNSID {
		None,
		WaitFead,
		OpenModal,
		OpenModalWait,
		ModalInput,
		CloaseModal,
		CloaseModalWait,
		OpenPointGet,
		InputPointGet,
		ClosePointGet,
		saveImageSaveWait,
		saveImageOpenModal,
		saveImageOpenModalInput,
		saveImageCloaseModal,
		
	};
	public const int WINDOW_NO01 = 0;
	public const int WINDOW_NO02 = 1;
	public const int WINDOW_NO03 = 2;

	private eSNSID mSNSID;
	private CaptureScreenshot mCaptureScreenshot;
	private GameObject mSNSModal;

	private GameObject mAppErrorModal;
	private GameObject mGetPointModal;

	/// <summary>
	/// File written by MakeImage for WINDOW_NO03 and removed by DeleteFaile; null until MakeImage
	/// runs.
	/// </summary>
	private string mPath;
	private int windowNo;
	/// <summary>
	/// Service of the last post, 0 for PostLine and 1 for PostTwitter; OnResult picks its browser
	/// fallback from it.
	/// </summary>
	private int InputType;
	/// <summary>
	/// Text of the last PostTwitter call, reused by OnResult for the browser fallback.
	/// </summary>
	private String toUploadMess=string.Empty;
	/// <summary>
	/// Set by OnResult when a WINDOW_NO02 post succeeds before any bonus was paid; read when that
	/// window closes.
	/// </summary>
	private bool mIsBoonas;

	public void Init(int window,CaptureScreenshot cs,GameObject sg,GameObject gm,GameObject aem)
	{
		mCaptureScreenshot = cs;
		mSNSModal = sg;
		mSNSID = eSNSID.None;
		mGetPointModal = gm;
		mAppErrorModal = aem;
		windowNo = window;
		InputType = 0;
		mIsBoonas = false;

		// The banner is hidden before the capture so it is kept out of the shot; window01 restores
		// it once GetImageFlag reports the image ready.
		if(windowNo == WINDOW_NO01)
		{
			SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();

			mCaptureScreenshot.Screenshot();
		}
	}

	/// <summary>
	/// Routes input2 to window01 and input3 to window02 as their second input. Returns 1 only on
	/// the frame the dialog finishes closing, otherwise -1; an unknown window number always gives
	/// -1.
	/// </summary>
	public int UpDate(int input,int input2,int input3)
	{
		int res = -1;
		
		switch(windowNo)
		{
		case WINDOW_NO01:
			res = window01(input,input2);
			break;
		case WINDOW_NO02:
			res = window02(input,input3);
			break;
		case WINDOW_NO03:
			res = window03(input);
			break;
		}
		return res;
	}

	public int window01(int input,int input2)
	{
		int res = -1;
		
		if(mSNSID == eSNSID.None)
		{
			// Waits for the capture begun in Init, then plays the camera sound and a white flash;
			// the modal opens once the flash ends.
			if(mCaptureScreenshot.GetImageFlag() == true)
			{
				mSNSID = eSNSID.WaitFead;
				
				SingletonMonoBehaviour<ImobileManager>.Instance.ImobileBanner();

				SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_camera);

				Fader.instance.WhiteIn(1.0f);
			}
		}
		else if(mSNSID == eSNSID.WaitFead)
		{
			if(!Fader.instance.IsFading)
			{
				mSNSID = eSNSID.OpenModal;
			}
		}
		else if(mSNSID == eSNSID.OpenModal)
		{
			Texture2D texture = mCaptureScreenshot.MakTextuer();
			
			Image image = mSNSModal.transform.Find("window/SSImage").GetComponent<Image>();
			// Vector2.zero puts the sprite's pivot at its bottom-left corner.
			image.sprite = Sprite.Create (texture, new Rect(0,0,texture.width,texture.height), Vector2.zero);
			
			mSNSModal.SetActive(true);
			mSNSModal.transform.Find("window").gameObject.SetActive(true);
			// Save is re-enabled on every opening, since a successful save disables it.
			mSNSModal.transform.Find("window/SaveButton").GetComponent<Button>().interactable = true;
			mSNSModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(32);
			mSNSModal.transform.Find("window").GetComponent<Tween>().Scale(true);
			
			mSNSID = eSNSID.OpenModalWait;
		}
		else if(mSNSID == eSNSID.OpenModalWait)
		{
			if(mSNSModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mSNSID = eSNSID.ModalInput;
			}
		}
		else if(mSNSID == eSNSID.ModalInput)
		{
			// A post leaves the state unchanged, so the modal stays open for further posts;
			// results come back through OnResult.
			if(input == 0)
			{
				InputType = 0;
				string messege = string.Empty;

				string imagePath = mCaptureScreenshot.GetPath();
				SocialWorker.PostLine(messege,imagePath,OnResult);
				
			}
			else if(input == 1)
			{
				InputType = 1;
				
				toUploadMess = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30001);

				string imagePath = mCaptureScreenshot.GetPath();
				SocialWorker.PostTwitter(toUploadMess,imagePath,OnResult);
			}
			else if(input == 2 || (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
			{
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSNSID = eSNSID.CloaseModal;
			}
			else if(input == 3)
			{
				mSNSID = eSNSID.saveImageSaveWait;
				// The next state polls GetSaveImageFlag until it is no longer -1; 1 means success.
				mCaptureScreenshot.SaveImage();
			}
		}
		else if(mSNSID == eSNSID.saveImageSaveWait)
		{
			if(mCaptureScreenshot.GetSaveImageFlag() != -1)
			{
				mAppErrorModal.SetActive(true);
				mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				
				// Success disables Save so the same shot is not saved twice; failure leaves it
				// enabled to retry.
				if(mCaptureScreenshot.GetSaveImageFlag() == 1)
				{	
					mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(46);
					
					mSNSModal.transform.Find("window/SaveButton").GetComponent<Button>().interactable = false;
				}
				else
				{	
					mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(48);
				}
				
				mSNSID = eSNSID.saveImageOpenModal;
			}
		}	
		else if(mSNSID == eSNSID.saveImageOpenModal)
		{
			if(mAppErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mSNSID = eSNSID.saveImageOpenModalInput;
			}
		}
		else if(mSNSID == eSNSID.saveImageOpenModalInput)
		{
			// Any input2 other than -1 dismisses the result modal and returns to ModalInput.
			if(input2 != -1)
			{
				mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(false);
				
				mSNSID = eSNSID.saveImageCloaseModal;
			}
		}
		else if(mSNSID == eSNSID.saveImageCloaseModal)
		{
			if(mAppErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mAppErrorModal.SetActive(false);
				mSNSID = eSNSID.ModalInput;
			}
		}
		else if(mSNSID == eSNSID.CloaseModal)
		{
			mSNSModal.transform.Find("window").GetComponent<Tween>().Scale(false);
			mSNSID = eSNSID.CloaseModalWait;
		}
		else if(mSNSID == eSNSID.CloaseModalWait)
		{
			if(mSNSModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mSNSModal.transform.Find("window").gameObject.SetActive(false);
				mSNSModal.SetActive(false);
				// The captured file is removed before the dialog reports it has closed.
				mCaptureScreenshot.DeleteFaile();
				res = 1;
			}
		}

		return res;
	}

	public int window02(int input,int input2)
	{
		int res = -1;
		
		if(mSNSID == eSNSID.None)
		{
			mSNSModal.SetActive(true);
			mSNSModal.transform.Find("window2").gameObject.SetActive(true);
			mSNSModal.transform.Find("window2/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(34);

			// mPointHUyo 1 means the bonus was already paid, and an extra line of text is shown.
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mPointHUyo == 1)
			{
				mSNSModal.transform.Find("window2/toText").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(45);
				mSNSModal.transform.Find("window2/toText").gameObject.SetActive(true);
			}
			else
			{
				mSNSModal.transform.Find("window2/toText").gameObject.SetActive(false);
			}

			mSNSModal.transform.Find("window2").GetComponent<Tween>().Scale(true);
			
			mSNSID = eSNSID.OpenModalWait;
			
		}
		else if(mSNSID == eSNSID.OpenModalWait)
		{
			if(mSNSModal.transform.Find("window2").GetComponent<Tween>().GetEndTween())
			{
				mSNSID = eSNSID.ModalInput;
			}
		}
		else if(mSNSID == eSNSID.ModalInput)
		{
			if(input == 0)
			{
				InputType = 0;
				string messege = string.Empty;

				messege = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30007);
				// Text-only post; no image path is passed.
				SocialWorker.PostLine(messege,string.Empty,OnResult);
			}
			else if(input == 1)
			{
				InputType = 1;

				toUploadMess = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30006);
				SocialWorker.PostTwitter(toUploadMess,string.Empty,OnResult);
			}
			else if(input == 2 || (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
			{
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSNSID = eSNSID.CloaseModal;
			}
		}
		else if(mSNSID == eSNSID.CloaseModal)
		{
			mSNSModal.transform.Find("window2").GetComponent<Tween>().Scale(false);
			mSNSID = eSNSID.CloaseModalWait;
		}
		else if(mSNSID == eSNSID.CloaseModalWait)
		{
			if(mSNSModal.transform.Find("window2").GetComponent<Tween>().GetEndTween())
			{
				mSNSModal.transform.Find("window2").gameObject.SetActive(false);
				mSNSModal.SetActive(false);
				// After a successful post with the bonus unpaid, the point modal opens instead of
				// returning 1, and MakeGetPointModal pays the bonus as it opens.
				if(mIsBoonas == true)
				{
					mSNSID = eSNSID.OpenPointGet;
					mGetPointModal.SetActive(true);
					MakeGetPointModal();
					mGetPointModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				}
				else
				{
					res = 1;
				}
			}
		}
		else if(mSNSID == eSNSID.OpenPointGet)
		{
			if(mGetPointModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mSNSID = eSNSID.InputPointGet;
			}
		}
		else if(mSNSID == eSNSID.InputPointGet)
		{
			// In window02 this value is UpDate's input3.
			if(input2 != -1)
			{
				mSNSID = eSNSID.ClosePointGet;
				mGetPointModal.transform.Find("window").GetComponent<Tween>().Scale(false);
			}
		}
		else if(mSNSID == eSNSID.ClosePointGet)
		{
			if(mGetPointModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mGetPointModal.SetActive(false);
				res = 1;
			}
		}

		return res;
	}

	/// <summary>
	/// Fills the point modal, then pays the bonus. growthB shows current points and growthA the
	/// sum, both read before AddPoint: 100 points with revue_get_point 10 show 100 and 110, leaving
	/// the player at 110. Setting mPointHUyo to 1 and saving makes it one-time, since OnResult
	/// checks for 0.
	/// </summary>
	public void MakeGetPointModal()
	{
		String mes = string.Empty;

		mes = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(43).Replace("<point>",string.Empty + SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point);
		mGetPointModal.transform.Find("window/textwin/growth/text").GetComponent<Text>().text = mes;

		mes = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
		mGetPointModal.transform.Find("window/growthB/text").GetComponent<Text>().text = mes;

		mes = (SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point) + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
		mGetPointModal.transform.Find("window/growthA/text").GetComponent<Text>().text = mes;

		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mPointHUyo = 1;
		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint(SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point,true);

		SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
	}

	public int window03(int input)
	{
		int res = -1;
		
		if(mSNSID == eSNSID.None)
		{
			string path = string.Empty;
			// Icon names are one-based with two digits: mFishID 0 loads character_01a and 11 loads
			// character_12a.
			path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}a", SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID + 1);

			Image image = mSNSModal.transform.Find("window3/SSImage").GetComponent<Image>();
			image.sprite = Resources.Load<Sprite>(path);
			
			// Writes the icon to mPath, which PostTwitter below attaches; PostLine sends text
			// only.
			MakeImage();
			
			mSNSModal.SetActive(true);
			mSNSModal.transform.Find("window3").gameObject.SetActive(true);
			mSNSModal.transform.Find("window3/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(37);
			mSNSModal.transform.Find("window3").GetComponent<Tween>().Scale(true);
			
			mSNSID = eSNSID.OpenModalWait;
			
		}
		else if(mSNSID == eSNSID.OpenModalWait)
		{
			if(mSNSModal.transform.Find("window3").GetComponent<Tween>().GetEndTween())
			{
				mSNSID = eSNSID.ModalInput;
			}
		}
		else if(mSNSID == eSNSID.ModalInput)
		{
			if(input == 0)
			{
				InputType = 0;
				string messege = string.Empty;
				
				messege = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30003);
				// Fills the <fish> and <flavor> placeholders from the SakanaParam entry at
				// mFishID.
				messege = messege.Replace("<fish>",SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].name);
				messege = messege.Replace("<flavor>",SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].Detail);
				
				SocialWorker.PostLine(messege,string.Empty,OnResult);
			}
			else if(input == 1)
			{
				InputType = 1;
				
				
				String mes = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(30002);
				mes = mes.Replace("<fish>",SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].name);
				mes = mes.Replace("<flavor>",SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID].Detail);
				
				toUploadMess = mes;

				SocialWorker.PostTwitter(toUploadMess,mPath,OnResult);
			}
			else if(input == 2 || (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
			{
				SingletonMonoBehaviour<GlobalManager>.Instance.inputBack = true;
				mSNSID = eSNSID.CloaseModal;
			}
		}
		else if(mSNSID == eSNSID.CloaseModal)
		{
			// The icon file is deleted as closing begins.
			DeleteFaile();
			mSNSModal.transform.Find("window3").GetComponent<Tween>().Scale(false);
			mSNSID = eSNSID.CloaseModalWait;
		}
		else if(mSNSID == eSNSID.CloaseModalWait)
		{
			if(mSNSModal.transform.Find("window3").GetComponent<Tween>().GetEndTween())
			{
				mSNSModal.transform.Find("window3").gameObject.SetActive(false);
				mSNSModal.SetActive(false);
				res = 1;
			}
		}
		
		return res;
	}

	/// <summary>
	/// Success matters only for WINDOW_NO02's bonus. NotAvailable and Error both open the service's
	/// web page in the browser, with toUploadMess escaped as UTF-8 for PostTwitter.
	/// </summary>
	public void OnResult(SocialWorkerResult res)
	{
		switch(res)
		{
		case SocialWorkerResult.Success:
			if(windowNo == WINDOW_NO02)
			{
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mPointHUyo == 0)
				{
					mIsBoonas = true;
				}
			}

				break;
		case SocialWorkerResult.NotAvailable:
			if(InputType == 0)
			{
				Application.OpenURL("http://line.naver.jp/");
			}
			else
			{
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(toUploadMess,Encoding.UTF8));
			}

				break;
		case SocialWorkerResult.Error:
			if(InputType == 0)
			{
				Application.OpenURL("http://line.naver.jp/");
			}
			else
			{
				Application.OpenURL("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(toUploadMess,Encoding.UTF8));
			}
			break;
		}
	}

	/// <summary>
	/// Saves the current fish's icon as a PNG under persistentDataPath, deleting any older copy
	/// first; EncodeToPNG needs a readable texture.
	/// </summary>
	public void MakeImage()
	{
		mPath = Application.persistentDataPath + "/twitterimg.png";
		DeleteFaile();
		string path = string.Empty;
		path = string.Format("GUI/Textures/picturebook/icon/character_{0:D2}a", SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishID + 1);
		
		Sprite sprite = Resources.Load<Sprite>(path);
		Texture2D texture = sprite.texture;
		byte[] pngData = texture.EncodeToPNG();
		File.WriteAllBytes(mPath, pngData);
	}

	public void DeleteFaile()
	{
		// File.Exists returns false for a null path, so this does nothing before MakeImage sets
		// mPath.
		if(File.Exists(mPath))
		{
			File.Delete(mPath);
		}
	}

	/// <summary>
	/// Opens the LINE text-message web page with mes escaped as UTF-8.
	/// </summary>
	public void ToLine(String mes)
	{
		Application.OpenURL("http://line.naver.jp/R/msg/text/?" + WWW.EscapeURL(mes,Encoding.UTF8));
	}
}
