/*
 * Runs the purchase modal as a state machine that UpDate advances one step per frame. The modal
 * opens with a scale tween, takes item input, and starts a store purchase through SetAccounting.
 * It then polls AppStoreManager's result: success credits the points and saves, while failure,
 * cancel or None opens an error modal. Both cases lead back to item input. Closing returns 0 once
 * the close tween ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIAccounting {
	
	public enum eAccounting{
		OpenModal = 0,
		OpenModalWait,
		ModalInput,
		CloaseModal,
		AccountingChac ,
		ToErorrMesOpen ,
		ToErorrMesInput ,
		ToErorrMesCloss ,

		
	}

	private GameObject mAccountingModal;
	public GameObject mAppErrorModal;
	private eAccounting mAccounting = eAccounting.OpenModal;

	/// <summary>
	/// Zero-based index of the item being bought; -1 while none is chosen.
	/// </summary>
	private int isInputNO = -1; 
	
	public void Init (GameObject am , GameObject ar) {
		mAppErrorModal = ar;
		mAccountingModal = am;
		mAccounting = eAccounting.OpenModal;
		isInputNO = -1;
		// Labels are filled for every AccountingParam entry except the last two, and UI item n+1
		// shows entry n; with 5 entries, items 1 to 3 are set.
		for(int i = 0 ; i < SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam.Length - 2   ; i++ ){
			mAccountingModal.transform.Find("window/Scroll View/Viewport/Content/AccountingItem"+ (i+1) +"/Button/Point/PointText").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[i].PointName;
			mAccountingModal.transform.Find("window/Scroll View/Viewport/Content/AccountingItem"+ (i+1) +"/Button/Money/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[i].distress;
		}

		
	}
	
	/// <summary>
	/// input is the item button pressed (0 closes, -1 nothing), and input2 is the error dialog
	/// button; the result is -1 until the modal has closed.
	/// </summary>
	public int UpDate (int input , int input2) {

		int ret = -1;

		if (mAccounting == eAccounting.OpenModal) {
			mAccountingModal.SetActive (true);
			mAccountingModal.transform.Find("window").GetComponent<Tween>().Scale(true);
			mAccounting = eAccounting.OpenModalWait;
		} else if (mAccounting == eAccounting.OpenModalWait) {
			// The list is held at the top on every frame while the modal opens.
			mAccountingModal.transform.Find("window/Scroll View").GetComponent<ScrollRect>().verticalNormalizedPosition = 1f;
			if (mAccountingModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mAccounting = eAccounting.ModalInput;
			}
		} else if (mAccounting == eAccounting.ModalInput) {
			if (input == 0) {
				mAccountingModal.transform.Find ("window").GetComponent<Tween> ().Scale(false);
				mAccounting = eAccounting.CloaseModal;
			}else if(input != -1){
				SetAccounting(input);			
			}	 
		} else if( mAccounting == eAccounting.AccountingChac ) {

			// The result is polled each frame; Connecting stays in this state until an outcome
			// arrives.
			switch(SingletonMonoBehaviour<AppStoreManager>.Instance.GetProductResult()){

			case AppStoreManager.eProductResult.Failure:
			case AppStoreManager.eProductResult.Cancel:

				mAppErrorModal.SetActive(true);
				mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<AppStoreManager>.Instance.GetToEroorMess();
				mAccounting = eAccounting.ToErorrMesOpen;
				break;
			case AppStoreManager.eProductResult.None:
				mAppErrorModal.SetActive(true);
				mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = "購入設定がOFFになっています。";
				mAccounting = eAccounting.ToErorrMesOpen;
				break;
			case AppStoreManager.eProductResult.Connecting:
				break;
			case AppStoreManager.eProductResult.Success:

				// The points of the chosen item are credited, the purchase is reported with
				// attribute 200, everything is saved, and input resumes.
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.AddPoint(SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[isInputNO].Point , false);

				SingletonMonoBehaviour<ImobileManager>.Instance.OffImobileBanner();
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mtoKakinFkag = 1;
				SingletonMonoBehaviour<WWWManager>.Instance.ConnectPost(200,"UID:"+ SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mUserID + " : " + SingletonMonoBehaviour<AppStoreManager>.Instance.GetSuccessProduct());
				SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
				mAccounting = eAccounting.ModalInput;
				SingletonMonoBehaviour<AppStoreManager>.Instance.EndProduct();
				
				break;
			}
		} else if (mAccounting == eAccounting.CloaseModal) {
			if (mAccountingModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mAccountingModal.SetActive (false);
				ret = 0;
			}
		} else if (mAccounting == eAccounting.ToErorrMesOpen) {
			if (mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mAccounting = eAccounting.ToErorrMesInput;
			}
		} else if (mAccounting == eAccounting.ToErorrMesInput) {
			// Any button other than -1 dismisses the error.
			if (input2 != -1) {
				mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().Scale (false);
				mAccounting = eAccounting.ToErorrMesCloss;
			} 
		} else if (mAccounting == eAccounting.ToErorrMesCloss) {
			if (mAppErrorModal.transform.Find ("window").GetComponent<Tween> ().GetEndTween ()) {
				mAppErrorModal.SetActive (false);
				// After an error the item list stays open rather than closing.
				mAccounting = eAccounting.ModalInput;
			}
		}

		return ret;
	}
	public void  SetAccounting(int no){

		// Button number 2 becomes index 1, which is used for both mPrtID and AccountingParam.
		isInputNO = no - 1;
		SingletonMonoBehaviour<AppStoreManager>.Instance.Product(SingletonMonoBehaviour<GlobalParameter>.Instance.mPrtID [isInputNO]);	
		mAccounting = eAccounting.AccountingChac;
	}
}
