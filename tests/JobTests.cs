// One test for each job of shared/JOBS.md, playing the game through the start's scenes.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays the game through Play, one test per job: each starts from a fresh save file with NewGame,
/// then drives the frame loop with taps, frame counts and Until or Story waits. Every frame is 0.1
/// s of game time, so Frames(n) and Seconds(s) pin timings to a tenth of a second. Assertions read
/// the scene's objects, the message grid's rows, the log and the PlayerPrefs keys the game saves.
/// The tests share the static engine and save, so Play turns off parallel runs.
/// </summary>
public class JobTests {

	/// <summary>
	/// With 0.1 s frames, the first tap is followed by 0.2 s, a second tap and 0.2 s more, and
	/// scene 0 is still loaded at 0.4 s. Two more frames reach 0.6 s and scene 1 is loaded, so the
	/// load falls 0.5 s after the first tap and the second tap does not start it over.
	/// </summary>
	[Fact]
	public void SplashLoadsTheMainSceneOnceHalfASecondAfterATap () {
		Play.NewGame (0);
		// Play.Log collects console output since the last Start, so these checks see what the
		// splash scene printed on loading.
		Assert.Contains ("[ImmersiveMode] on", Play.Log.ToString ());
		Assert.Contains ("[Analytics] started", Play.Log.ToString ());
		Assert.Contains ("[Analytics] view Splash Screen", Play.Log.ToString ());

		Assert.True (Play.Tap ("splash_btn"));
		Play.Frames (2);
		Assert.True (Play.Tap ("splash_btn"));
		Play.Frames (2);
		Assert.Equal (0, Application.loadedLevel);
		Play.Frames (2);
		Assert.Equal (1, Application.loadedLevel);
		// A reload would create a new manager, and Play.Game would then return it instead of the
		// held one; ten more frames with no change show the scene is loaded once.
		GameManager game = Play.Game;
		Play.Seconds (1f);
		Assert.True (game == Play.Game);
	}

	[Fact]
	public void NewGameIntroFindsTheSignalThenAsksWhoYouAre () {
		Play.NewGame ();
		GameManager game = Play.Game;
		List<string> signal = new List<string> ();
		bool radarShown = false;
		Play.Until (() => {
			if (signal.Count == 0 || signal[signal.Count - 1] != game.SignalLabel.text)
				signal.Add (game.SignalLabel.text);
			radarShown |= game.RadarImage.activeSelf;
			return Play.AwaitingChoice ();
		});

		Assert.Equal (new[] { "", "Connecting", "Searching", "Signal Found" }, signal);
		Assert.True (radarShown);
		Assert.False (game.RadarImage.activeSelf);
		Assert.Equal (new[] { "Searching surrounding network zone…", "Found signal, please wait...", "Identify yourself.", "I need help." }, Play.Texts ());
		Assert.Equal ("True", PlayerPrefs.GetString ("game_started"));
	}

	[Fact]
	public void ChoiceTakesOneTapTypesItsBranchAndMovesTheTurnOn () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_2");
		GameObject row = Play.Rows[3];
		// Once a choice is made, both options refuse further taps, and the option not taken fades
		// to alpha 0.2 while the chosen one stays at 1.
		Assert.False (Play.Tap ("opt_1"));
		Assert.False (Play.Tap ("opt_2"));
		Assert.Equal (0.2f, row.transform.FindChild ("opt_1").GetComponent<UISprite> ().alpha);
		Assert.Equal (1f, row.transform.FindChild ("opt_2").GetComponent<UISprite> ().alpha);
		// order_N keys hold the answers in the order they were made.
		Assert.Equal ("opt_2", PlayerPrefs.GetString ("order_1"));

		Play.Until (Play.AwaitingChoice);
		Assert.Equal (0f, game.ScrollBarManager.scrollValue);
		Assert.Equal (3, PlayerPrefs.GetInt ("game_pro"));
		Assert.Equal (1, PlayerPrefs.GetInt ("game_floor"));
		Play.Choose ("opt_1");
		// The second answer's branch ends at 11 rows: index 4 asks who the player is, indices 6 to
		// 9 are player lines cloned from playerMessageItem, and index 10 is Andrea's reply.
		Play.Until (() => Play.Rows.Count == 11);

		List<GameObject> rows = Play.Rows;
		Assert.Equal ("Who are you? Please identify yourself.", Play.Text (rows[4]));
		string[] player = { "My friend is the owner of Alpha Robotics Corp.", "He invited me to visit their headquarters in the Brarevel Galaxy.", "I was asleep in my room when something went terribly wrong.", "Now, I’m trapped on the lowest floor of the building. Please help me." };
		for (int i = 0; i < player.Length; i++) {
			Assert.Equal ("playerMessageItem(Clone)", rows[6 + i].name);
			Assert.Equal (player[i], Play.Text (rows[6 + i]));
		}
		Assert.Equal ("My name is Andrea. I’m a cyborg inhabitant of the Brarevel Galaxy.", Play.Text (rows[10]));
		Assert.Equal ("opt_1", PlayerPrefs.GetString ("order_2"));
		Assert.Equal (1f, game.ScrollBarManager.scrollValue);
	}

	/// <summary>
	/// Starts scene 1 with debugMode true passed to Scenes.Register. Seconds(2) runs 20 frames into
	/// the wait, which shows as the away face, a blue notification row and a notification logged
	/// for one minute ahead.
	/// </summary>
	[Fact]
	public void WaitSendsAndreaAwayAndTheStoryGoesOnOnceItsTimeHasPassed () {
		Play.NewGame (1, true);
		GameManager game = Play.Game;
		Play.Choose ("opt_1", "opt_1");
		Play.Until (() => game.FaceAway.activeSelf);
		Play.Seconds (2f);

		Assert.False (game.FaceOnline.activeSelf);
		Assert.Equal ("NotiBoxBlue(Clone)", Play.Rows[Play.Rows.Count - 1].name);
		Assert.Equal ("Andrea is occupied.\nAndrea will get in touch with you via a notification.", Play.LastText ());
		// PassWait later overwrites last_year with 2000, which moves the saved start of the wait
		// years back, so the wait counts as over.
		Assert.Equal (4, PlayerPrefs.GetInt ("wait_sec"));
		Assert.Equal (DateTime.Now.Year, PlayerPrefs.GetInt ("last_year"));
		Assert.Contains ("[Notification] in 1 min: Andrea: ", Play.Log.ToString ());

		Play.PassWait ();
		Play.Until (() => Play.LastText () == "From now on, my health bar and location status will appear at the top of your screen.");
		Assert.True (game.FaceOnline.activeSelf);
		Assert.False (game.FaceAway.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("wait_c"));

		// Play goes on through the unlock screen to a second wait, and progress has reached 16
		// once that wait is over.
		Play.Choose ("opt_1", "opt_2");
		Play.Purchase ();
		Play.Choose ("opt_1");
		Play.Until (() => game.FaceAway.activeSelf);
		Play.PassWait ();
		Play.Until (() => Play.LastText ().StartsWith ("Hey…there are a bunch of dead bodies"));
		Assert.Equal (16, PlayerPrefs.GetInt ("game_pro"));
	}

	[Fact]
	public void EachFloorSetsItsLabelAndIconAndSavesItsCheckpoint () {
		Play.NewGame ();
		GameManager game = Play.Game;
		// The FloorManager is found once; no reload happens in this test, so it stays the same
		// object.
		FloorManager floor = Play.Find<FloorManager> ();
		Play.Choose ("opt_1");
		// The floor label and health are still hidden after the first answer. They appear in the
		// second answer's branch, and one more frame lets the text read "Roof".
		Assert.False (game.FloorLabel.activeSelf);
		Assert.False (game.PlayerHealth.activeSelf);
		Play.Choose ("opt_1");
		Play.Story (() => game.FloorLabel.activeSelf);
		Assert.True (game.PlayerHealth.activeSelf);
		Play.Frames (1);
		Assert.Equal ("Roof", floor.FloorText.text);
		Assert.True (floor.ManIcons[0].activeSelf);

		// Floors[0][2..4] takes indices 2 and 3, the third and fourth answers of floor 1, since
		// two were made above. The unlock screen follows the fourth, so Purchase sits between
		// these and the remaining four.
		Play.Choose (Play.Floors[0][2..4]);
		Play.Purchase ();
		Play.Choose (Play.Floors[0][4..]);
		string[] names = { "2nd Level Down", "3rd Level Down", "4th Level Down", "5th Level Down" };
		int choices = 0;
		// choices is the running count of answers, 8, 11, 15 and 19 after floors 1 to 4. Each new
		// floor must light only man icon f + 2, save the floor's last answer as checkpoint
		// ch_p<count> with nothing saved past it, and store floor f + 2.
		for (int f = 0; f < names.Length; f++) {
			choices += Play.Floors[f].Length;
			Play.Story (() => floor.FloorText.text == names[f]);
			for (int i = 0; i < floor.ManIcons.Length; i++)
				Assert.Equal (i == f + 2, floor.ManIcons[i].activeSelf);
			Assert.Equal (Play.Floors[f][^1], PlayerPrefs.GetString ("ch_p" + choices));
			Assert.False (PlayerPrefs.HasKey ("ch_p" + (choices + 1)));
			Assert.Equal (f + 2, PlayerPrefs.GetInt ("game_floor"));
			// Floor 5's answers are chosen on the last pass, but no label follows it in names, so
			// nothing is checked after them.
			if (f + 1 < Play.Floors.Length)
				Play.Choose (Play.Floors[f + 1]);
		}
	}

	/// <summary>
	/// Story waits for each bar to hide in turn, bar 2 at health 2, bar 1 at 1 and bar 0 at 0, and
	/// the death notice follows.
	/// </summary>
	[Fact]
	public void DamageRecoloursAndHidesTheBarsAndKillsAtZero () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_1", "opt_1", "opt_1", "opt_2");
		Play.Purchase ();
		Play.Choose ("opt_2", "opt_1");
		Play.Story (() => !game.healthBars[2].activeSelf);
		Assert.True (game.healthBars[1].activeSelf);
		// Play.Colour rounds each channel to a byte, so colours compare as Color32 strings and
		// float noise cannot fail the check.
		Assert.Equal ("RGBA(214, 154, 54, 240)", Play.Colour (game.healthBars[0].GetComponent<UISprite> ().color));
		Assert.Equal (2, PlayerPrefs.GetInt ("health"));

		Play.Choose ("opt_2", "opt_1", "opt_1");
		Play.Story (() => !game.healthBars[1].activeSelf);
		Assert.True (game.healthBars[0].activeSelf);
		Assert.Equal ("RGBA(232, 44, 10, 240)", Play.Colour (game.healthBars[0].GetComponent<UISprite> ().color));
		Assert.Equal (1, PlayerPrefs.GetInt ("health"));

		Play.Choose ("opt_1", "opt_1");
		Play.Story (() => !game.healthBars[0].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("health"));
		Play.Until (() => Play.Texts ().Contains ("Andrea has died."));
	}

	[Fact]
	public void DeathOffersTheLastCheckpointWhichReplaysFromIt () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_1", "opt_1", "opt_1", "opt_3");
		// Story stops when the options after the death are offered; 30 more frames let the last
		// three rows settle as the red notice, the checkpoint text and the return option.
		Play.Story (Play.AwaitingChoice);
		Play.Seconds (3f);
		List<GameObject> rows = Play.Rows;
		Assert.Equal ("NotiRedBlue(Clone)", rows[rows.Count - 3].name);
		Assert.Equal ("Andrea has died.", Play.Text (rows[rows.Count - 3]));
		Assert.StartsWith ("By returning to the last checkpoint", Play.Text (rows[rows.Count - 2]));
		Assert.Equal ("Return to the Last Checkpoint", Play.LastText ());
		Assert.Equal ("No Signal", game.SignalLabel.text);
		// Health is lowered to 1 so that reading 3 after the return shows the checkpoint restores
		// it.
		PlayerPrefs.SetInt ("health", 1);

		Assert.True (Play.Tap ("opt_1"));
		Play.Frames (3);
		// The return reloads the scene and shows the loading overlay. The fatal fourth answer is
		// cleared (GetString gives "" for a missing key) while order_3 stays.
		Assert.True (game != Play.Game);
		Assert.True (Play.Game.OverlayLoading.activeSelf);
		Assert.Equal (3, PlayerPrefs.GetInt ("health"));
		Assert.Equal ("opt_1", PlayerPrefs.GetString ("order_3"));
		Assert.Equal ("", PlayerPrefs.GetString ("order_4"));
		Play.Until (() => !Play.Game.OverlayLoading.activeSelf);
		Assert.True (Play.AwaitingChoice ());
		// After the replay the same choice is offered again, with its third option intact, and the
		// death notice is gone.
		Assert.Equal ("Climb down the building.", Play.Text (Play.Rows[Play.Rows.Count - 1].transform.FindChild ("opt_3").gameObject));
		Assert.DoesNotContain ("Andrea has died.", Play.Texts ());
	}

	/// <summary>
	/// Health 2 is saved by hand before restarting with the same save. The replay must end within
	/// 40 frames (4 s) and rebuild exactly the rows played, without typing.
	/// </summary>
	[Fact]
	public void SavedGameIsReplayedWithoutTypingThenHandedBack () {
		Play.NewGame ();
		Play.Choose ("opt_1", "opt_1");
		Play.Story (Play.AwaitingChoice);
		List<string> played = Play.Texts ();
		PlayerPrefs.SetInt ("health", 2);

		Play.Start ();
		GameManager game = Play.Game;
		Assert.True (game.OverlayLoading.activeSelf);
		Play.Until (() => !game.OverlayLoading.activeSelf, 40);
		Assert.Equal (played, Play.Texts ());
		Assert.False (Play.Rows[2].GetComponentInChildren<TypewriterEffect> ().enabled);
		Assert.True (game.FaceOnline.activeSelf);
		// Health 2 hides bar 2 and gives bar 0 the same colour the damage test sees at health 2.
		Assert.False (game.healthBars[2].activeSelf);
		Assert.Equal ("RGBA(214, 154, 54, 240)", Play.Colour (game.healthBars[0].GetComponent<UISprite> ().color));

		// The next answer after the replay is saved as order_3, after the two replayed ones.
		Play.Choose ("opt_2");
		Assert.Equal ("opt_2", PlayerPrefs.GetString ("order_3"));
	}

	[Fact]
	public void RatingPromptOpensTheStoreAndGoesOnceRated () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_1", "opt_1");
		// Story checks done before it would send the prompt back, so it stops while the prompt
		// shows.
		Play.Story (() => game.RateNowObj.activeSelf);
		Assert.True (Play.Tap ("Button_backRate"));
		Assert.False (game.RateNowObj.activeSelf);
		// Sending the prompt back saves nothing, so it shows again in the next start's replay.
		Assert.False (PlayerPrefs.HasKey ("is_rated"));

		Play.Start ();
		game = Play.Game;
		Play.Until (() => game.RateNowObj.activeSelf);
		Assert.True (Play.Tap ("rate_btn"));
		Assert.Contains ("[OpenURL] https://play.google.com/store/apps/details?id=", Play.Log.ToString ());
		// 20 frames and 5 more: the prompt is still up 2.0 s after rating and gone by 2.5 s.
		Play.Seconds (2f);
		Assert.True (game.RateNowObj.activeSelf);
		Play.Seconds (0.5f);
		Assert.False (game.RateNowObj.activeSelf);
		Assert.Equal ("True", PlayerPrefs.GetString ("is_rated"));

		Assert.False (Play.ShowsOnResume (g => g.RateNowObj));
	}

	[Fact]
	public void UnlockScreenBlocksTheStoryUntilTheFullGameIsPaid () {
		Play.NewGame ();
		// A reset reloads the scene first; the purchase must reach only the new scene's manager.
		Play.Choose ("opt_1");
		Assert.True (Play.Tap ("reset_btn"));
		Play.Frames (3);
		GameManager game = Play.Game;
		Play.Choose ("opt_1", "opt_1", "opt_1", "opt_2");
		// The unlock screen shows while a choice waits, and the option tap is refused until the
		// game is paid.
		Play.Story (() => game.UnlockScrObj.activeSelf && Play.AwaitingChoice ());
		Assert.False (Play.Tap ("opt_1"));
		Assert.True (Play.Tap ("unlock_btn"));
		// While unpaid, the purchase is only logged: five frames later the screen is still up and
		// full_game is unsaved.
		Assert.Contains ("purchase com.galnorix.brarevel.full_game: unpaid", Play.Log.ToString ());
		Play.Frames (5);
		Assert.True (game.UnlockScrObj.activeSelf);
		Assert.False (PlayerPrefs.HasKey ("full_game"));

		// Once paid, one tap hides the screen with no frame in between, saves full_game and frees
		// the option.
		AndroidInAppPurchaseManager.Instance.SetPaid (true);
		Assert.True (Play.Tap ("unlock_btn"));
		Assert.False (game.UnlockScrObj.activeSelf);
		Assert.Equal ("True", PlayerPrefs.GetString ("full_game"));
		Assert.True (Play.Tap ("opt_1"));

		Assert.False (Play.ShowsOnResume (g => g.UnlockScrObj));
	}

	[Fact]
	public void SettingsSlideSwitchMusicShowCreditsAndReset () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_1");
		Assert.True (Play.Tap ("Setting"));
		// Ten frames are enough for the panel to slide to y 600, and ten more bring it back to 0.
		Play.Seconds (1f);
		Assert.Equal (600f, game.SettingTween.transform.localPosition.y);
		Assert.True (Play.Tap ("up_btn"));
		Play.Seconds (1f);
		Assert.Equal (0f, game.SettingTween.transform.localPosition.y);

		// Each tap toggles the music; the label reads "Music On" while it is stopped and "Music
		// Off" while it plays.
		Assert.True (Play.Tap ("audio_btn"));
		Assert.False (game.Music.isPlaying);
		Assert.Equal ("Music On", game.AudioLabel.text);
		Assert.True (Play.Tap ("audio_btn"));
		Assert.True (game.Music.isPlaying);
		Assert.Equal ("Music Off", game.AudioLabel.text);

		// The overlay is held so the same object is checked while it fades in and out.
		GameObject overlay = Play.Obj ("overlay_btn");
		Assert.True (Play.Tap ("credit_btn"));
		Play.Seconds (1f);
		Assert.True (overlay.activeSelf);
		Assert.Equal (1f, overlay.GetComponent<UISprite> ().alpha);
		// While the credits cover the screen, a tap on reset does not land. Even running its
		// onClick handlers directly neither reloads the scene nor clears order_1.
		Assert.False (Play.Tap ("reset_btn"));
		EventDelegate.Execute (Play.Obj ("reset_btn").GetComponent<UIButton> ().onClick);
		Play.Frames (3);
		Assert.True (game == Play.Game);
		Assert.Equal ("opt_1", PlayerPrefs.GetString ("order_1"));
		// The overlay is still active two frames after closing, and is inactive with alpha 0 a
		// second later.
		Assert.True (Play.Tap ("overlay_btn"));
		Play.Frames (2);
		Assert.True (overlay.activeSelf);
		Play.Seconds (1f);
		Assert.False (overlay.activeSelf);
		Assert.Equal (0f, overlay.GetComponent<UISprite> ().alpha);

		// With the credits closed, reset reloads the scene, clears the answers and the intro plays
		// again.
		Assert.True (Play.Tap ("reset_btn"));
		Play.Frames (3);
		Assert.True (game != Play.Game);
		Assert.Equal ("", PlayerPrefs.GetString ("order_1"));
		Play.Until (Play.AwaitingChoice);
		Assert.Equal (new[] { "Searching surrounding network zone…", "Found signal, please wait...", "Identify yourself.", "I need help." }, Play.Texts ());
	}

	[Fact]
	public void ColourButtonsRecolourTheScreenAndTheNextStartKeepsIt () {
		Play.NewGame ();
		GameManager game = Play.Game;
		Play.Choose ("opt_2", "opt_1");
		Play.Until (() => Play.Rows.Count == 11);
		Assert.Equal (Play.Colour (GameManager.ColorInfo["ScrollFor_Gr"]), Play.Colour (Play.Obj ("Foreground").GetComponent<UIWidget> ().color));

		// Each entry gives a button, the suffix of its ColorInfo keys and the name saved as
		// color_theme; Pink comes last.
		string[][] themes = { new[] { "blue_btn", "_Bl", "Blue" }, new[] { "grey_btn", "_Gre", "Grey" }, new[] { "dark_btn", "_Bla", "Black" }, new[] { "white_btn", "_Wh", "White" }, new[] { "green_btn", "_Gr", "Green" }, new[] { "pink_btn", "_Pi", "Pink" } };
		foreach (string[] theme in themes) {
			Assert.True (Play.Tap (theme[0]));
			Play.Frames (5);
			Assert.Equal (theme[2], PlayerPrefs.GetString ("color_theme"));
			Assert.Equal (Play.Colour (GameManager.ColorInfo["Bg" + theme[1]]), Play.Colour (Play.Obj ("Backdrop").GetComponent<UIWidget> ().color));
			Assert.Equal (Play.Colour (GameManager.ColorInfo["HealthBar" + theme[1]]), Play.Colour (game.healthBars[0].GetComponent<UIWidget> ().color));
			// Rows[6] is a playerMessageItem row. The prefab is checked too, so rows cloned later
			// take the theme.
			Assert.Equal (Play.Colour (GameManager.ColorInfo["MBoxText" + theme[1]]), Play.Colour (Play.Rows[0].GetComponentInChildren<UILabel> ().color));
			Assert.Equal (Play.Colour (GameManager.ColorInfo["PlayerText" + theme[1]]), Play.Colour (Play.Rows[6].GetComponentInChildren<UILabel> ().color));
			Assert.Equal (Play.Colour (GameManager.ColorInfo["MBoxText" + theme[1]]), Play.Colour (game.MessagePrefab.GetComponentInChildren<UILabel> ().color));
			Color32 box = GameManager.ColorInfo["BtnBox" + theme[1]];
			// The option not taken keeps the theme's box colour with alpha 51, which is 0.2 × 255,
			// the fade the choice test asserts.
			Assert.Equal (new Color32 (box.r, box.g, box.b, 51).ToString (), Play.Colour (Play.Rows[3].transform.FindChild ("opt_1").GetComponent<UISprite> ().color));
		}

		// A new start with the same save keeps Pink, the last theme saved.
		Play.Start ();
		Play.Frames (5);
		Assert.Equal (Play.Colour (GameManager.ColorInfo["Bg_Pi"]), Play.Colour (Play.Obj ("Backdrop").GetComponent<UIWidget> ().color));
	}

	[Fact]
	public void FontButtonsResizeTheTextAndTheNextStartKeepsIt () {
		Play.NewGame ();
		Play.Choose ("opt_1");
		Play.Story (Play.AwaitingChoice);
		// The large font sets 32 on old rows, the newest row and the option prefab for new rows.
		Assert.True (Play.Tap ("font_larg"));
		Play.Frames (3);
		Assert.Equal (32, Play.Rows[0].GetComponentInChildren<UILabel> ().fontSize);
		Assert.Equal (32, Play.Rows[Play.Rows.Count - 1].GetComponentInChildren<UILabel> ().fontSize);
		Assert.Equal (32, Play.Game.TwoOptionPrefab.GetComponentInChildren<UILabel> ().fontSize);
		Assert.Equal ("True", PlayerPrefs.GetString ("is_font_big"));
		Assert.True (Play.Obj ("HighlightLarg").activeSelf);
		Assert.False (Play.Obj ("HighlightReg").activeSelf);

		// The highlight is restored within Start's two frames, before the replay ends.
		Play.Start ();
		Assert.True (Play.Obj ("HighlightLarg").activeSelf);
		Assert.False (Play.Obj ("HighlightReg").activeSelf);
		Play.Until (() => !Play.Game.OverlayLoading.activeSelf);
		Assert.Equal (32, Play.Rows[Play.Rows.Count - 1].GetComponentInChildren<UILabel> ().fontSize);
		Assert.True (Play.Tap ("font_regular"));
		Play.Frames (3);
		Assert.Equal (24, Play.Rows[Play.Rows.Count - 1].GetComponentInChildren<UILabel> ().fontSize);
		Assert.Equal ("False", PlayerPrefs.GetString ("is_font_big"));
		Assert.True (Play.Obj ("HighlightReg").activeSelf);
	}

	[Fact]
	public void EndingOpensTheEndSplashWhichHidesOrResets () {
		Play.NewGame ();
		// The game is unlocked through the manager directly, so no unlock screen stops the replay.
		AndroidInAppPurchaseManager.Instance.SetPaid (true);
		Play.Find<IAB_BrarevelManager> ().UnlockGame ();
		// The save is written by hand: all 23 answers of Floors (8 + 3 + 4 + 4 + 4) at positions 1
		// to 23, the game marked started and the wait fields set. PassWait then puts that wait's
		// start in the past.
		List<string> choices = new List<string> ();
		foreach (string[] floor in Play.Floors)
			choices.AddRange (floor);
		GameDataManager save = new GameDataManager ();
		for (int i = 0; i < choices.Count; i++)
			save.SaveChoosenOpt (i + 1, choices[i]);
		save.SetGameStarted (true);
		save.SetWaitNumber (17);
		save.SetCurrentWait_DateTime (1200);
		Play.PassWait ();

		Play.Start ();
		GameManager game = Play.Game;
		Play.Story (() => Play.AwaitingChoice () && Play.LastText () == "Continue");
		// Tapping the final "Continue" shows the end splash together with the loading overlay, and
		// continue_btn hides both.
		Assert.True (Play.Tap ("opt_1"));
		Assert.True (game.EndSplashObj.activeSelf);
		Assert.True (game.OverlayLoading.activeSelf);
		Assert.True (Play.Tap ("continue_btn"));
		Assert.False (game.EndSplashObj.activeSelf);
		Assert.False (game.OverlayLoading.activeSelf);

		// The option is tapped again and reset_splash_btn twice. Three frames for the load then
		// give a new game whose save reads game_started "False" and has no answers.
		Assert.True (Play.Tap ("opt_1"));
		Assert.True (Play.Tap ("reset_splash_btn"));
		Assert.True (Play.Tap ("reset_splash_btn"));
		Play.Frames (3);
		Assert.True (game != Play.Game);
		Assert.Equal ("False", PlayerPrefs.GetString ("game_started"));
		Assert.Equal ("", PlayerPrefs.GetString ("order_1"));
	}
}
