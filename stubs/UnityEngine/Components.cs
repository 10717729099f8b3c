/*
 * Stand-in for Unity: sprites, camera, 2D colliders, audio and input. Nothing is drawn or heard:
 * audio prints what would play.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Sprite : Object {
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	//正射影: 1単位100ピクセル、画面中央がワールドの0,0
	public class Camera : Behaviour {
		public const float width = 640, height = 480;
		/// <summary>
		/// Returns the camera of the first active object in creation order and never looks at its
		/// tag, while Unity takes the camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera cam = go.GetComponent<Camera>();
					if (cam != null && go.activeInHierarchy) return cam;
				}
				return null;
			}
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return new Vector3((p.x - width / 2) / 100, (p.y - height / 2) / 100, 0); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return new Vector3(p.x * 100 + width / 2, p.y * 100 + height / 2, 0); }
	}

	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		Vector3 Half() { Vector3 s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, 0); }

		public bool OverlapPoint(Vector2 p) {
			Vector3 c = transform.position, h = Half();
			return Math.Abs(p.x - c.x) <= h.x && Math.Abs(p.y - c.y) <= h.y;
		}

		internal bool Overlaps(Collider2D o) {
			Vector3 a = transform.position, b = o.transform.position, ha = Half(), hb = o.Half();
			return Math.Abs(a.x - b.x) < ha.x + hb.x && Math.Abs(a.y - b.y) < ha.y + hb.y;
		}
	}

	public class BoxCollider2D : Collider2D { }

	public static class Physics2D {
		internal static List<Collider2D> Active() {
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.objects) {
				Collider2D c = go.GetComponent<Collider2D>();
				if (c != null && c.enabled && go.activeInHierarchy) list.Add(c);
			}
			return list;
		}

		//点を含む最初の当たり判定
		public static Collider2D OverlapPoint(Vector2 point, int layerMask = -1) {
			return Active().Find(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.OverlapPoint(point));
		}
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Console.WriteLine(gameObject.name + ": play " + clip?.name);
		}
		public void PlayOneShot(AudioClip oneShot, float volumeScale) {
			Console.WriteLine(gameObject.name + ": play " + oneShot?.name);
		}
		public void Stop() {
			isPlaying = false;
			Console.WriteLine(gameObject.name + ": stop");
		}
	}

	public struct Touch {
		public Vector2 position;
	}

	//起動側のコマンドが状態を決める
	public static class Input {
		public static bool touchSupported;
		public static List<Touch> touchList = new List<Touch>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static bool mouseDown;
		public static Vector3 mousePosition;

		public static void Tap(Vector3 position) { mousePosition = position; mouseDown = true; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static float GetAxisRaw(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		/// <summary>
		/// True whenever an axis of that name has been set nonzero by a key command, unlike Unity,
		/// which reads its input settings for the button.
		/// </summary>
		public static bool GetButton(string buttonName) { return GetAxisRaw(buttonName) != 0; }
	}
}
