using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The game started as host/ starts it, on a fresh GAME_DATA folder, with the server stand-in.</summary>
public class GameRun : IDisposable
{
	static GameServer sServer;
	public static GameServer Server { get { return sServer; } }
	public readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public readonly List<string> Log = new List<string>();

	public GameRun()
	{
		if (sServer == null)
		{
			sServer = new GameServer();
			Environment.SetEnvironmentVariable("GAME_SERVER", sServer.Start());
		}
		Environment.SetEnvironmentVariable("GAME_DATA", Data);
		Debug.Logged += Log.Add;
	}

	public static GlobalParameter Global { get { return SingletonMonoBehaviour<GlobalParameter>.Instance; } }
	public static PlayerSaveData Player { get { return Global.Player; } }

	/// <summary>The player as saved, read back from PlayerPrefs.</summary>
	public static PlayerSaveData Saved()
	{
		PlayerSaveData saved = new PlayerSaveData();
		Assert.True(saved.LoadSaveData());
		return saved;
	}

	/// <summary>Starts the game (again) on the same data, as a new `dotnet run --project host` would.</summary>
	public void Boot() { Program.Boot(); }

	/// <summary>Boots and waits through the splash to the title.</summary>
	public void ToTitle()
	{
		Boot();
		Engine.Run(7f);
		Assert.Equal("title", Engine.SceneName);
	}

	public void Do(params string[] lines) { foreach (string l in lines) Commands.Run(l); }

	/// <summary>A new player: through the opening to main, the story paged and tutorial image 1 closed, until the first food.</summary>
	public void ToMain()
	{
		ToTitle();
		UnityEngine.Random.InitState(1);
		Do("tap TitleManager.pointerdown", "wait 35");
		Assert.Equal("main", Engine.SceneName);
		Do("wait 5");
		for (int i = 0; i < 10 && Player.mToStory != 2; i++) Do("tap MainManager.OnMessageBoardClick");
		Do("tap MainManager.OnClick_TutorialModal 0");
		Assert.Contains("slide  food(Clone)", Commands.Show());
	}

	/// <summary>In main: slides over food, and pages the message board while it shows (closing the tutorial
	/// image of a talk the idle fish starts), until `show` holds that text.</summary>
	public void FeedUntil(string shown)
	{
		for (int i = 0; i < 80; i++)
		{
			string show = Commands.Show();
			if (show.Contains(shown)) break;
			Do(show.Contains("mTutorialModal/window/CloseButton") ? "tap MainManager.OnClick_TutorialModal 0"
				: show.Contains("button MainManager/mMessageBoard\n") ? "tap MainManager.OnMessageBoardClick" : "slide food(Clone)", "wait 2");
		}
		Assert.Contains(shown, Commands.Show());
	}

	/// <summary>ToMain, then the player so changed is saved and the game restarted into main (e.g. mTutorialFlags[1]: the shop and buy buttons open).</summary>
	public void ToMain(Action<PlayerSaveData> change)
	{
		ToMain();
		change(Player);
		Player.SaveAllSaveData();
		Engine.Run(0.1f);
		ToTitle();
		Do("tap TitleManager.pointerdown", "wait 2");
		Assert.Equal("main", Engine.SceneName);
	}

	/// <summary>ToMain from a save with the first beach bought (the exploration button open), and unless it is the
	/// first trip, its tutorial image seen and the first trip made.</summary>
	public void ToMainWithABeach(bool firstTrip = false)
	{
		ToMain(p => { p.mFishMarineAreaData = 1; p.mTutorialFlags[3] = 1; if (!firstTrip) p.mTutorialFlags[4] = p.mTutorialFlags[5] = 1; });
	}

	public void Dispose()
	{
		Debug.Logged -= Log.Add;
		Engine.Reset();
		Directory.Delete(Data, true);
	}
}
