/*
 * Tests the camera, sharing, the invitation bonus, the review prompt and the ad banner, mostly
 * through the "[SocialWorker]" and "[i-mobile]" lines the game writes to the log and through the
 * files in the data folder's DCIM/Camera. ReturnFromTheFirstTrip produces the player that several
 * tests share: one first beach bought, back from a first trip, with the review prompt showing.
 * Point checks compare GetUonoePoint before and after, using Bonus from the SpecifiedValue table.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShareTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	/// <summary>
	/// Message text with its line breaks shown as " / ", the form in which Commands.Show prints it.
	/// </summary>
	static string Msg(int id) { return GameRun.Global.GetMessage(id).Replace("\n", " / "); }
	/// <summary>
	/// Points given by both the review and the invitation, read from the loaded table rather than
	/// fixed.
	/// </summary>
	static int Bonus { get { return SingletonMonoBehaviour<GlobalResource>.Instance.SpecifiedValue.revue_get_point; } }

	/// <summary>A new player (the invitation still closed) with the first beach bought, back in main from the first trip, where the review prompt shows.</summary>
	void ReturnFromTheFirstTrip()
	{
		// firstTrip true leaves the trip tutorial flags unset; before the trip, the communication
		// button opens no SNS modal.
		mRun.ToMainWithABeach(true);
		mRun.Do("tap MainManager.OnClick_communication");
		Assert.DoesNotContain("mSNSModal", Commands.Show());
		// Opens exploration, closes its tutorial, picks the first beach, pages the search, waits
		// twenty seconds for the trip, then closes the end-of-trip and points modals.
		mRun.Do("tap MainManager.OnClick 0", "tap MainManager.OnClick_TutorialModal 0", "tap MainManager.OnClick_SearchModal 0",
			"tap MainManager.OnClick_SearchSelectModal 0", "wait 2", "tap SearchManager.OnMessageBoardClick", "wait 20",
			"tap SearchManager.OnMessageBoardClick", "wait 2", "tap MainManager.OnClick_ParamEndModal 1", "tap MainManager.OnClick_GetPointModal 0");
		// Pages main's board, at most ten times, until the power modal shows, then closes it;
		// messages 33 and 36 must follow.
		for (int i = 0; i < 10 && !Commands.Show().Contains("mGetPowrModal"); i++) mRun.Do("tap MainManager.OnMessageBoardClick", "wait 2");
		mRun.Do("tap MainManager.OnClick_GetPowrModal 0", "wait 2");
		Assert.Contains(Msg(33), Commands.Show());
		Assert.Contains(Msg(36), Commands.Show());
	}

	[Fact]
	public void AScreenshotIsWrittenToTheCameraFolderKeptWhenSavedAndDeletedWhenClosedUnsaved()
	{
		mRun.ToMain();
		string camera = Path.Combine(mRun.Data, "DCIM", "Camera");
		// Clearing the log leaves only this shot's ad lines for the check below.
		mRun.Log.Clear();
		mRun.Do("tap MainManager.OnClick_camera", "wait 2");
		// Exactly one file, named ss followed by fourteen digits and .png.
		string shot = Assert.Single(Directory.GetFiles(camera));
		Assert.Matches(@"^ss\d{14}\.png$", Path.GetFileName(shot));
		// The ad is hidden and then shown again, in that order, around the shot.
		Assert.Collection(mRun.Log.Where(l => l.StartsWith("[i-mobile]")), l => Assert.EndsWith(" hidden", l), l => Assert.EndsWith(" visible", l));
		Assert.Contains(Msg(32), Commands.Show());
		// SNSID 1 posts to Twitter with message 30001 and the shot's file name; SNSID 2 closes,
		// and a shot that was not saved is deleted.
		mRun.Do("tap MainManager.OnClick_SNSID 1", "tap MainManager.OnClick_SNSID 2", "wait 1");
		Assert.Contains(mRun.Log, l => l.StartsWith("[SocialWorker] Twitter post: " + GameRun.Global.GetMessage(30001)) && l.EndsWith(Path.GetFileName(shot) + "]"));
		Assert.Empty(Directory.GetFiles(camera));

		// SNSID 3 saves: message 46 shows and Save greys out; after closing, the file is kept.
		mRun.Do("tap MainManager.OnClick_camera", "wait 2", "tap MainManager.OnClick_SNSID 3");
		string show = Commands.Show();
		Assert.Contains("mAppErrorModal/window/textwin/text: " + Msg(46), show);
		Assert.Contains("SaveButton (greyed out)", show);
		mRun.Do("tap MainManager.OnClick_AppErrorModal 0", "tap MainManager.OnClick_SNSID 2", "wait 1");
		Assert.DoesNotContain("mSNSModal", Commands.Show());
		Assert.Single(Directory.GetFiles(camera));
	}

	[Fact]
	public void TheInvitationOpensAfterTheFirstTripAndItsBonusIsGivenOnceADay()
	{
		ReturnFromTheFirstTrip();
		PlayerSaveData p = GameRun.Player;
		int points = p.GetUonoePoint();
		// Answering 1 sets mtoReviewCount to 10 and adds no points, as the later total of points +
		// Bonus shows.
		mRun.Do("tap MainManager.OnClick_ReviewModal 1", "wait 1");
		Assert.Equal(10, p.mtoReviewCount);

		mRun.Do("tap MainManager.OnClick_communication");
		Assert.Contains(Msg(34), Commands.Show());
		// The first share of the day, posting message 30007 to LINE, offers Bonus and sets
		// mPointHUyo to 1.
		mRun.Do("tap MainManager.OnClick_SNSID 0", "tap MainManager.OnClick_SNSID 2");
		Assert.Contains("[SocialWorker] LINE post: " + GameRun.Global.GetMessage(30007) + " [image: ]", mRun.Log);
		Assert.Contains(Msg(43).Replace("<point>", "" + Bonus), Commands.Show());
		mRun.Do("tap MainManager.OnClick_GetPointModal 0");
		Assert.Equal(points + Bonus, p.GetUonoePoint());
		Assert.Equal(1, p.mPointHUyo);

		// A second share on the same day shows message 45 and posts to Twitter, but no points
		// modal appears and the total stays.
		mRun.Do("tap MainManager.OnClick_communication");
		Assert.Contains(Msg(45), Commands.Show());
		mRun.Do("tap MainManager.OnClick_SNSID 1", "tap MainManager.OnClick_SNSID 2");
		Assert.Contains("[SocialWorker] Twitter post: " + GameRun.Global.GetMessage(30006) + " [image: ]", mRun.Log);
		Assert.DoesNotContain("mGetPointModal", Commands.Show());
		Assert.Equal(points + Bonus, p.GetUonoePoint());

		// The next day the bonus is given again.
		PlayerPrefs.SetString("Timerlasttime", DateTime.Now.AddDays(-1).ToString());
		// The stored last time was moved back a day, so after a restart mPointHUyo loads as 0 and
		// message 45 is gone.
		mRun.ToTitle();
		mRun.Do("tap TitleManager.pointerdown", "wait 2", "tap MainManager.OnClick_communication");
		Assert.Equal(0, GameRun.Player.mPointHUyo);
		Assert.DoesNotContain(Msg(45), Commands.Show());
	}

	[Fact]
	public void TheReviewsYesAddsItsPointsAndIsSaved()
	{
		ReturnFromTheFirstTrip();
		int points = GameRun.Player.GetUonoePoint();
		// Answering 0 shows the old total and the new total, each followed by message 4; after
		// taking the points, both the count and the total are saved.
		mRun.Do("tap MainManager.OnClick_ReviewModal 0", "wait 1");
		string show = Commands.Show();
		Assert.Contains(Msg(43).Replace("<point>", "" + Bonus), show);
		Assert.Contains("growthB/text: " + points + Msg(4), show);
		Assert.Contains("growthA/text: " + (points + Bonus) + Msg(4), show);
		mRun.Do("tap MainManager.OnClick_GetPointModal 0");
		PlayerSaveData saved = GameRun.Saved();
		Assert.Equal(10, saved.mtoReviewCount);
		Assert.Equal(points + Bonus, saved.GetUonoePoint());
	}

	[Fact]
	public void TheEvolutionSharePostsTheNewFishsNameAndFlavor()
	{
		mRun.ToMain();
		// Feeding until the points modal reaches the first evolution; SNSID 0 posts message 30003
		// to LINE and SNSID 1 posts message 30002 to Twitter, each naming the new, non-zero fish.
		mRun.FeedUntil("mGetPointModal");
		mRun.Do("tap MainManager.OnClick_GetPointModal 0", "wait 2");
		Assert.Contains(Msg(37), Commands.Show());
		mRun.Do("tap MainManager.OnClick_SNSID 0", "tap MainManager.OnClick_SNSID 1");
		Resource.SakanaParam fish = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[GameRun.Player.mFishID];
		Assert.NotEqual(0, GameRun.Player.mFishID);
		Assert.Contains("[SocialWorker] LINE post: " + GameRun.Global.GetMessage(30003).Replace("<fish>", fish.name).Replace("<flavor>", fish.Detail) + " [image: ]", mRun.Log);
		Assert.Contains(mRun.Log, l => l.StartsWith("[SocialWorker] Twitter post: " + GameRun.Global.GetMessage(30002).Replace("<fish>", fish.name).Replace("<flavor>", fish.Detail)));
	}

	[Fact]
	public void APayingPlayerGetsNoBanner()
	{
		mRun.ToMain();
		// A new player sees a banner at the centre bottom; after mtoKakinFkag is saved as 1 and
		// the game restarts, no ad line at all appears, even around a camera shot.
		Assert.Contains(mRun.Log, l => l.StartsWith("[i-mobile] banner ") && l.EndsWith(" shown (CENTER BOTTOM)"));
		GameRun.Player.mtoKakinFkag = 1;
		GameRun.Player.SaveAllSaveData();
		mRun.ToTitle();
		mRun.Log.Clear();
		mRun.Do("tap TitleManager.pointerdown", "wait 2", "tap MainManager.OnClick_camera", "wait 2");
		Assert.Equal("main", Engine.SceneName);
		Assert.DoesNotContain(mRun.Log, l => l.StartsWith("[i-mobile]"));
	}
}
