/*
 * Runs the shop screen as a per-frame state machine over mShopManagerID, with a tab of sea areas
 * and a tab of red and blue food items, each bought in order with the player's points. Button
 * callbacks only store an index in an input field and play a sound. Update reads those fields in
 * the current state and clears them all at its end, so each click is acted on once. A click goes
 * through an affordability check, a confirmation window, the point deduction and save, and then a
 * result window. With too few points it instead opens a window that can lead on to UIAccounting,
 * and every window step waits on that window's Tween through GetEndTween.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

public GameObject mOceanPanl;
public GameObject mFoodPanl;
public GameObject mConfirmationModal;
public GameObject mTutorialModal;
public GameObject mAccountingModal;
public GameObject mAppErrorModal;

public GameObject mNotConfirmationModal;

public Button mOceanButton;
public Button mFoodButton;
public Text mUonoePoint;

/// <summary>
/// Clicks forwarded from the tutorial, accounting and app-error windows; -1 means no click. The
/// first two are cleared in their own Update cases, and the last one also at the end of every
/// Update.
/// </summary>
private int mUITutorialInputData = -1,mUIAccountingInputData = -1,mErorrInputData = -1;
private UITutorial mUITutorial;
private UIAccounting mUIAccounting;		

/// <summary>
/// Request to leave for the "main" scene, set by pointerdown or Android Escape only while in Main,
/// and consumed after the state switch in Update.
/// </summary>
bool mPointerDown;

	/// <summary>
	/// States of Update. Main waits for tab and item clicks. Main2 runs the same code but with the
	/// confirmation window open, so a modal button click there means buy or cancel. Open and Close
	/// states wait for a window tween to finish, Input states wait for a click, and the Bay states
	/// show the result window after a purchase.
	/// </summary>
	public enum eShopManagerID
	{
		None = -1,
		Main = 0,
		Main2,
		OpenModal,
		OpenCloseModal,
		OpenNotCModal,
		OpenNotCModalInput,
		OpenNotCCloseModal,
		OpenNotCCloseModal2,
		Accounting,
		Tutorial01,
		Tutorial02,
		BayOpenModal,
		BayOpenModalInput,
		BayOpenCloseModal
	};
	
	eShopManagerID mShopManagerID;

	/// <summary>
	/// Per-frame click fields filled by OnClickTabu, OnClickOcean, OnClickFood and the two
	/// modal-button callbacks; -1 means no click this frame.
	/// </summary>
	int mMainButtonInput;
	int mMainFoodButtonInput;
	int mMainOceanButtonInput;
	int mMainModalButtonInput;
	
	/// <summary>
	/// 0 when the open confirmation is for a sea area and 1 for food; decides which purchase the
	/// Yes button performs.
	/// </summary>
	int mOnOceanFood;
	int mOnFoodInputIndex;

	/// <summary>
	/// Index of the item shown in the confirmation window, kept so the purchase, its price and the
	/// result message all use the item that was clicked.
	/// </summary>
	int mInputItem;

	/// <summary>
	/// Result of the last confirmation: -1 while open or after a cancel, 0 after a sea-area
	/// purchase and 1 after a food purchase. Only a value other than -1 shows the result window
	/// when the confirmation closes.
	/// </summary>
	int mKounyuuFlag;

	// Use this for initialization
	void Start ()
	{
		mPointerDown = false;

		mUITutorial = new UITutorial();
		mUIAccounting = new UIAccounting();

		mInputItem = 0;		
		mOnOceanFood = -1;

		mMainModalButtonInput = -1;
		mMainFoodButtonInput = -1;
		mMainOceanButtonInput = -1;
		mMainButtonInput = -1;
		
		// Starts on the sea tab, with the same layout a tab click with index 0 produces.
		mOceanButton.interactable = false;
		mFoodButton.interactable = true;
		
		mOceanPanl.SetActive(true);
		mFoodPanl.SetActive(false);
		
		// Both panels are filled here so switching tabs needs no rebuild; they are rebuilt only
		// after a purchase changes an owned count.
		MakeOceanPanel();
		MakeFoodPanel();

		mUonoePoint.text = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);	

		// Tutorial flag 2 stays 0 until the first sea-area purchase, so the shop tutorial is shown
		// on each visit until then.
		if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] == 0)
		{
			mShopManagerID = eShopManagerID.Tutorial01;
		}
		else
		{
			mShopManagerID = eShopManagerID.Main;
		}

	}
	
	// Update is called once per frame
	void Update () 
	{
		// While a fade runs, Update returns before the input fields are cleared, so a click stored
		// during the fade is still handled on the first frame after it.
		if (SingletonMonoBehaviour<GameManager>.Instance.IsFading()) return;

		switch (mShopManagerID)
		{

		case eShopManagerID.Tutorial01:

			// Init runs once here; Tutorial02 then passes clicks to UpDate every frame until it
			// returns 0.
			mUITutorial.Init(UITutorial.eTutorialFlag.Tutorial_02,mTutorialModal,null,null); 
			mShopManagerID = eShopManagerID.Tutorial02;

			break;

		case eShopManagerID.Accounting:

			// UpDate receives both the accounting-window and app-error clicks; a return of 0 ends
			// the accounting flow and sends the shop back to Main.
			int accountingState = mUIAccounting.UpDate(mUIAccountingInputData,mErorrInputData);
			mUIAccountingInputData = -1;
			mErorrInputData = -1;

			if(accountingState == 0)
			{
				mShopManagerID = eShopManagerID.Main;
			}

			break;

		case eShopManagerID.Tutorial02:

			int state = mUITutorial.UpDate(mUITutorialInputData);		
			mUITutorialInputData=-1;

			if(state == 0)
			{
				mShopManagerID = eShopManagerID.Main;
			}

			break;

		case eShopManagerID.Main:
		case eShopManagerID.Main2:

		// Only one input is acted on per frame, in this priority: tab, sea item, food item, modal
		// button. The rest are dropped by the reset at the end of Update.
		if(mMainButtonInput == 0)
		{
			mOceanButton.interactable = false;
			mFoodButton.interactable = true;
			
			mOceanPanl.SetActive(true);
			mFoodPanl.SetActive(false);
		}
		else if(mMainButtonInput == 1)
		{
			mOceanButton.interactable = true;
			mFoodButton.interactable = false;
			
			mOceanPanl.SetActive(false);
			mFoodPanl.SetActive(true);
		}
		else if(mMainOceanButtonInput != -1)
		{
			mKounyuuFlag = -1;
			
			// Affordability is checked before the window opens. With too few points the
			// not-confirmation window shows message 7 instead, and no item is remembered.
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() >= SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[mMainOceanButtonInput].Purchase)
			{
				mConfirmationModal.SetActive(true);
				MakeOceanChoice(mMainOceanButtonInput);			
				mConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mShopManagerID = eShopManagerID.OpenModal;
				mOnOceanFood = 0;
				mInputItem = mMainOceanButtonInput;
			}
			else
			{
				mNotConfirmationModal.SetActive(true);
				mNotConfirmationModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(7);
				mNotConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mShopManagerID = eShopManagerID.OpenNotCModal;
			}
		}
		else if(mMainFoodButtonInput != -1)
		{
			mKounyuuFlag = -1;
			
			// getFoodPurchase maps the clicked index to its FoodParam entry, so the check uses the
			// same price the confirmation window shows.
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() >= getFoodPurchase(mMainFoodButtonInput))
			{
				mConfirmationModal.SetActive(true);
				MakeFoodChoice(mMainFoodButtonInput);			
				mConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mShopManagerID = eShopManagerID.OpenModal;
				mOnOceanFood = 1;
				mOnFoodInputIndex = mMainFoodButtonInput;
				mInputItem = mMainFoodButtonInput;			
			}
			else
			{
				mNotConfirmationModal.SetActive(true);
				mNotConfirmationModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(7);
				mNotConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(true);
				mShopManagerID = eShopManagerID.OpenNotCModal;
			}
		}
		else if(mMainModalButtonInput != -1)
		{
			// Button 0 is Yes. Any other value skips the purchase but still closes the window
			// below, leaving mKounyuuFlag at -1 so the close returns to Main.
			if(mMainModalButtonInput == 0)
			{
				if(mOnOceanFood == 0)
				{
					// The owned-area count is raised before the panel rebuild, so the bought row
					// shows as owned and the next row becomes the only buyable one.
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaData++;
					MakeOceanPanel();
						
					// mFishUonoePointKakin is read before PullPoint and compared after it; the
					// server post is sent only when PullPoint changed that value.
					int outnum = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin;
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.PullPoint(SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[mInputItem].Purchase);
					
					if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] == 0)
					{
						// The first sea purchase ends the tutorial that Start would otherwise show
						// again.
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mTutorialFlags[2] = 1;
					}
					
					if(outnum != SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin)
					{
						SingletonMonoBehaviour<WWWManager>.Instance.ConnectPost(WWWManager.eAPIID.UONOE_DATARIO,"UID:"+SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mUserID+" : uonoepoint : "+(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin));
					}

					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();
					
					mKounyuuFlag = 0;
						
					
				}
				else
				{
					// Indexes under 10 are red food and 10 or more are blue, the same split
					// MakeFoodChoice and getFoodPurchase use.
					if(mOnFoodInputIndex < 10)
					{
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData++;
					}
					else
					{
						SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData++;
					}					

					int outnum = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin;
					MakeFoodPanel();
					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.PullPoint(getFoodPurchase(mInputItem));

					if(outnum != SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin)
					{
						SingletonMonoBehaviour<WWWManager>.Instance.ConnectPost(WWWManager.eAPIID.UONOE_DATARIO,"UID:"+SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mUserID+" : uonoepoint : "+(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishUonoePointKakin));
					}

					SingletonMonoBehaviour<GlobalParameter>.Instance.Player.SaveAllSaveData();

					mKounyuuFlag = 1;
					
				}
			}

			// Reached for Yes and for any other modal button alike; OpenCloseModal then picks the
			// next state from mKounyuuFlag.
			mConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(false);
			mShopManagerID = eShopManagerID.OpenCloseModal;
			
		}
                                     
		break;
			
		case eShopManagerID.OpenModal:
		case eShopManagerID.OpenCloseModal:
		
		// OpenModal and OpenCloseModal share the wait for the confirmation tween. When it
		// finishes, opening leads to Main2 for input and closing hides the window.
		if(mConfirmationModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
		{
			if(mShopManagerID == eShopManagerID.OpenCloseModal)
			{
				mConfirmationModal.SetActive(false);

				if(mKounyuuFlag != -1)
				{
					mAppErrorModal.SetActive(true);
					mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(true);
					
					if(mKounyuuFlag == 0)
					{
						// The result text fills the <marine> or <Food> placeholder with the name
						// of the item stored in mInputItem.
						mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(61).Replace("<marine>",GetMakeOceanChoiceNmae());
					}
					else
					{
						mAppErrorModal.transform.Find("window/textwin/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(62).Replace("<Food>",GetMakeFoodChoiceNmae());
					}
					
					mShopManagerID = eShopManagerID.BayOpenModal;
				}
				else
				{
					mShopManagerID = eShopManagerID.Main;					
				}
			}
			else
			{
				mShopManagerID = eShopManagerID.Main2;
			}
		}
			break;
			
		// The result window opens, waits for any app-error click, then closes and returns to Main.
		case eShopManagerID.BayOpenModal:
			
			if(mAppErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mShopManagerID = eShopManagerID.BayOpenModalInput;				
			}
			
			break;
			
		case eShopManagerID.BayOpenModalInput:
			
			if(mErorrInputData != -1)
			{
				mAppErrorModal.transform.Find("window").GetComponent<Tween>().Scale(false);
				mShopManagerID = eShopManagerID.BayOpenCloseModal;								
			}
			
			break;
			
		case eShopManagerID.BayOpenCloseModal:
			
			if(mAppErrorModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mShopManagerID = eShopManagerID.Main;
				mAppErrorModal.SetActive(false);		
			}
			
			break;
			
		case eShopManagerID.OpenNotCModal:
			
			if(mNotConfirmationModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mShopManagerID = eShopManagerID.OpenNotCModalInput;
			}
			
			break;
			
		case eShopManagerID.OpenNotCModalInput:
			
			// Button 0 leads to the accounting flow once the window has closed, and button 1 leads
			// back to Main.
			if(mMainModalButtonInput != -1)
			{
				if(mMainModalButtonInput == 0)
				{
					mShopManagerID = eShopManagerID.OpenNotCCloseModal;
				}
				else if(mMainModalButtonInput == 1)
				{
					mShopManagerID = eShopManagerID.OpenNotCCloseModal2;
				}

				mNotConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(false);
			}
			
			break;
			
		case eShopManagerID.OpenNotCCloseModal:
		case eShopManagerID.OpenNotCCloseModal2:
			
			if(mNotConfirmationModal.transform.Find("window").GetComponent<Tween>().GetEndTween())
			{
				mNotConfirmationModal.SetActive(false);
				
				if(mShopManagerID == eShopManagerID.OpenNotCCloseModal2)
				{
					mShopManagerID = eShopManagerID.Main;
				}
				else
				{
					// Accounting starts only after the not-confirmation window has finished
					// closing and been hidden.
					mUIAccounting.Init(mAccountingModal,mAppErrorModal);
					mShopManagerID = eShopManagerID.Accounting;
				}
			}
			
			break;
			
		default:
			break;
		}
		
		// GetKeyDown is true only in the frame the key goes down, so a key still held when a window
		// has closed does not leave the shop. Main only sets the flag, which is consumed below.
		if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
		{	
			if(mShopManagerID == eShopManagerID.Main)
			{
				if(!mPointerDown)
					mPointerDown = true;
			}
			else if(mShopManagerID == eShopManagerID.Main2)
			{
				// In Main2, Escape acts as cancel: the confirmation closes with mKounyuuFlag still
				// -1, so no result window follows.
				mConfirmationModal.transform.Find("window").GetComponent<Tween>().Scale(false);
				mShopManagerID = eShopManagerID.OpenCloseModal;
			}
		}
		
		// Checked after the switch, so Main only has to set the flag. Clearing it right after the
		// call keeps LoadLevel from being requested on the next frame.
		if(mPointerDown == true)
		{
			SingletonMonoBehaviour<GameManager>.Instance.LoadLevel("main",0.5f);		
			mPointerDown = false;
		}
		
		// Refreshed every frame, so a point deduction shows without an extra call.
		mUonoePoint.text = SingletonMonoBehaviour<GlobalParameter>.Instance.Player.GetUonoePoint() + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);	
		
		// Every click field is reset here, so an input the current state did not use is discarded.
		mErorrInputData = -1;
		mMainModalButtonInput = -1;		
		mMainOceanButtonInput = -1;
		mMainFoodButtonInput = -1;
		mMainButtonInput = -1;

	}

	
	/// <summary>
	/// Fills the confirmation window for sea area no with its price followed by message 4, its
	/// name, and message 8 as the detail text.
	/// </summary>
	public void MakeOceanChoice(int no)
	{
		mConfirmationModal.transform.Find("window/growth/UP/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].Purchase + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
		mConfirmationModal.transform.Find("window/growth/ItemName").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[no].name;
		mConfirmationModal.transform.Find("window/Detail/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(8);
	}

	public string GetMakeOceanChoiceNmae()
	{
		return SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[mInputItem].name;
	}
	
	/// <summary>
	/// Works like MakeOceanChoice for food, using the index mapping of getFoodPurchase, and also
	/// re-enables the Yes button.
	/// </summary>
	public void MakeFoodChoice(int no)
	{
		if(no < 10)
		{
			mConfirmationModal.transform.Find("window/growth/UP/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].Purchase + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
			mConfirmationModal.transform.Find("window/growth/ItemName").GetComponent<Text>().text =  SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].name;
		}
		else
		{
			mConfirmationModal.transform.Find("window/growth/UP/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no-10+7].Purchase + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
			mConfirmationModal.transform.Find("window/growth/ItemName").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no-10+7].name;
		}
		mConfirmationModal.transform.Find("window/YesButton").GetComponent<Button>().interactable = true;
		mConfirmationModal.transform.Find("window/Detail/text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(8);
	}
	
	/// <summary>
	/// Name of the food in mInputItem, using the same red and blue mapping as getFoodPurchase.
	/// </summary>
	public string GetMakeFoodChoiceNmae()
	{
		 int no = mInputItem;	

		if(no < 10)
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].name;
		}
		else
		{
			return SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no-10+7].name;
		}
	}
	
	/// <summary>
	/// Maps a food click index to FoodParam: an index below 10 is used as is, and from 10 on it
	/// becomes no-3. For example, 12 gives FoodParam[9], the entry MakeFoodPanel shows on the blue
	/// button of row i = 2, which is built with i+7.
	/// </summary>
	public int getFoodPurchase(int no)
	{
		 int num=0;	

		if(no < 10)
		{
			num = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].Purchase;
		}
		else
		{
			num = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no-10+7].Purchase;
		}

		return num;
	}

	/// <summary>
	/// One row per MarineArea entry, found by the child names ShopOceanItem1, 2 and so on. The
	/// scroll view needs a row for each entry, because each Find result is used directly through
	/// .gameObject.
	/// </summary>
	public void MakeOceanPanel()
	{
		for(int i = 0 ; i < SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea.Length ; ++i)
		{
							
			GameObject mPanel = mOceanPanl.transform.Find("Scroll View/Viewport/Content/ShopOceanItem"+(i+1)).gameObject;
			Button mButton = mPanel.transform.Find("Button").gameObject.GetComponent<Button>();
				
			mPanel.transform.Find("Button/Areaname").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].name;
			mPanel.transform.Find("Button/seityou/Num").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(5) + SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].Param + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(6);
			
			// Areas are bought in order. With mFishMarineAreaData = 2, rows 0 and 1 show as
			// exchanged and disabled, row 2 is the only buyable one, and rows 3 on are disabled
			// but still show their price.
			if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaData > i)
			{
				mPanel.transform.Find("Button/exchange").gameObject.SetActive(true);
				mPanel.transform.Find("Button/Point").gameObject.SetActive(false);
				mPanel.transform.Find("Button/BGButton").gameObject.SetActive(false);
				mButton.interactable = false;
			}
			else
			{			
				if(SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishMarineAreaData != i)
				{
					mButton.interactable = false;
				}
				else
				{
					mButton.interactable = true;
				}				
				mPanel.transform.Find("Button/Point/PointText").GetComponent<Text>().text =  SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[i].Purchase + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);
			}

		}
	}

	public void MakeFoodPanel()
	{
		// Seven rows, each with a red and a blue button. Blue items use FoodParam 7 to 13, and
		// their owned count is shifted by 7 so MakeFoodItem can compare it in the same index
		// space.
		for(int i = 0 ; i < 7 ; ++i)
		{
							
			GameObject redPanel = mFoodPanl.transform.Find("Scroll View/Viewport/Content/ShopFoodItem"+(i+1)+"/RedButtonRed").gameObject;
			GameObject bluePanel = mFoodPanl.transform.Find("Scroll View/Viewport/Content/ShopFoodItem"+(i+1)+"/BlueButtonRed").gameObject;
			
			MakeFoodItem(i,SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodRedData,redPanel);
			MakeFoodItem(i+7,SingletonMonoBehaviour<GlobalParameter>.Instance.Player.mFishFoodBlueData+7,bluePanel);
		}
	}
	
	/// <summary>
	/// Sets one food button from FoodParam[no]; outNo is the owned count in the same index space as
	/// no. For example, a blue count of 2 gives outNo 9, so items 7 and 8 are settled, 9 is buyable
	/// and 10 to 13 are disabled.
	/// </summary>
	public void MakeFoodItem(int no,int outNo,GameObject panel)
	{
		Button mButton = panel.GetComponent<Button>();
		
		panel.transform.Find("title/Text").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].name;
		panel.transform.Find("Detail/growth/Num").GetComponent<Text>().text = SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(5) + SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].Param + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(6);
		
		if(outNo > no)
		{
			panel.transform.Find("Settled").gameObject.SetActive(true);
			panel.transform.Find("Detail/pint").gameObject.SetActive(false);
			panel.transform.Find("BGButton").gameObject.SetActive(false);
			mButton.interactable = false;
		}
		else
		{
			if(outNo != no)
			{
				mButton.interactable = false;
			}
			else
			{
				mButton.interactable = true;
			}		 
			panel.transform.Find("Detail/pint/Num").GetComponent<Text>().text =  SingletonMonoBehaviour<GlobalResource>.Instance.FoodParam[no].Purchase + SingletonMonoBehaviour<GlobalParameter>.Instance.GetMessage(4);			
		}
	}

	/// <summary>
	/// Leave request from the scene's button. It is ignored outside Main, so an open window cannot
	/// be bypassed this way.
	/// </summary>
	public void pointerdown()
	{		
		if(mShopManagerID != eShopManagerID.Main)
		{
			return;
		}
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mPointerDown = true;
	}

	public void OnClickTabu(int no)
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mMainButtonInput = no;
	}

	public void OnClickOcean(int no)
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mMainOceanButtonInput = no;
	}

	public void OnClickFood(int no)
	{
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		mMainFoodButtonInput = no;
	}
	
	/// <summary>
	/// Button 0 plays the OK sound and any other the cancel sound. Main2 treats 0 as buy, and
	/// OpenNotCModalInput treats 0 as go to accounting and 1 as close.
	/// </summary>
	public void OnClickModalButton(int no)
	{
		if(no == 0)
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		else
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_cancel);
			
		mMainModalButtonInput = no;
	}

	public void OnClick_TutorialModal(int no)
	{
		mUITutorialInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	public void OnClick_AccountingModal(int no)
	{
		mUIAccountingInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	/// <summary>
	/// Enters Accounting directly from whatever state is current, without the tween waits used
	/// after the not-confirmation window.
	/// </summary>
	public void OnClick_Accounting()
	{
		mUIAccounting.Init(mAccountingModal,mAppErrorModal);
		mShopManagerID = eShopManagerID.Accounting;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}

	public void OnClick_AppErrorModal(int no)
	{
		mErorrInputData = no;
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
	}
	
	/// <summary>
	/// Shares mMainModalButtonInput with OnClickModalButton; which meaning applies depends on the
	/// current state.
	/// </summary>
	public void OnClickNotConfirmationModal(int no)
	{
		if(no == 0)
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_ok);
		else
			SingletonMonoBehaviour<SoundManager>.Instance.PlaySe(SoundManager.eSEID.se_cancel);
			
		mMainModalButtonInput = no;
	}
}
