/*
 * xUnit tests that play exploration trips through a new GameRun per test, tapping with scripted
 * commands, waiting game seconds and reading the shown screen and the player's save. They cover a
 * first trip that succeeds and grows the fish, and a failed trip whose unpaid retry is refused and
 * whose accepted loss starts a new generation at the opening scene. They also cover a failed trip
 * saved before a restart that is replayed from the title and won by a paid retry, and stamina
 * refills refused unpaid but given by a viewed reward video and not by a closed one. The static
 * properties read the first marine area, the player's fish and the stamina from the singletons.
 */
using System;
using Prime31;
using Resource;
using UnityEngine;
using Xunit;

public class ExploreTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	/// <summary>
	/// Line breaks become " / " so that a message can be matched against the Commands.Show text, as
	/// every assert here does.
	/// </summary>
	static string Msg(int id) { return GameRun.Global.GetMessage(id).Replace("\n", " / "); }
	static MarineArea Beach { get { return SingletonMonoBehaviour<GlobalResource>.Instance.MarineArea[0]; } }
	static SakanaParam Fish { get { return SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[GameRun.Player.mFishID]; } }
	static StaminaTime Stamina { get { return SingletonMonoBehaviour<StaminaTime>.Instance; } }

	[Fact]
	public void ATripThatSucceedsGrowsTheFishInMainAndGivesTheBeachsPoints()
	{
		mRun.ToMainWithABeach(true);
		PlayerSaveData p = GameRun.Player;
		int size = p.mFishSize, points = p.GetUonoePoint();
		mRun.Do("tap MainManager.OnClick 0", "tap MainManager.OnClick_TutorialModal 0");
		Assert.Equal(1, p.mTutorialFlags[4]);
		string list = Commands.Show();
		Assert.Contains(Msg(26), list);
		Assert.Contains("Areaname: " + Beach.name, list);
		Assert.Contains(Msg(28), list);
		mRun.Do("tap MainManager.OnClick_SearchModal 0");
		Assert.Contains(Msg(27), Commands.Show());
		mRun.Do("tap MainManager.OnClick_SearchSelectModal 0", "wait 2");
		Assert.Equal("search", Engine.SceneName);
		Assert.Equal(2, Stamina.nowStaminaValue);
		Assert.Equal(0, p.mExplorationFlag);	// the first trip always succeeds, and is saved
		mRun.Do("tap SearchManager.OnMessageBoardClick", "wait 20");
		Assert.Contains("[Five] video ad viewed through", mRun.Log);
		Assert.Contains(Msg(10), Commands.Show());
		mRun.Do("tap SearchManager.OnMessageBoardClick", "wait 2");
		Assert.Equal("main", Engine.SceneName);
		Assert.Contains(Msg(31), Commands.Show());
		mRun.Do("tap MainManager.OnClick_ParamEndModal 1", "tap MainManager.OnClick_GetPointModal 0");
		// The growth runs step by step, evolving the young fish on the way, to the growth modal.
		for (int i = 0; i < 10 && !Commands.Show().Contains("mGetPowrModal"); i++) mRun.Do("tap MainManager.OnMessageBoardClick", "wait 2");
		mRun.Do("tap MainManager.OnClick_GetPowrModal 0", "wait 2");
		Assert.Equal(points + Beach.getuppoint, p.GetUonoePoint());
		// The fish grows by ten times the beach's Param: a Param of 3 adds 30 to mFishSize.
		Assert.Equal(size + Beach.Param * 10, p.mFishSize);
		Assert.Equal(-1, p.mExplorationFlag);
		Assert.Equal(1, p.mTutorialFlags[5]);
	}

	[Fact]
	public void AFailedTripRefusesAnUnpaidRetryAndOnceAcceptedStartsANewGeneration()
	{
		mRun.ToMainWithABeach();
		PlayerSaveData p = GameRun.Player;
		int generation = p.mFishSedai, points = p.GetUonoePoint(), lost = Fish.criteriauppoint;
		mRun.Do("tap MainManager.OnClick 0", "tap MainManager.OnClick_SearchModal 0");
		// The tap is sent on its own and frames run only until the search scene is loaded, so the
		// seed below is set before the trip's roll is drawn.
		Commands.Tap("MainManager.OnClick_SearchSelectModal 0");
		while (Engine.SceneName != "search") Engine.Frame();
		UnityEngine.Random.InitState(1273457);	// the roll: the next dozen draws all fall above the beach's 70%
		mRun.Do("wait 2");
		// Flag 2 marks a failed trip, 0 a successful one (as in the first test) and -1 no trip
		// pending.
		Assert.Equal(2, p.mExplorationFlag);
		mRun.Do("tap SearchManager.OnMessageBoardClick", "wait 20", "tap SearchManager.OnFontWaitClick", "tap SearchManager.OnClick_TutorialModal 0");
		Assert.Equal(1, p.mTutorialFlags[6]);
		string choice = Commands.Show();
		Assert.Contains(Msg(57), choice);
		Assert.DoesNotContain(Msg(9), choice);	// the board went away with the fish
		// The choice shows distress and distress + distressnum, each followed by Msg(2) and joined
		// by Msg(3): distress 5 and distressnum 3 show 5 and 8.
		Assert.Contains(Beach.distress + Msg(2) + Msg(3) + (Beach.distress + Beach.distressnum) + Msg(2), choice);

		// Button 1 is the paid choice: with no successful purchase set up, the store refuses it
		// and the error modal opens; button 0 then accepts the loss.
		mRun.Do("tap SearchManager.OnButtonClick 1");
		Assert.Contains("mAppErrorModal/window/textwin/text: ", Commands.Show());
		mRun.Do("tap SearchManager.OnClick_AppErrorModal 0", "tap SearchManager.OnButtonClick 0");
		Assert.Contains(Msg(43).Replace("<point>", "" + lost), Commands.Show());
		mRun.Do("tap SearchManager.OnClick_GetPointModal 0", "wait 5");
		Assert.Equal("opening", Engine.SceneName);
		Assert.Equal(generation + 1, p.mFishSedai);
		Assert.Equal(1, p.mFishMarineAreaSuccessData[0]);
		Assert.Equal(points + lost, p.GetUonoePoint());
		Assert.Equal(-1, p.mExplorationFlag);
	}

	[Fact]
	public void ATripInterruptedByARestartIsReplayedAndAPaidRetryTurnsItIntoASuccess()
	{
		mRun.ToMainWithABeach();
		PlayerSaveData p = GameRun.Player;
		// Tutorial 6 is marked done, so the replayed trip below needs no tutorial tap, unlike the
		// failed trip in the previous test.
		p.mTutorialFlags[6] = 1;
		p.mExplorationFlag = 2;	// the trip had failed when the game was closed
		p.SaveAllSaveData();
		// Each frame ends with PlayerPrefs.Save, so running a tenth of a game second writes the
		// data before ToTitle restarts the game.
		Engine.Run(0.1f);
		mRun.ToTitle();
		// The player is read again after the restart instead of keeping the reference from before
		// it.
		p = GameRun.Player;
		int points = p.GetUonoePoint();
		mRun.Do("tap TitleManager.pointerdown");
		Assert.Contains(Msg(58), Commands.Show());
		mRun.Do("tap TitleManager.pointerdown", "wait 2", "tap SearchManager.OnMessageBoardClick", "wait 20", "tap SearchManager.OnFontWaitClick");
		Assert.Contains(Msg(57), Commands.Show());
		GoogleIAB.SetNextPurchaseSucceeds();
		mRun.Do("tap SearchManager.OnButtonClick 1", "wait 8");
		Assert.Contains(Msg(51), Commands.Show());
		Assert.Equal(0, p.mExplorationFlag);
		Assert.Equal(1, p.mFishMarineAreaSuccessData[0]);
		// The paid retry adds the fish's criteriauppoint, the same amount that the accepted loss
		// gave in the previous test.
		Assert.Equal(points + Fish.criteriauppoint, p.GetUonoePoint());
		mRun.Do("tap SearchManager.OnMessageBoardClick", "wait 2");
		Assert.Equal("main", Engine.SceneName);
		Assert.Contains(Msg(31), Commands.Show());
	}

	[Fact]
	public void OutOfStaminaTheRefillIsRefusedUnpaidAndARewardVideoGivesAPoint()
	{
		mRun.ToMainWithABeach();
		// With no stamina, the search tap opens the refill screen (Msg(29)) and no trip starts.
		Stamina.nowStaminaValue = 0;
		mRun.Do("tap MainManager.OnClick 0", "tap MainManager.OnClick_SearchModal 0");
		Assert.Contains(Msg(29), Commands.Show());
		mRun.Do("tap MainManager.OnClick_SearchSelectNotModal 0");
		Assert.Contains("mAppErrorModal/window/textwin/text: ", Commands.Show());
		Assert.Equal(0, Stamina.nowStaminaValue);
		// Choice 0 is the paid refill, which the store refuses; choice 1 plays a reward video, and
		// 4 seconds later the stamina is 1 and nowAdfriValue is 0.
		mRun.Do("tap MainManager.OnClick_AppErrorModal 0", "tap MainManager.OnClick_SearchSelectNotModal 1", "wait 4");
		Assert.Equal(1, Stamina.nowStaminaValue);
		Assert.Equal(0, SingletonMonoBehaviour<AdfriTime>.Instance.nowAdfriValue);
		Assert.Contains(Msg(28), Commands.Show());

		// The next video, closed before its end, gives nothing.
		Stamina.nowStaminaValue = 0;
		SingletonMonoBehaviour<AdfriTime>.Instance.nowAdfriValue = 1;
		mRun.Do("tap MainManager.OnClick_SearchModal 0", "tap MainManager.OnClick_SearchSelectNotModal 1");
		// A CLOSE status is fed to the reward callback by hand, as when the video is closed before
		// its end, so the stamina stays 0 and nowAdfriValue stays 1.
		SingletonMonoBehaviour<asfuriManager>.Instance.MovieRewardCallback(new System.Collections.ArrayList { (int)AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE });
		mRun.Do("wait 4");
		Assert.Equal(0, Stamina.nowStaminaValue);
		Assert.Equal(1, SingletonMonoBehaviour<AdfriTime>.Instance.nowAdfriValue);
	}
}
