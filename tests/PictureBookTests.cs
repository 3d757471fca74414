/*
 * Tests the picture book scene: an entry's info modal opens only once the entry is met, its scroll
 * rect turns between two pages, picture files exist in persistentDataPath while the modal is open,
 * sharing posts the entry, and the all-found celebration comes once. Tests reach the scene either
 * from main or by loading it directly from the title. Book is looked up on each use, because
 * loading a scene replaces the manager.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PictureBookTests : IDisposable
{
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	static PictureBookManager Book { get { return UnityEngine.Object.FindObjectOfType<PictureBookManager>(); } }
	/// <summary>
	/// Loads the scene without going through main; one second lets it set itself up.
	/// </summary>
	void Open() { Engine.LoadScene("picturebook"); mRun.Do("wait 1"); }
	/// <summary>
	/// Path of the n-th picture written while an entry is open, as the Twitter share also attaches
	/// it.
	/// </summary>
	static string Png(int n) { return Path.Combine(Application.persistentDataPath, "twitterimg" + n + ".png"); }

	[Fact]
	public void AMetEntryOpensWithItsFishAndPicturesWhichClosingDeletes()
	{
		mRun.ToMain();
		// A value of 2 marks entry 1 as met, so its Lv1 icon is active while Lv2_1 stays greyed
		// out.
		GameRun.Player.mFishZukanData[1] = 2;
		mRun.Do("tap MainManager.OnClick 2", "wait 2");
		Assert.Equal("picturebook", Engine.SceneName);
		string show = Commands.Show();
		Assert.Contains("button PictureBookManager/mOceanPanl/IconButtonLv1\n", show);
		Assert.Contains("button PictureBookManager/mOceanPanl/IconButtonLv2_1 (greyed out)\n", show);

		mRun.Do("tap PictureBookManager.OnClickIcon 1");
		Resource.SakanaParam fish = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[1];
		show = Commands.Show();
		Assert.Contains("window/title/text: " + fish.name, show);
		Assert.Contains("window/Detail/text: " + fish.Detail, show);
		Assert.Contains("window/mArrowRight", show);
		// Opening the entry writes both pictures.
		Assert.True(File.Exists(Png(1)) && File.Exists(Png(2)));
		mRun.Do("tap PictureBookManager.OnClickPictureBookInfModalPage 1");
		Assert.Equal(1, Book.mPageScrollRect.GetPage());
		Assert.Contains("window/mArrowLeft", Commands.Show());
		// A short drag keeps the page, a flick past either end stays there, one back turns to page 0.
		foreach ((float flick, int page) in new[] { (2f, 1), (-10f, 1), (10f, 0), (10f, 0) })
		{
			// Each page rests at x = -page × 100, so page 1 sits at -100 and page 0 at 0.
			Book.mPageScrollRect.OnEndDrag(new UnityEngine.EventSystems.PointerEventData { delta = new Vector2(flick, 0) });
			Assert.Equal(page, Book.mPageScrollRect.GetPage());
			Assert.Equal(-page * 100f, Book.mPageScrollRect.content.anchoredPosition.x);
		}
		Assert.Contains("window/mArrowRight", Commands.Show());

		mRun.Do("tap PictureBookManager.OnClickPictureBookInfModal");
		Assert.False(Book.mPictureBookInfModal.activeSelf);
		// Closing the modal deletes both pictures.
		Assert.False(File.Exists(Png(1)) || File.Exists(Png(2)));
		mRun.Do("tap PictureBookManager.pointerdown", "wait 2");
		Assert.Equal("main", Engine.SceneName);
	}

	[Fact]
	public void AnUnmetEntryDoesNotOpenAndOneBelowTwoHasNoSecondPage()
	{
		mRun.ToTitle();
		Open();
		// For a new player entry 1 is unmet, so tapping it leaves the modal shut; entry 0 opens
		// but has no second page, so paging to 1 stays on 0 and no arrow shows.
		mRun.Do("tap PictureBookManager.OnClickIcon 1");
		Assert.False(Book.mPictureBookInfModal.activeSelf);
		mRun.Do("tap PictureBookManager.OnClickIcon 0", "tap PictureBookManager.OnClickPictureBookInfModalPage 1");
		Assert.True(Book.mPictureBookInfModal.activeSelf);
		Assert.Equal(0, Book.mPageScrollRect.GetPage());
		Assert.DoesNotContain("mArrow", Commands.Show());
	}

	[Fact]
	public void SharingPostsTheEntrysTextAndThePictureOfThePageShown()
	{
		mRun.ToTitle();
		Open();
		mRun.Do("tap PictureBookManager.OnClickIcon 0", "tap PictureBookManager.OnClickPictureBookSNS 0", "tap PictureBookManager.OnClickPictureBookSNS 1");
		Resource.SakanaParam fish = SingletonMonoBehaviour<GlobalResource>.Instance.SakanaParam[0];
		// Message 30005 has <fish> and <flavor> replaced; the LINE post carries no image, while
		// the Twitter post carries the first picture.
		string line = GameRun.Global.GetMessage(30005).Replace("<fish>", fish.name).Replace("<flavor>", fish.Detail);
		Assert.Contains("[SocialWorker] LINE post: " + line + " [image: ]", mRun.Log);
		string tweet = GameRun.Global.GetMessage(30004).Replace("<fish>", fish.name);
		Assert.Contains("[SocialWorker] Twitter post: " + tweet + " [image: " + Png(1) + "]", mRun.Log);
	}

	[Fact]
	public void TheCelebrationComesOnceWhenAllAreFoundAndIsSaved()
	{
		mRun.ToTitle();
		// All 22 entries at 3: the congratulation shows within three seconds, the end modal by
		// six, and closing hides both.
		for (int i = 0; i < 22; i++) GameRun.Player.mFishZukanData[i] = 3;
		Open();
		mRun.Do("wait 3");
		Assert.True(Book.mCongratulations.activeSelf);
		Assert.False(Book.mPictureBookEndModal.activeSelf);
		mRun.Do("wait 3");
		Assert.True(Book.mPictureBookEndModal.activeSelf);
		mRun.Do("tap PictureBookManager.OnClickPictureBookInfModal");
		Assert.False(Book.mPictureBookEndModal.activeSelf || Book.mCongratulations.activeSelf);

		mRun.ToTitle();
		// The celebration is saved as mCongratulations 1, so after a restart six seconds pass
		// without it.
		Assert.Equal(1, GameRun.Player.mCongratulations);
		Open();
		mRun.Do("wait 6");
		Assert.False(Book.mPictureBookEndModal.activeSelf || Book.mCongratulations.activeSelf);
	}
}
