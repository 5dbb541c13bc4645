// Drives the game as the start in example/ does: its scenes, the engine's frame loop run fast,
// taps by name and PlayerPrefs in a file of the test's own.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Play {
	/// <summary>
	/// A way through all five floors with no death: floor 1 (the unlock screen comes after its
	/// fourth choice), then floors 2 to 5.
	/// </summary>
	public static readonly string[][] Floors = {
		new[] { "opt_1", "opt_1", "opt_1", "opt_2", "opt_1", "opt_1", "opt_2", "opt_1" },
		new[] { "opt_2", "opt_1", "opt_2" },
		new[] { "opt_2", "opt_1", "opt_1", "opt_2" },
		new[] { "opt_2", "opt_1", "opt_3", "opt_3" },
		new[] { "opt_1", "opt_1", "opt_2", "opt_1" }
	};

	/// <summary>
	/// What the game and its stand-ins printed since the last start.
	/// </summary>
	public static StringWriter Log;

	/// <summary>
	/// A new save file, and the billing stand-in back to unpaid.
	/// </summary>
	public static void NewSave () {
		PlayerPrefs.FilePath = Path.Combine (Path.GetTempPath (), "prefs-" + Guid.NewGuid () + ".json");
		AndroidInAppPurchaseManager.Instance.SetPaid (false);
	}

	public static void NewGame (int scene = 1, bool debugMode = false) {
		NewSave ();
		Start (scene, debugMode);
	}

	/// <summary>
	/// Quits whatever runs and starts the scene again with the same save.
	/// </summary>
	public static void Start (int scene = 1, bool debugMode = false) {
		Engine.Reset ();
		Log = new StringWriter ();
		Console.SetOut (Log);
		Scenes.Register (debugMode);
		Application.LoadLevel (scene);
		Frames (2);
	}

	/// <summary>
	/// Quits, starts again with the same save and lets the replay run; answers whether that screen
	/// showed meanwhile.
	/// </summary>
	public static bool ShowsOnResume (Func<GameManager, GameObject> screen) {
		Start ();
		GameManager game = Game;
		bool shown = false;
		Until (() => {
			shown |= screen (game).activeSelf;
			return !game.OverlayLoading.activeSelf;
		});
		return shown;
	}

	public static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Engine.Frame (0.1f);
	}

	public static void Seconds (float seconds) {
		Frames ((int)Math.Round (seconds / 0.1f));
	}

	public static void Until (Func<bool> done, int maxFrames = 3000) {
		for (int i = 0; !done (); i++) {
			Assert.True (i < maxFrames, "the game did not get there");
			Frames (1);
		}
	}

	/// <summary>
	/// Runs the story on, sitting out each wait and sending the rating prompt back, until it gets
	/// there.
	/// </summary>
	public static void Story (Func<bool> done) {
		Until (() => {
			if (done ())
				return true;
			if (Game.FaceAway.activeSelf)
				PassWait ();
			if (Game.RateNowObj.activeSelf)
				Assert.True (Tap ("Button_backRate"));
			return false;
		});
	}

	/// <summary>
	/// Moves the saved start of the wait back, as if its time had passed.
	/// </summary>
	public static void PassWait () {
		PlayerPrefs.SetInt ("last_year", 2000);
	}

	/// <summary>
	/// Picks each option in turn, once its row waits for a tap.
	/// </summary>
	public static void Choose (params string[] options) {
		foreach (string option in options) {
			Story (() => AwaitingChoice () && !Game.RateNowObj.activeSelf);
			Assert.True (Tap (option), option);
		}
	}

	/// <summary>
	/// Buys the full game on the unlock screen, with the billing stand-in set to paid.
	/// </summary>
	public static void Purchase () {
		Story (() => Game.UnlockScrObj.activeSelf);
		AndroidInAppPurchaseManager.Instance.SetPaid (true);
		Assert.True (Tap ("unlock_btn"));
		Assert.False (Game.UnlockScrObj.activeSelf);
	}

	public static bool Tap (string name) {
		return UICamera.Tap (name);
	}

	public static bool AwaitingChoice () {
		List<GameObject> rows = Rows;
		Collider button = rows.Count > 0 ? rows[rows.Count - 1].GetComponentInChildren<Collider> () : null;
		return button != null && button.enabled;
	}

	/// <summary>
	/// The newest object of that name in the scene.
	/// </summary>
	public static GameObject Obj (string name) {
		for (int i = Engine.Objects.Count - 1; i >= 0; i--)
			if (Engine.Objects[i].name == name)
				return Engine.Objects[i];
		return null;
	}

	public static T Find<T> () where T : Component {
		for (int i = Engine.Objects.Count - 1; i >= 0; i--)
			if (Engine.Objects[i].GetComponent<T> () != null)
				return Engine.Objects[i].GetComponent<T> ();
		return null;
	}

	public static GameManager Game { get { return Find<GameManager> (); } }

	/// <summary>
	/// The rows of the message grid, oldest first.
	/// </summary>
	public static List<GameObject> Rows {
		get {
			List<GameObject> rows = new List<GameObject> ();
			Transform grid = Game._uigrid.transform;
			for (int i = 0; i < grid.childCount; i++)
				rows.Add (grid.GetChild (i).gameObject);
			return rows;
		}
	}

	public static string Text (GameObject row) {
		return row.GetComponentInChildren<UILabel> ().text;
	}

	public static List<string> Texts () {
		return Rows.ConvertAll (Text);
	}

	public static string LastText () {
		List<string> texts = Texts ();
		return texts[texts.Count - 1];
	}

	public static string Colour (Color c) {
		return ((Color32)c).ToString ();
	}
}
