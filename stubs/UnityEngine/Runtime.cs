// Stand-in for the small parts of Unity's runtime that the game's scripts call: Application,
// Debug, Random, Screen, SleepTimeout, HeaderAttribute, AudioSource and Collider.
using System;

namespace UnityEngine {

	public static class Application {
		/// <summary>
		/// The index of the scene loaded.
		/// </summary>
		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void LoadLevel (string name) {
			Engine.LoadLevel (name);
		}

		public static void LoadLevel (int index) {
			Engine.LoadLevel (index);
		}

		/// <summary>
		/// There is no browser here: the address is printed.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("[OpenURL] " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		/// <summary>
		/// From min up to max, max left out.
		/// </summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	[AttributeUsage (AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute {
		public readonly string header;

		public HeaderAttribute (string header) {
			this.header = header;
		}
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
		}

		public void Stop () {
			isPlaying = false;
		}
	}

	public class Collider : Behaviour {
	}
}
