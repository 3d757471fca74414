/*
 * Runs the title screen. A tap leads to "opening" when there is no save data and to "main" when
 * there is, unless mExplorationFlag is not -1; then an error window opens first and "search"
 * follows. Taps arrive through pointerdown and OnClickTitleErrorModal as the one-frame flag
 * mPointerDown, and the window's opening and closing both wait on its Tween.
 */
using UnityEngine;
using UnityEngine.UI;

public class TitleManager : MonoBehaviour 
{
	bool mPointerDown;
	
	public GameObject TitleErrorModal;

	public enum eTitleManagerID
	{
		None = -1,
		Main = 0,
		OpenModal,
		InputModal,
		CloseModal
	};
	
	eTitleManagerID mTitleManagerID;

	// Use this for initialization
	void Start () 
	{	
		mPointerDown = false;

		SingletonMonoBehaviour<SoundManager>.Instance.PlayBgm(SoundManager.eBGMID.bgm_main);
		
		mTitleManagerID = eTitleManagerID.Main;
	}

	// Update is called once per frame
	void Update ()
	{

		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading()) return;

		switch (mTitleManagerID)
		{
		case eTitleManagerID.Main:
			
			if(mPointerDown == true)
			{
				// An mDaveDataFlag of 1 selects the save-data path. An mExplorationFlag other than
				// -1 shows message 58 and leads to "search" instead of "main".
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mDaveDataFlag == 1)
				{		
					if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mExplorationFlag != -1)
					{
						TitleErrorModal.SetActive(true);
						TitleErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(58);
						TitleErrorModal.transform.Find("window").GetComponent<Tween>().Scale(true);
						mTitleManagerID = eTitleManagerID.OpenModal;
						
					}
					else
					{
						SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("main",1f);
					}
				}
				else
				{					
					SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("opening",1f);
					
				}
			}
			
			// GetKey is true on every frame the key is held, so SetEndModal is called again on
			// each such frame.
			if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
			{						
				SingletonMonoBehaviour<GlobalManager>.Instance.SetEndModal();
			}
			
			break;
		case eTitleManagerID.OpenModal:
				
			if(TitleErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mTitleManagerID = eTitleManagerID.InputModal;
			}
			
			break;
			
		case eTitleManagerID.InputModal:
				
			// The window closes on a tap, on OnClickTitleErrorModal (both set mPointerDown) or on
			// Escape.
			if(mPointerDown == true || (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)))
			{
				TitleErrorModal.transform.Find("window").GetComponent<Tween>().Scale(false);
				mTitleManagerID = eTitleManagerID.CloseModal;
			}
			
			break;
			
		case eTitleManagerID.CloseModal:

			if(TitleErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				TitleErrorModal.SetActive(false);
				
		    	SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("search",1f);	
				// None has no case, so Update does nothing further while the scene load proceeds.
				mTitleManagerID = eTitleManagerID.None;
			}

			break;
			
		}
				
		// Cleared on every frame that passes the fade check, so a tap counts only once.
		mPointerDown = false;
	}
	
		
	
	public void pointerdown()
	{		
		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading()) return;
			
		mPointerDown = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}
	
	public void OnClickTitleErrorModal()
	{
		mPointerDown = true;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_cancel);
	}

	public void OnClickTitleRinkButton()
	{		
		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading()) return;
					
		Application.OpenURL("https://link.example/title");	
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}	
}
