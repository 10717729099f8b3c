/*
 * Stand-in for Unity: the frame loop, scene loading and Resources. Nothing is drawn.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();		//作られた順
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> destroys = new List<GameObject>();
		internal static string activeScene = "", nextScene;
		static List<MonoBehaviour> pending;		//シーン構築中はAwakeを後回し
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset() {
			objects.Clear();
			destroys.Clear();
			nextScene = null;
			activeScene = "";
		}

		//メッセージは名前で探す
		public static void Send(MonoBehaviour mb, string message, params object[] args) {
			Type type = mb.GetType();
			if (!messages.TryGetValue((type, message), out MethodInfo m)) {
				m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				messages[(type, message)] = m;
			}
			if (m != null) m.Invoke(mb, args);
		}

		internal static void Awaken(MonoBehaviour mb) {
			if (pending != null) pending.Add(mb);
			else Send(mb, "Awake");
		}

		internal static void Awaken(GameObject go) {
			foreach (Component c in go.components.ToArray()) if (c is MonoBehaviour mb) Awaken(mb);
			foreach (Transform t in go.transform) Awaken(t.gameObject);
		}

		//まとめて作り、全部のAwakeをその後で呼ぶ
		public static void Build(Action build) {
			pending = new List<MonoBehaviour>();
			build();
			List<MonoBehaviour> list = pending;
			pending = null;
			foreach (MonoBehaviour mb in list) if (mb.gameObject.inScene) Send(mb, "Awake");
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject go) {
			if (!go.activeInHierarchy) yield break;
			foreach (Component c in go.components.ToArray()) {
				if (c is MonoBehaviour mb && mb.enabled) yield return mb;
			}
		}

		static void Tick(MonoBehaviour mb, bool update) {
			if (!mb.started) {
				mb.started = true;
				Send(mb, "Start");
			}
			if (update) Send(mb, "Update");
		}

		public static void Frame() {
			foreach (GameObject go in objects.ToArray()) foreach (MonoBehaviour mb in Behaviours(go)) Tick(mb, false);
			foreach (GameObject go in objects.ToArray()) foreach (MonoBehaviour mb in Behaviours(go)) Tick(mb, true);
			List<Collider2D> cols = Physics2D.Active();
			for (int i = 0; i < cols.Count; i++) {
				for (int j = i + 1; j < cols.Count; j++) {
					if (!cols[i].Overlaps(cols[j])) continue;
					// Every overlapping pair gets OnTriggerStay2D both ways each frame, with no
					// rigidbody or trigger flag needed, unlike Unity.
					foreach (MonoBehaviour mb in Behaviours(cols[i].gameObject)) Send(mb, "OnTriggerStay2D", cols[j]);
					foreach (MonoBehaviour mb in Behaviours(cols[j].gameObject)) Send(mb, "OnTriggerStay2D", cols[i]);
				}
			}
			foreach (GameObject go in destroys.ToArray()) Remove(go);
			destroys.Clear();
			Input.mouseDown = false;
			if (nextScene != null) {
				string name = nextScene;
				nextScene = null;
				LoadNow(name);
			}
		}

		static void Remove(GameObject go) {
			if (go.destroyed) return;
			foreach (Transform t in go.transform) Remove(t.gameObject);
			go.transform.Attach(null);
			go.destroyed = true;
			objects.Remove(go);
		}

		//残す物以外を消してシーンを作る
		public static void LoadNow(string name) {
			foreach (GameObject go in objects.ToArray()) if (go.transform.parent == null && !go.kept) Remove(go);
			activeScene = name;
			Console.WriteLine("scene " + name);
			Build(scenes[name]);
		}

		internal static void Request(string name) {
			if (scenes.ContainsKey(name)) nextScene = name;
			else Console.WriteLine("scene " + name + " is not in the build");
		}
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.Request(name); }
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Resources {
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		//プレハブはシーンに置かない
		public static void Register(string path, Object asset) {
			if (asset is GameObject go) Unplace(go);
			assets[path] = asset;
		}

		static void Unplace(GameObject go) {
			go.inScene = false;
			Engine.objects.Remove(go);
			foreach (Transform t in go.transform) Unplace(t.gameObject);
		}

		public static Object Load(string path) {
			if (assets.TryGetValue(path, out Object asset)) return asset;
			// A path that was not registered falls back to a .csv file under a Resources folder
			// beside the program, read as a TextAsset, while Unity loads only assets built into
			// the game.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".csv");
			return File.Exists(file) ? new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } : null;
		}

		public static T[] LoadAll<T>(string path) where T : Object {
			string folder = path.TrimEnd('/') + "/";
			List<T> list = new List<T>();
			foreach (KeyValuePair<string, Object> a in assets) {
				if (a.Key.StartsWith(folder) && a.Key.IndexOf('/', folder.Length) < 0 && a.Value is T t) list.Add(t);
			}
			return list.ToArray();
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		public static void LoadScene(string sceneName) { Engine.Request(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}
