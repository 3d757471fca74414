/*
 * Tests the shop: buying the next beach with free points spent before paid ones, the refusal when
 * points are short, and the rule that only the next red food can be bought. ToShop gives the
 * player points and opens the shop button through a saved change and a restart, then enters the
 * shop and closes its first tutorial. Results are checked on the live player, in the saved data,
 * in the request the server received and back in main.
 */
using System;
using UnityEngine;
using Xunit;

public class ShopTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	static GlobalResource Res { get { return SingletonMonoBehaviour<GlobalResource>.Instance; } }

	/// <summary>A player back in main with these points and the shop button open, then the shop, its first tutorial closed.</summary>
	void ToShop(int free, int paid)
	{
		// mTutorialFlags[1] opens the shop button, and setting it through ToMain's change saves it
		// before the restart.
		mRun.ToMain(p => { p.mFishUonoePoint = free; p.mFishUonoePointKakin = paid; p.mTutorialFlags[1] = 1; });
		mRun.Do("tap MainManager.OnClick 1", "wait 1");
		Assert.Equal("shop", Engine.SceneName);
		Assert.Contains("mTutorialModal/window/CloseButton", Commands.Show());
		mRun.Do("tap ShopManager.OnClick_TutorialModal 0");
	}

	[Fact]
	public void TheNextBeachIsBoughtFreePointsFirstAndOpensInMainsExplorationList()
	{
		// Free points go first: with 50 free and 200 paid, the 50 free points are used up and the
		// paid points are left at 250 minus the price.
		ToShop(50, 200);
		string beach = Res.MarineArea[0].name;
		mRun.Do("tap ShopManager.OnClickOcean 0");
		Assert.Contains("mConfirmationModal/window/growth/ItemName: " + beach, Commands.Show());
		mRun.Do("tap ShopManager.OnClickModalButton 0");
		Assert.Contains(GameRun.Global.GetMessage(61).Replace("<marine>", beach).Replace("\n", " / "), Commands.Show());
		Assert.Equal(1, GameRun.Player.mFishMarineAreaData);
		Assert.Equal(0, GameRun.Player.mFishUonoePoint);
		Assert.Equal(250 - Res.MarineArea[0].Purchase, GameRun.Player.mFishUonoePointKakin);
		// The purchase also sets mTutorialFlags[2] and sends the server a word with Attr 201 that
		// carries the user ID and the paid balance.
		Assert.Equal(1, GameRun.Player.mTutorialFlags[2]);
		Assert.Contains(GameRun.Server.Words, w => w.Attr == 201 && w.Text == "UID:" + GameRun.Player.mUserID + " : uonoepoint : " + GameRun.Player.mFishUonoePointKakin);
		Assert.Equal(1, GameRun.Saved().mFishMarineAreaData);

		mRun.Do("tap ShopManager.OnClick_AppErrorModal 0", "tap ShopManager.pointerdown", "wait 1");
		Assert.Equal("main", Engine.SceneName);
		// Pages main's board, at most ten times, while text is still being drawn; the bought beach
		// is then listed in exploration.
		for (int i = 0; i < 10 && Commands.Show().Contains("mDrawTextOnj"); i++) mRun.Do("tap MainManager.OnMessageBoardClick");
		mRun.Do("tap MainManager.OnClick 0", "tap MainManager.OnClick_TutorialModal 0");
		Assert.Contains("SearchItem1/Button/Areaname: " + beach, Commands.Show());
	}

	[Fact]
	public void WithTooFewPointsTheBeachIsRefusedWithMessage7AndThePointPacksAreOffered()
	{
		// With 10 points the beach is refused with message 7 and nothing changes; answering 0
		// lists the point packs, beginning with AccountingParam[0].
		ToShop(10, 0);
		mRun.Do("tap ShopManager.OnClickOcean 0");
		Assert.Contains(GameRun.Global.GetMessage(7).Replace("\n", " / "), Commands.Show());
		Assert.Equal(0, GameRun.Player.mFishMarineAreaData);
		Assert.Equal(10, GameRun.Player.GetUonoePoint());
		mRun.Do("tap ShopManager.OnClickNotConfirmationModal 0");
		Assert.Contains("AccountingItem1/Button/Point/PointText: " + Res.AccountingParam[0].PointName, Commands.Show());
	}

	[Fact]
	public void OnlyTheNextRedFoodCanBeBoughtAndBuyingItRaisesTheRedLevel()
	{
		ToShop(5000, 0);
		int red = GameRun.Player.mFishFoodRedData;
		// The shop item names run one higher than the OnClickFood index, so food red + 1 is
		// ShopFoodItem red + 2, which is greyed out and opens no confirmation.
		mRun.Do("tap ShopManager.OnClickTabu 1", "tap ShopManager.OnClickFood " + (red + 1));
		Assert.Contains("ShopFoodItem" + (red + 2) + "/RedButtonRed (greyed out)", Commands.Show());
		Assert.DoesNotContain("mConfirmationModal", Commands.Show());
		// Buying food red takes mFishFoodRedData to red + 1 and costs FoodParam[red].Purchase in
		// free points.
		mRun.Do("tap ShopManager.OnClickFood " + red, "tap ShopManager.OnClickModalButton 0");
		Assert.Equal(red + 1, GameRun.Player.mFishFoodRedData);
		Assert.Equal(5000 - Res.FoodParam[red].Purchase, GameRun.Player.mFishUonoePoint);
		Assert.Contains(GameRun.Global.GetMessage(62).Replace("<Food>", Res.FoodParam[red].name).Replace("\n", " / "), Commands.Show());
	}
}
