/*
 * Stand-in for Unity: objects, components and the transform hierarchy.
 */
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		//フレームの終わりに消す
		public static void Destroy(Object obj) {
			// Only GameObjects are queued, so a component passed here stays, unlike Unity, which
			// removes it.
			if (obj is GameObject go) Engine.destroys.Add(go);
		}

		public static void DontDestroyOnLoad(Object obj) {
			if (obj is GameObject go) go.kept = true;
		}

		//部品と子ごと複製して今のシーンに置く
		public static Object Instantiate(Object original) {
			GameObject go = Clone((GameObject)original, null);
			go.name = original.name + "(Clone)";
			Engine.Awaken(go);
			return go;
		}

		static GameObject Clone(GameObject src, Transform parent) {
			GameObject go = new GameObject(src.name) { tag = src.tag, layer = src.layer, active = src.active };
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			for (int i = 1; i < src.components.Count; i++) {
				// A shallow copy: fields that point at objects of the original, children included,
				// still point there, unlike Unity, which repoints them to the copy.
				Component c = (Component)src.components[i].MemberwiseClone();
				c.gameObject = go;
				if (c is MonoBehaviour mb) mb.started = false;
				go.components.Add(c);
			}
			if (parent != null) go.transform.Attach(parent);
			foreach (Transform child in src.transform) Clone(child.gameObject, go.transform);
			return go;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true, kept, inScene = true, destroyed;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb) Engine.Awaken(mb);
			return c;
		}

		public T GetComponent<T>() {
			foreach (Component c in components) if (c is T t) return t;
			return default(T);
		}

		//生きている同名オブジェクトのうち最初に作られたもの
		public static GameObject Find(string name) {
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class Transform : Component, IEnumerable {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// There is no rotation, so scale is only multiplied down the chain of parents.
		/// </summary>
		public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

		//localPositionは親の拡大率がかかる
		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
			set {
				if (_parent == null) { localPosition = value; return; }
				Vector3 d = value - _parent.position, s = _parent.lossyScale;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		//親を替えても見た目の位置は変わらない
		public Transform parent {
			get { return _parent; }
			set { Vector3 p = position; Attach(value); position = p; }
		}

		internal void Attach(Transform p) {
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
	}
}
