/*
 * The start: plays Unity's part. It makes the objects kept for the whole run, loads logo, then
 * reads one command a line from standard input and runs frames. Nothing is drawn: show prints
 * what would be seen.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Launcher {
	public static void Main(string[] args) {
		Boot(Array.IndexOf(args, "--touch") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null) Run(line);
	}

	public static void Boot(bool touch) {
		Engine.Reset();
		Input.axes.Clear();
		Input.touchList.Clear();
		Input.touchSupported = touch;
		Scenes.Boot();
		Engine.LoadNow("logo");
	}

	//コマンド1行を実行する
	public static void Run(string line) {
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string rest = w.Length > 1 ? w[1] : "";
		string[] a = rest.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		GameObject go = null;
		if (w[0] == "tap" || w[0] == "touch" || w[0] == "lift" || w[0] == "type" || w[0] == "press") {
			go = GameObject.Find(a.Length > 0 ? a[0] : "");
			if (go == null) {
				Console.WriteLine("no object " + rest);
				return;
			}
		}
		switch (w[0]) {
		case "wait":
			// Frames run only when a command asks for them, unlike Unity, which runs them on its
			// own. wait N runs N frames, and a value that is not a number makes int.Parse throw.
			for (int n = int.Parse(rest); n > 0; n--) Engine.Frame();
			break;
		case "tap":
			Input.Tap(Screen(go));
			Engine.Frame();
			break;
		case "key":
			Input.axes[a[0]] = float.Parse(a[1], CultureInfo.InvariantCulture);
			break;
		case "touch":
			Input.touchList.Add(new Touch { position = Screen(go) });
			break;
		case "lift":
			Input.touchList.Remove(new Touch { position = Screen(go) });
			break;
		case "type":
			go.GetComponent<InputField>().text = a.Length > 1 ? a[1] : "";
			break;
		case "press":
			go.GetComponent<Button>().onClick.Invoke();
			break;
		case "load":
			SceneManager.LoadScene(rest);
			Engine.Frame();
			break;
		case "show":
			foreach (GameObject root in Engine.objects.ToArray()) {
				if (root.transform.parent == null) Show(root, "", rest == "" || root.name == rest, rest);
			}
			break;
		default:
			Console.WriteLine("unknown command " + w[0]);
			break;
		}
	}

	static Vector2 Screen(GameObject go) {
		return Camera.main.WorldToScreenPoint(go.transform.position);
	}

	static string F(float f) { return f.ToString("F2", CultureInfo.InvariantCulture); }

	//階層順に、見えている物を1行ずつ
	static void Show(GameObject go, string path, bool on, string name) {
		if (!go.activeSelf) return;
		path = path == "" ? go.name : path + "/" + go.name;
		on = on || go.name == name;
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		Text text = go.GetComponent<Text>();
		InputField field = go.GetComponent<InputField>();
		if (on && sr != null && sr.enabled && sr.sprite != null) {
			Vector3 p = go.transform.position;
			Color c = sr.color;
			Console.WriteLine(string.Join(" ", path, F(p.x), F(p.y), sr.sprite.name, F(c.r), F(c.g), F(c.b), F(c.a)));
		}
		if (on && (text != null || field != null)) {
			Console.WriteLine(path + " \"" + (text != null ? text.text : field.text).Replace("\n", "\\n") + "\"");
		}
		foreach (Transform t in go.transform) Show(t.gameObject, path, on, name);
	}
}
