// The start: does the engine's part for the game. It loads the splash and main scenes, runs the
// frames in real time, prints the screen as text and takes the player's commands, one a line:
// tap NAME, show NAME, quit. The saved game is the file PlayerPrefs.json in the working folder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program {
	static GameObject firstObject;
	static HashSet<GameObject> rowsPrinted = new HashSet<GameObject> ();
	static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool> ();
	static Dictionary<UILabel, string> texts = new Dictionary<UILabel, string> ();

	public static void Main (string[] args) {
		PlayerPrefs.FilePath = "PlayerPrefs.json";
		Scenes.Register (Array.IndexOf (args, "--debug") >= 0);
		Application.LoadLevel (0);

		BlockingCollection<string> input = new BlockingCollection<string> ();
		Thread reader = new Thread (() => {
			string line;
			while ((line = Console.ReadLine ()) != null)
				input.Add (line);
			input.CompleteAdding ();
		});
		reader.IsBackground = true;
		reader.Start ();

		Stopwatch clock = Stopwatch.StartNew ();
		double last = 0;
		while (true) {
			Thread.Sleep (20);
			double now = clock.Elapsed.TotalSeconds;
			Engine.Frame ((float)(now - last));
			last = now;
			PrintScreen ();
			while (input.TryTake (out string command)) {
				if (!Run (command))
					return;
				PrintScreen ();
			}
			if (input.IsCompleted)
				return;
		}
	}

	static bool Run (string command) {
		string[] words = command.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words[1].Trim () : "";
		if (words[0] == "tap") {
			if (!UICamera.Tap (name))
				Console.WriteLine ("(no shown button " + name + " can be tapped)");
		} else if (words[0] == "show") {
			Show (name);
		} else if (words[0] == "quit") {
			return false;
		} else if (words[0] != "") {
			Console.WriteLine ("commands: tap NAME, show NAME, quit");
		}
		return true;
	}

	static void Show (string name) {
		for (int i = Engine.Objects.Count - 1; i >= 0; i--) {
			GameObject go = Engine.Objects[i];
			if (go.name != name)
				continue;
			string state = name + ": " + (go.activeInHierarchy ? "shown" : "hidden");
			UIWidget widget = go.GetComponent<UIWidget> ();
			if (widget != null)
				state += ", colour " + (Color32)widget.color + ", alpha " + widget.alpha.ToString ("0.00");
			UILabel label = go.GetComponentInChildren<UILabel> ();
			if (label != null)
				state += ", text \"" + label.text + "\", font size " + label.fontSize;
			Console.WriteLine (state);
			return;
		}
		Console.WriteLine ("(nothing named " + name + ")");
	}

	/// <summary>
	/// Prints what changed on the screen: a new scene, each new row of the message grid, each
	/// top-level object that shows or hides, and each label outside the grid whose text changes.
	/// </summary>
	static void PrintScreen () {
		if (Engine.Objects.Count == 0)
			return;
		if (Engine.Objects[0] != firstObject) {
			firstObject = Engine.Objects[0];
			Console.WriteLine ("=== scene " + Application.loadedLevel + " loaded ===");
		}
		foreach (GameObject go in new List<GameObject> (Engine.Objects)) {
			Transform parent = go.transform.parent;
			if (parent == null) {
				if (shown.TryGetValue (go, out bool was) && was != go.activeSelf)
					Console.WriteLine ("[" + go.name + (go.activeSelf ? " shows]" : " hides]"));
				shown[go] = go.activeSelf;
			} else if (parent.GetComponent<UIGrid> () != null && rowsPrinted.Add (go)) {
				Console.WriteLine (Row (go));
			}
			UILabel label = go.GetComponent<UILabel> ();
			if (label != null && !InGrid (go)) {
				if (texts.TryGetValue (label, out string text) && text != label.text)
					Console.WriteLine ("[" + go.name + "] " + label.text);
				texts[label] = label.text;
			}
		}
	}

	static bool InGrid (GameObject go) {
		for (Transform t = go.transform; t != null; t = t.parent)
			if (t.GetComponent<UIGrid> () != null)
				return true;
		return false;
	}

	static string Row (GameObject row) {
		UIButton[] buttons = row.GetComponentsInChildren<UIButton> ();
		if (buttons.Length > 0) {
			string options = "  options:";
			foreach (UIButton button in buttons)
				options += "  [" + button.name + "] " + button.GetComponentInChildren<UILabel> ().text;
			return options;
		}
		string text = row.GetComponentInChildren<UILabel> ().text;
		if (row.name == "playerMessageItem(Clone)")
			return "Me: " + text;
		if (row.name == "messageItem(Clone)")
			return "Andrea: " + text;
		return "(" + text + ")";
	}
}
