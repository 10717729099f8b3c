/*
 * テスト用の手助け: 起動側のコマンドを流し、画面の文字や音を読む。
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	public static void Do(params string[] lines) {
		foreach (string line in lines) Launcher.Run(line);
	}

	//コマンドを流して出力を返す
	public static string Out(params string[] lines) {
		// Console output goes to a StringWriter and is put back in finally, so a throwing command
		// cannot leave later tests writing into this buffer.
		TextWriter old = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try { Do(lines); } finally { Console.SetOut(old); }
		return w.ToString();
	}

	public static string Scene { get { return SceneManager.GetActiveScene().name; } }

	public static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	//CharParentの文字: font_N は ASCII の N+32
	public static string Chars(string parent) {
		// Substring(5) drops the prefix before the number, and children are read in hierarchy
		// order, so the string follows sibling order.
		return string.Concat(GameObject.Find(parent).transform.Cast<Transform>()
			.Select(t => (char)(int.Parse(t.GetComponent<SpriteRenderer>().sprite.name.Substring(5)) + 32)));
	}

	//鳴っているBGM、なければnull
	public static string Music {
		get { AudioSource bgm = Get<AudioSource>("BGM"); return bgm.isPlaying ? bgm.clip.name : null; }
	}

	//新しいゲームの値でフロアを読み込み、既定では次のフレームがプレイの1回目になるまで進める
	public static Game_PlayerCtrl Floor(int stage, bool touch = false, int frames = 241) {
		Launcher.Boot(touch);
		// These static fields survive scene loads, so they are set here before "load game" reads
		// them.
		Game_FinishJudge.loop = 0;
		Game_FinishJudge.stage = stage;
		Game_FinishJudge.score = 0;
		Game_FinishJudge.zanki = 4;
		Game_FinishJudge.extends = 1000;
		Do("load game", "wait " + frames);
		// Child 0 of PlayerParent is the one returned, while Calm treats indexes 1 up to fldplc as
		// the others.
		return Player(0);
	}

	public static Game_PlayerCtrl Player(int i) {
		return GameObject.Find("PlayerParent").transform.GetChild(i).GetComponent<Game_PlayerCtrl>();
	}

	//敵を倒れたままにして、動かず当たらないようにする
	public static void Calm() {
		// Starting at 1 leaves child 0 alive.
		for (int i = 1; i < Game_StageInit.fldplc; i++) Player(i).SetDie(99999);
	}

	/// <summary>
	/// fld is flat and row-major: with fldw 10, cell (3, 2) is index 23.
	/// </summary>
	public static int Cell(int x, int y) { return Game_StageInit.fld[y * Game_StageInit.fldw + x]; }
}
