/*
 * Drives the game through GameRun and checks the opening, story, feeding, evolution, ending, food
 * clearing and menu, using scene names, the text of Commands.Show and PlayerSaveData fields. xUnit
 * builds a new instance for each fact, so every test gets its own GameRun with a fresh data folder
 * and log. Dispose fails the test if any captured log line starts with "[error]". Saved state is
 * read back through a new PlayerSaveData rather than the live player, so a test sees what a
 * restart would load.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class MainTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose()
	{
		// The error check has to come before mRun.Dispose, which unhooks the log; the finally
		// still deletes the folder and resets the engine when the assertion throws, so the next
		// test starts clean.
		try { Assert.DoesNotContain(mRun.Log, l => l.StartsWith("[error]")); }
		finally { mRun.Dispose(); }
	}

	[Fact]
	public void ANewPlayerCannotSkipTheOpeningAndReadsItsStoryOnTheWayToMain()
	{
		mRun.ToTitle();
		// Tapping the opening's pointerdown at once does not leave it: eight seconds later the
		// scene is still the opening and shows message 10001, with its line breaks shown as " / ".
		mRun.Do("tap TitleManager.pointerdown", "tap OpeningManager.pointerdown", "wait 8");
		Assert.Equal("opening", Engine.SceneName);
		Assert.Contains("mSCTextObj: " + GameRun.Global.GetMessage(10001).Replace("\n", " / "), Commands.Show());
		// Only UpDownButoon with argument 10 moves the player on, and five seconds later main is
		// reached.
		mRun.Do("tap OpeningManager.UpDownButoon 10", "wait 5");
		Assert.Equal("main", Engine.SceneName);
	}

	[Fact]
	public void TheStoryEndsInASaveAndARestartGoesStraightToMain()
	{
		mRun.ToMain();
		Assert.Equal(2, GameRun.Player.mToStory);
		Assert.Equal(1, GameRun.Player.mTutorialFlags[0]);
		// Restarting through ToTitle loads the saved player, so mDaveDataFlag 1 and mToStory 2
		// show that the story's end was saved, and the title then goes to main within two seconds
		// instead of to the opening.
		mRun.ToTitle();
		Assert.Equal(1, GameRun.Player.mDaveDataFlag);
		Assert.Equal(2, GameRun.Player.mToStory);
		mRun.Do("tap TitleManager.pointerdown", "wait 2");
		Assert.Equal("main", Engine.SceneName);
	}

	/// <summary>
	/// Reads the food slots back from PlayerPrefs and keeps only the entries that are not -1, that
	/// is, the slots that hold food.
	/// </summary>
	static int[] SavedFood()
	{
		PlayerSaveData saved = new PlayerSaveData();
		Assert.True(saved.LoadSaveFoodData());
		return saved.mFoodBufFlags.Where(f => f != -1).ToArray();
	}

	/// <summary>Taps the message board, then lets the next step play.</summary>
	void Page(int times) { for (int i = 0; i < times; i++) mRun.Do("tap MainManager.OnMessageBoardClick", "wait 4"); }

	[Fact]
	public void SlidingOverAFoodGrowsTheFishAndSavesTheFoodSlots()
	{
		mRun.ToMain();
		int[] before = SavedFood();
		// ToMain stops at the first food, so exactly one slot is saved.
		Assert.Single(before);
		mRun.Do("slide food(Clone)", "wait 1");
		// One food takes mFishSize to 13 and counts once as red or blue; the live and saved slots
		// must then agree, and the saved size must also be 13.
		Assert.Equal(13, GameRun.Player.mFishSize);
		Assert.Equal(1, GameRun.Player.mFishFoodRed + GameRun.Player.mFishFoodBlue);
		string show = Commands.Show();
		Assert.Contains("mOukisa: 0.3cm / 4.0cm", show);
		Assert.Contains("100%", show);
		Assert.Equal(GameRun.Player.mFoodBufFlags.Where(f => f != -1), SavedFood());
		Assert.Equal(13, GameRun.Saved().mFishSize);
	}

	[Fact]
	public void EnoughFoodEvolvesTheFishToTheOneTheRedSharePicks()
	{
		mRun.ToMain();
		PlayerSaveData p = GameRun.Player;
		// A rank-2 fish of size 119 with three red foods, so that the single slide below leads to
		// evolution.
		p.mFishID = 1; p.mFishRunkID = 2; p.mEvolutionType = 1; p.mFishSize = 119; p.mFishFoodRed = 3;
		mRun.Do("slide food(Clone)", "wait 2");
		Assert.Contains(GameRun.Global.GetMessage(17).Replace("\n", " / "), Commands.Show());
		Page(4);
		Assert.Contains(GameRun.Global.GetMessage(43).Replace("<point>", "150"), Commands.Show());
		mRun.Do("tap MainManager.OnClick_GetPointModal 0", "wait 2");
		Assert.Contains(GameRun.Global.GetMessage(37), Commands.Show());
		mRun.Do("tap MainManager.OnClick_SNSID 2", "wait 2");
		GlobalResource res = SingletonMonoBehaviour<GlobalResource>.Instance;
		// The new mFishID is evolutionA of fish 1, less one; the rank goes to 3, the points go to
		// 150, the old fish's mFishZukanData entry becomes 3 and the new fish's becomes 1.
		Assert.Equal(res.SakanaParam[1].evolutionA - 1, p.mFishID);
		Assert.Equal(3, p.mFishRunkID);
		Assert.Equal(150, p.mFishUonoePoint);
		Assert.Equal(3, p.mFishZukanData[1]);
		Assert.Equal(1, p.mFishZukanData[p.mFishID]);
		Assert.Equal(p.mFishID, GameRun.Saved().mFishID);
	}

	[Fact]
	public void TheEndingStartsANewGenerationInTheOpening()
	{
		mRun.ToMain();
		PlayerSaveData p = GameRun.Player;
		// Fish 17 at rank 7 with size 1099: one more food followed by nine seconds brings up
		// message 12 instead of an evolution.
		p.mFishID = 17; p.mFishRunkID = 7; p.mEvolutionType = 1; p.mFishSize = 1099;
		mRun.Do("slide food(Clone)", "wait 9");
		Assert.Contains(GameRun.Global.GetMessage(12), Commands.Show());
		Page(3);
		Assert.Contains(GameRun.Global.GetMessage(43).Replace("<point>", "1000"), Commands.Show());
		mRun.Do("tap MainManager.OnClick_GetPointModal 0", "wait 2");
		Assert.Contains(GameRun.Global.GetMessage(56).Replace("\n", " / "), Commands.Show());
		// Closing the end modal goes to the opening with generation 2, mFishID back at 0 and
		// mToStory at 1, while fish 17 stays recorded as 3.
		mRun.Do("tap Uiendmodal.OnClick", "wait 2");
		Assert.Equal("opening", Engine.SceneName);
		Assert.Equal(3, p.mFishZukanData[17]);
		Assert.Equal(2, p.mFishSedai);
		Assert.Equal(0, p.mFishID);
		Assert.Equal(1, p.mToStory);
		mRun.Do("tap OpeningManager.pointerdown", "wait 8");
		Assert.Equal("main", Engine.SceneName);
		Assert.Contains(GameRun.Global.GetMessage(10121), Commands.Show());
	}

	[Fact]
	public void ClearingTheFoodEmptiesTheSavedSlotsOnlyOnYes()
	{
		mRun.ToMain();
		// After four seconds more food has appeared, so at least two slots are saved when reset
		// asks its yes/no question.
		mRun.Do("wait 4", "tap MainManager.OnClick_reset");
		int[] before = SavedFood();
		Assert.True(before.Length >= 2);
		Assert.Contains("mAppYesNoModal/window/textwin/text: " + GameRun.Global.GetMessage(52), Commands.Show());
		mRun.Do("tap MainManager.OnClick_AppYesNoModal 1");
		// Answering 1 adds no slots: every slot still saved was already saved before, though the
		// fish may have eaten some.
		Assert.Superset(before.ToHashSet(), SavedFood().ToHashSet());
		mRun.Do("wait 1");
		// Called directly with a short run so that the fish is heading for a food when reset is
		// asked; GetFoodEndNo not being -1 proves it has a target when 0 empties the slots.
		Commands.Slide("food(Clone)");
		Engine.Run(0.1f);
		mRun.Do("tap MainManager.OnClick_reset");
		Assert.NotEqual(-1, UnityEngine.Object.FindObjectOfType<PlayerMove>().GetFoodEndNo());
		Commands.Tap("MainManager.OnClick_AppYesNoModal 0");
		Engine.Run(0.2f);
		Assert.Empty(SavedFood());
		Assert.DoesNotContain("slide  food", Commands.Show());
		int size = GameRun.Player.mFishSize;
		// New food still appears twelve seconds later, and eating it grows the fish.
		mRun.Do("wait 12", "slide food(Clone)", "wait 2");
		Assert.True(GameRun.Player.mFishSize > size);
	}

	[Fact]
	public void TheMenuSlidesOpenAndShutAndItsButtonsLeaveMain()
	{
		mRun.ToMain();
		// OnCkickKai 0 slides the menu open and 1 shuts it; OnClick -1 leaves main for the
		// opening.
		mRun.Do("tap MainManager.OnCkickKai 0");
		Assert.Contains("button MainManager/mMenuAnime/mKaiB/Icon3", Commands.Show());
		mRun.Do("tap MainManager.OnCkickKai 1");
		Assert.DoesNotContain("mKaiB", Commands.Show());
		mRun.Do("tap MainManager.OnClick -1", "wait 1");
		Assert.Equal("opening", Engine.SceneName);
	}
}
