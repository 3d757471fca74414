/*
 * Tests the configuration scene and the Back key: the sound switch is saved and survives a
 * restart, help and points modals open and close, Back on the title opens the quit dialog, and in
 * the picture book and settings Back closes a popup or returns to main. MusicPlays reads the
 * SoundManager's AudioSource directly, and HoldBack stands for a long press.
 */
using System;
using UnityEngine;
using Xunit;

public class SettingsTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	void Open(string scene) { Engine.LoadScene(scene); mRun.Do("wait 1"); }
	/// <summary>
	/// True while the AudioSource on the SoundManager singleton's object is playing.
	/// </summary>
	static bool MusicPlays { get { return SingletonMonoBehaviour<SoundManager>.Instance.GetComponent<AudioSource>().isPlaying; } }

	/// <summary>Holds the Back key down for a game second, as a slow press does, then lets a second pass.</summary>
	static void HoldBack()
	{
		// Back is pressed on each of 30 frames; the following second gives any scene change the
		// key might cause time to happen.
		for (int i = 0; i < 30; i++) { Input.PressBack(); Engine.Frame(); }
		Engine.Run(1f);
	}

	[Fact]
	public void SoundTurnedOffIsSavedOnLeavingAndStillOffAfterARestart()
	{
		mRun.ToMain();
		mRun.Do("tap MainManager.OnClick 3", "wait 2");
		Assert.Equal("configuration", Engine.SceneName);
		Assert.Contains("mSoundOnOffObjct/On\n", Commands.Show());
		// OnOffButton 0 toggles: from on, it sets mSoundFlag to 0 and stops the music.
		mRun.Do("tap Configuration.OnOffButton 0");
		Assert.Equal(0, GameRun.Player.mSoundFlag);
		Assert.False(MusicPlays);
		mRun.Do("tap Configuration.pointerdown", "wait 2");
		Assert.Equal("main", Engine.SceneName);

		// After the restart the flag loads as 0, the music stays off and the switch shows Off;
		// toggling it back starts the music.
		mRun.ToTitle();
		Assert.Equal(0, GameRun.Player.mSoundFlag);
		Assert.False(MusicPlays);
		Open("configuration");
		Assert.Contains("mSoundOnOffObjct/Off\n", Commands.Show());
		mRun.Do("tap Configuration.OnOffButton 0");
		Assert.True(MusicPlays);

		// A track asked for while sound is off plays when it is asked for again with sound on.
		SoundManager sound = SingletonMonoBehaviour<SoundManager>.Instance;
		// Sound is turned off, a track is asked for, sound is turned on with SetPlaySoundFlag, and
		// the same track is asked for again.
		mRun.Do("tap Configuration.OnOffButton 0");
		sound.PlayBgm(SoundManager.eBGMID.bgm_explore);
		sound.SetPlaySoundFlag(true);
		sound.PlayBgm(SoundManager.eBGMID.bgm_explore);
		Assert.True(MusicPlays);
	}

	[Fact]
	public void AHelpPageShowsAndGoesBackAndThePointsBreakdownShowsBothTotals()
	{
		mRun.ToTitle();
		// 120 free and 30 paid points fill <KAKINA> and <KAKINB> in message 59.
		GameRun.Player.mFishUonoePoint = 120;
		GameRun.Player.mFishUonoePointKakin = 30;
		Open("configuration");
		// ToggleButton 1 opens a help page with message 23 as its title and message 10031 as its
		// text; Back closes it.
		mRun.Do("tap Configuration.ToggleButton 1");
		string show = Commands.Show();
		Assert.Contains("mTitleText: " + GameRun.Global.GetMessage(23), show);
		Assert.Contains("mTxtView: " + GameRun.Global.GetMessage(10031).Replace("\n", " / "), show);
		mRun.Do("back");
		Assert.DoesNotContain("mTxtView", Commands.Show());

		mRun.Do("tap Configuration.ToggleButton 3");
		string points = GameRun.Global.GetMessage(59).Replace("<KAKINA>", "120").Replace("<KAKINB>", "30").Replace("\n", " / ");
		Assert.Contains("window/textwin/text: " + points, Commands.Show());
		// Closing the points modal leaves the scene on configuration.
		mRun.Do("tap Configuration.OnClickTitleErrorModal");
		Assert.DoesNotContain("textwin", Commands.Show());
		Assert.Equal("configuration", Engine.SceneName);
	}

	[Fact]
	public void BackOnTheTitleOpensTheQuitDialogWhichClosesOpensAgainAndQuits()
	{
		mRun.ToTitle();
		mRun.Do("back");
		Assert.Contains("mAppEndModal/QuitButton", Commands.Show());
		// Button 1 closes the dialog and Back opens it again; button 0 quits, for which
		// Commands.Run reports false while Engine.Quitting turns true.
		mRun.Do("tap AppEndModal.pointerdown 1");
		Assert.DoesNotContain("mAppEndModal", Commands.Show());
		mRun.Do("back");
		Assert.Contains("mAppEndModal/QuitButton", Commands.Show());
		Assert.False(Commands.Run("tap AppEndModal.pointerdown 0"));
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void BackInThePictureBookAndTheSettingsClosesOrGoesBackWithoutTheQuitDialog()
	{
		mRun.ToTitle();
		Open("picturebook");
		// With the info modal open, Back closes it instead of leaving the scene.
		mRun.Do("tap PictureBookManager.OnClickIcon 0", "back");
		Assert.False(UnityEngine.Object.FindObjectOfType<PictureBookManager>().mPictureBookInfModal.activeSelf);
		mRun.Do("tap PictureBookManager.OnClickIcon 0");
		HoldBack();	// still held once the popup has closed, the key does not also leave
		Assert.False(UnityEngine.Object.FindObjectOfType<PictureBookManager>().mPictureBookInfModal.activeSelf);
		Assert.Equal("picturebook", Engine.SceneName);
		// With nothing open, Back returns to main, from the picture book and from settings alike,
		// and never brings up the quit dialog.
		mRun.Do("back", "wait 1");
		Assert.Equal("main", Engine.SceneName);
		Open("configuration");
		mRun.Do("tap Configuration.ToggleButton 3", "back");
		Assert.DoesNotContain("textwin", Commands.Show());
		mRun.Do("tap Configuration.ToggleButton 3");
		HoldBack();
		Assert.DoesNotContain("textwin", Commands.Show());
		Assert.Equal("configuration", Engine.SceneName);
		mRun.Do("back", "wait 1");
		Assert.Equal("main", Engine.SceneName);
		Assert.DoesNotContain("mAppEndModal", Commands.Show());
	}
}
