// The rules that the jobs rest on: the save rules of GameDataManager, the replay of waits and the
// end of a message.
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test opens with Play.NewSave, Play.NewGame or Engine.Reset before it touches PlayerPrefs or
/// events.
/// </summary>
public class RuleTests {

	[Fact]
	public void ChoicesLoadFromOrder1UpToTheFirstMissingKeySkippingEmptyOnes () {
		Play.NewSave ();
		PlayerPrefs.SetString ("order_1", "opt_1");
		PlayerPrefs.SetString ("order_2", "");
		PlayerPrefs.SetString ("order_3", "opt_3");
		// order_4 is never set, so loading stops there and order_5 stays out of the result, while
		// the empty order_2 is only skipped and order_3 still loads.
		PlayerPrefs.SetString ("order_5", "opt_2");
		Dictionary<int, string> loaded = new GameDataManager ().LoadChoosenOpt ();
		Assert.Equal (new Dictionary<int, string> { { 1, "opt_1" }, { 3, "opt_3" } }, loaded);
	}

	[Fact]
	public void CheckpointBringsBackItsChoicesAndDropsNewerOnesUntilReset () {
		Play.NewSave ();
		GameDataManager save = new GameDataManager ();
		save.SaveChoosenOpt (1, "opt_2");
		save.SaveChoosenOpt (2, "opt_1");
		// The checkpoint captures turns 1 and 2, so the later overwrite of turn 2 and the new turn
		// 3 are what LoadCheckPoint must undo.
		save.SaveCheckPoint ();
		save.SaveChoosenOpt (2, "opt_3");
		save.SaveChoosenOpt (3, "opt_1");
		save.LoadCheckPoint ();
		// A fresh GameDataManager reads the restored choices, so they must outlast the instance
		// that loaded the checkpoint.
		Assert.Equal (new Dictionary<int, string> { { 1, "opt_2" }, { 2, "opt_1" } }, new GameDataManager ().LoadChoosenOpt ());

		// Every value is first moved off its start value, so each assert after Reset shows that
		// Reset itself wrote the start value back.
		save.SetGameFloor (3);
		save.SetHealth (1);
		save.SetGameStarted (true);
		save.SetWaitNumber (4);
		save.SetEngineerIsAlive (true);
		save.Reset ();
		Assert.Empty (save.LoadChoosenOpt ());
		Assert.Equal (1, save.GetGameFloor ());
		Assert.Equal (3, save.GetHealth ());
		Assert.False (save.GetGameStarted ());
		Assert.Equal (0, save.GetWaitNumber ());
		Assert.False (save.GetEngineerIsAlive ());
	}

	[Fact]
	public void WaitCountsAsPassedOnlyOnceItsTimeIsOver () {
		Play.NewSave ();
		GameDataManager save = new GameDataManager ();
		// Nothing has been stored since NewSave, so no wait is pending and the check reports it as
		// passed.
		Assert.True (save.GetMinutesPassed ());
		save.SetCurrentWait_DateTime (60);
		Assert.False (save.GetMinutesPassed ());
		// Rewriting the five last_* keys back-dates the stored time by two minutes, and the wait
		// set just above must then count as over.
		DateTime started = DateTime.Now.AddMinutes (-2);
		PlayerPrefs.SetInt ("last_minute", started.Minute);
		PlayerPrefs.SetInt ("last_hour", started.Hour);
		PlayerPrefs.SetInt ("last_day", started.Day);
		PlayerPrefs.SetInt ("last_month", started.Month);
		PlayerPrefs.SetInt ("last_year", started.Year);
		Assert.True (save.GetMinutesPassed ());
	}

	[Fact]
	public void HealthIgnoresANegativeValue () {
		Play.NewSave ();
		GameDataManager save = new GameDataManager ();
		Assert.Equal (3, save.GetHealth ());
		save.SetHealth (0);
		// A negative value leaves the stored 0 in place instead of overwriting it.
		save.SetHealth (-1);
		Assert.Equal (0, save.GetHealth ());
	}

	[Fact]
	public void ThemeAndFontStartGreenAndRegularAndReadBackWhatIsSaved () {
		Play.NewSave ();
		GameDataManager save = new GameDataManager ();
		Assert.Equal (ColorTheme.Green, save.GetColorTheme ());
		Assert.False (save.GetFontBig ());
		save.SetColorTheme (ColorTheme.Black);
		save.SetFontBig (true);
		// Fresh instances read the theme and the font back, so both setters persist beyond the
		// instance that wrote them.
		Assert.Equal (ColorTheme.Black, new GameDataManager ().GetColorTheme ());
		Assert.True (new GameDataManager ().GetFontBig ());
	}

	[Fact]
	public void ResumedWaitStillRunningHoldsTheStoryThenGoesOnInThatRunOnceItsTimeHasPassed () {
		Play.NewGame ();
		// Two choices lead into Andrea's first wait, which FaceAway shows.
		Play.Choose ("opt_1", "opt_1");
		Play.Until (() => Play.Game.FaceAway.activeSelf);

		Play.Start ();
		// game is taken from Play.Game after this start and taken again after the second start
		// below.
		GameManager game = Play.Game;
		Play.Until (() => !game.OverlayLoading.activeSelf);
		// Five seconds after loading ends, the wait is still running: the story holds at the
		// occupied notice and wait_c stays 0.
		Play.Seconds (5f);
		Assert.True (game.FaceAway.activeSelf);
		Assert.Equal ("Andrea is occupied.\nAndrea will get in touch with you via a notification.", Play.LastText ());
		Assert.Equal (0, PlayerPrefs.GetInt ("wait_c"));

		// Once the wait is passed, the story goes on in this same run, and wait_c counts the
		// finished wait.
		Play.PassWait ();
		Play.Until (() => Play.Texts ().Contains ("From now on, my health bar and location status will appear at the top of your screen."));
		Assert.False (game.FaceAway.activeSelf);
		Assert.Equal (1, PlayerPrefs.GetInt ("wait_c"));

		// The two-argument wait ends on the turn it names with Andrea back online, also after a start
		// again.
		Play.Choose ("opt_1", "opt_2");
		Play.Purchase ();
		Play.Choose ("opt_1");
		Play.Until (() => Play.Game.FaceAway.activeSelf);
		Play.Start ();
		game = Play.Game;
		Play.Until (() => !game.OverlayLoading.activeSelf);
		Play.Seconds (5f);
		Assert.Equal ("Andrea is occupied.\nAndrea will get in touch with you via a notification.", Play.LastText ());
		Play.PassWait ();
		Play.Until (() => Play.LastText ().StartsWith ("Hey…there are a bunch of dead bodies"));
		Assert.Equal (16, PlayerPrefs.GetInt ("game_pro"));
		Assert.False (game.FaceAway.activeSelf);
	}

	[Fact]
	public void MessageWithoutTypingRaisesItsFinishEventAlsoWithNoTypewriterEffect () {
		Engine.Reset ();
		GameObject box = new GameObject ("message_label");
		box.AddComponent<UILabel> ();
		int finished = 0;
		// The handler counts calls on a static event and is removed before the assert, so it
		// cannot count messages from later tests.
		BrarevelEvents.BrarevelGame<bool> count = v => finished++;
		BrarevelEvents.OnMessageTypeFXFin += count;
		// false asks for the message without typing, and the finish event must still fire exactly
		// once within one frame.
		box.AddComponent<messageBoxManager> ().SetTextLabel ("Hello", false);
		Play.Frames (1);
		BrarevelEvents.OnMessageTypeFXFin -= count;
		Assert.Equal (1, finished);
	}
}
