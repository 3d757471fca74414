/*
 * Drives one tutorial step chosen by eTutorialFlag, advanced by UpDate once per frame. Init sends
 * flags 01 and 03 to a message-board sequence and the other flags to an image modal. The modal
 * path loads the flag's image, opens it with a scale tween, closes it on input 0, and returns a
 * code that depends on the flag. The message-board path shows the first message and then sits in
 * BoodMain. There the caller moves through the rest with the index getters and the setter.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorial  {
	public enum eTutorial{
		OpenModal = 0,
		OpenModalWait,
		ModalInput,
		CloaseModal,
		InitBoodMain,
		BoodMain,
		
	}
	
	public enum eTutorialFlag{
		Tutorial_00 = 0,
		Tutorial_01  ,
		Tutorial_02  ,
		Tutorial_03  ,
		Tutorial_04  ,
		Tutorial_05  ,
		Tutorial_06 ,
	}

	private	eTutorial		mTutorial = eTutorial.OpenModal;

	private GameObject mTutorialModal;	
	private GameObject mMessageBoard;	
	private BoodMain mBoodMain;	

	private eTutorialFlag mTutorialFlag = eTutorialFlag.Tutorial_00;
	private int mTutorialBoodIndex;
	private int mTutorialMessIndex;
	private int mTutorialBoodIndexMax;
	
	public void Init (eTutorialFlag flag ,GameObject tg , GameObject mb , BoodMain bm) {
		mTutorialModal = tg;
		mMessageBoard  = mb;
		mBoodMain = bm;
		mTutorialFlag = flag;

		// 01 and 03 use the message board; the other flags show an image.
		switch(mTutorialFlag){
		case eTutorialFlag.Tutorial_00:
			mTutorial = eTutorial.OpenModal;
			break;
		case eTutorialFlag.Tutorial_01:
			mTutorial = eTutorial.InitBoodMain;
			break;
		case eTutorialFlag.Tutorial_02:
			mTutorial = eTutorial.OpenModal;
			break;
		case eTutorialFlag.Tutorial_03:
			mTutorial = eTutorial.InitBoodMain;
			break;
		case eTutorialFlag.Tutorial_04:
			mTutorial = eTutorial.OpenModal;
			break;
		case eTutorialFlag.Tutorial_05:
			mTutorial = eTutorial.OpenModal;
			break;
		case eTutorialFlag.Tutorial_06:
			mTutorial = eTutorial.OpenModal;
			break;
		}

	}
	
	public int UpDate (int input){
		int ret = -1;
		if (mTutorial == eTutorial.OpenModal) {
			mTutorialModal.SetActive (true);
			
			// Each flag that Init sends to OpenModal has an image name below.
			string texname = string.Empty;
			switch(mTutorialFlag){
			case eTutorialFlag.Tutorial_00:
				texname = "tutorial_1";
				break;
			case eTutorialFlag.Tutorial_02:
				texname = "tutorial_2";
				break;
			case eTutorialFlag.Tutorial_04:
				texname = "tutorial_3";
				break;
			case eTutorialFlag.Tutorial_05:
				texname = "tutorial_4";
				break;
			case eTutorialFlag.Tutorial_06:
				texname = "tutorial_5";
				break;
			}
			
			
			// The sprite is loaded from the tutorialImage folder under Resources by the chosen
			// name.
			mTutorialModal.transform.Find ("window/Scroll View/Viewport/Content/TutorialItem").GetComponent<Image> ().sprite = Resources.Load<Sprite> ("GUI/Textures/tutorialImage/" + texname);

			mTutorialModal.transform.Find ("window").GetComponent<Tween> ().Scale (true);
			mTutorial = eTutorial.OpenModalWait;
		} else if (mTutorial == eTutorial.OpenModalWait) {
			mTutorialModal.transform.Find("window/Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
			if (mTutorialModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mTutorial = eTutorial.ModalInput;
			}
		} else if (mTutorial == eTutorial.ModalInput) {
			if (input == 0) {
				mTutorialModal.transform.Find ("window").GetComponent<Tween> ().Scale (false);
				mTutorial = eTutorial.CloaseModal;
			}
		} else if (mTutorial == eTutorial.CloaseModal) {
			if (mTutorialModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mTutorialModal.SetActive (false);
				// The return codes are 100 after 00, 1 after 04, 2 after 06 and 0 for the other
				// flags; every other frame returns -1.
				if(mTutorialFlag == eTutorialFlag.Tutorial_00){
					ret = 100;				
				}else if(mTutorialFlag == eTutorialFlag.Tutorial_04){
					ret = 1;				
				}else if(mTutorialFlag == eTutorialFlag.Tutorial_06){
					ret = 2;				
				}else{
					ret = 0;
				}
			}
		} else if (mTutorial == eTutorial.InitBoodMain) {
			mTutorialBoodIndex = 0;
			mTutorialBoodIndexMax = 0;
			mMessageBoard.SetActive(true);
			switch(mTutorialFlag){
			case eTutorialFlag.Tutorial_01:
				// The shown message id is base plus index, so the first shown is 20001 (or 20011)
				// and the index then becomes 1.
				mTutorialMessIndex = 20001;
				// The maximum is only stored here and read through GetTutorialBoodIndexMax.
				mTutorialBoodIndexMax = 2;
				break;
			case eTutorialFlag.Tutorial_03:
				mTutorialMessIndex = 20011;
				mTutorialBoodIndexMax = 2;
				break;
			}
			mBoodMain.StartMessag (  SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(mTutorialMessIndex + mTutorialBoodIndex ) );
			mTutorialBoodIndex ++;

			// BoodMain has no branch in UpDate, so from here on UpDate returns -1.
			mTutorial = eTutorial.BoodMain;
		} 

		return ret;

	}

	public int GetTutorialBoodIndex(){
		return mTutorialBoodIndex;
	}
	/// <summary>
	/// Lets the caller advance or reset the position in the message sequence.
	/// </summary>
	public void SetTutorialBoodIndex(int val){
		mTutorialBoodIndex = val;
	}
	public int GetTutorialMessIndex(){
		return mTutorialMessIndex;
	}
	public int GetTutorialBoodIndexMax(){
		return mTutorialBoodIndexMax;
	}
}
