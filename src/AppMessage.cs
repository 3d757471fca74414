/*
 * Holds the IDs used to look up message text, grouped into ranges: plain messages count up from 0,
 * and the other groups start at 10000, 10010, 10020, 10030, 10100, 10120, 20000, 20010 and 30000.
 */
using UnityEngine;

// メッセージ用
public class AppMessage  {
	
	// データベース参照ID
	public enum eID
	{
		// 基本メッセージ
		MessageStart = 0,
		/// <summary>
		/// Members without an initializer take the previous value plus one, so symbol00 is 1 and
		/// mainfishsize is 63; inserting a member shifts every later ID in this block.
		/// </summary>
		symbol00,
		symbol01,
		symbol02,
		PT,
		symbol03,
		CM,
		NOTPOIN,
		Exchange,
		searchstart,
		searchresult,
		symbol04,
		EndMessg01,
		EndMessg02,
		EndMessg03,
		change_Before01,
		change_After01,
		Evolution_Before01,
		Evolution_Before02,
		Evolution_After01,
		Evolution_After02,
		staminaTime,
		symbol05,
		ConfigurationTitle01,
		ConfigurationTitle02,
		EndExplanation,
		ExploreExplanation,
		ExploreExplanation02,
		ExploreNum,
		ExploreNumNoneExplanation,
		MovieExplanation01,
		MovieExplanation02,
		PictureExplanation,
		RevueExplanation,
		ContributeExplanation,//送信
		RevuePointGet,
		RevueExplanation2,
		SNSChangeExplanation,
		Errsearch,
		ConfigurationTitle03,
		QuestionStart,
		statusGeneration,
		statusSakana,
		getPoint,
		getCM,
		tomorrowExplanation,
		PictureExplanationSuccess,
		PictureExplanatioErr,
		PictureExplanatioErr2,
		searchInTitke,
		searchOutTitke,
		searchresult2,
		deketeFood,
		NotInputMess,
		NotConversation,
		EndingDLG01,
		EndingDLG02,
		gameoverDLG01,
		restartTxt,
		ConfigurationKakin,
		NotPlaydouga,
		shopkounyu,
		shopkounyuFood,
		/// <summary>
		/// This block must stay below 10000; C# accepts duplicate enum values without error, so an
		/// overlap with OPstart would go unnoticed.
		/// </summary>
		mainfishsize,
		
		// ***********************
		// OP
		// ***********************
		OPstart = 10000,
		/// <summary>
		/// Optext is 10001, and in the same way storyFirst00_02 is 10103, leaving room before
		/// storyFirst01 at 10120.
		/// </summary>
		Optext,

		// ***********************
		// 起動時チュートリアル
		// ***********************

		UonoeTextS = 10010,
		UonoeText,

		CregitS = 10020,
		Cregit,

		specificS = 10030,
		specific,

		// ***********************
		// ストーリー
		// ***********************
		storyFirst00 = 10100,
		storyFirst00_00,
		storyFirst00_01,
		storyFirst00_02,

		storyFirst01 = 10120,
		storyFirst01_00,
		storyFirst01_01,


		// ***********************
		// チュートリアル
		// ***********************
		tutorial01start = 20000,
		/// <summary>
		/// These tutorial and SNS entries carry explicit values, so adding or removing one does not
		/// move its neighbours.
		/// </summary>
		tutorial01_01 = 20001,
		tutorial01_02 = 20002,
		tutorial01_03 = 20003,
		
		tutorial02start = 20010,
		tutorial02_01 = 20011,
		tutorial02_02 = 20012,
		tutorial02_03 = 20013,

		// ***********************
		// SNSメッセージ
		// ***********************
		SNSText00 = 30000,
		SNSText01_T = 30001,
		SNSText02_T = 30002,
		SNSText02_L = 30003,
		SNSText03_T = 30004,
		SNSText03_L = 30005,
		SNSText04_T = 30006,
		SNSText04_L = 30007,
	}
}
