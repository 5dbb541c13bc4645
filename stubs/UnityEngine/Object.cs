// Stand-in for Unity's Object, GameObject, Component, Transform, Behaviour and
// MissingReferenceException: the engine is not rebuilt, this holds only what the game's scripts
// and the start in example/ call.
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool IsDestroyed { get { return destroyed; } }

		// A destroyed object compares equal to null and is false as a bool, as in Unity.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.IsDestroyed;
			bool bNull = (object)b == null || b.IsDestroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public static implicit operator bool (Object o) {
			return o != null;
		}

		public override bool Equals (object other) {
			return other is Object o && this == o;
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Engine.Clone ((GameObject)original);
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		/// <summary>
		/// A new object belongs to the scene being built; Engine.Prefab takes it out.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T t)
					return t;
			return null;
		}

		public T GetComponentInChildren<T> () where T : Component {
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>
		/// This object, then its children depth first; inactive objects are skipped.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component {
			List<T> found = new List<T> ();
			Collect (found);
			return found.ToArray ();
		}

		void Collect<T> (List<T> found) where T : Component {
			if (!activeSelf)
				return;
			foreach (Component c in components)
				if (c is T t)
					found.Add (t);
			foreach (Transform child in transform.children)
				child.gameObject.Collect (found);
		}

		/// <summary>
		/// Throws on a destroyed object, as in Unity.
		/// </summary>
		public void SetActive (bool value) {
			if (destroyed)
				throw new MissingReferenceException ("the GameObject " + name + " was destroyed and is still being used");
			if (activeSelf == value)
				return;
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			if (wasActive != activeInHierarchy && Engine.objects.Contains (this))
				Engine.Activate (this, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		internal override bool IsDestroyed { get { return gameObject.destroyed; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : Component {
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> () where T : Component {
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Transform : Component {
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return _parent; }
			set {
				if ((object)_parent != null)
					_parent.children.Remove (this);
				_parent = value;
				if ((object)value != null)
					value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children[index];
		}

		/// <summary>
		/// A direct child by name, or null.
		/// </summary>
		public Transform FindChild (string childName) {
			return children.Find (c => c.name == childName);
		}
	}

	public class Behaviour : Component {
		bool _enabled = true;

		/// <summary>
		/// A change runs OnEnable or OnDisable of a script that is awake in the scene.
		/// </summary>
		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value)
					return;
				_enabled = value;
				if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy && !gameObject.destroyed)
					Engine.Call (mb, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MissingReferenceException : System.Exception {
		public MissingReferenceException (string message) : base (message) {
		}
	}
}
