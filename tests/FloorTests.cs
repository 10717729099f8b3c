/*
 * Tests that play floors through the launcher's text commands, such as key to hold an axis and
 * wait to run frames, then check the static game state in Game_StageInit and Game_FinishJudge and
 * what the scene shows. Positions are in pixels with 16 to a cell, so cell (x, y) has its centre
 * at x*16+8, y*16+8.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class FloorTests {
	[Fact]
	public void FloorStartsFromItsFilesWithBannerHudAndMusic() {
		Play.Floor(0, false, 1);
		string[] rows = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "Resources/Stages/f01.csv"));
		// Counts the dots: in each row after the first, take every third field from index 1, and
		// count those whose value is 10 or 11.
		int dots = rows.Skip(1).SelectMany(r => r.Split(',').Where((v, i) => i % 3 == 1)).Count(v => v == "10" || v == "11");
		Assert.Equal((21, 19), (Game_StageInit.fldw, Game_StageInit.fldh));
		Assert.Equal(dots, Game_FinishJudge.misoc);
		// The timer starts at 15 per dot and is shown as five digits, so 100 dots would show
		// 01500.
		Assert.Equal(dots * 15, Game_FinishJudge.timer);
		Assert.Equal("FLOOR 01", Play.Chars("CharParent_FloorI"));
		Assert.Equal(new[] { "FLOOR:", "TIME:", "SC:", "LIVES:", "01", (dots * 15).ToString("D5"), "000000", "03" },
			new[] { "FloorNC", "TimeNC", "ScoreNC", "LivesNC", "Floor", "Time", "Score", "Lives" }.Select(n => Play.Chars("CharParent_" + n)));
		Assert.False(Play.Get<SpriteRenderer>("Button_ArrowUp").enabled);
		// After 240 frames the floor is playing (gamef 1), and the player stands at the centre of
		// cell (10, 9), which is 168, 152.
		Play.Do("wait 240");
		Assert.Equal(1, Game_FinishJudge.gamef);
		Assert.Equal("bgm_02", Play.Music);
		Assert.Equal(new Vector3(10 * 16 + 8, 9 * 16 + 8, 0), Play.Player(0).GetPos());
	}

	[Fact]
	public void MoveEatsADotAndAWallStopsThePlayer() {
		Game_PlayerCtrl me = Play.Floor(0);
		int dots = Game_FinishJudge.misoc;
		Play.Do("key Arrow_Y 1", "wait 30");
		// Holding up for 30 frames leaves the player where it began, so up is blocked there.
		Assert.Equal(new Vector3(168, 152, 0), me.GetPos());
		Play.Do("key Arrow_Y 0", "key Arrow_X 1", "wait 3");
		// Three frames of right move it 4 pixels, onto the dot of cell (11, 9), which becomes 0
		// and scores 1.
		Assert.Equal(new Vector3(172, 152, 0), me.GetPos());
		Assert.Equal((1, dots - 1, 0), (Game_FinishJudge.score, Game_FinishJudge.misoc, Play.Cell(11, 9)));
		Assert.Equal("000001", Play.Chars("CharParent_Score"));
	}
}

public class PlayTests {
	[Fact]
	public void ViewScrollsBothWaysAndHidesChipsOutsideTheWindow() {
		Play.Floor(0);
		Play.Calm();
		Assert.Null(GameObject.Find("BGChip_9_20"));
		Play.Do("key Arrow_X 1", "wait 60");
		// Chips exist only inside the view window. Scrolling right 80 pixels brings BGChip_9_20
		// in, and scrolling down 48 then drops BGChip_2_11 and brings BGChip_18_11 in.
		Assert.Equal(80, Game_FieldScrl.scrx);
		Assert.NotNull(GameObject.Find("BGChip_9_20"));
		Assert.NotNull(GameObject.Find("BGChip_2_11"));
		Assert.Null(GameObject.Find("BGChip_18_11"));
		Play.Do("key Arrow_X 0", "key Arrow_Y 1", "wait 90");
		Assert.Equal(48, Game_FieldScrl.scry);
		Assert.Null(GameObject.Find("BGChip_2_11"));
		Assert.NotNull(GameObject.Find("BGChip_18_11"));
	}

	[Fact]
	public void PauseFreezesTimerAndEnemiesUntilPressedAgain() {
		Play.Floor(0);
		Game_PlayerCtrl foe = Play.Player(1);
		// Pause toggles on a press. Holding it and letting go keeps the game paused, with the
		// timer and the enemy frozen, until a second press.
		Play.Do("key Pause 1", "wait 3");
		int timer = Game_FinishJudge.timer;
		Vector3 at = foe.GetPos();
		Play.Do("wait 30", "key Pause 0", "wait 30");
		Assert.True(Game_FinishJudge.pausef);
		Assert.Equal((timer, at), (Game_FinishJudge.timer, foe.GetPos()));
		Play.Do("key Pause 1", "wait 30");
		Assert.False(Game_FinishJudge.pausef);
		Assert.True(Game_FinishJudge.timer < timer);
		Assert.NotEqual(at, foe.GetPos());
	}

	[Fact]
	public void EnemyCostsALifeThenInvincibleAndGameOverLoadsSubmit() {
		Game_PlayerCtrl me = Play.Floor(0);
		Play.Calm();
		Game_PlayerCtrl foe = Play.Player(1);
		// With its die value at 0 and placed on the player, the enemy costs one life, 4 to 3. The
		// lives display shows one less than zanki, here 02.
		foe.SetDie(0);
		foe.SetPos(me.GetPos());
		Play.Do("wait 3");
		foe.SetDie(99999);
		Assert.Equal(3, Game_FinishJudge.zanki);
		Assert.Equal("02", Play.Chars("CharParent_Lives"));
		Assert.Equal("chr_8", me.GetComponent<SpriteRenderer>().sprite.name);
		Play.Do("wait 60");
		// Sixty frames later the player is still half see-through, the invincible look.
		Assert.Equal(0.5f, me.GetComponent<SpriteRenderer>().color.a);
		Game_FinishJudge.zanki = 1;
		// With zanki at 1 and mtk at 0, the next hit ends the game: gamef 3, GAME OVER shown,
		// music stopped, and after 262 more frames the submit scene.
		me.SetMtk(0);
		foe.SetDie(0);
		foe.SetPos(me.GetPos());
		Play.Do("wait 6");
		Assert.Equal(3, Game_FinishJudge.gamef);
		Assert.Equal("GAME OVER", Play.Chars("CharParent_FloorI"));
		Assert.Null(Play.Music);
		Play.Do("wait 262");
		Assert.Equal("submit", Play.Scene);
	}

	[Fact]
	public void ItemsAppearOnTheirSpotsAtTick200AndVanishAt500() {
		Play.Floor(0);
		Play.Calm();
		// Setting itemc to 199 makes the next ticks reach 200, when every item spot gets the same
		// random kind from 12 to 16. Once the count reaches 500, the item is gone.
		Game_FinishJudge.itemc = 199;
		Play.Do("wait 3");
		int kind = Play.Cell(1, 9);
		Assert.InRange(kind, 12, 16);
		for (int i = 0; i < Game_StageInit.flditc; i++) {
			Assert.Equal(kind, Play.Cell(Game_StageInit.fldit[i, 0], Game_StageInit.fldit[i, 1]));
		}
		Assert.Equal("game_backg_" + kind, Play.Get<SpriteRenderer>("BGChip_9_1").sprite.name);
		Game_FinishJudge.itemc = 499;
		Play.Do("wait 3");
		Assert.Equal(0, Play.Cell(1, 9));
	}

	[Theory]
	[InlineData(12)]
	[InlineData(13)]
	[InlineData(14)]
	[InlineData(15)]
	[InlineData(16)]
	public void EachItemDoesItsEffectAndEndsAfterItsTime(int kind) {
		Game_PlayerCtrl me = Play.Floor(0);
		Play.Calm();
		Game_PlayerCtrl foe = Play.Player(1);
		// Puts this kind on every item spot. fld is row-major, so cell (x, y) is at index
		// y*fldw+x.
		for (int i = 0; i < Game_StageInit.flditc; i++) Game_StageInit.fld[Game_StageInit.fldit[i, 1] * Game_StageInit.fldw + Game_StageInit.fldit[i, 0]] = kind;
		int dots = Game_FinishJudge.misoc;
		me.SetPos(new Vector3(2 * 16 + 8, 9 * 16 + 8, 0));
		// Starting at cell (2, 9), going left eats the item at (1, 9), and the item at (19, 9)
		// clears too.
		Play.Do("key Arrow_X -1", "wait 3", "key Arrow_X 0");
		Assert.Equal(0, Play.Cell(1, 9) + Play.Cell(19, 9));
		Assert.Equal(10, Game_FinishJudge.score);
		// Every item scores 10. Kind 16 adds a life (4 to 5) and starts no effect. The others set
		// itn to kind-11 and the music to bgm_(kind-1), so kind 12 gives itn 1 and bgm_11.
		Assert.Equal(kind == 16 ? 5 : 4, Game_FinishJudge.zanki);
		Assert.Equal(kind == 16 ? 0 : kind - 11, Game_FinishJudge.itn);
		Assert.Equal(kind == 16 ? "bgm_02" : "bgm_" + (kind - 1), Play.Music);
		// Kind 12 doubles the player's speed to 8 and halves the enemy's to 1, from 4 and 2.
		if (kind == 12) Assert.Equal((8, 1), (me.GetSpd(), foe.GetSpd()));
		// Kind 14 turns every dot into 11, so the count of 11s equals the dots left.
		if (kind == 14) Assert.Equal(dots, Game_StageInit.fld.Take(Game_StageInit.fldw * Game_StageInit.fldh).Count(v => v == 11));
		if (kind == 13 || kind == 15) {
			// With kind 13 or 15, a touching enemy costs no life. Kind 15 also scores 10 and sets
			// the enemy's die value to 20, and kind 13 leaves the player half see-through.
			foe.SetDie(0);
			foe.SetPos(me.GetPos());
			Play.Do("wait 3");
			Assert.Equal(4, Game_FinishJudge.zanki);
			Assert.Equal(kind == 15 ? 20 : 10, Game_FinishJudge.score);
			Assert.Equal(kind == 15 ? 20 : 0, foe.GetDie());
			Assert.Equal(kind == 13 ? 0.5f : 1f, me.GetComponent<SpriteRenderer>().color.a);
		}
		// Setting itt to 1 ends the effect within the next ticks: itn 0, music bgm_02, speeds back
		// to 4 and 2, and no 11s left.
		Game_FinishJudge.itt = 1;
		Play.Do("wait 3");
		Assert.Equal(0, Game_FinishJudge.itn);
		Assert.Equal("bgm_02", Play.Music);
		Assert.Equal((4, 2), (me.GetSpd(), Play.Player(2).GetSpd()));
		if (kind == 14) Assert.Equal(0, Game_StageInit.fld.Take(Game_StageInit.fldw * Game_StageInit.fldh).Count(v => v == 11));
	}

	[Fact]
	public void ExtraLifeAt1000ThenEvery2500OneAFrame() {
		Play.Floor(0);
		Play.Calm();
		Game_FinishJudge.score = 999;
		// Score 999 plus one dot reaches 1000, which gives one life (4 to 5), plays se_8 and sets
		// the next extend at 3500.
		Assert.Contains("SE: play se_8", Play.Out("key Arrow_X 1", "wait 3"));
		Assert.Equal((5, 3500), (Game_FinishJudge.zanki, Game_FinishJudge.extends));
		// From 6000, only one life comes per frame. 6000 ≥ 3500 gives 6 lives and a next extend of
		// 6000, then 6000 ≥ 6000 gives 7 lives and a next extend of 8500.
		Game_FinishJudge.score = 6000;
		Play.Do("wait 1");
		Assert.Equal((6, 6000), (Game_FinishJudge.zanki, Game_FinishJudge.extends));
		Play.Do("wait 1");
		Assert.Equal((7, 8500), (Game_FinishJudge.zanki, Game_FinishJudge.extends));
	}

	[Fact]
	public void LastDotClearsTheFloorWithHalfTheTimeAndGoesOnToEnding() {
		Play.Floor(0);
		Play.Calm();
		// With misoc at 1, the next dot is the last. The floor clears (gamef 2, FLOOR CLEAR), and
		// the score becomes 1 + timer / 2 with integer division.
		Game_FinishJudge.misoc = 1;
		Play.Do("key Arrow_X 1", "wait 6");
		Assert.Equal(2, Game_FinishJudge.gamef);
		Assert.Equal("FLOOR CLEAR", Play.Chars("CharParent_FloorI"));
		Assert.Equal(1 + Game_FinishJudge.timer / 2, Game_FinishJudge.score);
		Assert.Equal("bgm_15", Play.Music);
		// After 262 frames the next floor is loaded: stage 1, a field 13 wide, and FLOOR 02 shown.
		Play.Do("wait 262");
		Assert.Equal((1, 0, 13), (Game_FinishJudge.stage, Game_FinishJudge.gamef, Game_StageInit.fldw));
		Assert.Equal("FLOOR 02", Play.Chars("CharParent_FloorI"));
		// Clearing floor 24, the last, goes to the ending scene instead.
		Play.Floor(24);
		Play.Calm();
		Game_FinishJudge.misoc = 1;
		Play.Do("key Arrow_X 1", "wait 268");
		Assert.Equal("ending", Play.Scene);
	}

	[Fact]
	public void TouchPadShowsAndMovesThePlayer() {
		Game_PlayerCtrl me = Play.Floor(0, true);
		Play.Calm();
		// With touch support, the pad's buttons are shown, and without it they are hidden.
		Assert.True(Play.Get<SpriteRenderer>("Button_ArrowRight").enabled);
		Play.Do("touch Button_ArrowRight", "wait 3", "lift Button_ArrowRight", "key Arrow_X -1", "wait 3");
		// The touch moved the player right, so it ends 8 pixels past its start at 168.
		Assert.Equal(new Vector3(176, 152, 0), me.GetPos());
	}
}
