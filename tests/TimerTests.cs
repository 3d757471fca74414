/*
 * Checks the stamina, fever, adfri and conversation recovery timers and the daily reset. Each test
 * moves the saved PlayerPrefs timestamps into the past and then either resumes from a pause,
 * restarts at the title, or advances game time with "wait". Away writes these timestamps; most of
 * the tests write them between "pause" and "resume" so the elapsed time is applied on resume. The
 * asserts then read the timers' values and what Commands.Show renders.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class TimerTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	static StaminaTime Stamina { get { return SingletonMonoBehaviour<StaminaTime>.Instance; } }
	static FeverTime Fever { get { return SingletonMonoBehaviour<FeverTime>.Instance; } }
	static AdfriTime Adfri { get { return SingletonMonoBehaviour<AdfriTime>.Instance; } }
	static ConversationTime Talk { get { return SingletonMonoBehaviour<ConversationTime>.Instance; } }

	static void Away(int seconds, params string[] keys)
	{
		// DateTime.ToString keeps only whole seconds, which the second-boundary wait further down
		// depends on.
		foreach (string key in keys) PlayerPrefs.SetString(key, DateTime.Now.AddSeconds(-seconds).ToString());
	}

	/// <summary>
	/// The timestamp keys of the four timers, so Away can age all of them at once.
	/// </summary>
	static readonly string[] LastTimes = { "lasttimeTo", "Feverlasttime", "Adfrilasttime", "Conversationlasttime" };

	[Fact]
	public void AFeverRunsFromItsButtonToItsEndAndBringsTheNormalFoodBack()
	{
		mRun.ToMain();
		MainManager main = UnityEngine.Object.FindObjectOfType<MainManager>();
		// Keeps the queue entries other than -1 so they can be compared once the fever has ended.
		int[] saved = GameRun.Player.mFoodBufFlags.Where(s => s != -1).ToArray();
		int before = GameRun.Player.mFishSize;
		Assert.DoesNotContain("mFeverMoveGbj", Commands.Show());
		mRun.Do("pause");
		// An hour away refills fever, so the fever button appears after the resume.
		Away(3600, "Feverlasttime");
		mRun.Do("resume", "wait 5");
		Assert.Contains("button MainManager/mFeverMoveGbj", Commands.Show());

		// While the fever runs, the point count reads 0, the fever music plays, and all food uses
		// list IDs 14 to 27 instead of 0 to 13.
		mRun.Do("tap MainManager.OnClick_Fever", "wait 3");
		Assert.Equal(0, Fever.nowFeverValue);
		Assert.DoesNotContain("mFeverMoveGbj", Commands.Show());
		Assert.Equal("bgm_fiver(Clone)", SingletonMonoBehaviour<SoundManager>.Instance.GetComponent<AudioSource>().clip.name);
		Assert.All(GameRun.Global.FoodObjData.Where(o => o != null), o => Assert.InRange(o.mListID, 14, 27));
		Color colour = main.mFeveBGImage.color;
		mRun.Do("slide food(Clone)");
		Assert.NotEqual(colour, main.mFeveBGImage.color);
		mRun.Do("wait 18");
		Assert.Contains(GameRun.Global.GetMessage(30).Replace("\n", " / "), Commands.Show());
		int size = GameRun.Player.mFishSize;
		Assert.True(size > before);

		mRun.Do("tap MainManager.OnClick_FeverEndModal 0", "wait 6");
		Assert.Equal(saved, GameRun.Player.mFoodBufFlags.Take(saved.Length));
		Assert.All(GameRun.Global.FoodObjData.Where(o => o != null), o => Assert.InRange(o.mListID, 0, 13));
		// After the fever, the fish grows by at least the fever's gain again: if before is 10 and
		// size is 15, the size must reach 20.
		Assert.True(GameRun.Player.mFishSize >= 2 * size - before);
	}

	[Fact]
	public void ALongFeverFedWithoutARestEatsPastWhatItsFoodQueueHolds()
	{
		mRun.ToMain(p => { p.mFishID = 17; p.mFishRunkID = 7; p.mFishSize = 100; });	// a fish far from its next size
		SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.fever_time = 60000;	// a minute: more bites than the queue holds
		mRun.Do("pause");
		Away(3600, "Feverlasttime");
		mRun.Do("resume", "wait 5", "tap MainManager.OnClick_Fever");
		int size = GameRun.Player.mFishSize;
		// Every frame the finger passes over every food, as the refilling fever food comes.
		for (int frame = 0; frame < 50 * 30; frame++)
		{
			// ToArray takes the list of live food before the loop eats any of it.
			foreach (EventTrigger food in Engine.Live.Where(g => g.activeInHierarchy && g.name == "food(Clone)").SelectMany(g => g.Components.OfType<EventTrigger>()).ToArray())
			{
				Input.HoldPointer(true);
				food.OnPointerEnter(new PointerEventData());
			}
			Input.HoldPointer(false);
			Engine.Frame();
		}
		Assert.True(GameRun.Player.mFishSize - size > 40 * 5);	// more than 40 bites of 0.5 cm
		// Eating past the queue's length must also log no error.
		Assert.DoesNotContain(mRun.Log, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void SpentStaminaComesBackAfterItsTimeInGameSeconds()
	{
		mRun.ToMain();
		Stamina.spendStamina(1);
		mRun.Do("wait 10");
		string show = Commands.Show();
		Assert.Contains("mStaminaA: 2", show);
		// After 10 s, about 9 min 5x s are left; the match stops at the first digit of the seconds
		// to allow for frame timing. Together with the two checks below (still 2 at 580 s, 3 at
		// 630 s), this fits a recovery period of about ten minutes.
		Assert.Contains("mStaminaTimeObj/mStaminaTime: " + GameRun.Global.GetMessage(21) + "09" + GameRun.Global.GetMessage(1) + "5", show);
		mRun.Do("wait 570");
		Assert.Equal(2, Stamina.nowStaminaValue);
		mRun.Do("wait 50");
		Assert.Equal(3, Stamina.nowStaminaValue);
		Assert.DoesNotContain("mStaminaTime", Commands.Show());
	}

	[Fact]
	public void AnHourAwayGivesItsPointsOnResumeAndOnARestartAndAShortTimeOnlyShortensTheWait()
	{
		mRun.ToTitle();
		Stamina.nowStaminaValue = 0;
		Adfri.spendAdfri(1);
		Talk.nowConversationValue = 1;
		mRun.Do("wait 1", "pause");
		Away(3600, LastTimes);
		mRun.Do("resume");
		// An hour away refills every timer to the values asserted here.
		Assert.Equal((3, 1, 1, 5), (Stamina.nowStaminaValue, Fever.nowFeverValue, Adfri.nowAdfriValue, Talk.nowConversationValue));

		Stamina.nowStaminaValue = 1;
		mRun.Do("wait 10", "pause");
		int rest = Stamina.restStaminaTime;
		Away(100, "lasttimeTo");
		mRun.Do("resume");
		Assert.Equal(1, Stamina.nowStaminaValue);
		// 100 s away gives no point but shortens the wait by about 100 s; the range allows for
		// whole-second timestamps and frame timing.
		Assert.InRange(Stamina.restStaminaTime, rest - 102, rest - 99);

		Stamina.nowStaminaValue = 0;
		Fever.spendFever(1);
		// Lets the spent fever point take effect before the timestamps are aged; the restart below
		// must then apply the hour as resume did.
		Engine.Run(0.1f);
		Away(3600, LastTimes);
		mRun.ToTitle();
		Assert.Equal((3, 1), (Stamina.nowStaminaValue, Fever.nowFeverValue));

		// Away 50 s and a whole 120 s period: one point at 50 s, the next just due at the restart.
		PlayerPrefs.SetInt("ConversationNSV", 1);
		// A 50 s remainder plus a 120 s period makes exactly 170 s, so 1 + 2 = 3 points.
		PlayerPrefs.SetInt("ConversationRST", 50);
		// Waits for a new second to start, so the truncated timestamp does not lose up to a second
		// and leave the second point just short.
		for (int second = DateTime.Now.Second; second == DateTime.Now.Second; ) System.Threading.Thread.Sleep(1);	// saved times keep whole seconds
		Away(170, "Conversationlasttime");
		mRun.ToTitle();
		Assert.Equal(3, Talk.nowConversationValue);
	}

	[Fact]
	public void ANewDayClearsTheDailyListsAfterASceneChangeAndTheSameDayKeepsThem()
	{
		mRun.ToTitle();
		// First yesterday, which must clear the lists, then today, which must keep them.
		foreach (int daysBack in new[] { 1, 0 })
		{
			GameRun.Player.mQuestionList = "3,5";
			GameRun.Player.mPointHUyo = 1;
			GameRun.Player.SaveAllSaveData();
			PlayerPrefs.SetString("Timerlasttime", DateTime.Now.AddDays(-daysBack).ToString());
			// Two boots show that the result holds over a second scene change as well.
			for (int boot = 0; boot < 2; boot++)
			{
				mRun.ToTitle();
				Assert.Equal(daysBack == 1 ? ("", 0) : ("3,5", 1), (GameRun.Player.mQuestionList, GameRun.Player.mPointHUyo));
			}
		}
	}
}
