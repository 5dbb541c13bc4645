// Stand-in for Unity's MonoBehaviour, coroutines and yield instructions: the engine is not rebuilt;
// Engine runs these the way the game's scripts rely on.
using System;
using System.Collections;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken;

		public Coroutine StartCoroutine (IEnumerator routine) {
			return Engine.StartRoutine (this, routine);
		}

		/// <summary>
		/// Stops that one running instance; a new instance of the same method stops nothing.
		/// </summary>
		public void StopCoroutine (IEnumerator routine) {
			Engine.StopRoutines (r => r.owner == this && r.it == routine);
		}

		/// <summary>
		/// Stops every coroutine of this script started from the method of that name.
		/// </summary>
		public void StopCoroutine (string methodName) {
			Engine.StopRoutines (r => r.owner == this && r.method == methodName);
		}

		public void Invoke (string methodName, float time) {
			if (!IsDestroyed)
				Engine.invokes.Add (new Engine.Pending { owner = this, method = methodName, due = Time.time + time, tick = Engine.tick });
		}
	}

	public sealed class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator it;
		internal string method;
		internal object wait;
		internal int frame;
		internal int tick;
		internal float due;
		internal bool dead;
	}

	public sealed class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame {
	}

	public sealed class WaitForFixedUpdate {
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
	}
}
