/*
 * Tests for start-up: the logo's timed fade into the title, the title text and music, New Game
 * resetting carried-over values before loading the game, taps beside the buttons, and how a fade
 * ends. Each test boots with Launcher.Boot(false) and steps frames with "wait".
 */
using System;
using UnityEngine;
using Xunit;

public class StartTests {
	[Fact]
	public void LogoFadesOutAndReachesTitleAfter240Frames() {
		Launcher.Boot(false);
		Play.Do("wait 200");
		Assert.True(FadeChange.isFadeOut);
		Play.Do("wait 39");
		// 239 frames in, the logo is still shown, and frame 240 switches to title.
		Assert.Equal("logo", Play.Scene);
		Play.Do("wait 1");
		Assert.Equal("title", Play.Scene);
	}

	[Fact]
	public void TitleShowsCopyrightWithThisYearAndPlaysTitleMusic() {
		Launcher.Boot(false);
		Play.Do("load title", "wait 1");
		Assert.Equal("(C) BRINOBEX 2017-" + DateTime.Now.Year, Play.Get<UnityEngine.UI.Text>("Copyright").text);
		Assert.Equal("bgm_00", Play.Music);
	}

	[Fact]
	public void NewGameBlinksFadesResetsAndLoadsGame() {
		Launcher.Boot(false);
		Game_FinishJudge.loop = 3;
		Game_FinishJudge.stage = 7;
		Game_FinishJudge.score = 500;
		Game_FinishJudge.zanki = 0;
		Game_FinishJudge.extends = 9;
		Play.Do("load title", "wait 1", "tap Button_NewGame", "wait 1");
		// One frame after the tap the button's red channel is halved, which is the blink.
		Assert.Equal(0.5f, Play.Get<SpriteRenderer>("Button_NewGame").color.r);
		Play.Do("wait 59");
		Assert.True(FadeChange.isFadeOut);
		Play.Do("wait 44");
		// 104 frames after the tap the title is still active, and frame 105 loads game.
		Assert.Equal("title", Play.Scene);
		Play.Do("wait 1");
		Assert.Equal("game", Play.Scene);
		// Every value set before the tap comes back to the same defaults that Play.Floor sets.
		Assert.Equal(new[] { 0, 0, 0, 4, 1000 }, new[] { Game_FinishJudge.loop, Game_FinishJudge.stage,
			Game_FinishJudge.score, Game_FinishJudge.zanki, Game_FinishJudge.extends });
	}

	[Fact]
	public void TapBesideTheButtonsChangesNothing() {
		Launcher.Boot(false);
		Play.Do("load title", "wait 1");
		// An empty output and an unchanged scene after 200 frames show that the tap reached no
		// button.
		Assert.Equal("", Play.Out("tap Copyright", "wait 200"));
		Assert.Equal("title", Play.Scene);
	}

	[Fact]
	public void FadeOutEndsBlackAndClearsItsFlag() {
		Launcher.Boot(false);
		Play.Do("wait 30");
		// The flag is set directly, and 39 frames later it is cleared with Fade fully opaque.
		FadeChange.isFadeOut = true;
		Play.Do("wait 39");
		Assert.False(FadeChange.isFadeOut);
		Assert.Equal(1f, Play.Get<SpriteRenderer>("Fade").color.a);
	}
}
