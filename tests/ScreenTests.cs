/*
 * Tests for the screens outside play: score submit, ranking, manual, sound test, ending and score
 * board. Each test boots with Launcher.Boot, loads a scene by command and steps frames with
 * "wait". It then checks the scene name, the sprite-built headings, the UI text and the music.
 * Scores and progress reach the next scene through the static fields of Game_FinishJudge, so tests
 * set those fields before loading.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreenTests {
	static void Submit(int score, string name) {
		Game_FinishJudge.score = score;
		// SendButton is pressed twice, yet the ranking later shows one line per name, so the
		// second press must not add another entry.
		Play.Do("load submit", "wait 1", "type NameSpace " + name, "press SendButton", "press SendButton");
	}

	[Fact]
	public void SubmitSendsOnceAndRankingShowsEntriesBestFirst() {
		Launcher.Boot(false);
		Submit(120, "AAA");
		Assert.Equal("SCORE SUBMIT", Play.Chars("CharParent_SScoreNC"));
		Assert.Equal("あなたのスコア : 000120", Play.Get<Text>("YourScore").text);
		Assert.Equal("bgm_17", Play.Music);
		Play.Do("tap Button_OK", "wait 105");
		// After OK and 105 frames the title is active and nothing is playing, so title music has
		// not started by then.
		Assert.Equal(("title", (string)null), (Play.Scene, Play.Music));
		Submit(300, "BBB");
		Play.Do("load ranking", "wait 30");
		Assert.Equal("SCORE RANKING", Play.Chars("CharParent_SimpleMNC"));
		// After 30 frames the ranking text is still empty and it fills one frame later, which is
		// why the score board test waits 31 frames on the ranking first.
		Assert.Equal("", Play.Get<Text>("Game_Ranking").text);
		Play.Do("wait 1");
		Assert.Equal("1. BBB 300\n2. AAA 120\n", Play.Get<Text>("Game_Ranking").text);
		// Entries come best first: 300 for BBB ranks above 120 for AAA, whatever the submit order.
		Play.Do("wait 1", "tap Ranking", "wait 46");
		Assert.Equal("title", Play.Scene);
	}

	[Fact]
	public void ManualReturnsToTitleOnATap() {
		Launcher.Boot(false);
		Play.Do("load manual", "wait 1");
		Assert.Equal("SIMPLE MANUAL", Play.Chars("CharParent_SimpleMNC"));
		// After 45 frames the manual is still active, and the switch to title happens on the 46th.
		Play.Do("tap Ranking", "wait 45");
		Assert.Equal("manual", Play.Scene);
		Play.Do("wait 1");
		Assert.Equal("title", Play.Scene);
	}

	[Fact]
	public void SoundTestWrapsItsNumbersAndPlaysThem() {
		Launcher.Boot(false);
		Play.Do("load stest", "wait 1");
		Assert.Equal(("SOUND TEST MODE", "BGM", "SE"), (Play.Chars("CharParent_STestNC"), Play.Chars("CharParent_BGMNC"), Play.Chars("CharParent_SENC")));
		// Prev from 00 wraps to the last track, 18, which plays bgm_17.
		Play.Do("tap Button_BPrev", "tap Button_BPlay");
		Assert.Equal(("18", "bgm_17"), (Play.Chars("CharParent_BGMTrack"), Play.Music));
		// Next from 18 wraps back to 00, and playing 00 leaves no music running.
		Play.Do("tap Button_BNext", "tap Button_BPlay");
		Assert.Equal(("00", (string)null), (Play.Chars("CharParent_BGMTrack"), Play.Music));
		// The sound effect is seen only through the console line it writes, captured by Play.Out.
		Assert.Equal("SE: play se_8\n", Play.Out("tap Button_SPrev", "tap Button_SPlay"));
		Play.Do("tap Button_SNext");
		Assert.Equal("00", Play.Chars("CharParent_SETrack"));
		Play.Do("tap Button_OK", "wait 105");
		Assert.Equal("title", Play.Scene);
	}

	[Theory]
	[InlineData("Button_NextLoop", "game")]
	[InlineData("Button_End", "submit")]
	public void EndingButtonsLeadOn(string button, string scene) {
		Launcher.Boot(false);
		Game_FinishJudge.loop = 0;
		Game_FinishJudge.stage = 25;
		Play.Do("load ending", "wait 1");
		Assert.Equal(("ALL FLOOR CLEAR!!", "bgm_16"), (Play.Chars("CharParent_AFClearNC"), Play.Music));
		Play.Do("tap " + button, "wait 105");
		Assert.Equal(scene, Play.Scene);
		if (scene == "game") {
			Play.Do("wait 1");
			// NextLoop raises loop from 0 to 1 and restarts at stage 0, and the second
			// PlayerParent child then reports speed 4.
			Assert.Equal((1, 0, 4), (Game_FinishJudge.loop, Game_FinishJudge.stage, Play.Player(1).GetSpd()));
		}
	}

	[Fact]
	public void ScoreBoardShowsRankingTextAndPlayerCount() {
		Launcher.Boot(false);
		Submit(50, "CCC");
		Play.Do("load ranking", "wait 31", "load scoreboard", "wait 1");
		Assert.Equal("1. CCC 50\n", Play.Get<Text>("ScoreBoardText").text);
		Assert.Equal("Total Player Count: 1", Play.Get<Text>("PlayerCounter").text);
		// BackButton asks for a scene missing from the build, so only the message is written and
		// the scene stays scoreboard.
		Assert.Equal("scene SampleGame is not in the build\n", Play.Out("press BackButton", "wait 1"));
		Assert.Equal("scoreboard", Play.Scene);
	}
}
