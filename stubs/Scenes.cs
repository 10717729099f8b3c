/*
 * The start's scene data: what Unity's scene and prefab files held. It makes the objects kept for
 * the whole run, the prefabs and sprites, and each scene's objects. All art and sound is blank.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	const int padLayer = 8;		//パッドのボタンだけのレイヤー
	static Sprite blank = new Sprite("blank");

	public static void Boot() {
		Engine.scenes["logo"] = () => Obj("RogoTimer", 0, 0).AddComponent<RogoTimer>();
		Engine.scenes["title"] = Title;
		Engine.scenes["game"] = Game;
		// ranking and manual share one builder, and only ranking gets the Game_Ranking label.
		Engine.scenes["ranking"] = () => Ranking(true);
		Engine.scenes["manual"] = () => Ranking(false);
		Engine.scenes["stest"] = STest;
		Engine.scenes["submit"] = Submit;
		Engine.scenes["ending"] = Ending;
		Engine.scenes["scoreboard"] = ScoreBoard;
		Resources.assets.Clear();
		Engine.Build(Kept);
	}

	//最後まで残る物とプレハブ
	static void Kept() {
		Obj("Main Camera", 0, 0).AddComponent<Camera>();
		GameObject fade = Obj("Fade", 0, 0);
		fade.AddComponent<SpriteRenderer>().sprite = blank;
		fade.AddComponent<FadeChange>();
		GameObject sm = Obj("SoundManager", 0, 0);
		SoundManager soundM = sm.AddComponent<SoundManager>();
		soundM.bgmSource = Child(sm, "BGM").AddComponent<AudioSource>();
		soundM.seSource = Child(sm, "SE").AddComponent<AudioSource>();
		for (int i = 0; i < soundM.bgmtrack.Length; i++) soundM.bgmtrack[i] = new AudioClip("bgm_" + i.ToString("D2"));
		for (int i = 0; i < soundM.setrack.Length; i++) soundM.setrack[i] = new AudioClip("se_" + i);
		Obj("QuickRanking", 0, 0).AddComponent<QuickRanking>();
		// Every object made up to here is marked kept, the BGM and SE children included, while
		// Unity's DontDestroyOnLoad acts only on root objects.
		foreach (GameObject go in Engine.objects) Object.DontDestroyOnLoad(go);

		for (int i = 0; i < 128; i++) Resources.Register("Images/font_" + i, new Sprite("font_" + i));
		for (int i = 0; i < 17; i++) Resources.Register("Images/game_backg_" + i, new Sprite("game_backg_" + i));
		GameObject chip = Obj("BGChip", 0, 0);
		chip.AddComponent<SpriteRenderer>();
		chip.AddComponent<BGChip>();
		Resources.Register("Prefabs/BGChip", chip);
		chip = Obj("CharChip", 0, 0);
		chip.AddComponent<SpriteRenderer>();
		chip.AddComponent<CharChip>();
		Resources.Register("Prefabs/CharChip", chip);
		GameObject player = Obj("Player", 0, 0);
		player.AddComponent<SpriteRenderer>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.12f, 0.12f);
		Sprite[] chr = new Sprite[14];
		for (int i = 0; i < chr.Length; i++) chr[i] = new Sprite("chr_" + i);
		player.AddComponent<Game_PlayerCtrl>().Chr = chr;
		Resources.Register("Prefabs/Player", player);
	}

	static GameObject Obj(string name, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	static GameObject Child(GameObject parent, string name) {
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	//ボタンは自分の名前のタグを持つ
	static GameObject Btn(string name, float x, float y) {
		GameObject go = Obj(name, x, y);
		go.tag = name;
		go.AddComponent<SpriteRenderer>().sprite = blank;
		go.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
		return go;
	}

	static void Chars(float x, float y, params string[] names) {
		foreach (string name in names) {
			Obj("CharParent_" + name, x, y).AddComponent<CharParent>();
			y -= 0.2f;
		}
	}

	static Text Label(string name, float x, float y) {
		return Obj(name, x, y).AddComponent<Text>();
	}

	static void Title() {
		Obj("Title", 0, 0).AddComponent<Title_ButtonCtrl>();
		Label("Copyright", 0, -2);
		Btn("Button_NewGame", 0, 0.6f);
		Btn("Button_Ranking", 0, 0.1f);
		Btn("Button_Manual", 0, -0.4f);
		Btn("Button_STest", 0, -0.9f);
	}

	static void Game() {
		GameObject bg = Obj("BGParent_Main", 0, 0);
		bg.AddComponent<BGParent>();
		bg.AddComponent<Game_StageInit>();
		bg.AddComponent<Game_FieldScrl>();
		bg.AddComponent<Game_FinishJudge>();
		Obj("PlayerParent", 0, 0).AddComponent<Game_PlayerBorn>();
		Game_GetButton pad = Obj("GamePad", 2.6f, -0.8f).AddComponent<Game_GetButton>();
		pad.ckLM = new LayerMask[5];
		// Each pad mask holds only layer 8, which the five pad buttons get below, so
		// Physics2D.OverlapPoint with one of these masks sees only those buttons.
		for (int i = 0; i < pad.ckLM.Length; i++) pad.ckLM[i] = 1 << padLayer;
		Chars(-3.1f, 2.2f, "FloorNC", "TimeNC", "ScoreNC", "LivesNC");
		Chars(-2.5f, 2.2f, "Floor", "Time", "Score", "Lives");
		Chars(0.24f, 0, "FloorI");
		string[] names = { "ArrowUp", "ArrowDown", "ArrowLeft", "ArrowRight", "Pause" };
		float[,] at = { { 2.6f, -0.4f }, { 2.6f, -1.2f }, { 2.2f, -0.8f }, { 3.0f, -0.8f }, { 2.6f, 1.6f } };
		for (int i = 0; i < names.Length; i++) {
			GameObject b = Btn("Button_" + names[i], at[i, 0], at[i, 1]);
			b.layer = padLayer;
			b.AddComponent<GPadErase>();
		}
	}

	static void Ranking(bool ranking) {
		Obj("Ranking", 0, 0).AddComponent<Ranking_ButtonCtrl>();
		Chars(-0.5f, 2, "SimpleMNC");
		if (ranking) Label("Game_Ranking", 0, 0);
	}

	static void STest() {
		Obj("STest", 0, 0).AddComponent<STest_ButtonCtrl>();
		Chars(-0.6f, 2, "STestNC", "BGMNC", "SENC");
		Chars(0.4f, 1.8f, "BGMTrack", "SETrack");
		string[] names = { "OK", "BNext", "BPrev", "BPlay", "SNext", "SPrev", "SPlay" };
		for (int i = 0; i < names.Length; i++) Btn("Button_" + names[i], -1.5f + i * 0.5f, -1);
	}

	static void Submit() {
		GameObject submit = Obj("Submit", 0, 0);
		submit.AddComponent<Submit_ButtonCtrl>();
		Submit_NameSend send = submit.AddComponent<Submit_NameSend>();
		Chars(-0.5f, 2, "SScoreNC");
		Btn("Button_OK", 0, -1.5f);
		Obj("NameSpace", 0, 0).AddComponent<InputField>();
		Label("YourScore", 0, 1);
		Obj("SendButton", 1, 0).AddComponent<Button>().onClick.AddListener(send.NSend);
	}

	static void Ending() {
		Obj("Ending", 0, 0).AddComponent<Ending_ButtonCtrl>();
		Chars(-0.7f, 1, "AFClearNC");
		Btn("Button_NextLoop", -0.6f, -1);
		Btn("Button_End", 0.6f, -1);
	}

	static void ScoreBoard() {
		SampleScoreBoard board = Obj("ScoreBoard", 0, 0).AddComponent<SampleScoreBoard>();
		board.scoreBoardText = Label("ScoreBoardText", 0, 1);
		board.playerCounter = Label("PlayerCounter", 0, -1);
		Obj("BackButton", 0, -2).AddComponent<Button>().onClick.AddListener(board.BackToMainGame);
	}
}
