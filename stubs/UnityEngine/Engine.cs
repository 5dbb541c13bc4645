// Stand-in for Unity's player loop and scene loading (not part of Unity's API): the start in
// example/ registers the scenes and calls Frame once a frame, the tests many frames at a time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine {

	public static class Engine {
		internal sealed class Pending {
			public MonoBehaviour owner;
			public string method;
			public float due;
			public int tick;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Coroutine> routines = new List<Coroutine> ();
		internal static List<Pending> invokes = new List<Pending> ();
		static List<MonoBehaviour> pendingStart = new List<MonoBehaviour> ();
		static Dictionary<string, int> sceneIndex = new Dictionary<string, int> ();
		static Dictionary<int, Action> sceneBuilders = new Dictionary<int, Action> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static int pendingLoad = -1;
		internal static int loadedLevel;
		internal static int frame;
		internal static int tick;

		/// <summary>
		/// The objects of the scene loaded, oldest first.
		/// </summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static void RegisterScene (int index, string name, Action build) {
			sceneIndex[name] = index;
			sceneBuilders[index] = build;
		}

		internal static void LoadLevel (string name) {
			pendingLoad = sceneIndex[name];
		}

		internal static void LoadLevel (int index) {
			pendingLoad = index;
		}

		/// <summary>
		/// Takes the object and its children out of the scene: a prefab gets no Awake, Start or
		/// Update and cannot be tapped.
		/// </summary>
		public static void Prefab (GameObject go) {
			objects.Remove (go);
			foreach (Transform child in go.transform.children)
				Prefab (child.gameObject);
		}

		/// <summary>
		/// Unloads the scene and sets the clock back, as at a fresh start.
		/// </summary>
		public static void Reset () {
			Unload ();
			pendingLoad = -1;
			Time.time = 0f;
			frame = 0;
		}

		/// <summary>
		/// Only Start and Update messages are sent here, unlike Unity, which also sends FixedUpdate
		/// and LateUpdate.
		/// </summary>
		public static void Frame (float deltaTime) {
			frame++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;

			RunRoutines (r => r.wait is WaitForFixedUpdate);

			tick++;
			foreach (MonoBehaviour mb in pendingStart.ToArray ()) {
				if (mb.IsDestroyed || !mb.enabled || !mb.gameObject.activeInHierarchy)
					continue;
				pendingStart.Remove (mb);
				Call (mb, "Start");
			}
			tick++;
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour mb && mb.enabled && !pendingStart.Contains (mb) && go.activeInHierarchy && !go.destroyed)
						Call (mb, "Update");

			tick++;
			int phase = tick;
			foreach (Pending p in invokes.ToArray ()) {
				if (p.tick >= phase || p.due > Time.time)
					continue;
				invokes.Remove (p);
				if (!p.owner.IsDestroyed)
					Call (p.owner, p.method);
			}
			RunRoutines (r => (r.wait == null && r.frame < frame) || (r.wait is WaitForSeconds && r.due <= Time.time));

			RunRoutines (r => r.wait is WaitForEndOfFrame);
			if (pendingLoad >= 0) {
				int index = pendingLoad;
				pendingLoad = -1;
				Unload ();
				loadedLevel = index;
				sceneBuilders[index] ();
				foreach (GameObject go in objects.ToArray ())
					if (go.activeInHierarchy)
						Wake (go);
			}
		}

		static void RunRoutines (Predicate<Coroutine> ready) {
			tick++;
			int phase = tick;
			foreach (Coroutine r in routines.ToArray ())
				if (!r.dead && r.tick < phase && ready (r))
					Step (r);
		}

		static void Unload () {
			foreach (GameObject go in objects.ToArray ())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray ())
						if (c is MonoBehaviour mb && mb.awoken && mb.enabled)
							Call (mb, "OnDisable");
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour mb && mb.awoken)
						Call (mb, "OnDestroy");
			foreach (GameObject go in objects)
				go.destroyed = true;
			objects.Clear ();
			foreach (Coroutine r in routines)
				r.dead = true;
			routines.Clear ();
			invokes.Clear ();
			pendingStart.Clear ();
		}

		/// <summary>
		/// Awake the first time, then OnEnable, for the scripts of one object; Start waits for the
		/// next frame.
		/// </summary>
		static void Wake (GameObject go) {
			foreach (Component c in go.components.ToArray ()) {
				if (!(c is MonoBehaviour mb))
					continue;
				if (!mb.awoken) {
					mb.awoken = true;
					Call (mb, "Awake");
					pendingStart.Add (mb);
				}
				if (mb.enabled)
					Call (mb, "OnEnable");
			}
		}

		internal static void Activate (GameObject go, bool on) {
			if (!go.activeSelf)
				return;
			if (on)
				Wake (go);
			else
				foreach (Component c in go.components)
					if (c is MonoBehaviour mb && mb.awoken && mb.enabled)
						Call (mb, "OnDisable");
			foreach (Transform child in go.transform.children.ToArray ())
				Activate (child.gameObject, on);
		}

		internal static MethodInfo FindMethod (Type type, string name) {
			if (methods.TryGetValue ((type, name), out MethodInfo found))
				return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = Array.Find (t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), m => m.Name == name);
			methods[(type, name)] = found;
			return found;
		}

		internal static void Call (MonoBehaviour mb, string method) {
			MethodInfo m = FindMethod (mb.GetType (), method);
			// A message that returns IEnumerator, such as a coroutine Start, is invoked, but its
			// iterator is dropped and its body never runs. Unity, by contrast, runs such a Start
			// as a coroutine.
			if (m != null && m.GetParameters ().Length == 0)
				m.Invoke (mb, null);
		}

		internal static Coroutine StartRoutine (MonoBehaviour owner, IEnumerator it) {
			// Only a destroyed owner is refused. Unity also refuses to start a coroutine on an
			// inactive GameObject and stops the running ones when that object is deactivated. Here
			// they keep stepping.
			if (owner.IsDestroyed)
				return null;
			Match m = Regex.Match (it.GetType ().Name, "^<(.+)>");
			Coroutine r = new Coroutine { owner = owner, it = it, method = m.Success ? m.Groups[1].Value : it.GetType ().Name };
			routines.Add (r);
			Step (r);
			return r;
		}

		internal static void StopRoutines (Predicate<Coroutine> match) {
			foreach (Coroutine r in routines.FindAll (match))
				r.dead = true;
			routines.RemoveAll (match);
		}

		static void Step (Coroutine r) {
			if (r.owner.IsDestroyed || !r.it.MoveNext ()) {
				r.dead = true;
				routines.Remove (r);
				return;
			}
			r.wait = r.it.Current;
			r.frame = frame;
			r.tick = tick;
			if (r.wait is WaitForSeconds w)
				r.due = Time.time + w.seconds;
		}

		/// <summary>
		/// Deep copy of an object with its children and components, named "name(Clone)" and put into
		/// the scene. Fields are copied, lists copied and not shared, and references inside the copied
		/// tree point to the copy.
		/// </summary>
		internal static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object> ();
			GameObject copy = CopyTree (original, null, map);
			copy.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform))
					CopyFields (c, (Component)pair.Value, map);
			Activate (copy, true);
			return copy;
		}

		static GameObject CopyTree (GameObject original, Transform parent, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject (original.name);
			copy.SetActive (original.activeSelf);
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.parent = parent;
			foreach (Component c in original.components) {
				if (c is Transform)
					continue;
				Component cc = (Component)Activator.CreateInstance (c.GetType ());
				cc.gameObject = copy;
				copy.components.Add (cc);
				map[c] = cc;
			}
			foreach (Transform child in original.transform.children)
				CopyTree (child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields (Component from, Component to, Dictionary<Object, Object> map) {
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized)
						continue;
					object v = f.GetValue (from);
					if (v is Object o && (object)o != null && map.ContainsKey (o))
						v = map[o];
					else if (v is IList && v.GetType ().IsGenericType)
						v = Activator.CreateInstance (v.GetType (), v);
					f.SetValue (to, v);
				}
			}
		}
	}
}
