// The game's scenes and prefabs as Unity's player would load them: each scene holds its manager
// and an EventSystem; the prefabs that the splash makes hold the kept singletons. What the scenes
// hold and are not written is left to placeholders (shared/DESIGN.md); what a placeholder cannot
// give (array lengths, numbers set in the inspector) is set here.
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>A scene or prefab object whose content is not written.</summary>
	public static GameObject Content(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name) { IsPlaceholder = true };
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go;
	}

	static void Scene<T>(string name, Action<T> setup = null) where T : MonoBehaviour
	{
		Engine.RegisterScene(name, () =>
		{
			T manager = Content(typeof(T).Name).AddComponent<T>();
			setup?.Invoke(manager);
			new GameObject("EventSystem").AddComponent<EventSystem>();
		});
	}

	public static void Register()
	{
		Engine.Inspector = Inspect;

		Scene<SplashManager>("splash");
		Scene<TitleManager>("title");
		Scene<OpeningManager>("opening", SetupOpening);
		Scene<MainManager>("main", SetupMain);
		Scene<ShopManager>("shop", SetupShop);
		Scene<PictureBookManager>("picturebook", SetupPictureBook);
		Scene<Configuration>("configuration", SetupConfiguration);
		Scene<SearchManager>("search", SetupSearch);

		Engine.RegisterPrefab("Prefabs/AppC", () => Content("AppC"));
		Engine.RegisterPrefab("Prefabs/GlobalPragint", () =>
		{
			GameObject go = Content("GlobalPragint");
			go.AddComponent<GlobalPragin>();
			go.AddComponent<Fader>();
			return go;
		});
		Engine.RegisterPrefab("Prefabs/GlobalManager", () =>
		{
			GameObject go = Content("GlobalManager");
			GlobalManager global = go.AddComponent<GlobalManager>();
			global.mAppEndModal = Content("mAppEndModal", go);
			global.mAppEndModalMain = global.mAppEndModal.AddComponent<AppEndModal>();
			// The quit dialog's buttons: AppEndModal.pointerdown 0 quits, 1 closes.
			foreach (string name in new[] { "QuitButton", "CancelButton" }) Content(name, global.mAppEndModal).AddComponent<UnityEngine.UI.Button>();
			global.mAppEndModal.SetActive(false);
			go.AddComponent<GameManager>();
			go.AddComponent<GlobalParameter>();
			go.AddComponent<GlobalResource>();
			go.AddComponent<SoundManager>();
			go.AddComponent<WWWManager>();
			go.AddComponent<AppStoreManager>();
			go.AddComponent<FiveManager>();
			go.AddComponent<ImobileManager>();
			go.AddComponent<asfuriManager>();
			StaminaTime stamina = go.AddComponent<StaminaTime>();
			stamina.maxStaminaValue = 3;
			stamina.recoveryTimePerStamina = 600;
			go.AddComponent<FeverTime>();
			go.AddComponent<AdfriTime>();
			go.AddComponent<ConversationTime>();
			return go;
		});
	}

	/// <summary>The opening: message 10001 is the text of the scrolling object, shown when the scroll starts; a saved player's skip is a button.</summary>
	static void SetupOpening(OpeningManager m)
	{
		m.mMoveText = Content("mMoveText", m.gameObject);
		m.mSCTextObj = Content("mSCTextObj", m.mMoveText);
		m.mSCText = m.mSCTextObj.AddComponent<Text>();
		m.mMoveText.SetActive(false);
		m.mSkip = Content("mSkip", m.gameObject);
		m.mSkip.AddComponent<Button>();
	}

	/// <summary>The main scene: the fish, the food and point-text originals, the menu, the fireworks.</summary>
	static void SetupMain(MainManager m)
	{
		GameObject root = m.gameObject;
		m.mPlayerObjct = Content("mPlayerObjct", root);
		m.mPlayer = m.mPlayerObjct.AddComponent<PlayerMove>();
		// The message board (a tap on it pages), the tutorial image, the points, the clearing and the
		// ending dialogs start hidden, each with the button that its taps stand for.
		m.mMessageBoard = Content("mMessageBoard", root);
		m.mBoodMain = Content("mBoodMain", m.mMessageBoard).AddComponent<BoodMain>();
		Commands.Wired["MainManager.OnMessageBoardClick"] = m.mMessageBoard.AddComponent<Button>();
		m.mMessageBoard.SetActive(false);
		m.mTutorialModal = Dialog("mTutorialModal", root, "CloseButton");
		Commands.Wired["MainManager.OnClick_TutorialModal 0"] = m.mTutorialModal.transform.Find("window/CloseButton").GetComponent<Button>();
		m.mGetPointModal = Dialog("mGetPointModal", root, "CloseButton");
		Commands.Wired["MainManager.OnClick_GetPointModal 0"] = m.mGetPointModal.transform.Find("window/CloseButton").GetComponent<Button>();
		m.mAppYesNoModal = Dialog("mAppYesNoModal", root, "YesButton", "NoButton");
		Commands.Wired["MainManager.OnClick_AppYesNoModal 0"] = m.mAppYesNoModal.transform.Find("window/YesButton").GetComponent<Button>();
		Commands.Wired["MainManager.OnClick_AppYesNoModal 1"] = m.mAppYesNoModal.transform.Find("window/NoButton").GetComponent<Button>();
		m.mEndModal = Content("mEndModal", root);
		m.mUiendModal = m.mEndModal.AddComponent<Uiendmodal>();
		Commands.Wired["Uiendmodal.OnClick"] = Content("CloseButton", m.mEndModal).AddComponent<Button>();
		m.mEndModal.SetActive(false);
		m.mHnabiEfect = new GameObject[3];
		for (int i = 0; i < 3; i++) { m.mHnabiEfect[i] = Content("mHnabiEfect" + i, root); m.mHnabiEfect[i].SetActive(false); }
		// The menu: the closed shell (mKaiA), the open one (mKaiB) with its four sliding icon buttons.
		MenuAnime menu = m.mMenuAnime = Content("mMenuAnime", root).AddComponent<MenuAnime>();
		menu.mKaiA = Content("mKaiA", menu.gameObject);
		menu.mKaiA.AddComponent<Button>();
		menu.mKaiB = Content("mKaiB", menu.gameObject);
		menu.mKaiB.AddComponent<Button>();
		menu.mIconGameObject = new GameObject[4];
		menu.mIconObject = new PanelSlider[4];
		for (int i = 0; i < 4; i++)
		{
			menu.mIconGameObject[i] = Content("Icon" + i, menu.mKaiB);
			menu.mIconGameObject[i].AddComponent<Button>();
			menu.mIconObject[i] = menu.mIconGameObject[i].AddComponent<PanelSlider>();
		}
		m.mConversationButtom = Content("mConversationButtom", root).AddComponent<IconAnime>();
		m.mConversationButtom.IconImage = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		// The food original: its clones get a PointerEnter entry and the food's art under "Direction".
		m.mOriginalFoodAnimeObj = new GameObject("food");
		m.mOriginalFoodAnimeObj.transform.SetParent(root.transform, false);
		m.mOriginalFoodAnimeObj.AddComponent<EventTrigger>();
		new GameObject("Direction").transform.SetParent(m.mOriginalFoodAnimeObj.transform, false);
		m.mOriginalFoodAnimeObj.SetActive(false);
		m.mOriginalPiintTextObj = new GameObject("pointtext");
		m.mOriginalPiintTextObj.transform.SetParent(root.transform, false);
		m.mOriginalPiintTextObj.AddComponent<Text>();
		m.mOriginalPiintTextObj.AddComponent<Outline>();
		m.mOriginalPiintTextObj.AddComponent<PointUpMove>();
		m.mOriginalPiintTextObj.SetActive(false);
		// The fever: its button slides in and out on its own FeverMove; the school of food is AnimeObjct
		// (AnimeObjct1-21 under it) in mFeverGbj; the background is its image; these and the end dialog
		// start hidden; its five colours (0-255) and alpha are inspector numbers. The stamina countdown is
		// the text in the object shown below 3.
		m.color01 = new Vector3(255, 90, 90); m.color02 = new Vector3(255, 200, 60); m.color03 = new Vector3(90, 220, 120);
		m.color04 = new Vector3(70, 160, 255); m.color05 = new Vector3(200, 110, 255); m.mAlpha = 128;
		m.mFeverMoveGbj = Content("mFeverMoveGbj", root);
		Commands.Wired["MainManager.OnClick_Fever"] = m.mFeverMoveGbj.AddComponent<UnityEngine.UI.Button>();
		m.mFeverMove = m.mFeverMoveGbj.AddComponent<FeverMove>();
		m.mFeverGbj = Content("mFeverGbj", root);
		m.mFaveObjctRoot = Content("AnimeObjct", m.mFeverGbj);
		m.mFeveBG = Content("mFeveBG", root);
		m.mFeveBGImage = m.mFeveBG.AddComponent<UnityEngine.UI.Image>();
		m.mFeverEndModal = Content("mFeverEndModal", root);
		foreach (GameObject go in new[] { m.mFeverMoveGbj, m.mFeverGbj, m.mFeveBG, m.mFeverEndModal }) go.SetActive(false);
		m.mStaminaTimeObj = Content("mStaminaTimeObj", root);
		m.mStaminaTime = Content("mStaminaTime", m.mStaminaTimeObj).AddComponent<Text>();
		// The invitation button (one object, mButtonCommunicationOnj) opens after the first trip's return; the share
		// dialog (its screenshot window with the save button, which greys out once saved) and the review prompt start hidden.
		m.mButtonCommunicationOnj = Content("mButtonCommunication", root);
		Commands.Wired["MainManager.OnClick_communication"] = m.mButtonCommunication = m.mButtonCommunicationOnj.AddComponent<Button>();
		m.mSNSModal = Content("mSNSModal", root);
		GameObject shot = Content("window", m.mSNSModal);
		Commands.Wired["MainManager.OnClick_SNSID 3"] = Content("SaveButton", shot).AddComponent<Button>();
		m.mReviewModal = Content("mReviewModal", root);
		foreach (GameObject go in new[] { shot, m.mSNSModal, m.mReviewModal }) go.SetActive(false);
		// The point packs' list (OnClick 100, from the buy button) and the store's answers start hidden.
		m.mAccountingModal = Packs("MainManager", root);
		m.mAppErrorModal = Dialog("mAppErrorModal", root, "CloseButton");
		Wire("MainManager.OnClick_AppErrorModal 0", m.mAppErrorModal, "window/CloseButton");
		m.mKakinButton = Content("mKakinButton", root);
		Commands.Wired["MainManager.OnClick 100"] = m.mKakinButton.AddComponent<Button>();
		// The exploration (greyed until a beach is bought) and shop (greyed until rank 2) buttons; the
		// exploration list, hidden, with a hidden item for each beach (shown when owned); the
		// out-of-stamina dialog, hidden, with its reward-video button (greyed when no video is left).
		Commands.Wired["MainManager.OnClick 0"] = m.mBoukenButton = Content("mBoukenButton", root).AddComponent<Button>();
		Commands.Wired["MainManager.OnClick 1"] = m.mShopButton = Content("mShopButton", root).AddComponent<Button>();
		m.mSearchModal = Dialog("mSearchModal", root);
		for (int i = 0; i < SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea.Length; i++)
		{
			string item = "window/Scroll View/Viewport/Content/SearchItem" + (i + 1);
			Wire("MainManager.OnClick_SearchModal " + i, m.mSearchModal, item + "/Button");
			m.mSearchModal.transform.Find(item).gameObject.SetActive(false);
		}
		m.mSearchSelectNotModal = Dialog("mSearchSelectNotModal", root, "YesButton2");
		Wire("MainManager.OnClick_SearchSelectNotModal 1", m.mSearchSelectNotModal, "window/YesButton2");
		// The question: its yes/no buttons and its input dialog start hidden; the field shows what is typed
		// in InputText, and the send button (mQuestionYesButtom) sits in the dialog's window.
		m.mQuestionObj = Content("mQuestionObj", root);
		foreach (string b in new[] { "YesButton", "NoButton" }) Content(b, m.mQuestionObj).AddComponent<Button>();
		m.mQuestionObj.SetActive(false);
		m.mQuestionModal = Dialog("mQuestionModal", root, "NoButton");
		GameObject ask = m.mQuestionModal.transform.Find("window").gameObject;
		m.mInputField = Content("mInputField", ask).AddComponent<InputField>();
		m.mInputField.textComponent = m.InputText = Content("InputText", m.mInputField.gameObject).AddComponent<Text>();
		Commands.Wired["MainManager.OnClick_QuestionModal 0"] = m.mQuestionYesButtom = Content("mQuestionYesButtom", ask).AddComponent<Button>();
	}

	/// <summary>The shop: its dialogs start hidden, each window with the buttons that its taps stand for.</summary>
	static void SetupShop(ShopManager s)
	{
		GameObject root = s.gameObject;
		s.mTutorialModal = Dialog("mTutorialModal", root, "CloseButton");
		Wire("ShopManager.OnClick_TutorialModal 0", s.mTutorialModal, "window/CloseButton");
		s.mConfirmationModal = Dialog("mConfirmationModal", root, "YesButton", "NoButton");
		Wire("ShopManager.OnClickModalButton 0", s.mConfirmationModal, "window/YesButton");
		Wire("ShopManager.OnClickModalButton 1", s.mConfirmationModal, "window/NoButton");
		s.mNotConfirmationModal = Dialog("mNotConfirmationModal", root, "YesButton", "NoButton");
		Wire("ShopManager.OnClickNotConfirmationModal 0", s.mNotConfirmationModal, "window/YesButton");
		Wire("ShopManager.OnClickNotConfirmationModal 1", s.mNotConfirmationModal, "window/NoButton");
		s.mAccountingModal = Packs("ShopManager", root);
		s.mAppErrorModal = Dialog("mAppErrorModal", root, "CloseButton");
		Wire("ShopManager.OnClick_AppErrorModal 0", s.mAppErrorModal, "window/CloseButton");
		// The tabs, and the buttons of the beaches (OnClickOcean i) and of the red (OnClickFood n) and
		// blue (10 + n) foods, which grey out all but the next one.
		Commands.Wired["ShopManager.OnClickTabu 0"] = s.mOceanButton = Content("mOceanButton", root).AddComponent<Button>();
		Commands.Wired["ShopManager.OnClickTabu 1"] = s.mFoodButton = Content("mFoodButton", root).AddComponent<Button>();
		s.mOceanPanl = Content("mOceanPanl", root);
		s.mFoodPanl = Content("mFoodPanl", root);
		for (int i = 0; i < SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea.Length; i++)
			Wire("ShopManager.OnClickOcean " + i, s.mOceanPanl, "Scroll View/Viewport/Content/ShopOceanItem" + (i + 1) + "/Button");
		for (int i = 0; i < 7; i++)
		{
			Wire("ShopManager.OnClickFood " + i, s.mFoodPanl, "Scroll View/Viewport/Content/ShopFoodItem" + (i + 1) + "/RedButtonRed");
			Wire("ShopManager.OnClickFood " + (i + 10), s.mFoodPanl, "Scroll View/Viewport/Content/ShopFoodItem" + (i + 1) + "/BlueButtonRed");
		}
	}

	/// <summary>The point packs' list, hidden: its close button (0) and a button for each pack (1 on), as that manager's taps.</summary>
	static GameObject Packs(string manager, GameObject parent)
	{
		GameObject list = Dialog("mAccountingModal", parent, "CloseButton");
		Wire(manager + ".OnClick_AccountingModal 0", list, "window/CloseButton");
		for (int k = 1; k <= SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam.Length - 2; k++)
			Wire(manager + ".OnClick_AccountingModal " + k, list, "window/Scroll View/Viewport/Content/AccountingItem" + k + "/Button");
		return list;
	}

	/// <summary>The button at that path, which the tap line stands for.</summary>
	static void Wire(string tap, GameObject parent, string path)
	{
		Commands.Wired[tap] = parent.transform.Find(path).GetComponent<Button>();
	}

	/// <summary>A hidden dialog whose window holds these buttons.</summary>
	static GameObject Dialog(string name, GameObject parent, params string[] buttons)
	{
		GameObject go = Content(name, parent);
		foreach (string b in buttons) Content(b, go.transform.Find("window").gameObject).AddComponent<UnityEngine.UI.Button>();
		go.SetActive(false);
		return go;
	}

	/// <summary>The picture book: its popups and fireworks start hidden; the arrows that turn the entry's pages are buttons in its window.</summary>
	static void SetupPictureBook(PictureBookManager m)
	{
		// The 22 entries' buttons, in mFishZukanData's order; a tap on one that SetPictureBook disables does nothing.
		m.mOceanPanl = Content("mOceanPanl", m.gameObject);
		string[] icons = { "Lv0", "Lv1", "Lv2_1", "Lv2_2", "Lv3_1", "Lv3_2", "Lv3_3" };
		for (int i = 0; i < 22; i++)
		{
			string icon = "IconButton" + (i < 7 ? icons[i] : "Lv" + (4 + (i - 7) / 5) + "_" + ((i - 7) % 5 + 1));
			Commands.Wired["PictureBookManager.OnClickIcon " + i] = Content(icon, m.mOceanPanl).AddComponent<UnityEngine.UI.Button>();
		}
		m.mPictureBookInfModal = Content("mPictureBookInfModal", m.gameObject);
		GameObject window = m.mPictureBookInfModal.transform.Find("window").gameObject;
		// The pager scrolls the popup's content, whose pages are the two pictures the game fills.
		m.mPageScrollRect = window.transform.Find("Scroll View").gameObject.AddComponent<PageScrollRect>();
		m.mPageScrollRect.content = (RectTransform)window.transform.Find("Scroll View/Viewport/Content");
		m.mArrowRight = Content("mArrowRight", window);
		Commands.Wired["PictureBookManager.OnClickPictureBookInfModalPage 1"] = m.mArrowRight.AddComponent<UnityEngine.UI.Button>();
		m.mArrowLeft = Content("mArrowLeft", window);
		Commands.Wired["PictureBookManager.OnClickPictureBookInfModalPage 0"] = m.mArrowLeft.AddComponent<UnityEngine.UI.Button>();
		m.mPictureBookEndModal = Content("mPictureBookEndModal", m.gameObject);
		m.mCongratulations = Content("mCongratulations", m.gameObject);
		m.mEfect01 = Content("mEfect01", m.mCongratulations);
		m.mEfect02 = Content("mEfect02", m.mCongratulations);
		m.mEfect03 = Content("mEfect03", m.mCongratulations);
		foreach (GameObject go in new[] { m.mPictureBookInfModal, m.mPictureBookEndModal, m.mCongratulations, m.mEfect01, m.mEfect02, m.mEfect03 }) go.SetActive(false);
	}

	/// <summary>The settings: mTitleTxt and mTxtView are the help page's texts, hidden with it and the points dialog;
	/// the switches sit with the buttons, each one's "On" or "Off" child the button showing.</summary>
	static void SetupConfiguration(Configuration c)
	{
		c.mTitleText = Content("mTitleText", c.gameObject);
		c.mTitleTxt = c.mTitleText.AddComponent<Text>();
		c.mTextviewObjct = Content("mTextviewObjct", c.gameObject);
		c.mTxtView = Content("mTxtView", c.mTextviewObjct).AddComponent<Text>();
		c.TitleErrorModal = Content("TitleErrorModal", c.gameObject);
		foreach (GameObject go in new[] { c.mTitleText, c.mTextviewObjct, c.TitleErrorModal }) go.SetActive(false);
		c.mButtonAllObjct = Content("mButtonAllObjct", c.gameObject);
		c.mSoundOnOffObjct = Content("mSoundOnOffObjct", c.mButtonAllObjct);
		c.mPushOnOffObjct = Content("mPushOnOffObjct", c.mButtonAllObjct);
		foreach (GameObject sw in new[] { c.mSoundOnOffObjct, c.mPushOnOffObjct })
			foreach (string name in new[] { "On", "Off" }) Content(name, sw).AddComponent<UnityEngine.UI.Button>();
	}

	/// <summary>The search scene: the message text is on its board, the beach's name in the title;
	/// the title, the results, the dialogs and the "since then" screen start hidden.</summary>
	static void SetupSearch(SearchManager s)
	{
		GameObject root = s.gameObject;
		s.mMessageBoard = Content("mMessageBoard", root);
		s.mBoodMain = Content("mBoodMain", s.mMessageBoard).AddComponent<BoodMain>();
		s.mTitle = Content("mTitle", root);
		s.mTitleName = Content("mTitleName", s.mTitle).AddComponent<Text>();
		s.mResult = Content("mResult", root);
		foreach (string name in new[] { "success", "greatsuccess", "failure" }) Content(name, s.mResult).SetActive(false);
		s.mFailureModal = Content("mFailureModal", root);
		s.mGetPointModal = Content("mGetPointModal", root);
		s.mAppErrorModal = Content("mAppErrorModal", root);
		s.mTutorialModal = Content("mTutorialModal", root);
		s.mSincethen = Content("mSincethen", root);
		foreach (GameObject go in new[] { s.mTitle, s.mFailureModal, s.mGetPointModal, s.mAppErrorModal, s.mTutorialModal, s.mSincethen }) go.SetActive(false);
	}

	/// <summary>Inspector numbers for components that placeholders gain.</summary>
	static void Inspect(Component c)
	{
		if (c is Tween tween) tween.duration = 0.3f;
	}
}
