// Stand-in for Unity's PlayerPrefs: the saved values are kept in a JSON file, written on each Set,
// at the path that the start (or a test) sets.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

	public static class PlayerPrefs {
		static string filePath;
		static Dictionary<string, string> values = new Dictionary<string, string> ();

		/// <summary>
		/// Setting the path loads the values saved there, or none for a new file.
		/// </summary>
		public static string FilePath {
			get { return filePath; }
			set {
				filePath = value;
				values = File.Exists (value) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (value)) : new Dictionary<string, string> ();
			}
		}

		public static bool HasKey (string key) {
			return values.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return values.TryGetValue (key, out string v) && v.StartsWith ("i:") ? int.Parse (v.Substring (2)) : 0;
		}

		public static string GetString (string key) {
			return values.TryGetValue (key, out string v) && v.StartsWith ("s:") ? v.Substring (2) : "";
		}

		public static void SetInt (string key, int value) {
			Set (key, "i:" + value);
		}

		public static void SetString (string key, string value) {
			Set (key, "s:" + value);
		}

		static void Set (string key, string value) {
			values[key] = value;
			if (filePath != null)
				File.WriteAllText (filePath, JsonSerializer.Serialize (values));
		}
	}
}
