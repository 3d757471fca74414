/*
 * Tests start-up and persistence: the splash leads to the title, tables load, a player ID is made
 * and authenticated, start-up works without a server, tables are sorted, save data and the phrase
 * file survive a reload, and the title routes new, saved and mid-trip players. Most tests boot
 * through ToTitle and restart it after saving to check what was kept.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	[Fact]
	public void StartUpLoadsTablesMakesAPlayerAndReachesTheTitleAfterFiveSeconds()
	{
		mRun.Boot();
		// At four seconds the splash is still shown; by six the title is.
		Engine.Run(4f);
		Assert.Equal("splash", Engine.SceneName);
		Engine.Run(2f);
		Assert.Equal("title", Engine.SceneName);
		GlobalResource res = SingletonMonoBehaviour<GlobalResource>.Instance;
		// 22 fish and 9 areas load, the user ID is "an-" plus fourteen digits, and the start
		// authenticates with the server.
		Assert.Equal(22, res.SakanaParam.Length);
		Assert.Equal(9, res.MarineArea.Length);
		Assert.Matches(new Regex(@"^an-\d{14}$"), GameRun.Player.mUserID);
		Assert.True(GameRun.Global.Authentication);
		Assert.DoesNotContain(mRun.Log, l => l.StartsWith("[error]"));
	}

	[Fact]
	public void WithNoServerTheStartStillReachesTheTitleUnauthenticated()
	{
		string server = Environment.GetEnvironmentVariable("GAME_SERVER");
		// GAME_SERVER is process-wide and GameRun sets it only once, so it is restored in finally
		// for the tests that follow.
		Environment.SetEnvironmentVariable("GAME_SERVER", "http://127.0.0.1:9/");
		try { mRun.ToTitle(); }
		finally { Environment.SetEnvironmentVariable("GAME_SERVER", server); }
		Assert.False(GameRun.Global.Authentication);
	}

	[Fact]
	public void TablesAreSortedByIdAndMessagesAreFound()
	{
		mRun.ToTitle();
		GlobalResource res = SingletonMonoBehaviour<GlobalResource>.Instance;
		foreach (var table in new JsonParamBase[][] { res.SakanaParam, res.FoodParam, res.FoodPop, res.MarineArea, res.NGword, res.Defaultvoice, res.ChatbotAnswer, res.AccountingParam })
		{
			// Each row's public id field is read by reflection; the ids must already be in
			// ascending order.
			int[] ids = table.Select(r => (int)r.GetType().GetField("id").GetValue(r)).ToArray();
			Assert.Equal(ids.OrderBy(i => i), ids);
		}
		// GlobalResource.GetMessage returns the row or null, while GlobalParameter.GetMessage
		// returns text or "", and message 28 has <explorenum> filled with a 3.
		Assert.Equal(58, res.GetMessage(58).id);
		Assert.Null(res.GetMessage(99999));
		Assert.Equal("", GameRun.Global.GetMessage(99999));
		string explore = GameRun.Global.GetMessage(28);
		Assert.DoesNotContain("<explorenum>", explore);
		Assert.Contains("3", explore);

		// A nested table fills a field of one row with its first row, and an array field with them all.
		Assert.True(JsonParamBase.parce_basic(out Nested[] rows, "{\"t\":[{\"id\":1,\"one\":[{\"id\":2}],\"many\":[{\"id\":3},{\"id\":4}]}]}", "t"));
		Assert.Equal((2, 4), (rows[0].one.id, rows[0].many[1].id));
	}

	public class Nested : JsonParamBase { public int id; public Nested one; public Nested[] many; }

	[Fact]
	public void TheSaveSurvivesARestartAndABrokenSaveIsRefused()
	{
		mRun.ToTitle();
		string id = GameRun.Player.mUserID;
		GameRun.Player.mFishUonoePoint = 1234;
		GameRun.Player.SaveAllSaveData();
		Engine.Run(0.1f);
		mRun.ToTitle();
		Assert.Equal(id, GameRun.Player.mUserID);
		Assert.Equal(1234, GameRun.Player.mFishUonoePoint);
		// The ID and the 1234 points come back after a restart, and mDaveDataFlag reads 1.
		Assert.Equal(1, GameRun.Player.mDaveDataFlag);

		// A save that is not valid JSON makes LoadSaveData return false.
		PlayerPrefs.SetString(PlayerSaveData.SaveName, "{broken");
		Assert.False(new PlayerSaveData().LoadSaveData());
	}

	[Fact]
	public void ThePhraseFileKeepsBothRings()
	{
		mRun.ToTitle();
		SaveData data = GameRun.Global._SaveData;
		data.mydaga[1].mes[3] = "うみのいろ";
		data.othersdaga[2].Index = 7;
		// Written through saveload and read by a new SaveSystem, the Japanese text, the index and
		// the array length all come back.
		GameRun.Global.saveload.save(data);
		SaveData back = new SaveSystem().load();
		Assert.Equal("うみのいろ", back.mydaga[1].mes[3]);
		Assert.Equal(7, back.othersdaga[2].Index);
		Assert.Equal(data.mydaga.Length, back.mydaga.Length);
	}

	[Fact]
	public void TheTitleLeadsANewPlayerToTheOpeningASavedOneToMainAndAPendingTripToSearch()
	{
		mRun.ToTitle();
		mRun.Do("tap TitleManager.pointerdown", "wait 2");
		Assert.Equal("opening", Engine.SceneName);

		// An unsaved player is sent to the opening; once saved, to main.
		GameRun.Player.SaveAllSaveData();
		mRun.ToTitle();
		mRun.Do("tap TitleManager.pointerdown", "wait 2");
		Assert.Equal("main", Engine.SceneName);

		GameRun.Player.mExplorationFlag = 1;
		GameRun.Player.SaveAllSaveData();
		mRun.ToTitle();
		// With a trip pending, the first tap stays on the title and shows message 58, and the
		// second goes to search.
		mRun.Do("tap TitleManager.pointerdown");
		Assert.Equal("title", Engine.SceneName);
		Assert.Contains(GameRun.Global.GetMessage(58).Replace("\n", " / "), Commands.Show());
		mRun.Do("tap TitleManager.pointerdown", "wait 2");
		Assert.Equal("search", Engine.SceneName);
	}
}
