// The two scenes of the game, built in code as the engine would load them from the scene files:
// every object, prefab and name that the scripts use, with the inspector values of a store build.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds no state of its own; Frame empties the scene before it calls a builder, so every load
/// makes fresh objects, and the scripts' lookups by name see only that scene's objects.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Registers scene 0, "splash", and scene 1, "main". With debugMode every wait lasts 4 seconds.
	/// </summary>
	public static void Register (bool debugMode) {
		// The indices match Program's LoadLevel (0) at start.
		Engine.RegisterScene (0, "splash", BuildSplash);
		// A closure, so the debugMode read once from the command line reaches BuildMain on every
		// later load of scene 1.
		Engine.RegisterScene (1, "main", () => BuildMain (debugMode));
	}

	/// <summary>
	/// An object built with active false is not woken when the scene loads, because Frame wakes
	/// only objects that are active in the hierarchy.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Each widget gets its own child object under that name. Passing themed adds the widget to the
	/// list that becomes ColorS_array, so that array holds exactly the widgets built with the list.
	/// </summary>
	static T Widget<T> (string name, GameObject parent, List<UIWidget> themed = null) where T : UIWidget, new() {
		T w = Obj (name, parent).AddComponent<T> ();
		if (themed != null)
			themed.Add (w);
		return w;
	}

	/// <summary>
	/// A tappable button with a Collider and, where it has a caption, a child Label.
	/// </summary>
	static UIButton Button (string name, GameObject parent, string caption = null, List<UIWidget> themed = null) {
		// The button sits on a UISprite, so it has a colour and an alpha to change.
		UIButton button = Widget<UISprite> (name, parent, themed).gameObject.AddComponent<UIButton> ();
		// UICamera.Tap skips a button whose Collider is disabled.
		button.gameObject.AddComponent<Collider> ();
		// An empty caption still makes the child Label, as OptionItem's buttons show; only null
		// leaves it out, as for Setting and up_btn.
		if (caption != null)
			Widget<UILabel> ("Label", button.gameObject).text = caption;
		return button;
	}

	/// <summary>
	/// A full-screen screen: a top-level object whose Collider takes every tap outside it.
	/// </summary>
	static GameObject FullScreen (string name, bool active) {
		// A top-level object with an enabled Collider is what UICamera.IsBlocker looks for. While
		// it is active, a tap on anything outside it fails.
		GameObject go = Obj (name, null, active);
		go.AddComponent<Collider> ();
		return go;
	}

	/// <summary>
	/// Set empties onClick first, so each wired button carries one handler. The method is looked up
	/// by name at once, so a name the target lacks throws here, while the scene is built.
	/// </summary>
	static void Wire (UIButton button, MonoBehaviour target, string method) {
		EventDelegate.Set (button.onClick, new EventDelegate (target, method));
	}

	static void BuildSplash () {
		SplashManager splash = Obj ("SplashManager").AddComponent<SplashManager> ();
		// The splash button lies inside SplashScreen, the one blocker, so it stays tappable; its
		// tap runs SplashManager's GoToGameScene.
		Wire (Button ("splash_btn", FullScreen ("SplashScreen", true)), splash, "GoToGameScene");
	}

	/// <summary>
	/// The row template for a message. Its label carries messageBoxManager and a disabled
	/// TypewriterEffect, which types only once something enables it. withSprite is true only for
	/// playerMessageItem.
	/// </summary>
	static GameObject MessageItem (string name, bool withSprite) {
		GameObject item = Obj (name);
		GameObject label = Widget<UILabel> ("message_label", item).gameObject;
		label.AddComponent<messageBoxManager> ();
		label.AddComponent<TypewriterEffect> ().enabled = false;
		Widget<UISprite> ("bottom_line", item);
		if (withSprite)
			Widget<UISprite> ("Sprite", item);
		// Takes the whole template out of Engine.Objects, so it never updates, is never printed
		// and cannot be tapped. Copies made by Engine.Clone come back named "messageItem(Clone)"
		// and so on, which is what Program's Row matches.
		Engine.Prefab (item);
		return item;
	}

	static GameObject OptionItem (string name, int buttons) {
		GameObject item = Obj (name);
		// Buttons are numbered from 1: buttons 3 gives opt_1, opt_2 and opt_3, each with an empty
		// Label.
		for (int i = 1; i <= buttons; i++)
			Button ("opt_" + i, item, "");
		Widget<UISprite> ("bottom_line", item);
		Engine.Prefab (item);
		return item;
	}

	static void BuildMain (bool debugMode) {
		List<UIWidget> themed = new List<UIWidget> ();
		GameObject managers = Obj ("Managers");
		// The four managers share one object, so Wake calls Awake, then OnEnable, on each in turn,
		// in the order they are added here.
		GameManager game = managers.AddComponent<GameManager> ();
		ColorThemeManager colorTheme = managers.AddComponent<ColorThemeManager> ();
		FloorManager floor = managers.AddComponent<FloorManager> ();
		IAB_BrarevelManager iab = managers.AddComponent<IAB_BrarevelManager> ();

		game.DEBUG_MODE = debugMode;
		game.IsFreeToPlay = true;
		game.ForceToRate = true;
		game.Store = StoreType.Google;

		game.MessagePrefab = MessageItem ("messageItem", false);
		game.PlayerMessagePrefab = MessageItem ("playerMessageItem", true);
		game.NoteMPrefabBlue = MessageItem ("NotiBoxBlue", false);
		game.NoteMessagePrefab = MessageItem ("NotiRedBlue", false);
		game.OneOptionPrefab = OptionItem ("oneOptionItem", 1);
		game.TwoOptionPrefab = OptionItem ("twoOptionItem", 2);
		game.ThreeOptionPrefab = OptionItem ("threeOptionItem", 3);

		GameObject backdrop = Widget<UISprite> ("Backdrop", null, themed).gameObject;
		Widget<UISprite> ("rect_dark", backdrop, themed);

		game.Signal = Obj ("Signal");
		Widget<UISprite> ("bg_top", game.Signal, themed);
		Widget<UISprite> ("top_rect", game.Signal, themed);
		game.SignalLabel = Widget<UILabel> ("signal_label", game.Signal, themed);
		// Built hidden, and Program prints no change for it until a script shows it.
		game.RadarImage = Obj ("RadarImage", null, false);
		Widget<UISprite> ("radar", game.RadarImage, themed);
		game.NoiseFace = Obj ("NoiseFace", null, false);
		Widget<UISprite> ("FaceNoise", game.NoiseFace, themed);
		game.FaceOnline = Obj ("FaceOnline");
		Widget<UISprite> ("Face", game.FaceOnline, themed);
		Widget<UISprite> ("Face_noise", game.FaceOnline, themed);
		Widget<UISprite> ("FaceNoise3", game.FaceOnline, themed);
		// Unlike FaceOnline, which is a plain object, FaceAway is itself a themed sprite.
		game.FaceAway = Widget<UISprite> ("FaceAway", null, themed).gameObject;
		Widget<UISprite> ("FaceNoise2", game.FaceAway, themed);

		GameObject map = Widget<UISprite> ("map", null, themed).gameObject;
		floor.ManIcons = new GameObject[6];
		string[] icons = { "man_roof", "man_1", "man_2", "man_3", "man_4", "man_5" };
		// ManIcons[i] is the icon named icons[i]: index 0 is the roof, and 1 to 5 follow in order.
		for (int i = 0; i < icons.Length; i++)
			floor.ManIcons[i] = Widget<UISprite> (icons[i], map, themed).gameObject;
		Widget<UISprite> ("man_glow", map, themed);
		game.FloorLabel = Obj ("FloorLabel");
		floor.FloorText = Widget<UILabel> ("Floor_Label", game.FloorLabel, themed);

		game.PlayerHealth = Obj ("PlayerHealth");
		Widget<UISprite> ("bg_health", game.PlayerHealth, themed);
		Widget<UISprite> ("heart_icon", game.PlayerHealth, themed);
		game.healthBars = new GameObject[3];
		for (int i = 0; i < 3; i++)
			game.healthBars[i] = Widget<UISprite> ("bar0" + (i + 1), game.PlayerHealth, themed).gameObject;

		game.Scroll_View = Obj ("ScrollView").AddComponent<UIScrollView> ();
		// Program prints each child of this Grid once, as a row of the conversation.
		game._uigrid = Obj ("Grid", game.Scroll_View.gameObject).AddComponent<UIGrid> ();
		game.ScrollBarManager = Obj ("ScrollBar").AddComponent<UIScrollBar> ();
		Widget<UISprite> ("Foreground", game.ScrollBarManager.gameObject, themed);
		Widget<UISprite> ("Background", game.ScrollBarManager.gameObject, themed);
		game.Music = Obj ("Music").AddComponent<AudioSource> ();
		// Starts while the scene is being built, before any script is woken.
		game.Music.Play ();

		// Collects buttons in build order; they are handed over as SettingBtn at the end.
		List<UIButton> settingBtn = new List<UIButton> ();
		UIButton setting = Button ("Setting", backdrop);
		settingBtn.Add (setting);
		Widget<UISprite> ("bg_icon_setting", setting.gameObject, themed);
		Widget<UISprite> ("setting_icon", setting.gameObject, themed);

		GameObject panel = Obj ("SettingPanel");
		colorTheme.SettingPanel = panel.transform;
		game.SettingTween = panel.AddComponent<TweenPosition> ();
		// from stays at zero, so Toggle moves the panel between (0, 0, 0) and (0, 600, 0) and
		// back.
		game.SettingTween.to = new Vector3 (0f, 600f, 0f);
		game.SettingTween.enabled = false;
		Widget<UISprite> ("bg_settingPanel", panel, themed);
		UIButton up = Button ("up_btn", panel, null, themed);
		settingBtn.Add (up);
		Widget<UISprite> ("up_btn_icon", up.gameObject, themed);
		Widget<UILabel> ("Label", Widget<UISprite> ("color_title", panel, themed).gameObject).text = "Color Theme";
		foreach (string name in new string[] { "green_btn", "blue_btn", "pink_btn", "grey_btn", "dark_btn", "white_btn", "font_regular", "font_larg" }) {
			// The colour triggers are not themed, and the two font triggers are. Each is a
			// UIEventTrigger with a Collider and an empty onClick, not a UIButton.
			UISprite trigger = Widget<UISprite> (name, panel, name.StartsWith ("font") ? themed : null);
			trigger.gameObject.AddComponent<UIEventTrigger> ();
			trigger.gameObject.AddComponent<Collider> ();
			if (name.StartsWith ("font"))
				Widget<UILabel> ("Label", trigger.gameObject).text = name == "font_larg" ? "Large" : "Regular";
		}
		colorTheme.HighlightReg = Obj ("HighlightReg", panel);
		colorTheme.HighlightLarg = Obj ("HighlightLarg", panel);
		UIButton audio = Button ("audio_btn", panel, "Music Off", themed);
		// The caption Label of audio_btn, which starts as "Music Off".
		game.AudioLabel = audio.GetComponentInChildren<UILabel> ();
		settingBtn.Add (audio);
		settingBtn.Add (Button ("credit_btn", panel, "Credits", themed));
		settingBtn.Add (Button ("reset_btn", panel, "Reset", themed));

		// Built shown, so as a blocker it makes every tap outside it fail until it is hidden.
		game.OverlayLoading = FullScreen ("OverlayLoading", true);
		Widget<UISprite> ("loading_scr", game.OverlayLoading, themed);
		Widget<UISprite> ("loading_frame", game.OverlayLoading, themed);
		Widget<UILabel> ("loading_Label", game.OverlayLoading, themed).text = "Loading...";

		// RateNowObj, UnlockScrObj and EndSplashObj are built hidden. Each becomes a blocker only
		// while it is shown.
		game.RateNowObj = FullScreen ("RateNowObj", false);
		Widget<UILabel> ("rate_text", game.RateNowObj).text = "Enjoying the story? Rate it now.";
		settingBtn.Add (Button ("rate_btn", game.RateNowObj, "Rate Now", themed));
		settingBtn.Add (Button ("Button_backRate", game.RateNowObj, "Back"));

		game.UnlockScrObj = FullScreen ("UnlockScrObj", false);
		Widget<UILabel> ("unlock_text", game.UnlockScrObj).text = "Unlock the full game to go on.";
		// The unlock tap runs IAB_BrarevelManager's UnlockGame.
		Wire (Button ("unlock_btn", game.UnlockScrObj, "Unlock"), iab, "UnlockGame");

		game.EndSplashObj = FullScreen ("EndSplashObj", false);
		Widget<UILabel> ("end_text", game.EndSplashObj).text = "The End";
		Wire (Button ("continue_btn", game.EndSplashObj, "Continue"), game, "HideFinalSplashScreen");
		Wire (Button ("reset_splash_btn", game.EndSplashObj, "Reset"), game, "resetAllSplash");

		// Top-level with a Collider, so it counts as a blocker while it is active with its
		// Collider enabled. As the last one built, it sits above every other blocker.
		UIButton overlay = Button ("overlay_btn", null);
		Widget<UILabel> ("credits_text", overlay.gameObject).text = "Credits";
		// Starts invisible. Its TweenAlpha keeps the defaults 0 to 1 and stays disabled until it
		// is toggled.
		overlay.GetComponent<UISprite> ().alpha = 0f;
		game.OverlayAlpha = overlay.gameObject.AddComponent<TweenAlpha> ();
		game.OverlayAlpha.enabled = false;
		settingBtn.Add (overlay);

		// Both arrays are filled last, so they hold every button and themed widget built above.
		game.SettingBtn = settingBtn.ToArray ();
		game.ColorS_array = themed.ToArray ();
	}
}
