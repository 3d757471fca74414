/*
 * xUnit tests that drive the in-app purchase flow through a new GameRun per test, disposed after
 * each, tapping MainManager buttons and reading the screen from Commands.Show and the player's
 * live and saved data. The first test checks that a purchase made while the store's initialization
 * flag is false never reaches GoogleIAB and shows the refusal text. It then checks that an unpaid
 * purchase shows the store's error, keeps the points and the paid flag, and that closing the modal
 * removes the packs. The second test makes one purchase succeed and checks the paid points, the
 * flag, the report and the consume.
 */
using System;
using UnityEngine;
using Xunit;

public class BillingTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	[Fact]
	public void APurchaseBeforeBillingIsSupportedDoesNothingAndAnUnpaidOneShowsTheStoresRefusal()
	{
		mRun.ToMain(p => p.mTutorialFlags[1] = 1);
		int points = GameRun.Player.GetUonoePoint();
		SingletonMonoBehaviour<AppStoreManager>.Instance.mIsInitialization = false;	// as before the store reports billing supported
		mRun.Do("tap MainManager.OnClick 100", "tap MainManager.OnClick_AccountingModal 1");
		Assert.DoesNotContain(mRun.Log, l => l.StartsWith("[GoogleIAB] purchase"));
		Assert.Contains("購入設定がOFFになっています。", Commands.Show());

		SingletonMonoBehaviour<AppStoreManager>.Instance.mIsInitialization = true;
		// With billing now reported, the same pack reaches the store, which refuses it, so the
		// error modal shows its text while the pack list stays behind it.
		mRun.Do("tap MainManager.OnClick_AppErrorModal 0", "tap MainManager.OnClick_AccountingModal 1");
		string shown = Commands.Show();
		Assert.Contains("mAppErrorModal/window/textwin/text: Item unavailable", shown);
		Assert.Contains("AccountingItem1/Button/Point/PointText: " + SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[0].PointName, shown);
		Assert.Equal(points, GameRun.Player.GetUonoePoint());
		Assert.Equal(0, GameRun.Player.mtoKakinFkag);
		Assert.Equal(0, GameRun.Saved().mtoKakinFkag);

		mRun.Do("tap MainManager.OnClick_AppErrorModal 0", "tap MainManager.OnClick_AccountingModal 0");
		Assert.DoesNotContain("AccountingItem1", Commands.Show());
	}

	[Fact]
	public void APaidPurchaseAddsThePacksPointsAsPaidStopsTheAdsAndPostsTheReport()
	{
		mRun.ToMain(p => p.mTutorialFlags[1] = 1);
		int free = GameRun.Player.mFishUonoePoint;
		Prime31.GoogleIAB.SetNextPurchaseSucceeds();
		mRun.Do("tap MainManager.OnClick 100", "tap MainManager.OnClick_AccountingModal 2");
		// Button 2 buys the pack at AccountingParam[1] and mPrtID[1], one below the button number,
		// as button 1 matched AccountingParam[0] above.
		Assert.Equal(SingletonMonoBehaviour<GlobalResource>.Instance.AccountingParam[1].Point, GameRun.Player.mFishUonoePointKakin);
		Assert.Equal(free, GameRun.Player.mFishUonoePoint);
		Assert.Equal(1, GameRun.Player.mtoKakinFkag);
		Assert.Equal(1, GameRun.Saved().mtoKakinFkag);
		Assert.Contains(GameRun.Server.Words, w => w.Attr == 200 && w.Text == "UID:" + GameRun.Player.mUserID + " : " + GameRun.Global.mPrtID[1]);
		Assert.Contains("[GoogleIAB] consumed: " + GameRun.Global.mPrtID[1], mRun.Log);
	}
}
