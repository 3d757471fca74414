/*
 * Drives the running game through GameRun commands to check the talk feature. A recommended talk
 * fills its tags with words from the own ring (mydaga) and the others' ring (othersdaga). A
 * refused answer reaches neither the save nor the server, while an accepted one is saved and
 * posted. Words fetched from the server land in the others' ring. Each test reads the outcome back
 * through Commands.Show, the save file and the test server's word list.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Xunit;

public class TalkTests : IDisposable
{
	/// <summary>
	/// xUnit builds a new class instance for each test, so every test gets its own run, which
	/// Dispose tears down.
	/// </summary>
	readonly GameRun mRun = new GameRun();
	public void Dispose() { mRun.Dispose(); }

	/// <summary>What the message board shows, or "" when it is closed.</summary>
	static string Board() { return Commands.Show().Split('\n').FirstOrDefault(l => l.Contains("mDrawTextOnj")) ?? ""; }

	[Fact]
	public void ATalkFillsItsTagsFromBothRingsAndWithNoTalkLeftTheFishSaysMessage54()
	{
		mRun.ToMain();
		// Every slot of both rings holds one known word, so whichever slot a tag draws from, the
		// asserts below can match it.
		foreach (MessgData d in GameRun.Global._SaveData.mydaga) d.mes = Enumerable.Repeat("じぶん", 20).ToArray();
		foreach (MessgData d in GameRun.Global._SaveData.othersdaga) d.mes = Enumerable.Repeat("なかま", 20).ToArray();
		mRun.Do("tap MainManager.OnClick_recommended");
		Assert.Contains("mTutorialModal", Commands.Show());
		mRun.Do("tap MainManager.OnClick_TutorialModal 0");
		// A word from the own ring is drawn in red and one from the others' ring in blue; the next
		// assert checks that no raw <digit> tag is left over.
		Assert.Matches("<color=red>じぶん</color>|<color=blue>なかま</color>", Board());
		Assert.DoesNotMatch("<\\d>", Board());
		Assert.Equal(4, SingletonMonoBehaviour<ConversationTime>.Instance.nowConversationValue);
		// At most five taps, so a board that never closes fails the next assert instead of looping
		// forever.
		for (int i = 0; i < 5 && Board() != ""; i++) mRun.Do("tap MainManager.OnMessageBoardClick");
		Assert.Equal("", Board());

		// A talk that ends on its word ends on the word's closing colour tag.
		foreach (Resource.ChatbotTalk talk in SingletonMonoBehaviour<GlobalResource>.Instance.GetChatbotTalk(GameRun.Player.mFishID + 1, 0)) talk.question = "きょうは<0>";
		mRun.Do("tap MainManager.OnClick_recommended");
		Assert.Matches("きょうは<color=(red|blue)>(じぶん|なかま)</color>$", Board());
		for (int i = 0; i < 5 && Board() != ""; i++) mRun.Do("tap MainManager.OnMessageBoardClick");

		// With no conversation points left, the button shows message 54 instead of a talk; its
		// newlines appear as " / " in Commands.Show.
		SingletonMonoBehaviour<ConversationTime>.Instance.nowConversationValue = 0;
		mRun.Do("tap MainManager.OnClick_recommended");
		Assert.Contains(GameRun.Global.GetMessage(54).Replace("\n", " / "), Board());
	}

	[Fact]
	public void AnAnswerIsStoredAndPostedAndAnNgWordIsRefusedAndStoredNowhere()
	{
		mRun.ToMain();
		mRun.Do("tap MainManager.SetQuestion", "tap MainManager.OnClick_TutorialModal 0", "tap MainManager.OnMessageBoardClick");
		Assert.Contains(GameRun.Global.GetMessage(40), Board());
		// The typed word is refused with message 53 and must appear in neither the reloaded save
		// nor the server's words.
		mRun.Do("tap MainManager.OnClick_Question 0", "type ころすぞ", "tap MainManager.OnClick_QuestionModal 0");
		Assert.Contains(GameRun.Global.GetMessage(53).Replace("\n", " / "), Commands.Show());
		Assert.DoesNotContain("ころすぞ", LitJson.JsonMapper.ToJson(new SaveSystem().load()));
		Assert.DoesNotContain(GameRun.Server.Words, w => w.Text.Contains("ころすぞ"));

		// Waits one second so the post reaches the test server before its word list is read.
		mRun.Do("tap MainManager.OnClick_AppErrorModal 0", "type うみべのとしょかん", "tap MainManager.OnClick_QuestionModal 0", "wait 1");
		GameServer.Word sent = GameRun.Server.Words.Last();
		Assert.Equal("うみべのとしょかん", sent.Text);
		// The post's attribute picks the own-ring slot the word is saved in.
		Assert.Contains("うみべのとしょかん", new SaveSystem().load().mydaga[sent.Attr].mes);
		Assert.Contains("うみべのとしょかん", Board());
	}

	[Fact]
	public void WordsFetchedFromTheServerLandInTheOthersRingAndReportsDoNot()
	{
		mRun.ToTitle();
		// Seeds the test server named by GAME_SERVER with one word under attr 3 plus two "UID:"
		// entries under attrs 200 and 201.
		using (var client = new HttpClient())
			client.Send(new HttpRequestMessage(HttpMethod.Post, Environment.GetEnvironmentVariable("GAME_SERVER") + "v1/words") { Content = new StringContent(
				"[{\"attr\":3,\"word\":\"かくれんぼ\"},{\"attr\":200,\"word\":\"UID:x : pack\"},{\"attr\":201,\"word\":\"UID:x : 5\"}]",
				Encoding.UTF8, "application/json") }).EnsureSuccessStatusCode();
		SingletonMonoBehaviour<WWWManager>.Instance.ConnectGet(3);
		Engine.Run(1f);
		SaveData back = new SaveSystem().load();
		Assert.Equal("かくれんぼ", back.othersdaga[3].mes[0]);
		// The fetched word fills slot 3 at position 0, and that slot's Index moves on to 1.
		Assert.Equal(1, back.othersdaga[3].Index);
		Assert.DoesNotContain(back.othersdaga.SelectMany(d => d.mes), w => w.StartsWith("UID:"));
	}
}
