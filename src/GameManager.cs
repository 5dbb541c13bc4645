/*
 * Runs a chat-style story game from one Unity component. Awake builds a theme color table and
 * reapplies the saved theme and font size. Start loads saved progress and, one second later,
 * startGame either plays the opening sequence or silently replays every saved choice. doNextAct is
 * the story state machine, keyed on cur_floorNum and cur_turn; each turn posts computer or player
 * messages into a UIGrid, offers option buttons, starts a timed wait, deals damage or kills the
 * character. messageBoxManager types out each message, and BrarevelEvents_OnMessageTypeFXFin
 * answers each finished message by showing the next line of the current reply or, after the last
 * line, advancing cur_turn and calling doNextAct again, while choices, progress, health, waits and
 * settings are persisted through GameDataManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds every scene reference and all story state in one MonoBehaviour. Many private fields below
/// are shared by coroutines, Invoke callbacks and event handlers, so the order in which they are
/// set matters more than their names suggest.
/// </summary>
public class GameManager : MonoBehaviour {

	/// <summary>
	/// When set, waitPlayer replaces every live wait with 4 seconds (timeMinutes forced to 1, times
	/// 4) and schedules a 1-minute notification instead of the real delay.
	/// </summary>
	public bool DEBUG_MODE;
	
	[Header("Store")]
	public bool IsFreeToPlay;
	/// <summary>
	/// Read at floor 1, turn 8: the rating prompt RateNowObj is shown when this is true and
	/// saveData has no rating recorded yet.
	/// </summary>
	public bool ForceToRate;
	
	[Header("Rating Screen")]
	public GameObject RateNowObj;

	[Header("Unlock Screen")]
	public GameObject UnlockScrObj;

	/// <summary>
	/// Chooses which store page the "rate_btn" setting opens; only the StoreType.Google branch also
	/// schedules removeForce5_Stars to record the rating.
	/// </summary>
	public StoreType Store;


	[Header ("End Splash")]
	public GameObject EndSplashObj;

	public Transform UIRootMain;

	//color obj that need to be sets
	private Transform _backDropT;
	private Transform _windowPanelT;
	private Transform _scrollBarT;
	private Transform _scrollB_topT;
	private Transform _scrollB_botT;
	private Transform _outline_1T;
	private Transform _outline_2T;
	private Transform CharPicT;
	
	/// <summary>
	/// Created at field initialisation so that setupColorsThemes, which runs in Awake before Start,
	/// can already read the saved theme and font size; loadGame replaces it with a fresh instance.
	/// </summary>
	private GameDataManager saveData = new GameDataManager();

	/// <summary>
	/// The message and option prefabs below are edited directly by ChangeColorTheme and
	/// ChangeFontSize, so instances created later inherit the current theme and font size. Their
	/// children are looked up by the names "message_label", "bottom_line", "Sprite", "opt_1" to
	/// "opt_3" and "Label"; renaming a child in a prefab makes those FindChild calls return null.
	/// </summary>
	[Header ("Color Managment")]
	[Header ("Player Prefab")]
	public GameObject MessagePrefab;
	public GameObject PlayerMessagePrefab;
	public GameObject TwoOptionPrefab;
	public GameObject ThreeOptionPrefab;
	public GameObject OneOptionPrefab;
	public GameObject NoteMessagePrefab;
	public GameObject NoteMPrefabBlue;
	public GameObject BlankPrefabRect;
	/// <summary>
	/// Every created message, option row and final button is parented under this grid, and
	/// Reposition is called after each addition so the grid lays the new item out below the others.
	/// </summary>
	public UIGrid _uigrid;

	/// <summary>
	/// RadarImage, Signal and NoiseFace are toggled by createStartPoint, loadGameProgress and the
	/// death sequence; FaceAway and FaceOnline are swapped by setChaToAway while the character is
	/// busy.
	/// </summary>
	[Header ("Rardar")]

	public GameObject RadarImage; //false by default
	public GameObject Signal; //false by default
	public GameObject NoiseFace; //false by default -- true after intense radar done
	public GameObject FaceAway;
	public GameObject FaceOnline;

	public UILabel SignalLabel;
	public GameObject FloorLabel;
	public GameObject PlayerHealth;
	/// <summary>
	/// Bars are removed from the highest index down: health 2 hides index 2, health 1 hides indices
	/// 1 and 2, health 0 or less hides all three.
	/// </summary>
	public GameObject[] healthBars;
	/// <summary>
	/// Filled once by init_vars with a fixed length of 3, so healthBars must hold at most three
	/// entries.
	/// </summary>
	private UISprite[] healthBColor;

	//color effected by setting

	private messageBoxManager _mBoxManager;
	/// <summary>
	/// Scratch references reused by every item-creating method; _mObj always points at the most
	/// recently instantiated grid item.
	/// </summary>
	private GameObject _mObj;
	/// <summary>
	/// Buttons of the most recently created option row. onOptionClick disables and dims exactly
	/// these, so a click always acts on the latest row only.
	/// </summary>
	private UIButton[] btnArr;
	private UILabel _u;
	private EventDelegate _e;

	/// <summary>
	/// Story position consumed by doNextAct. Both start at 1, which is why a replay re-runs the
	/// story from its first turn rather than jumping to the saved floor and turn.
	/// </summary>
	private int cur_turn = 1;
	private int cur_floorNum = 1;
	
	//checking commands
	private string cur_text = string.Empty;
	/// <summary>
	/// Prefixed to comIsBusyMessage in init_vars to form the notice shown when a wait starts.
	/// </summary>
	private string cur_ComputerChar = "Andrea ";
	private string cur_PlayerChar = "Me: "; //ME:

	/// <summary>
	/// Scrolled to the bottom after every finished message once pushDownScrollBar is set at floor
	/// 1, turn 3.
	/// </summary>
	[Header ("Scroll Bar")]
	public UIScrollBar ScrollBarManager;

	/// <summary>
	/// Covers the screen while saved choices are replayed; changeOffGameValue hides it again.
	/// </summary>
	public GameObject OverlayLoading;

	/// <summary>
	/// Passed to messageBoxManager.SetTextLabel; false during replay so restored messages appear
	/// without the typing effect.
	/// </summary>
	private bool typeWriterFX_isON = true;

	public UIScrollView Scroll_View;
	/// <summary>
	/// One-shot flag: the scrollbar is recolored the first time it is pushed to the bottom, then
	/// never again.
	/// </summary>
	private bool isScrollColorChanged;

	/// <summary>
	/// Lines to show for each choice, keyed "opt_1" to "opt_3", or "normal" for a reply that needs
	/// no click. upcomingIsPlayer holds, per option key, whether those lines use the player prefab
	/// instead of the computer prefab.
	/// </summary>
	private Dictionary<string,string[]> upcomingOptions;
	private Dictionary<string,bool> upcomingIsPlayer;

	/// <summary>
	/// Set when an option is clicked so further clicks on the same row are ignored;
	/// createOptionResult clears it when new results arrive.
	/// </summary>
	private bool optionBTN_isClicked;
	/// <summary>
	/// Tells the typing handler which key of upcomingOptions to read the next line from: "normal"
	/// when true, curOptionOnClick when false. Set by createMessagesWithNoResult for unkeyed
	/// messages and cleared at the start of each turn in doNextAct.
	/// </summary>
	private bool doingNormalMessage;
	/// <summary>
	/// Key of the last clicked option. Later turns branch on it, and it keeps its value across
	/// waits and plain-message turns, so a turn several steps after a choice can still branch on
	/// that choice.
	/// </summary>
	private string curOptionOnClick = string.Empty;
	private string regularMessage = "normal";

	private bool curOptionIsPlayer;
	/// <summary>
	/// Cursor over the reply currently being typed: strCurNum indexes tempStrArr-style arrays
	/// passed to the message creators, and strArrLength is that reply's line count.
	/// </summary>
	private int strArrLength;
	private int strCurNum;
	private string[] tempStrArr;
	/// <summary>
	/// Every message, option row and button added to the grid, kept so theme and font changes can
	/// restyle existing clones by name.
	/// </summary>
	private List<GameObject> MessageFabsList = new List<GameObject> ();
	private string comIsBusyMessage = "is occupied.\nAndrea will get in touch with you via a notification.";

/// <summary>
/// True while the character is on a timed wait. It switches doMessageComputer to the notification
/// prefab and makes the typing handler ignore finished messages so the story does not advance until
/// a finisher clears it.
/// </summary>
private bool isCharUnavailable;

	/// <summary>
	/// Starts at 3 and is overwritten from save by loadPlayerHealth after a replay; damageLife
	/// subtracts from it.
	/// </summary>
	private int playerHealth = 3; //when its 0, player is dead
	/// <summary>
	/// Once true, waitPlayer returns at once, player-style lines use NoteMessagePrefab, and each
	/// finished message drives createPlayerDiesOption instead of the story.
	/// </summary>
	private bool PLAYER_IS_DEAD;
	/// <summary>
	/// Guards against a second press starting another checkpoint reload; isPressedReset does the
	/// same for resets.
	/// </summary>
	private bool isPressedCheckPoint;
	private bool isPressedReset;
	/// <summary>
	/// Step of the death sequence: 0 posts the death notice, 1 the checkpoint explanation, 2 the
	/// return button; values of 3 or more do nothing.
	/// </summary>
	private int creationAfterDeathNum;

	private bool EngIsSaved;

	/// <summary>
	/// Sequence number given to each saved choice, starting at 1. It also advances during replay
	/// without saving, so the first live choice after replaying five choices is stored as number 6.
	/// </summary>
	private int optNumSave = 1;

	/// <summary>
	/// False until the opening sequence or replay reaches its end; while false, doNextAct runs the
	/// opening and the typing handler ignores finished messages.
	/// </summary>
	private bool isGameStarted;

	private GameObject blankBox;

	
	/// <summary>
	/// Each button here is wired by setUpSettingButtons to manageSetting with its own GameObject
	/// name as the argument.
	/// </summary>
	[Header ("Setting Buttons")]
	public UIButton[] SettingBtn;
	
	[Header ("Setting Properties")]
	public UILabel AudioLabel;
	public TweenPosition SettingTween;
	public TweenAlpha OverlayAlpha;
	/// <summary>
	/// True while the credits overlay is shown or fading in; it blocks the reset button and decides
	/// whether onOverlayTwComplete hides overlayObj.
	/// </summary>
	private bool overlayIsShowing;
	private GameObject overlayObj;

	[Header ("Audio")]
	public AudioSource Music;

	//IOS Notification Variable
	private string[] notifiMessages =
	{
		"Hey, I’m back!",
		"Are you there?",
		"Hey, you awake?",
		"Hey, it’s Andrea.",
		"You okay?",
		"You still alive?",
		"I ain’t got all day!",
		"Where’ve you been?",
		"Are you busy?",
		"Hey, you got time?",
		"I’ve been waiting!",
		"I’m good to go!",
		"Are you ready?",
		"I’m ready!",
		"I made it!",
		"Alright, let’s go!",
		"Come on!",
		"Anybody there?",
		"Get with the program!",
		"Let’s keep going!"
	};
	/// <summary>
	/// Title for every scheduled local notification; OnLocalNotification picks the body text at
	/// random from notifiMessages.
	/// </summary>
	private string notifiHeader = "Andrea";
	//IOS Notification Variable

	//LOADING
	private int loaded_turn;
	private int loaded_floor;
	/// <summary>
	/// Number of waits already finished in the saved game. During replay, waits numbered up to this
	/// value are skipped almost instantly, and the first one above it resumes from the stored wait
	/// time.
	/// </summary>
	private int loadPreWaitCount;
	/// <summary>
	/// Counts waits started in this session; it is compared with loadPreWaitCount and saved only
	/// when it goes past it.
	/// </summary>
	private int waitNumber;
	/// <summary>
	/// Saved choices keyed by their sequence number, starting at 1; loadOptNum is the next key
	/// executeOption will replay.
	/// </summary>
	private Dictionary<int,string> loadedOption;
	private int loadOptNum = 1;
	/// <summary>
	/// True while saved choices are being replayed. It makes createOptionResult pick the stored
	/// choice, and stops damageLife, saveCurrent_CheckPoint and SaveChoosenOpt from changing the
	/// save.
	/// </summary>
	private bool isLoadingOption;
	/// <summary>
	/// Selects which finisher CheckGameCondition invokes: finishWaitSetTurn when the wait already
	/// set the next turn, finishWait when the turn still has to be incremented.
	/// </summary>
	private bool doExceptionWaitTime;

	/// <summary>
	/// True from loadGameProgress until changeOffGameValue runs; while set, doNextAct does not save
	/// floor and turn, and the typing handler decides whether to advance by combining it with
	/// isLoadingOption.
	/// </summary>
	private bool offGameMode = false;


	#region COLOR MANAGMENT

	/// <summary>
	/// Widgets recolored by ChangeColorTheme according to their GameObject name; a widget whose
	/// name is not matched there keeps its color.
	/// </summary>
	[Header ("Color Object")]
	public UIWidget[] ColorS_array;
	/// <summary>
	/// Set from the saved theme in loadGame; static, so it is shared by every instance of this
	/// component.
	/// </summary>
	public static ColorTheme GlobalColoe = ColorTheme.Green;
	/// <summary>
	/// Set at floor 1, turn 3; from then on each finished message pins the scroll view to the
	/// bottom.
	/// </summary>
	private bool pushDownScrollBar;
	/// <summary>
	/// Theme colors keyed "&lt;Role&gt;&lt;suffix&gt;", with suffixes _Gr, _Bl, _Wh, _Bla, _Gre and
	/// _Pi; for example "Bg_Bl" is the backdrop color of the blue theme.
	/// </summary>
	public static Dictionary<string,Color32> ColorInfo;
	private List<UISprite> MessageItemSpriteArr;
	private List<UILabel> MessageItemLabelArr;
	/// <summary>
	/// Sprites and labels of every option row created so far, filled by createOptionButton so theme
	/// and font changes reach rows already on screen.
	/// </summary>
	private List<UISprite> OptSpriteBoxArr;
	private List<UISprite> OptSpriteLineArr;
	private List<UILabel> OptLabelArr;
	/// <summary>
	/// Busy flag shared by the theme and font coroutines. A change requested while it is set is
	/// dropped, not queued, and each coroutine clears it only at its end.
	/// </summary>
	private bool IsChangingTheme;

	#endregion
	
	/// <summary>
	/// Subscribes to the settings events (removed again in OnDestroy) and applies the saved look
	/// before the first frame, so restored items are created with the right colors.
	/// </summary>
	void Awake () {
		BrarevelEvents.OnChangeColorTheme += BrarevelEvents_OnChangeColorTheme;
		BrarevelEvents.OnFontSizeSetToBig += BrarevelEvents_OnFontSizeSetToBig;
		BrarevelEvents.OnUlockFullGame += BrarevelEvents_OnUlockFullGame;
		setupColorsThemes ();
		
		// Keeps the device screen on, since the game can sit idle while a message types out or a
		// short wait runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// The bool argument is ignored; any unlock event marks the full game as owned in the save and
	/// hides the unlock screen.
	/// </summary>
	void BrarevelEvents_OnUlockFullGame (bool _item)
	{
		saveData.SetFullGame ();
		UnlockScrObj.SetActive (false);
	}

	#region COLOR MANAGMENT STUFF

	/// <summary>
	/// Creates the option and message lists, fills ColorInfo, then starts the theme and font
	/// coroutines with the saved settings. The lists must exist before createOptionButton runs,
	/// because it adds to them.
	/// </summary>
	private void setupColorsThemes(){

		MessageItemSpriteArr = new List<UISprite> ();
		MessageItemLabelArr = new List<UILabel> ();
		OptSpriteBoxArr = new List<UISprite>();
		OptSpriteLineArr = new List<UISprite> ();
		OptLabelArr = new List<UILabel> ();

		
		// A new dictionary is built on each call; Dictionary.Add throws on a duplicate key, so
		// reusing the old one would fail. Each theme block below must define every role that
		// ChangeColorTheme looks up, or applying that theme throws KeyNotFoundException.
		ColorInfo = new Dictionary<string, Color32> ();
		
		//setting value
		//green
		ColorInfo.Add ("SettingBg_Gr", new Color32 (19, 184, 49, 255));
		ColorInfo.Add ("SettingIcon_Gr", new Color32 (7, 191, 54, 255));
		
		
		
		//bg
		ColorInfo.Add ("Face_Gr", new Color32 (0, 255, 55, 255));
		ColorInfo.Add ("FaceNoise_Gr", new Color32 (72, 198, 38, 32));
		ColorInfo.Add ("Tower_Gr", new Color32 (0, 255, 55, 255));
		ColorInfo.Add ("TowerHighlight_Gr", new Color32 (1, 248, 52, 181));
		ColorInfo.Add ("Bg_Gr", new Color32 (29, 77, 2, 255));
		ColorInfo.Add ("BgBoarder_Gr", new Color32 (27, 53, 14, 255));
		ColorInfo.Add ("DefaultBotLine_Gr", new Color32 (15, 202, 50, 112));
		
		ColorInfo.Add ("MBoxText_Gr", new Color32 (114, 255, 127, 255));
		ColorInfo.Add ("BtnBox_Gr", new Color32 (18, 195, 54, 255));
		ColorInfo.Add ("BtnText_Gr", new Color32 (50, 255, 68, 255));
		
		ColorInfo.Add ("PlayerBox_Gr", new Color32 (18, 195, 54, 255));
		ColorInfo.Add ("PlayerText_Gr", new Color32 (114, 255, 127, 255));
		
		ColorInfo.Add ("HealthBar_Gr", new Color32 (18, 194, 53, 240));
		
		ColorInfo.Add ("HeartIcon_Gr", new Color32 (18, 194, 53, 96));
		ColorInfo.Add ("HeartBg_Gr", new Color32 (13, 201, 49, 21));
		
		//top
		ColorInfo.Add ("Radar_Gr", new Color32 (18, 195, 54, 255));
		ColorInfo.Add ("FloorTint_Gr", new Color32 (30, 222, 251, 96));
		ColorInfo.Add ("FloorOutline_Gr", new Color32 (1, 247, 52, 189));
		
		ColorInfo.Add ("ScrollFor_Gr", new Color32 (27, 144, 37, 255));
		ColorInfo.Add ("ScrollBack_Gr", new Color32 (6, 167, 21, 76));
		
		ColorInfo.Add ("SignalBg_Gr", new Color32 (13, 201, 49, 21));
		ColorInfo.Add ("SignalRect_Gr", new Color32 (18, 194, 53, 49));
		ColorInfo.Add ("SignalLabel_Gr", new Color32 (79, 191, 25, 255));
		
		ColorInfo.Add ("AwayFace_Gr", new Color32 (62, 178, 30, 255));
		ColorInfo.Add ("AwayNoise_Gr", new Color32 (77, 178, 48, 90));
		
		ColorInfo.Add ("SettingPanel_Gr", new Color32 (40, 96, 43, 255));
		ColorInfo.Add ("SettingUpBtn_Gr", new Color32 (31, 139, 22, 255));
		ColorInfo.Add ("SettingUpBtnIcon_Gr", new Color32 (39, 176, 27, 255));
		ColorInfo.Add ("SettingColorTitle_Gr", new Color32 (0, 137, 12, 255));
		//green
		
		//blue
		ColorInfo.Add ("SettingBg_Bl", new Color32 (0, 192, 255, 255));
		ColorInfo.Add ("SettingIcon_Bl", new Color32 (3, 210, 255, 255));
		
		ColorInfo.Add ("Face_Bl", new Color32 (81, 226, 255, 255));
		ColorInfo.Add ("FaceNoise_Bl", new Color32 (0, 226, 255, 32));
		ColorInfo.Add ("Tower_Bl", new Color32 (0, 255, 255, 255));
		ColorInfo.Add ("TowerHighlight_Bl", new Color32 (0, 228, 248, 200));
		ColorInfo.Add ("Bg_Bl", new Color32 (33, 72, 111, 255));
		ColorInfo.Add ("BgBoarder_Bl", new Color32 (41, 46, 49, 255));
		ColorInfo.Add ("DefaultBotLine_Bl", new Color32 (25, 185, 227, 112));
		
		ColorInfo.Add ("MBoxText_Bl", new Color32 (114, 249, 255, 255));
		ColorInfo.Add ("BtnBox_Bl", new Color32 (40, 131, 186, 255));
		ColorInfo.Add ("BtnText_Bl", new Color32 (50, 247, 255, 255));
		
		ColorInfo.Add ("PlayerBox_Bl", new Color32 (24, 85, 171, 255));
		ColorInfo.Add ("PlayerText_Bl", new Color32 (114, 232, 255, 255));
		
		ColorInfo.Add ("HealthBar_Bl", new Color32 (17, 178, 220, 255));
		
		ColorInfo.Add ("HeartIcon_Bl", new Color32 (17, 222, 251, 96));
		ColorInfo.Add ("HeartBg_Bl", new Color32 (13, 170, 201, 21));
		
		//top
		ColorInfo.Add ("Radar_Bl", new Color32 (0, 255, 244, 147));
		ColorInfo.Add ("FloorTint_Bl", new Color32 (17, 151, 163, 255));
		ColorInfo.Add ("FloorOutline_Bl", new Color32 (0, 255, 244, 255));
		
		
		ColorInfo.Add ("ScrollFor_Bl", new Color32 (19, 133, 163, 255));
		ColorInfo.Add ("ScrollBack_Bl", new Color32 (6, 134, 167, 76));
		
		ColorInfo.Add ("SignalBg_Bl", new Color32 (20, 141, 173, 255));
		ColorInfo.Add ("SignalRect_Bl", new Color32 (6, 160, 167, 76));
		ColorInfo.Add ("SignalLabel_Bl", new Color32 (0, 223, 255, 145));
		
		ColorInfo.Add ("AwayFace_Bl", new Color32 (9, 241, 251, 255));
		ColorInfo.Add ("AwayNoise_Bl", new Color32 (26, 217, 255, 62));
		
		ColorInfo.Add ("SettingPanel_Bl", new Color32 (0, 76, 156, 255));
		ColorInfo.Add ("SettingUpBtn_Bl", new Color32 (92, 127, 255, 255));
		ColorInfo.Add ("SettingUpBtnIcon_Bl", new Color32 (34, 73, 153, 255));
		ColorInfo.Add ("SettingColorTitle_Bl", new Color32 (39, 110, 160, 255));
		//blue
		
		//white
		ColorInfo.Add ("SettingBg_Wh", new Color32 (73, 73, 73, 255));
		ColorInfo.Add ("SettingIcon_Wh", new Color32 (160, 160, 160, 255));
		
		ColorInfo.Add ("Face_Wh", new Color32 (251, 251, 251, 255));
		ColorInfo.Add ("FaceNoise_Wh", new Color32 (255, 255, 255, 32));
		ColorInfo.Add ("Tower_Wh", new Color32 (66, 66, 66, 255));
		ColorInfo.Add ("TowerHighlight_Wh", new Color32 (60, 60, 60, 52));
		ColorInfo.Add ("Bg_Wh", new Color32 (218, 218, 218, 255));
		ColorInfo.Add ("BgBoarder_Wh", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("DefaultBotLine_Wh", new Color32 (84, 84, 84, 147));
		
		ColorInfo.Add ("MBoxText_Wh", new Color32 (0, 0, 0, 255));
		ColorInfo.Add ("BtnBox_Wh", new Color32 (178, 178, 178, 255));
		ColorInfo.Add ("BtnText_Wh", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("PlayerBox_Wh", new Color32 (143, 143, 143, 255));
		ColorInfo.Add ("PlayerText_Wh", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("HealthBar_Wh", new Color32 (137, 137, 137, 255));
		
		ColorInfo.Add ("HeartIcon_Wh", new Color32 (236, 236, 236, 96));
		ColorInfo.Add ("HeartBg_Wh", new Color32 (137, 137, 137, 21));
		
		//top
		ColorInfo.Add ("Radar_Wh", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("FloorTint_Wh", new Color32 (81, 81, 81, 255));
		ColorInfo.Add ("FloorOutline_Wh", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("ScrollFor_Wh", new Color32 (88, 88, 88, 255));
		ColorInfo.Add ("ScrollBack_Wh", new Color32 (176, 176, 176, 76));
		
		ColorInfo.Add ("SignalBg_Wh", new Color32 (56, 56, 56, 21));
		ColorInfo.Add ("SignalRect_Wh", new Color32 (8, 8, 8, 55));
		ColorInfo.Add ("SignalLabel_Wh", new Color32 (0, 0, 0, 170));
		
		ColorInfo.Add ("AwayFace_Wh", new Color32 (171, 171, 171, 255));
		ColorInfo.Add ("AwayNoise_Wh", new Color32 (248, 248, 248, 62));
		
		ColorInfo.Add ("SettingPanel_Wh", new Color32 (240, 240, 240, 255));
		ColorInfo.Add ("SettingUpBtn_Wh", new Color32 (180, 180, 180, 255));
		ColorInfo.Add ("SettingUpBtnIcon_Wh", new Color32 (100, 100, 100, 255));
		ColorInfo.Add ("SettingColorTitle_Wh", new Color32 (200, 200, 200, 255));
		//white
		
		//black
		ColorInfo.Add ("SettingBg_Bla", new Color32 (73, 73, 73, 255));
		ColorInfo.Add ("SettingIcon_Bla", new Color32 (160, 160, 160, 255));
		
		ColorInfo.Add ("Face_Bla", new Color32 (251, 251, 251, 255));
		ColorInfo.Add ("FaceNoise_Bla", new Color32 (255, 255, 255, 32));
		ColorInfo.Add ("Tower_Bla", new Color32 (66, 66, 66, 255));
		ColorInfo.Add ("TowerHighlight_Bla", new Color32 (218, 218, 218, 181));
		ColorInfo.Add ("Bg_Bla", new Color32 (0, 0, 0, 255));
		ColorInfo.Add ("BgBoarder_Bla", new Color32 (24, 24, 24, 255));
		ColorInfo.Add ("DefaultBotLine_Bla", new Color32 (210, 210, 210, 112));
		
		ColorInfo.Add ("MBoxText_Bla", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("BtnBox_Bla", new Color32 (210, 210, 210, 255));
		ColorInfo.Add ("BtnText_Bla", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("PlayerBox_Bla", new Color32 (111, 111, 111, 255));
		ColorInfo.Add ("PlayerText_Bla", new Color32 (255, 255, 255, 255));
		
		ColorInfo.Add ("HealthBar_Bla", new Color32 (189, 189, 189, 240));
		
		ColorInfo.Add ("HeartIcon_Bla", new Color32 (210, 210, 210, 96));
		ColorInfo.Add ("HeartBg_Bla", new Color32 (137, 137, 137, 21));
		
		//top
		ColorInfo.Add ("Radar_Bla", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("FloorTint_Bla", new Color32 (81, 81, 81, 255));
		ColorInfo.Add ("FloorOutline_Bla", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("ScrollFor_Bla", new Color32 (88, 88, 88, 255));
		ColorInfo.Add ("ScrollBack_Bla", new Color32 (176, 176, 176, 76));
		
		ColorInfo.Add ("SignalBg_Bla", new Color32 (56, 56, 56, 21));
		ColorInfo.Add ("SignalRect_Bla", new Color32 (8, 8, 8, 55));
		ColorInfo.Add ("SignalLabel_Bla", new Color32 (0, 0, 0, 170));
		
		ColorInfo.Add ("AwayFace_Bla", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("AwayNoise_Bla", new Color32 (165, 165, 165, 62));
		
		ColorInfo.Add ("SettingPanel_Bla", new Color32 (70, 70, 70, 255));
		ColorInfo.Add ("SettingUpBtn_Bla", new Color32 (180, 180, 180, 255));
		ColorInfo.Add ("SettingUpBtnIcon_Bla", new Color32 (10, 10, 10, 255));
		ColorInfo.Add ("SettingColorTitle_Bla", new Color32 (180, 180, 180, 255));
		//black
		
		//Gre
		ColorInfo.Add ("SettingBg_Gre", new Color32 (73, 73, 73, 255));
		ColorInfo.Add ("SettingIcon_Gre", new Color32 (160, 160, 160, 255));
		
		ColorInfo.Add ("Face_Gre", new Color32 (251, 251, 251, 255));
		ColorInfo.Add ("FaceNoise_Gre", new Color32 (255, 255, 255, 32));
		ColorInfo.Add ("Tower_Gre", new Color32 (201, 201, 201, 255));
		ColorInfo.Add ("TowerHighlight_Gre", new Color32 (225, 225, 225, 177));
		ColorInfo.Add ("Bg_Gre", new Color32 (122, 122, 122, 255));
		ColorInfo.Add ("BgBoarder_Gre", new Color32 (163, 163, 163, 255));
		ColorInfo.Add ("DefaultBotLine_Gre", new Color32 (64, 64, 64, 112));
		
		ColorInfo.Add ("MBoxText_Gre", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("BtnBox_Gre", new Color32 (99, 99, 99, 255));
		ColorInfo.Add ("BtnText_Gre", new Color32 (204, 204, 204, 255));
		
		ColorInfo.Add ("PlayerBox_Gre", new Color32 (111, 111, 111, 255));
		ColorInfo.Add ("PlayerText_Gre", new Color32 (255, 255, 255, 255));
		
		ColorInfo.Add ("HealthBar_Gre", new Color32 (189, 189, 189, 240));
		
		ColorInfo.Add ("HeartIcon_Gre", new Color32 (210, 210, 210, 96));
		ColorInfo.Add ("HeartBg_Gre", new Color32 (137, 137, 137, 21));
		
		//top
		ColorInfo.Add ("Radar_Gre", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("FloorTint_Gre", new Color32 (81, 81, 81, 255));
		ColorInfo.Add ("FloorOutline_Gre", new Color32 (0, 0, 0, 255));
		
		ColorInfo.Add ("ScrollFor_Gre", new Color32 (170, 170, 170, 255));
		ColorInfo.Add ("ScrollBack_Gre", new Color32 (100, 100, 100, 76));
		
		ColorInfo.Add ("SignalBg_Gre", new Color32 (56, 56, 56, 21));
		ColorInfo.Add ("SignalRect_Gre", new Color32 (8, 8, 8, 55));
		ColorInfo.Add ("SignalLabel_Gre", new Color32 (0, 0, 0, 170));
		
		ColorInfo.Add ("AwayFace_Gre", new Color32 (255, 255, 255, 255));
		ColorInfo.Add ("AwayNoise_Gre", new Color32 (165, 165, 165, 62));
		
		ColorInfo.Add ("SettingPanel_Gre", new Color32 (65, 65, 65, 255));
		ColorInfo.Add ("SettingUpBtn_Gre", new Color32 (180, 180, 180, 255));
		ColorInfo.Add ("SettingUpBtnIcon_Gre", new Color32 (10, 10, 10, 255));
		ColorInfo.Add ("SettingColorTitle_Gre", new Color32 (62, 62, 62, 255));
		//grey
		
		//pi
		ColorInfo.Add("SettingBg_Pi", new Color32 (189, 136, 188, 255));
		ColorInfo.Add("SettingIcon_Pi", new Color32 (223, 139, 208, 181));
		ColorInfo.Add("Face_Pi", new Color32 (241, 162, 233, 255));
		ColorInfo.Add("FaceNoise_Pi", new Color32 (217, 149, 236, 16));
		ColorInfo.Add("Tower_Pi", new Color32 (233, 130, 213, 255));
		ColorInfo.Add("TowerHighlight_Pi", new Color32 (255, 129, 252, 177));
		ColorInfo.Add("Bg_Pi", new Color32 (103, 83, 105, 255));
		ColorInfo.Add("BgBoarder_Pi", new Color32 (199, 148, 197, 255));
		ColorInfo.Add("DefaultBotLine_Pi", new Color32 (106, 62, 116, 112));
		ColorInfo.Add("MBoxText_Pi", new Color32 (255, 191, 245, 255));
		ColorInfo.Add("BtnBox_Pi", new Color32 (189, 109, 150, 255));
		ColorInfo.Add("BtnText_Pi", new Color32 (255, 203, 203, 255));
		ColorInfo.Add("PlayerBox_Pi", new Color32 (189, 128, 183, 255));
		ColorInfo.Add("PlayerText_Pi", new Color32 (255, 205, 205, 255));
		ColorInfo.Add("HealthBar_Pi", new Color32 (223, 151, 215, 255));
		ColorInfo.Add("HeartIcon_Pi", new Color32 (255, 133, 247, 96));
		ColorInfo.Add("HeartBg_Pi", new Color32 (137, 137, 137, 21));
		ColorInfo.Add("Radar_Pi", new Color32 (255, 255, 255, 255));
		ColorInfo.Add("FloorTint_Pi", new Color32 (255, 144, 209, 255));
		ColorInfo.Add("FloorOutline_Pi", new Color32 (128, 72, 108, 255));
		ColorInfo.Add("ScrollFor_Pi", new Color32 (146, 104, 124, 255));
		ColorInfo.Add("ScrollBack_Pi", new Color32 (60, 59, 59, 79));
		ColorInfo.Add("SignalBg_Pi", new Color32 (56, 56, 56, 21));
		ColorInfo.Add("SignalRect_Pi", new Color32 (8, 8, 8, 55));
		ColorInfo.Add("SignalLabel_Pi", new Color32 (0, 0, 0, 170));
		ColorInfo.Add("AwayFace_Pi", new Color32 (248, 152, 224, 255));
		ColorInfo.Add("AwayNoise_Pi", new Color32 (206, 156, 172, 62));
		ColorInfo.Add("SettingPanel_Pi", new Color32 (95, 70, 98, 255));
		ColorInfo.Add("SettingUpBtn_Pi", new Color32 (199, 124, 185, 255));
		ColorInfo.Add("SettingUpBtnIcon_Pi", new Color32 (131, 57, 123, 255));
		ColorInfo.Add("SettingColorTitle_Pi", new Color32 (165, 93, 136, 255));
		

		//pi
		if (!IsChangingTheme) {
			// The flag starts false on a fresh component, so the saved theme is applied here on
			// every scene load.
			IsChangingTheme = true;
			StartCoroutine (ChangeColorTheme (saveData.GetColorTheme ()));
		}
		// The theme branch has just set the flag, so the saved font size is applied along with it.
		if (IsChangingTheme) {
			bool font_b = saveData.GetFontBig ();
			StartCoroutine (ChangeFontSize (font_b));
		}
	}

	/// <summary>
	/// Applies one font size to the message, notification and option prefabs, to existing message
	/// clones and to every option label created so far. It yields between stages, then clears the
	/// busy flag and saves the choice so the next Awake restores it.
	/// </summary>
	IEnumerator ChangeFontSize(bool isBigFont)
	{
		// Example: isBigFont true gives 32, false gives 24; every label touched below gets the
		// same value.
		int givenFontSize = 24;
		if (isBigFont) {
			givenFontSize = 32;
		}

		//1. prefab and items already created
		//message prefab
			MessagePrefab.transform.FindChild("message_label").GetComponent<UILabel>().fontSize = givenFontSize;
			PlayerMessagePrefab.transform.FindChild("message_label").GetComponent<UILabel>().fontSize = givenFontSize;
			// Clones are matched by the names Instantiate gives them, the prefab name plus
			// "(Clone)"; option rows in this list match none of these names and are handled
			// through OptLabelArr instead.
			if (MessageFabsList.Count > 0) {
				for (int i = 0; i < MessageFabsList.Count; i++) {
					string name = MessageFabsList [i].gameObject.name;
					
					if (name == "messageItem(Clone)") {
						MessageFabsList [i].transform.FindChild ("message_label").GetComponent<UILabel> ().fontSize = givenFontSize;
					} else if (name == "playerMessageItem(Clone)") {
						MessageFabsList [i].transform.FindChild ("message_label").GetComponent<UILabel> ().fontSize = givenFontSize;
					} else if(name=="NotiBoxBlue(Clone)" || name=="NotiRedBlue(Clone)"){
						MessageFabsList [i].transform.FindChild ("message_label").GetComponent<UILabel> ().fontSize = givenFontSize;
					}
				}
			}
			// Waits for the end of the frame between stages, spreading the label updates over
			// several frames.
			yield return new WaitForEndOfFrame ();

			UILabel oneBtn_la_1 = OneOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
			oneBtn_la_1.fontSize = givenFontSize;

			UILabel twoBtn_la_1 = TwoOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
			twoBtn_la_1.fontSize = givenFontSize;
			
			UILabel twoBtn_la_2 = TwoOptionPrefab.transform.FindChild ("opt_2").FindChild ("Label").GetComponent<UILabel> ();
			twoBtn_la_2.fontSize = givenFontSize;
		
			UILabel threeBtn_la_1 = ThreeOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
			threeBtn_la_1.fontSize = givenFontSize;
			UILabel threeBtn_la_2 = ThreeOptionPrefab.transform.FindChild ("opt_2").FindChild ("Label").GetComponent<UILabel> ();
			threeBtn_la_2.fontSize = givenFontSize;
			UILabel threeBtn_la_3 = ThreeOptionPrefab.transform.FindChild ("opt_3").FindChild ("Label").GetComponent<UILabel> ();
			threeBtn_la_3.fontSize = givenFontSize;

			NoteMPrefabBlue.transform.FindChild ("message_label").GetComponent<UILabel> ().fontSize = givenFontSize;
			NoteMessagePrefab.transform.FindChild("message_label").GetComponent<UILabel>().fontSize = givenFontSize;
			
			if (OptLabelArr.Count > 0) {
				for (int i = 0; i < OptLabelArr.Count; i++) {
					OptLabelArr[i].fontSize = givenFontSize;
				}
			}
			yield return new WaitForEndOfFrame ();
			// Cleared before saving, so a new theme or font request is accepted again from this
			// point on.
			IsChangingTheme = false;
			saveData.SetFontBig (isBigFont);
	}
	
	//Bg_Gre, BgBoarder_Gre, BtnBox_Gre, BtnText_Gre, MBoxText_Gre
	//PlayerBox_Gre, PlayerText_Gre, HeartIcon_Gre, FloorOutline_Gre, HeartBg_Gre, HealthBar_Gre
	//Tower_Gre, Face_Gre, 

	IEnumerator ChangeColorTheme (ColorTheme _c)
	{
		// Picks the key suffix for the requested theme; Green, and any value not listed, keeps
		// "_Gr". Example: Blue gives "_Bl", so the "Backdrop" widget below reads "Bg_Bl".
		string addOn = "_Gr";
		if(_c == ColorTheme.Black)
		{
			addOn = "_Bla";
		}else if(_c == ColorTheme.White)
		{
			addOn = "_Wh";
		}else if(_c == ColorTheme.Blue)
		{
			addOn = "_Bl";
		}
		else if(_c == ColorTheme.Grey)
		{
			addOn = "_Gre";
		}
		else if(_c == ColorTheme.Pink)
		{
			addOn = "_Pi";
		}
		
		// One frame passes before recoloring starts, so a call from Awake runs after the first
		// frame has finished.
		yield return new WaitForEndOfFrame ();
		// Each widget is matched by exact GameObject name to a color role; several names share a
		// role, such as "loading_scr" and "rect_dark" both reading BgBoarder.
		for (int i = 0; i < ColorS_array.Length; i++) {
			
			string objName = ColorS_array[i].gameObject.name;
			
			if(objName == "Backdrop"){
				string colorKey = "Bg" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "loading_scr"){
				string colorKey = "BgBoarder" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "loading_frame"){
				string colorKey = "BtnBox" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "loading_Label"){
				string colorKey = "BtnText" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "bar01" || objName == "bar02" || objName == "bar03")
			{
				// The three health bars are recolored only at full health; at 2 or 1 they keep the
				// warning tints set by damageLife or loadPlayerHealth.
				if(playerHealth == 3){
					string colorKey = "HealthBar" + addOn;
					ColorS_array[i].color = ColorInfo [colorKey];
				}

			}else if(objName == "heart_icon"){
				string colorKey = "HeartIcon" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "bg_health"){
				string colorKey = "HeartBg" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "FaceNoise2"){
				string colorKey = "AwayNoise" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "FaceAway"){
				string colorKey = "AwayFace" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "Foreground"){
				string colorKey = "ScrollFor" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "Background"){
				string colorKey = "ScrollBack" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "bg_icon_setting"){
				string colorKey = "SettingBg" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "setting_icon"){
				string colorKey = "SettingIcon" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "rect_dark"){
				string colorKey = "BgBoarder" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "map"){
				string colorKey = "Tower" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "man_1" || objName == "man_2" || objName == "man_3" || objName == "man_4" || objName == "man_5" || objName == "man_roof" || objName == "man_glow")
			{
				string colorKey = "TowerHighlight" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "Face")
			{
				string colorKey = "Face" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "Face_noise" || objName == "FaceNoise3")
			{
				string colorKey = "FaceNoise" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "FaceNoise"){
				string colorKey = "FaceNoise" + addOn;
				// Keeps the theme's FaceNoise hue but forces full opacity for this one widget,
				// while "Face_noise" and "FaceNoise3" take the table's own alpha.
				ColorS_array[i].color = new Color32 (ColorInfo [colorKey].r,ColorInfo [colorKey].g,ColorInfo [colorKey].b, 255);
			}else if(objName == "radar")
			{
				string colorKey = "Radar" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "Floor_Label"){
				string floorKey1 = "FloorTint" + addOn;
				string floorKey2 = "FloorOutline" + addOn;
				// The widget named "Floor_Label" must be a UILabel, or this cast throws
				// InvalidCastException; its text and outline effect take two different roles.
				UILabel Label = (UILabel)ColorS_array[i];
				Label.color = ColorInfo [floorKey1];
				Label.effectColor = ColorInfo [floorKey2];
			}else if(objName == "bg_top"){
				string colorKey = "SignalBg" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "top_rect"){
				string colorKey = "SignalRect" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "signal_label"){
				string colorKey = "SignalLabel" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "bg_settingPanel"){
				string colorKey = "SettingPanel" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "up_btn"){
				string colorKey = "SettingUpBtn" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "up_btn_icon"){
				string colorKey = "SettingUpBtnIcon" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
			}else if(objName == "color_title"){
				string colorKey = "SettingColorTitle" + addOn;
				string colorText_key = "BtnText" + addOn;
				ColorS_array[i].color = ColorInfo [colorKey];
				// The color title and the setting buttons below expect a child named "Label" whose
				// text takes the BtnText role.
				ColorS_array[i].transform.FindChild ("Label").GetComponent<UILabel>().color = ColorInfo [colorText_key];
			}else if(objName == "credit_btn" || objName == "rate_btn" || objName == "audio_btn" || objName == "font_regular" || objName == "font_larg" ||
			         objName == "reset_btn")
			{
				string colorKeyBox = "BtnBox" + addOn;
				string colorKeyBoxText = "BtnText" + addOn;
				ColorS_array[i].color = ColorInfo [colorKeyBox];
				ColorS_array[i].transform.FindChild ("Label").GetComponent<UILabel>().color = ColorInfo [colorKeyBoxText];
			}
		}
		// Prefabs are recolored after the scene widgets so that messages created from now on
		// inherit the theme.
		yield return new WaitForEndOfFrame ();

		// Computer and player messages share the bottom line color; the player message also
		// recolors its "Sprite" box with PlayerBox and its text with PlayerText.
		string colorKey1 = "DefaultBotLine" + addOn;
		string colorKey2 = "MBoxText" + addOn;
		
		MessagePrefab.transform.FindChild("bottom_line").GetComponent<UISprite>().color = ColorInfo [colorKey1];
		MessagePrefab.transform.FindChild("message_label").GetComponent<UILabel>().color = ColorInfo [colorKey2];
		
		string colorKey3 = "PlayerBox" + addOn;
		string colorKey4 = "PlayerText" + addOn;

		PlayerMessagePrefab.transform.FindChild ("bottom_line").GetComponent<UISprite>().color = ColorInfo [colorKey1];
			
			PlayerMessagePrefab.transform.FindChild("message_label").GetComponent<UILabel>().color = ColorInfo [colorKey4];
			PlayerMessagePrefab.transform.FindChild ("Sprite").GetComponent<UISprite> ().color = ColorInfo [colorKey3];
		
		//message prefab with those set vars

		if (MessageFabsList.Count > 0) {
		
			// Existing clones are recolored with the same roles as their prefabs; notification
			// clones are not matched here, so they keep the colors they were created with.
			string cKey1 = "DefaultBotLine" + addOn;
			string cKey2 = "MBoxText" + addOn;
			
			string cKey3 = "PlayerBox" + addOn;
			string cKey4 = "PlayerText" + addOn;

			for (int i = 0; i < MessageFabsList.Count; i++) {
				string name = MessageFabsList[i].gameObject.name;

				if(name == "messageItem(Clone)")
				{

					MessageFabsList [i].transform.FindChild ("bottom_line").GetComponent<UISprite>().color = ColorInfo [cKey1];
					MessageFabsList [i].transform.FindChild ("message_label").GetComponent<UILabel>().color = ColorInfo [cKey2];

				}else if(name == "playerMessageItem(Clone)")
				{
					MessageFabsList [i].transform.FindChild ("bottom_line").GetComponent<UISprite>().color = ColorInfo [cKey1];
					MessageFabsList [i].transform.FindChild ("message_label").GetComponent<UILabel>().color = ColorInfo [cKey4];
					MessageFabsList [i].transform.FindChild ("Sprite").GetComponent<UISprite> ().color = ColorInfo [cKey3];
				}
			}
		}
		yield return new WaitForEndOfFrame ();

		string colorBoxKey = "BtnBox" + addOn;
		string colorBoxText_key = "BtnText" + addOn;

		//dusplicate is needed because prefab of message
		//option prefabs
		OneOptionPrefab.transform.FindChild ("bottom_line").GetComponent<UISprite> ().color = ColorInfo [colorKey1];
		// Option prefabs take BtnBox for each button sprite and BtnText for each button label,
		// plus DefaultBotLine for the row's bottom line.
		UISprite oneBtn_sp_1 = OneOptionPrefab.transform.FindChild ("opt_1").GetComponent<UISprite> ();
		oneBtn_sp_1.color = ColorInfo [colorBoxKey];
		UILabel oneBtn_la_1 = OneOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
		oneBtn_la_1.color = ColorInfo [colorBoxText_key];
		
		TwoOptionPrefab.transform.FindChild ("bottom_line").GetComponent<UISprite> ().color = ColorInfo [colorKey1];
		
		UISprite twoBtn_sp_1 = TwoOptionPrefab.transform.FindChild ("opt_1").GetComponent<UISprite> ();
		twoBtn_sp_1.color = ColorInfo [colorBoxKey];
		UILabel twoBtn_la_1 = TwoOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
		twoBtn_la_1.color = ColorInfo [colorBoxText_key];
		
		UISprite twoBtn_sp_2 = TwoOptionPrefab.transform.FindChild ("opt_2").GetComponent<UISprite> ();
		twoBtn_sp_2.color = ColorInfo [colorBoxKey];
		UILabel twoBtn_la_2 = TwoOptionPrefab.transform.FindChild ("opt_2").FindChild ("Label").GetComponent<UILabel> ();
		twoBtn_la_2.color = ColorInfo [colorBoxText_key];
		
		ThreeOptionPrefab.transform.FindChild ("bottom_line").GetComponent<UISprite> ().color = ColorInfo [colorKey1];
		UISprite threeBtn_sp_1 = ThreeOptionPrefab.transform.FindChild ("opt_1").GetComponent<UISprite> ();
		threeBtn_sp_1.color = ColorInfo [colorBoxKey];
		UILabel threeBtn_la_1 = ThreeOptionPrefab.transform.FindChild ("opt_1").FindChild ("Label").GetComponent<UILabel> ();
		threeBtn_la_1.color = ColorInfo [colorBoxText_key];
		
		UISprite threeBtn_sp_2 = ThreeOptionPrefab.transform.FindChild ("opt_2").GetComponent<UISprite> ();
		threeBtn_sp_2.color = ColorInfo [colorBoxKey];
		UILabel threeBtn_la_2 = ThreeOptionPrefab.transform.FindChild ("opt_2").FindChild ("Label").GetComponent<UILabel> ();
		threeBtn_la_2.color = ColorInfo [colorBoxText_key];
		
		UISprite threeBtn_sp_3 = ThreeOptionPrefab.transform.FindChild ("opt_3").GetComponent<UISprite> ();
		threeBtn_sp_3.color = ColorInfo [colorBoxKey];
		UILabel threeBtn_la_3 = ThreeOptionPrefab.transform.FindChild ("opt_3").FindChild ("Label").GetComponent<UILabel> ();
		threeBtn_la_3.color = ColorInfo [colorBoxText_key];

		// Rows already on screen keep their current alpha: color.a is 0 to 1, so a button dimmed
		// to 0.2 by onOptionClick becomes byte 51 and stays dimmed under the new theme.
		if (OptSpriteBoxArr.Count > 0) {
			for (int i = 0; i < OptSpriteBoxArr.Count; i++) {
				byte alpha = (byte)(OptSpriteBoxArr[i].color.a * 255);

				OptSpriteBoxArr[i].color = new Color32 (ColorInfo [colorBoxKey].r, ColorInfo [colorBoxKey].g, ColorInfo [colorBoxKey].b,alpha);
			}
		}
		if (OptSpriteLineArr.Count > 0) {
			string cKey1 = "DefaultBotLine" + addOn;
			for (int i = 0; i < OptSpriteLineArr.Count; i++) {
					OptSpriteLineArr [i].color = ColorInfo [cKey1];
				}
		}
		if (OptLabelArr.Count > 0) {
			for (int i = 0; i < OptLabelArr.Count; i++) {
				OptLabelArr[i].color =  ColorInfo [colorBoxText_key];
			}
		}
		//option prefab with those set vars
		yield return new WaitForEndOfFrame ();
		// The theme is saved only after every stage has run, then the busy flag is cleared.
		saveData.SetColorTheme (_c);
		IsChangingTheme = false;
	}
	
	/// <summary>
	/// Requests arriving while a theme or font change runs are dropped; the user has to pick again
	/// once the current change finishes.
	/// </summary>
	void BrarevelEvents_OnChangeColorTheme (ColorTheme _c)
	{
		if (!IsChangingTheme) {
			IsChangingTheme = true;
			StartCoroutine (ChangeColorTheme (_c));
		}
	}

	/// <summary>
	/// Same busy-flag rule as the theme handler; theme and font changes exclude each other.
	/// </summary>
	void BrarevelEvents_OnFontSizeSetToBig (bool _item)
	{
		if (!IsChangingTheme) {
			IsChangingTheme = true;
			StartCoroutine (ChangeFontSize (_item));
		}
	}

	#endregion
		
	/// <summary>
	/// loadGame must run before init_vars and startGame, because both depend on what it reads.
	/// startGame is invoked by name one second later, so renaming that method breaks the call
	/// silently.
	/// </summary>
	void Start () {

		loadGame ();
		
		
		MessageFabsList = new List<GameObject> ();
		init_vars ();
		setUpSettingButtons ();

		Invoke ("startGame", 1f);

	}

	void TestNotification(){

	}

	/// <summary>
	/// Reads everything a replay needs from a fresh GameDataManager: saved choices, theme, floor,
	/// turn and the count of finished waits.
	/// </summary>
	void loadGame(){
		Analytics_Galnorix.SendView ("Main Game");
		
		// Replaces the field-initialised instance; anything set on the old one before this point
		// was already persisted by it.
		saveData = new GameDataManager ();
		loadedOption = new Dictionary<int, string> ();
		loadedOption = saveData.LoadChoosenOpt();
		// Copies the saved theme into the static field for shared access.
		GlobalColoe = saveData.GetColorTheme ();

		foreach(KeyValuePair<int,string> k in loadedOption){

		}
		loaded_floor = saveData.GetGameFloor ();
		loaded_turn = saveData.GetGameProgress ();
		// loadPreWaitCount decides which waits replay may skip instantly; see waitPlayer.
		loadPreWaitCount = saveData.GetWaitNumber ();

		//load game - check which floor the game is -- floor changes when triggered
	}


	/// <summary>
	/// Replays a saved game out of sight of the player. It shows the two signal messages without
	/// typing, marks the game started, then sets isLoadingOption and calls doNextAct from floor 1,
	/// turn 1, so createOptionResult feeds each stored choice back until executeOption runs out and
	/// calls OnFinLoading.
	/// </summary>
	IEnumerator loadGameProgress ()
{
		// Both flags must be set before any message is created, so that replayed messages appear
		// at once and doNextAct does not overwrite the saved floor and turn.
		offGameMode = true;
		typeWriterFX_isON = false;

	PlayerHealth.SetActive (false);
		Signal.SetActive (true);
		NoiseFace.SetActive (true);
		isGameStarted = false;
		
	// isGameStarted is false here, so the typing handler ignores these two messages and they
	// cannot advance the story.
	createMessagesWithNoResult (regularMessage, new bool[1] {false}, new string[1][]{ new string[1] {"Searching surrounding network zone…"}});
	 
		RadarImage.SetActive (false);
		
		//type find 
	createMessagesWithNoResult (regularMessage, new bool[1] {false}, new string[1][]{ new string[1] {"Found signal, please wait..."}});

		// The waits are short compared with createStartPoint, so replay reaches the story almost
		// immediately.
		yield return new WaitForSeconds (0.01f);
		NoiseFace.SetActive (false);
		SignalLabel.text = "Signal Found";
		yield return new WaitForSeconds (0.2f);

		// Marks the save as started again and lets the typing handler react from here on.
		saveData.SetGameStarted (true);
		isGameStarted = true;
	
		// Replay mode must be on before doNextAct, since createOptionResult checks it to
		// auto-answer each option row.
		isLoadingOption = true;
	
		//load and do options - one at time
		doNextAct ();
}

	void startGame(){
		// Resets the scroll view to its start before any message is added.
		Scroll_View.SetDragAmount (0f, 0f, true);
		Debug.Log (saveData.GetGameStarted ());
		// A saved game shows the loading overlay and replays; a new one hides it and calls
		// doNextAct, which starts the opening sequence because isGameStarted is still false.
		if(saveData.GetGameStarted())
		{

			OverlayLoading.SetActive(true);
			//load the floor screen 
			//generate options
			//load options without messages
			//load game
			StartCoroutine (loadGameProgress ());
		}else
		{
			Debug.Log ("new game");
			//show normal game
			OverlayLoading.SetActive (false);
			doNextAct ();
		}
	}

	void testStop(){
	}
	
	/// <summary>
	/// Subscribed in OnEnable and removed in OnDisable, so a disabled component does not react to
	/// finished messages.
	/// </summary>
	void OnEnable(){
		BrarevelEvents.OnMessageTypeFXFin += BrarevelEvents_OnMessageTypeFXFin;
	}
	void BrarevelEvents_OnMessageTypeFXFin (bool _item)
	{
		// Finished messages are ignored during a wait, before the game has started and after
		// death; a busy notice or intro message therefore never advances a turn.
		if (!isCharUnavailable && isGameStarted && !PLAYER_IS_DEAD) {
				strCurNum ++;
				//check scroll bar
				if (pushDownScrollBar) {
					// Setting scrollValue to 1 pins the view to the newest message; the check
					// below then runs once to apply the saved theme to the scrollbar, using the
					// same suffix mapping as ChangeColorTheme.
					ScrollBarManager.scrollValue = 1f;

					if (ScrollBarManager.scrollValue > 0.97f && !isScrollColorChanged) {

						//change the color theme for scrollbar
						string cKey = "_Gr";
				
						ColorTheme _c = saveData.GetColorTheme ();
				
						if(_c == ColorTheme.Black)
						{
							cKey = "_Bla";
						}else if(_c == ColorTheme.White)
						{
							cKey = "_Wh";
						}else if(_c == ColorTheme.Blue)
						{
							cKey = "_Bl";
						}
						else if(_c == ColorTheme.Grey)
						{
							cKey = "_Gre";
						}
						else if(_c == ColorTheme.Pink)
						{
							cKey = "_Pi";
						}

						for(int i=0; i< ColorS_array.Length; i++)
						{
							string objName = ColorS_array[i].gameObject.name;
					
							if(objName == "Foreground"){
								string colorKey = "ScrollFor" + cKey;
								ColorS_array[i].color = ColorInfo [colorKey];
							}else if(objName == "Background"){
								string colorKey = "ScrollBack" + cKey;
								ColorS_array[i].color = ColorInfo [colorKey];
							}
						}
						isScrollColorChanged = true;
					}
				}
				//check count less then arrLenth
				if(strCurNum <= strArrLength - 1)
				{
					//createPlayerMessage or creat player message
					if(doingNormalMessage)
					{
						// While lines remain, the next one is read from the "normal" entry for
						// unkeyed messages or from the clicked option's entry, using the prefab
						// type chosen when the reply started.
						if(curOptionIsPlayer){
							doPlayerMessageFab_FX(upcomingOptions[regularMessage]);
						}else{
							doMessageComputer (upcomingOptions[regularMessage]);
						}
					}else
					{
						if(curOptionIsPlayer){
							doPlayerMessageFab_FX(upcomingOptions[curOptionOnClick]);
						}else{
							doMessageComputer (upcomingOptions[curOptionOnClick]);
						}
					}
			
				}else
				{
					// Replay (both flags set) and live play (both cleared) advance the turn. The
					// state left between OnFinLoading and changeOffGameValue, replay finished but
					// offGameMode still set, advances nothing, so the last replayed message cannot
					// start an extra turn.
					if(isLoadingOption && offGameMode)
					{
					//only do next turn when is loading
						cur_turn ++;
						doNextAct ();
					}else if(!isLoadingOption && !offGameMode)
					{
						cur_turn ++;
						doNextAct ();
					}else if(!isLoadingOption && offGameMode)
					{
						Debug.Log ("catching an extra option");
					}
				}
		
			
			}

			// After death each finished message moves createPlayerDiesOption one step on: the
			// notice, then the explanation, then the return button.
			if (PLAYER_IS_DEAD) {
				 createPlayerDiesOption();
		}
	}
	void OnDisable(){
		BrarevelEvents.OnMessageTypeFXFin -= BrarevelEvents_OnMessageTypeFXFin;
	}
	void OnDestroy(){
		BrarevelEvents.OnChangeColorTheme -= BrarevelEvents_OnChangeColorTheme;
		BrarevelEvents.OnFontSizeSetToBig -= BrarevelEvents_OnFontSizeSetToBig;
		BrarevelEvents.OnUlockFullGame -= BrarevelEvents_OnUlockFullGame;
	}
	/// <summary>
	/// Must run once per scene load: it prefixes comIsBusyMessage in place, so a second call would
	/// repeat the name prefix.
	/// </summary>
	void init_vars()
	{
		upcomingOptions = new Dictionary<string, string[]>();
		upcomingIsPlayer = new Dictionary<string, bool>();
		comIsBusyMessage = cur_ComputerChar + comIsBusyMessage;

		// Caches the sprite of each health bar so damage and theme code can tint all of them.
		healthBColor = new UISprite[3];
		for (int i = 0; i < healthBars.Length; i++) {
			UISprite sp = healthBars [i].GetComponent<UISprite>();
			healthBColor[i] = sp;
		}
	}

	/// <summary>
	/// Routes each setting button to manageSetting with its own name as the argument, hides the
	/// overlay button until the credits are shown, and lets the overlay fade-out call
	/// onOverlayTwComplete when it ends.
	/// </summary>
	void setUpSettingButtons()
	{
		FaceAway.SetActive (false);
		for (int i = 0; i < SettingBtn.Length; i++) {
			EventDelegate e = new EventDelegate(this,"manageSetting");
			// manageSetting takes one string parameter, so the delegate has exactly one parameter
			// slot to fill.
			e.parameters [0].value = SettingBtn [i].name;
			
			EventDelegate.Set (SettingBtn[i].onClick, e);
			// The overlay button doubles as the overlay object that onOverlayTwComplete and
			// manageSetting show and hide.
			if(SettingBtn[i].name == "overlay_btn")
			{
				overlayObj = SettingBtn[i].gameObject;
				SettingBtn[i].gameObject.SetActive(false);
			}
		}

		EventDelegate overlay_e = new EventDelegate(this, "onOverlayTwComplete");
		EventDelegate.Set (OverlayAlpha.onFinished, overlay_e);
	}

	/// <summary>
	/// Posts one computer-side line: the line at strCurNum of the given array. doNextAct zeroes
	/// strCurNum at each turn, so a one-line array works whenever it is the first message of a
	/// turn.
	/// </summary>
	void doMessageComputer(string[] _strArr){
		// During a wait the notification prefab is used, which is how the busy notice posted by
		// waitPlayer looks different from story lines.
		if (isCharUnavailable) {
			_mObj = Instantiate (NoteMPrefabBlue, Vector3.zero, Quaternion.identity) as GameObject;
		} else {
			_mObj = Instantiate (MessagePrefab, Vector3.zero, Quaternion.identity) as GameObject;
		}
		// If the prefab has no messageBoxManager, no text is set and no finish event can be raised
		// for this item, so the story would not advance from it.
		_mBoxManager = _mObj.GetComponentInChildren<messageBoxManager> ();
		
		
		if (_mBoxManager != null) {
			//create type text
			
			_mBoxManager.SetTextLabel(_strArr[strCurNum], typeWriterFX_isON);
			
		}
		
		// Added to MessageFabsList for later restyling, then parented to the grid; the local scale
		// is reset to one after reparenting so the item keeps its size under the grid.
		MessageFabsList.Add (_mObj);
		_mObj.transform.parent = _uigrid.transform;
		_mObj.transform.localScale = Vector3.one;
		_uigrid.enabled = true;
		// Reposition lays out the grid including the new child.
		_uigrid.Reposition();
	}
	
	/// <summary>
	/// Posts one player-side line the same way doMessageComputer does; after death it uses
	/// NoteMessagePrefab, which is how the death-sequence lines get their own look.
	/// </summary>
	void doPlayerMessageFab_FX(string[] _textArr)
	{
		if(PLAYER_IS_DEAD){
			_mObj = Instantiate (NoteMessagePrefab, Vector3.zero, Quaternion.identity) as GameObject;
		}else{
			_mObj = Instantiate (PlayerMessagePrefab, Vector3.zero, Quaternion.identity) as GameObject;
		}
		_mBoxManager = _mObj.GetComponentInChildren<messageBoxManager> ();
		if(_mBoxManager != null){
			_mBoxManager.SetTextLabel(_textArr[strCurNum], typeWriterFX_isON);
		}
		
		MessageFabsList.Add (_mObj);
		_mObj.transform.parent = _uigrid.transform;
		_mObj.transform.localScale = Vector3.one;
		_uigrid.enabled = true;
		_uigrid.Reposition();
	}
	
	/// <summary>
	/// Builds a row of two or three option buttons. Each button is wired to onOptionClick with its
	/// own key ("opt_1" to "opt_3"), and its sprite and label are recorded so theme and font
	/// changes reach the row later. The results for the row are supplied separately by
	/// createOptionResult.
	/// </summary>
	void createOptionButton(params string[] options){
		// Only counts of 2 and 3 create a row; with any other count _mObj is not replaced here.
		if (options.Length == 2) {
			_mObj = Instantiate (TwoOptionPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		} else if (options.Length == 3) {
			_mObj = Instantiate (ThreeOptionPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		}

		// The row's bottom line is recorded so theme changes recolor it with DefaultBotLine.
		OptSpriteLineArr.Add (_mObj.transform.FindChild ("bottom_line").GetComponent<UISprite>());
		//contains three buttons
		//grab all the buttons then loop
		btnArr = _mObj.GetComponentsInChildren<UIButton> ();
		
		// Buttons are told apart by GameObject name, so "opt_2" gets the second text whatever
		// order GetComponentsInChildren returns.
		for (int i = 0; i < btnArr.Length; i++) {
			_u = btnArr[i].GetComponentInChildren<UILabel> ();
			_e = new EventDelegate (this, "onOptionClick");
			if(btnArr[i].name == "opt_1"){
				
				_u.text = options [0];
				_e.parameters[0].value = "opt_1";
			}else if(btnArr[i].name == "opt_2"){
				_u.text = options [1];
				_e.parameters[0].value = "opt_2";
			}else if(btnArr[i].name == "opt_3"){
				_u.text = options [2];
				_e.parameters[0].value = "opt_3";
			}

			// The box sprite and label are recorded for every button in the row, including ones
			// whose name matched no option key.
			OptSpriteBoxArr.Add(btnArr[i].GetComponent<UISprite>());
			OptLabelArr.Add(btnArr[i].GetComponentInChildren<UILabel>());
			EventDelegate.Set(btnArr[i].onClick, _e);
		}
		
		MessageFabsList.Add (_mObj);
		_mObj.transform.parent = _uigrid.transform;
		_mObj.transform.localScale = Vector3.one;
		_uigrid.enabled = true;
		_uigrid.Reposition();
	}
	
	/// <summary>
	/// Ends a normal wait. The busy notice never advanced the turn, so cur_turn is incremented here
	/// to move past the wait turn. Example: floor 1, turn 6 calls waitPlayer(20f); when it ends,
	/// cur_turn becomes 7 and doNextAct shows turn 7.
	/// </summary>
	void finishWait(){
		if (isCharUnavailable) {
			
			// The save only records a wait beyond what it already holds, so replayed waits,
			// numbered up to loadPreWaitCount, leave the stored count alone.
			if(waitNumber > loadPreWaitCount)
			{
				//play this
				saveData.SetWaitNumber (waitNumber);
			}
			
			// Clearing the flag first makes any later duplicate call a no-op, since the whole body
			// is guarded by it.
			isCharUnavailable = false;
			StopCoroutine (CheckGameCondition ());
			//turn number has been added in creating the option -- the wait time will move up the mission number
			if(cur_turn > 1){
				// Turn 1 is left as is; every wait in doNextAct comes from a later turn, so this
				// branch is taken in practice.
				cur_turn ++;
			}
			setChaToAway (false);
			doNextAct ();
		}
	}
	
	/// <summary>
	/// Ends a wait started by the two-argument waitPlayer, which has already set cur_turn to the
	/// target turn, so no increment happens here. Example: floor 1, turn 13 with opt_1 calls
	/// waitPlayer(20f, 16); this then runs turn 16.
	/// </summary>
	void finishWaitSetTurn()
	{
		if (isCharUnavailable) {
			if(waitNumber > loadPreWaitCount)
			{
				saveData.SetWaitNumber (waitNumber);
			}
			
			Debug.Log ("finishing wait "+ waitNumber);
			isCharUnavailable = false;
			StopCoroutine (CheckGameCondition ());
			setChaToAway (false);
			doNextAct ();
		}
	}

	//the one that checks when every second is passed
	IEnumerator CheckGameCondition()
	{
		// Polls every 0.2 seconds while the character is busy and, once
		// saveData.GetMinutesPassed() returns true outside replay, schedules the matching finisher
		// one second later. Polling goes on until that finisher clears isCharUnavailable, so about
		// five calls get queued; the guard in finishWait and finishWaitSetTurn makes only the
		// first one act.
		while(isCharUnavailable){
			if(!isLoadingOption && isCharUnavailable && saveData.GetMinutesPassed())
			{
				if(doExceptionWaitTime){
					Invoke("finishWaitSetTurn", 1f);
				}else{
					Invoke ("finishWait", 1f);
				}
			}

			yield return new WaitForSeconds(0.2f);
		}
	}

	//the one that checks regularly
	IEnumerator finishWait_cor(float sec){
		// Time-based form of finishWait: after sec seconds it saves the wait count if it is new,
		// clears the busy flag, increments cur_turn past turn 1, restores the online face and runs
		// the next turn.
		yield return new WaitForSeconds (sec);
		if(waitNumber > loadPreWaitCount)
		{
			saveData.SetWaitNumber (waitNumber);
		}
		isCharUnavailable = false;
		if(cur_turn > 1){
			cur_turn ++;
		}
		setChaToAway (false);
		doNextAct ();
	}

	/// <summary>
	/// Time-based form of finishWaitSetTurn: after sec seconds it saves the wait count if it is
	/// new, clears the busy flag and runs the turn already set in cur_turn.
	/// </summary>
	IEnumerator finishWaitSetTurn_cor(float sec) {
		yield return new WaitForSeconds (sec);
		if (waitNumber > loadPreWaitCount) {
			saveData.SetWaitNumber (waitNumber);
		}
		isCharUnavailable = false;
		doNextAct ();
	}

	/// <summary>
	/// Subtracts health, updates the bars and tint, saves the new value, and starts the death
	/// sequence at 0 or below. Example: at 3, damageLife(2) leaves 1, hiding bars 1 and 2 and
	/// applying the second tint; at 1, damageLife(2) leaves -1, which the &lt;= 0 branch handles.
	/// </summary>
	void damageLife(int amount)
	{
		// Ignored during replay: health is restored from the save by loadPlayerHealth afterwards,
		// so replaying damage would count it twice.
		if (!isLoadingOption) {
			playerHealth = playerHealth - amount;
			
			Debug.Log (playerHealth);

			if(playerHealth == 2)
			{
				healthBars[2].SetActive(false); //remove bar 01
				foreach(UISprite sp in healthBColor)
				{
					sp.color = new Color32(214, 154, 54, 240);
				}
			}else if(playerHealth == 1)
			{
				healthBars[1].SetActive(false); //remove bar 02
				healthBars[2].SetActive(false);
				foreach(UISprite sp in healthBColor)
				{
					sp.color =  new Color32(232, 44,10,240);
				}
			}else if(playerHealth <= 0)
			{
				healthBars[1].SetActive(false); //remove bar 02
				healthBars[2].SetActive(false);
				healthBars [0].SetActive (false);
			}

			// Saved before killPlayer so a reload sees the final value even when the character
			// died.
			saveData.SetHealth (playerHealth);
			if (playerHealth <= 0) {
				killPlayer();
			
				Debug.Log ("Player is out life point");
			}
		}
	}
	
	/// <summary>
	/// Restores full health, saves 3, shows all three bars and gives them the current theme's
	/// HealthBar color.
	/// </summary>
	void fillUpTheHealthBar(){
		string cKey = "_Gr";
				
		ColorTheme _c = saveData.GetColorTheme ();
				
		if(_c == ColorTheme.Black)
		{
			cKey = "_Bla";
		}else if(_c == ColorTheme.White)
		{
			cKey = "_Wh";
		}else if(_c == ColorTheme.Blue)
		{
			cKey = "_Bl";
		}
		else if(_c == ColorTheme.Grey)
		{
			cKey = "_Gre";
		}
		else if(_c == ColorTheme.Pink)
		{
			cKey = "_Pi";
		}
		

		// Health is set in memory and in the save together.
		playerHealth = 3;
		saveData.SetHealth (3);
		healthBars[1].SetActive(true);
		healthBars[2].SetActive(true);
		healthBars [0].SetActive (true);
		string hbKey = "HealthBar" + cKey;
					foreach(UISprite sp in healthBColor)
					{
						sp.color = ColorInfo[hbKey];
					}
	}

	/// <summary>
	/// Rebuilds the health display from the saved value after a replay, using the same bar and tint
	/// rules as damageLife; only full health takes the theme color. A value above 3 matches no
	/// branch and leaves the bars unchanged.
	/// </summary>
	void loadPlayerHealth()
	{
		playerHealth = saveData.GetHealth ();
		Debug.Log ("playerHealth "+ playerHealth);
		string cKey = "_Gr";
				
		ColorTheme _c = saveData.GetColorTheme ();
				
		if(_c == ColorTheme.Black)
		{
			cKey = "_Bla";
		}else if(_c == ColorTheme.White)
		{
			cKey = "_Wh";
		}else if(_c == ColorTheme.Blue)
		{
			cKey = "_Bl";
		}
		else if(_c == ColorTheme.Grey)
		{
			cKey = "_Gre";
		}
		else if(_c == ColorTheme.Pink)
		{
			cKey = "_Pi";
		}

		if(playerHealth == 2)
		{
			healthBars[2].SetActive(false); //remove bar 01
			foreach(UISprite sp in healthBColor)
			{
				sp.color = new Color32(214, 154, 54, 240);
			}
		}else if(playerHealth == 1)
		{
			healthBars[1].SetActive(false); //remove bar 02
			healthBars[2].SetActive(false);
			foreach(UISprite sp in healthBColor)
			{
				sp.color =  new Color32(232, 44,10,240);
			}
		}else if(playerHealth <= 0)
		{
			healthBars[1].SetActive(false); //remove bar 02
			healthBars[2].SetActive(false);
			healthBars [0].SetActive (false);
		}else if(playerHealth == 3)
		{
			// Full health re-enables all bars in case an earlier state hid them.
			string hbkey = "HealthBar" + cKey;
			foreach(UISprite sp in healthBColor)
			{
				sp.color = ColorInfo [hbkey];
			}

			healthBars[1].SetActive(true);
			healthBars[2].SetActive(true);
			healthBars [0].SetActive (true);
		}
	}
	
	/// <summary>
	/// Skipped during replay so that re-running a checkpoint turn does not overwrite a checkpoint
	/// the player has already passed.
	/// </summary>
	void saveCurrent_CheckPoint()
	{
		if (!isLoadingOption) {
			saveData.SaveCheckPoint();
		}
	}

/// <summary>
/// Swaps the online face for the away face while a wait runs; false restores it.
/// </summary>
void setChaToAway(bool value){
		if (value) {
				FaceOnline.SetActive (false);
				FaceAway.SetActive (true);
		} else {
				FaceOnline.SetActive (true);
				FaceAway.SetActive (false);
		}
}

void OnLocalNotification(int min){
		int notiNumber = 0;
		// Random.Range with int arguments excludes the upper bound, so the index runs from 0 to
		// Length - 1.
		notiNumber = Random.Range (0, notifiMessages.Length);
		string notiMess = notifiMessages [notiNumber];
		// Schedules a native local notification with the fixed title and the chosen text; min is
		// the value computed by waitPlayer, clamped there to at least 1.
		NativeToolkit.ScheduleLocalNotification (notifiHeader, notiMess, 1, min, "sound_notification" , true, "ic_notification", "ic_notification_large");
}

/// <summary>
/// Stops the named wait coroutines; stopping by name only affects coroutines that were started with
/// the string form of StartCoroutine.
/// </summary>
void stopWaitCoroutine()
{
		StopCoroutine ("finishWaitSetTurn_cor");
		StopCoroutine ("finishWait_cor");
}

/// <summary>
/// Called once per replay, for the first wait past the saved count; nextTurnIsSet tells it which
/// finisher fits the wait being resumed.
/// </summary>
void loadWaitTimeLeft(bool nextTurnIsSet)
{
		// Ends replay and, half a second later, hands control back to the player. If the stored
		// wait has already run out, the wait finishes after two seconds. Otherwise CheckGameCondition
		// polls the saved time again, as in live play, and ends the wait once it has passed.
		Invoke ("changeOffGameValue", 0.5f);
		// Replay ends here, so option rows after this point wait for real clicks and new choices
		// are saved.
		isLoadingOption = false;

	if(saveData.GetMinutesPassed())
	{
		if(nextTurnIsSet)
		{
			Invoke("finishWaitSetTurn", 2f);
		}else
		{
			Invoke ("finishWait", 2f);
		}
		Debug.Log ("wait time is over");
	}else
	{
		Debug.Log ("you have to wait");
		doExceptionWaitTime = nextTurnIsSet;
		StartCoroutine (CheckGameCondition ());
	}
}
	
	/// <summary>
	/// Starts a timed wait for the character and ends the current turn without advancing it; a
	/// finisher later moves to cur_turn + 1. The busy notice is posted after isCharUnavailable is
	/// set, so it uses the notification prefab and its finish event is ignored.
	/// </summary>
	void waitPlayer(float minutes)
	{
		// A dead character never starts a wait, so a turn that kills and then waits leaves the
		// death sequence in control.
		if (PLAYER_IS_DEAD) {
			return;
		}

		isCharUnavailable = true;

		setChaToAway (true);
		
		doMessageComputer (new string[1]{comIsBusyMessage});

		// Waits are numbered in order of appearance; replay relies on that order to know which
		// waits were already served.
		waitNumber ++;
		if(isLoadingOption)
		{
			// Example with loadPreWaitCount 2: the first two waits met in replay finish after 0.01
			// s, and the third resumes from the stored time through loadWaitTimeLeft.
			if(waitNumber <= loadPreWaitCount)
			{
				// Invoke takes seconds, so an already-served wait ends almost at once.
				minutes = 0.01f;
				Invoke ("finishWait", minutes);
			}else if(waitNumber > loadPreWaitCount)
			{

				loadWaitTimeLeft (false);
				//play the rest of the wait is left
			}
		}else if(!isLoadingOption)
		{
		
		// Minutes are truncated to whole minutes and converted to seconds: waitPlayer(20f) stores
		// 1200 seconds, and waitPlayer(0.5f) stores 0.
		int timeMinutes = (int)minutes;
		int seconds_time = timeMinutes * 60;
		
			if(DEBUG_MODE)
			{
				timeMinutes = 1;
				seconds_time = timeMinutes * 4;
			}

		// The wait length is stored before polling starts, which lets a reloaded game resume the
		// same wait.
		saveData.SetCurrentWait_DateTime (seconds_time);
		doExceptionWaitTime = false;
		StartCoroutine (CheckGameCondition ());
		// The notification delay is at least 1 minute, even when the wait truncated to 0.
		if(timeMinutes < 1)
		{
			timeMinutes = 1;
		}
		//by time minutes, create local notification
		OnLocalNotification(timeMinutes);
		}
	}
	
	//this is used in checkpoint pressed button. turn number has not been added up
	void waitPlayer(float minutes, int nextTurn)
	{
		// Same as the one-argument waitPlayer, but sets cur_turn to nextTurn up front and marks
		// the wait so finishWaitSetTurn, which does not increment, ends it. This lets a choice
		// skip turns, such as floor 1, turn 13 jumping to turn 16.
		if (PLAYER_IS_DEAD) {
			return;
		}

		isCharUnavailable = true;
		
		setChaToAway (true);
		
		doMessageComputer (new string[1]{comIsBusyMessage});
		waitNumber ++;
		// Set before the wait, so the turn saved on the next doNextAct is the target turn.
		cur_turn = nextTurn;
		
		if(isLoadingOption)
		{
			if(waitNumber <= loadPreWaitCount)
			{
				minutes = 0.01f;
				Invoke ("finishWaitSetTurn", minutes);
			}else if(waitNumber > loadPreWaitCount)
			{
				
				loadWaitTimeLeft (true);
				//play the rest of the wait is left
			}
		}else if(!isLoadingOption)
		{
			
			int timeMinutes = (int)minutes;
			int seconds_time = timeMinutes * 60;
			
			if(DEBUG_MODE)
			{
				timeMinutes = 1;
				seconds_time = timeMinutes * 4;
			}
			
			saveData.SetCurrentWait_DateTime (seconds_time);
			// Tells CheckGameCondition to end this wait with finishWaitSetTurn.
			doExceptionWaitTime = true;
			StartCoroutine (CheckGameCondition ());
			if(timeMinutes < 1)
			{
				timeMinutes = 1;
			}
			//by time minutes, create local notification
			OnLocalNotification(timeMinutes);
		}
	}
	
	/// <summary>
	/// Stores the replies for the option row just created: results[0] becomes "opt_1" and so on, up
	/// to three; resultsValue must have at least as many entries as results. During replay the
	/// stored choice is executed at once.
	/// </summary>
	void createOptionResult(bool[] resultsValue, string[][] results)
	{
		// Both maps are emptied so that a reply from an earlier row cannot be picked by a stale
		// key.
		upcomingOptions.Clear ();
		upcomingIsPlayer.Clear ();
		//current index
		strCurNum = 0;
		
		//if the results have been creatrd - user can click on option again
		if(results.Length > 0)
		{
			// Re-enables clicking, which onOptionClick turned off at the previous choice.
			optionBTN_isClicked = false;
		}
		
		for(int i = 0; i < results.Length; i++){
			if(i == 0)
			{
				upcomingIsPlayer.Add("opt_1", resultsValue[i]);
				upcomingOptions.Add("opt_1", results[i]);
			}else if(i == 1){
				upcomingIsPlayer.Add("opt_2", resultsValue[i]);
				upcomingOptions.Add("opt_2", results[i]);
			}else if(i == 2){
				upcomingIsPlayer.Add("opt_3", resultsValue[i]);
				upcomingOptions.Add("opt_3", results[i]);
			}
		}
		
		// In replay no click happens, so executeOption plays the saved choice for this row right
		// away.
		if(isLoadingOption){
			executeOption();
		}
	}

	/// <summary>
	/// Feeds the next saved choice to onOptionClick. Example: saved {1: "opt_2", 2: "opt_1"}
	/// answers the first two rows, then key 3 is missing, so OnFinLoading ends replay and the third
	/// row stays for the player to click.
	/// </summary>
	void executeOption()
	{
		if(isLoadingOption)
		{
			string opt = string.Empty;

			// Both checks must pass; a gap in the saved keys therefore ends replay at that gap.
			if(loadOptNum < loadedOption.Count + 1 && loadedOption.ContainsKey(loadOptNum))
			{
				opt =loadedOption[loadOptNum];
				loadOptNum ++;
				onOptionClick(opt);

			}else
			{
					OnFinLoading ();
			}
		}
	}
	
	/// <summary>
	/// Leaves replay display mode: typing comes back, the loading overlay disappears and the saved
	/// health is shown on the bars.
	/// </summary>
	void changeOffGameValue()
	{
		Debug.Log ("offGameMode "+offGameMode);
		offGameMode = false;
		
		typeWriterFX_isON = true;
		OverlayLoading.SetActive(false);
		Debug.Log ("Loading Health Bar");
		loadPlayerHealth ();
		//load page is set up - game ready to be played		
	}

	/// <summary>
	/// Replay ends at once, but the display switches back only after one second; during that gap
	/// the typing handler advances nothing.
	/// </summary>
	void OnFinLoading(){
		isLoadingOption = false;
		
		Invoke ("changeOffGameValue", 1f);
	}
	
	/// <summary>
	/// Shows a reply that needs no click. An option key ("opt_1" to "opt_3") selects results[0] to
	/// results[2]; any other value uses results[0] under the "normal" key. Example: floor 1, turn 4
	/// after opt_2 shows results[1] as player lines, because resultsValue[1] is true.
	/// </summary>
	void createMessagesWithNoResult(string lastOpt, bool[] resultsValue, string[][] results)
	{
		// When an option key is passed it must equal curOptionOnClick, because doingNormalMessage
		// stays false and the typing handler reads later lines through curOptionOnClick.
		bool optisPlayer = false;
		//lastOpt - the string index value of what character is being used
		strArrLength = 0;

		strCurNum = 0;
		
		//re-create upcomingOption
		upcomingOptions.Clear ();
		
		if(lastOpt == "opt_1")
		{
			upcomingOptions.Add("opt_1", results[0]);
			strArrLength = results[0].Length;
			optisPlayer = resultsValue[0];
			
		}else if(lastOpt == "opt_2")
		{
			upcomingOptions.Add("opt_2", results[1]);
			strArrLength = results[1].Length;
			optisPlayer = resultsValue[1];
		}else if(lastOpt == "opt_3")
		{
			upcomingOptions.Add("opt_3", results[2]);
			strArrLength = results[2].Length;
			optisPlayer = resultsValue[2];
		}else
		{
			// The typing handler reads later lines of this reply from the "normal" entry.
			doingNormalMessage = true;
			upcomingOptions.Add(regularMessage,results[0]);
			lastOpt = regularMessage;
			strArrLength = results[0].Length;
			optisPlayer = resultsValue[0];
		}
		// curOptionIsPlayer fixes the prefab type for every line of this reply, not just the
		// first.
		if(optisPlayer){
			curOptionIsPlayer = true;
			
			doPlayerMessageFab_FX( upcomingOptions[lastOpt]);
		}else{
			curOptionIsPlayer = false;
			doMessageComputer(upcomingOptions[lastOpt]);
		}
	}
	
	/// <summary>
	/// Handles a click on an option button, or a saved choice during replay: locks and dims the
	/// row, records the choice and starts typing the matching reply.
	/// </summary>
	void onOptionClick(string name)
	{
		// Only the first click per row counts; createOptionResult resets the flag for the next
		// row.
		if (!optionBTN_isClicked) {
			// Every button in the latest row loses its collider so it can no longer be clicked;
			// the unchosen ones drop to 0.2 alpha, which ChangeColorTheme keeps when recoloring.
			for (int i = 0; i < btnArr.Length; i++) {
				Collider c = btnArr[i].gameObject.GetComponent<Collider>();
				c.enabled = false;
				//also mark the others as alpha val 0.2
				if(btnArr[i].gameObject.name != name)
				{
					
					UISprite sp = btnArr[i].transform.GetComponent<UISprite>();
					sp.alpha = 0.2f;
				}
			}
			
			// The name must be a key that createOptionResult registered for this row.
			if(upcomingOptions.ContainsKey(name))
			{
				//optionClick for instantlized
				createBlankBox(false);
				optionBTN_isClicked = true;
				curOptionOnClick = name;
				// Saved choices are written only in live play; during replay they already exist in
				// the save.
				if(!isLoadingOption)
				{
					saveData.SaveChoosenOpt(optNumSave, name);
				}
				// The sequence number advances in both modes so numbering continues after a
				// replay.
				optNumSave ++;
				strArrLength = upcomingOptions[name].Length;
				strCurNum = 0;

				// upcomingIsPlayer decides the prefab for this reply; curOptionIsPlayer carries
				// that to the remaining lines.
				if(upcomingIsPlayer[name])
				{
					curOptionIsPlayer = true;

					
					doPlayerMessageFab_FX(upcomingOptions[name]);
				}else
				{
					curOptionIsPlayer = false;

					doMessageComputer (upcomingOptions[name]);
				}
			}else
			{
			}
		}
	}

	/// <summary>
	/// Opening sequence for a new game: status labels, radar and two search messages, about 14.2
	/// seconds in all (2 + 3.7 + 0.5 + 1 + 4 + 2 + 1). isGameStarted stays false throughout, so the
	/// two messages do not advance anything; at the end the game is marked started and doNextAct
	/// shows floor 1, turn 1.
	/// </summary>
	IEnumerator createStartPoint()
	{
		FloorLabel.SetActive (false);
		PlayerHealth.SetActive (false);
		Signal.SetActive (true);
		NoiseFace.SetActive (true);
		
		//type connecting to the main server
		yield return new WaitForSeconds(2f);
		// The status label text changes in steps timed by the waits around it.
		SignalLabel.text = "Connecting";
		yield return new WaitForSeconds(3.7f);
		SignalLabel.text = "Searching";
		yield return new WaitForSeconds(0.5f);
		RadarImage.SetActive (true);
		
		yield return new WaitForSeconds(1f);
		createMessagesWithNoResult (regularMessage, new bool[1] {false}, new string[1][]{ new string[1] {"Searching surrounding network zone…"}});
		yield return new WaitForSeconds(4f);
		RadarImage.SetActive (false);
		
		//type find 
		createMessagesWithNoResult (regularMessage, new bool[1] {false}, new string[1][]{ new string[1] {"Found signal, please wait..."}});
		yield return new WaitForSeconds(2f);
		NoiseFace.SetActive (false);
		SignalLabel.text = "Signal Found";
		yield return new WaitForSeconds(1f);

		// Persisted first, so closing the app after this point makes the next launch take the
		// replay path.
		saveData.SetGameStarted (true);
		isGameStarted = true;

		doNextAct ();
		
	}
	

	
	//Button Options for restart a checkpoint
	
	IEnumerator lastCheckPointOpt()
	{
		// Restores full health in the save, loads the checkpoint into the save, then reloads the
		// scene so Start replays from the restored data. Yielding null between steps lets a frame
		// pass before the reload.
		saveData.SetHealth (3);
		saveData.LoadCheckPoint ();
		yield return null;
		// Reloading the current scene index rebuilds this component and all scene objects from
		// scratch.
		Application.LoadLevel (Application.loadedLevel);
		yield return null;
	}
	
	/// <summary>
	/// The flag stays set until the reload, so repeated presses start only one reload.
	/// </summary>
	void onPress_LastCheck(){
		if (!isPressedCheckPoint) {
			isPressedCheckPoint = true;
			
			Debug.Log ("last check point");
			StartCoroutine (lastCheckPointOpt ());
		}
	}

	/// <summary>
	/// Each call posts the next death-sequence item and moves the step on; the typing handler calls
	/// it again when that item has finished typing.
	/// </summary>
	void createPlayerDiesOption ()
	{
		switch(creationAfterDeathNum){
		// Step 0 switches the top area to the no-signal state and posts the death notice as a
		// player-flagged line, which becomes a note item because PLAYER_IS_DEAD is already set.
		case 0:
			FaceOnline.SetActive(false);
			NoiseFace.SetActive (true);
			FloorLabel.SetActive (false);
			PlayerHealth.SetActive (false);
			Signal.SetActive (true);
			SignalLabel.text = "No Signal";
			createMessagesWithNoResult (regularMessage, new bool[1]{true}, new string[1][]{new string[1]{"Andrea has died."}});
			creationAfterDeathNum++;
			break;
		// Step 1 explains what returning to the checkpoint restores.
		case 1:
			createMessagesWithNoResult (regularMessage, new bool[1]{true}, new string[1][]{new string[1]{"By returning to the last checkpoint, Andrea will regain full health and there will be no wait times up to the current point."}});
			creationAfterDeathNum++;
			break;
		// Step 2 adds a single button wired to onPress_LastCheck; a button raises no typing event,
		// so the sequence stops here.
		case 2:
			_mObj = Instantiate (OneOptionPrefab, Vector3.zero, Quaternion.identity) as GameObject;
			UIButton btn = _mObj.GetComponentInChildren<UIButton>();
			UILabel l = _mObj.GetComponentInChildren<UILabel>();
			l.text = "Return to the Last Checkpoint";
			_e = new EventDelegate(this, "onPress_LastCheck");
			EventDelegate.Set(btn.onClick, _e);
			MessageFabsList.Add (_mObj);
			_mObj.transform.parent = _uigrid.transform;
			_mObj.transform.localScale = Vector3.one;
			_uigrid.enabled = true;
			_uigrid.Reposition();
			creationAfterDeathNum++;
			break;
		}
	}
	
	/// <summary>
	/// Marks death and starts the sequence at step 0. PLAYER_IS_DEAD is set first so the sequence's
	/// lines use the note prefab and any later waitPlayer call returns at once.
	/// </summary>
	void killPlayer()
	{
		Debug.Log ("Player Is Dead");
		PLAYER_IS_DEAD = true;
		creationAfterDeathNum = 0;
		
		createPlayerDiesOption ();

		// A death reached during replay ends the replay, so the death screen becomes interactive.
		if (isLoadingOption) {
			OnFinLoading ();
		}
	}

	void createBlankBox(bool value){
	}

	/// <summary>
	/// Bound to the final Continue button by finalButtonCreation.
	/// </summary>
	void showFinalSplashScreen()
	{
		OverlayLoading.gameObject.SetActive (true);
		EndSplashObj.SetActive (true);
	}

	/// <summary>
	/// Invoked 2.2 s after the store page opens from the settings; hides the rating prompt and
	/// records the rating in the save.
	/// </summary>
	void removeForce5_Stars()
	{
		RateNowObj.SetActive (false);
		saveData.SetIsRated ();
	}

	//gets called from another script when the continue button is pressed
	public void HideFinalSplashScreen()
	{
		OverlayLoading.gameObject.SetActive (false);
		EndSplashObj.SetActive (false);
	}
	
	#region  STORY PROGRESS 
	/// <summary>
	/// Story state machine. Each turn ends in one of these ways: a plain message, whose finish
	/// advances the turn; an option row with results, advanced after the chosen reply finishes; a
	/// wait, advanced by its finisher; a jump that sets cur_turn and calls doNextAct again; or a
	/// death. A turn that does none of these leaves the story stalled.
	/// </summary>
	void doNextAct()
	{
		
		// Before the game has started, the opening sequence runs instead of a turn.
		if (!isGameStarted) {
			
			StartCoroutine(createStartPoint());
		} else
		{
			// The reply cursor and the normal-message flag are reset before each turn, so every
			// turn's first line is read at index 0.
			strCurNum = 0;
			strArrLength = 0;
			doingNormalMessage = false;
			
			// During replay the saved floor and turn stay as they were, so an interrupted replay
			// restarts from the same save.
			if(!offGameMode)
			{
				saveData.SetGameFloor(cur_floorNum);
				saveData.SetGameProgress(cur_turn);				
			}
		
			// Floor 1: first contact, the roof, the burning doorway, smoke, lava and the stairs,
			// ending with a move to floor 2.
			if(cur_floorNum == 1){
				if(cur_turn == 1){
					Analytics_Galnorix.SendEvent("Floor Change", "Level 1", "Started");
					cur_text = "Identify yourself.";
					doMessageComputer(new string[1]{cur_text});
				}else if(cur_turn == 2)
				{
					// Both results are the same, so either choice leads to the same turn 3.
					createOptionButton(new string[2]{"I need help.", "Who is this?"});
					createOptionResult(new bool[2]{false,false}, new string[2][]
					                   {
						new string[1] {"Who are you? Please identify yourself."},
						new string[1] {"Who are you? Please identify yourself."}
					});
					
				}else if(cur_turn == 3){
					
					// From here on each finished message scrolls the view to the bottom.
					pushDownScrollBar = true;
					createOptionButton(new string[2]{"Identify.", "Please tell me who you are first."});					
					createOptionResult
						(new bool[2]{true,false}, new string[2][]
						 {
						new string[4]
					{"My friend is the owner of Alpha Robotics Corp.", 
						"He invited me to visit their headquarters in the Brarevel Galaxy.","I was asleep in my room when something went terribly wrong.",	"Now, I’m trapped on the lowest floor of the building. Please help me."},
						new string[1]{"My name is Andrea. I’m a cyborg inhabitant of the Brarevel Galaxy. Identify yourself."}
					});
				}else if(cur_turn == 4){ 
					// Branches on the turn-3 choice through curOptionOnClick: opt_1 shows
					// results[0] as a computer line, opt_2 shows results[1] as player lines.
					createMessagesWithNoResult(curOptionOnClick,new bool[2]{false,true}, new string[2][]
						{
						new string[1] {"My name is Andrea. I’m a cyborg inhabitant of the Brarevel Galaxy."},
						new string[3] {"My friend is the owner of Alpha Robotics Corp. He invited me to visit their headquarters in the Brarevel Galaxy.", "I was asleep in my room when something went terribly wrong.",	"Now, I’m trapped on the lowest floor of the building. Please help me."}
						});
				}else if(cur_turn == 5) {
					doMessageComputer(new string[1]{"Alright, I’m on my way. Just don’t cry; it’s kind of embarrassing."});
				}else if(cur_turn == 6){
					// Each ad event is raised before the wait or death that follows it.
					BrarevelEvents.OnShowVideoAd_Func ();
					waitPlayer(20f);				
				}else if(cur_turn == 7){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[2]{"Hey, you still alive? I’m on the roof of the building.","From now on, my health bar and location status will appear at the top of your screen."}});
				}else if(cur_turn == 8){
					// Floor index 0 names the roof; from this turn the floor label and health bars
					// replace the signal display.
					BrarevelEvents.OnFloorChange_Func(0); //0 is roof as name
					
					//the floorNameLabel should be activated if cur_turn >1
					//defualt value is off
					
					FloorLabel.SetActive(true);
					PlayerHealth.SetActive(true);
					Signal.SetActive(false);
					createOptionButton(new string[2]{"Thank you so much for coming.", "What took you so long?"});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Don’t get all worked up. I’m not your babysitter. Now, the roof’s entry door is locked.","It requires a password. What do you think I should do?"},
						new string[2] {"Don’t get all worked up. I’m not your babysitter. Now, the roof’s entry door is locked.","It requires a password. What do you think I should do?"},
					});
					
					// The rating prompt is shown only when forcing is on and no rating is saved,
					// and hidden once one is.
					if(ForceToRate && !saveData.GetIsRated()){
						RateNowObj.SetActive(true);
					}else if(saveData.GetIsRated())
					{
						RateNowObj.SetActive(false);
					}
				}else if(cur_turn == 9){
					
					// Checkpoint stored before the choice, so returning after a death at turn 10
					// replays from here.
					saveCurrent_CheckPoint();
					
					createOptionButton(new string[3]{"Figure out the password.", "Break the door.", "Climb down the building."});
					createOptionResult(new bool[3]{false,false,false}, new string[3][]{
						new string[3] {"That’s very imaginative. Alright, I’ve got to access the password panel with my processor.","The password consists of four numbers. I managed to obtain the first 3 numbers: 4, 8 & 16.","What do you think is the fourth one?"},
						new string[1] {"I’ll give it a try. Ahhh…I think I hurt my shoulder a bit. No worries…I’m inside."},
						new string[2] {"Yeah, easy for you to say. Fine, I’ll see if there is a way down. Whoa…it’s really windy up here.","I almost…Ahhhh!"}
							
					});
					
					
				}else if(cur_turn == 10){
					// opt_1 offers the answer row; opt_2 jumps straight to turn 11; opt_3 kills
					// the character.
					if(curOptionOnClick  == "opt_1"){
						createOptionButton(new string[3]{"2", "24", "32"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"Nice try, genius. It’s gotta be 32. Alright, I’m inside."},
							new string[1] {"Nice try, genius. It’s gotta be 32. Alright, I’m inside."},
							new string[1] {"Yeah, that’s it. I’m going in."},
						});
					}else if(curOptionOnClick  == "opt_2"){
						// A jump reruns doNextAct, which saves the new turn before running it.
						cur_turn = 11;
						doNextAct();
					}else if(curOptionOnClick == "opt_3")
					{
						BrarevelEvents.OnShowVideoAd_Func ();
						killPlayer();
					}
					
				}else if(cur_turn == 11){
					// Floor index 1 is sent as the story enters the building.
					BrarevelEvents.OnFloorChange_Func(1);
					doMessageComputer(new string[1]{"It’s kind of dark in here. I can see a doorway but it’s on fire. Should I go through it?"});
				}else if(cur_turn == 12){


					// The unlock screen appears only in the free-to-play build and only until the
					// full game is recorded as unlocked.
					if(IsFreeToPlay && !saveData.GetFullGame()){
						UnlockScrObj.SetActive(true);
					}else{
						UnlockScrObj.SetActive (false);
					}

					createOptionButton(new string[2]{"Yes, go through it quickly.", "No, try to find a way to put it out."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[1] {"I’m gonna go for it. Whew…I made it through."},
						new string[2] {"Always the hard way…okay…I’ll see if I can find an extinguisher.","There is a safety cabinet. Okay, I’ve got an extinguisher but it looks dinged up. Should I use it?"},
					});
				}else if(cur_turn == 13){
					// opt_1 waits and then goes to turn 16, skipping turns 14 and 15; opt_2 offers
					// the extinguisher row.
					if(curOptionOnClick == "opt_1"){
						waitPlayer(20f, 16);
					}else if(curOptionOnClick == "opt_2"){
						createOptionButton(new string[2]{"Yes", "No, just go through the door."});
						createOptionResult(new bool[2]{false,false}, new string[2][]{
							new string[3] {"Here we go. It’s working but shaking uncontrollably…","The fire is almost put out. Wait…I think the extinguisher is going to blow…Noooo!","My face…I’m hurt a little…What should I do?"},
							new string[1] {"I’m gonna go for it. Whew…I made it through."},
						});
					}
				}else if(cur_turn == 14){
					// curOptionOnClick now holds the answer from the extinguisher row: opt_1 costs
					// one health and offers another row, opt_2 waits and goes to 16.
					if(curOptionOnClick == "opt_1")
					{
						damageLife(1);
						createOptionButton(new string[2]{"Try another extinguisher.", "Just go through the door."});
						createOptionResult(new bool[2]{false,false}, new string[2][]{
							new string[2] {"I’ll get another one but I think they’re all damaged.","Alright, got one…this one seems to be working fine…Ahhh!"},
							new string[1] {"I’m gonna go for it. Whew…I made it through."},
						});						
				}else if(curOptionOnClick == "opt_2"){
					waitPlayer(20f,16);
				}
				}else if(cur_turn == 15){
					// Reached only from the turn-14 opt_1 row: opt_1 is an instant death, opt_2
					// waits and moves to 16 by increment.
					if(curOptionOnClick == "opt_1"){
						BrarevelEvents.OnShowVideoAd_Func ();
						//instant death
						killPlayer();
					}else if(curOptionOnClick == "opt_2"){
						BrarevelEvents.OnShowVideoAd_Func ();
						waitPlayer(20f);
					}
				}else if(cur_turn == 16){
					// Turns 16 to 18: a story message, the goggles or mask choice, then a
					// 20-minute wait whichever is picked.
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"Hey…there are a bunch of dead bodies lying around…I assume it’s the staff.","(Coughs)…A lot of…smoke in here…I can’t see much and it’s hard to breath…","Should I try to find some goggles or…a gas mask?","I have to find one or the other…I don’t have much time…"}});
				}else if(cur_turn == 17){
					createOptionButton(new string[2]{"Find goggles.", "Find a gas mask."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[3] {"I’m gonna search the bodies…wow… really disgusting disfigurements…OK…","I found a pair. Unfortunately, it comes with the guy’s eyeballs…doesn’t matter…","I’ll just wipe it on his clothes…he won’t mind. What?! I swear he moved…gotta get out of here…"},
						new string[3] {"I’ll see what I can do…there is a gas mask nearby but…","it’s on a severed head. I have to use it. I can breathe a little easier now.","What happened here? I really don’t want to find out."},
					});
				}else if(cur_turn == 18){
					if(curOptionOnClick == "opt_1"){
						BrarevelEvents.OnShowVideoAd_Func ();
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						BrarevelEvents.OnShowVideoAd_Func ();
						waitPlayer(20f);
					}
				}else if(cur_turn == 19){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[2]{"I’m in another area now. Whoa…there’s lava flowing in here. The heat is intense.","I have to somehow get past the lava to reach the next area. What do you think?"}});
				}else if(cur_turn == 20){
					createOptionButton(new string[3]{"Jump over it.", "Cool it down.", "Just walk through it."});
					createOptionResult(new bool[3]{false,false,false}, new string[3][]{
						new string[2] {"Why not? Hey…I made it. My composite skeletal tissue seems to have taken some damage from the heat.","I’m gonna have to repair it and rest for a while."},
						new string[1] {"I’ll have to search the other rooms…"},
						new string[3] {"It’s a good thing that I’m tough as nails. I don’t think you would be able to do this…I’m through.","My composite skeletal tissue seems to have taken some damage from the heat.","I’m gonna have to repair it and rest for a while."},
					});
				}else if(cur_turn == 21){
					// The ad event is raised for every choice here; opt_1 and opt_3 also cost one
					// health before the wait.
					BrarevelEvents.OnShowVideoAd_Func ();
					if(curOptionOnClick == "opt_1"){
						damageLife(1);
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(15f);
					}else if(curOptionOnClick == "opt_3"){
						damageLife(1);
						waitPlayer(20f);
					}
					
				}else if(cur_turn == 22){
					// opt_1 and opt_3 jump to 23; opt_2 first shows its own lines, and their
					// finish reaches 23 by increment.
					if(curOptionOnClick == "opt_1"){
						cur_turn = 23;
						doNextAct();
					}else if(curOptionOnClick == "opt_2"){
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"Okay, I’ve got something…it’s a device with a sprayer attachment…","I’m going to try it on the lava. It works!","The lava is solidifying…piece of cake…I’m through."}});
					}else if(curOptionOnClick == "opt_3"){
						cur_turn = 23;
						doNextAct();
					}
				}else if(cur_turn == 23){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[2]{"There seems to be an elevator and a stairway…the elevator is not operational…on the other hand there are way too many stairs...","Which one should I attempt?"}});
				}else if(cur_turn == 24){
					createOptionButton(new string[2]{"Work on the elevator.", "Take the stairs."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[1] {"To turn on the elevator...I’ll have to work on the electrical system...might take a while."},
						new string[1] {"Fine…you’re lucky that I’m in great shape…but a thousand stairs or so is going take a while."},
					});
				}else if(cur_turn == 25){
					// Elevator or stairs: 60 or 90 minutes of waiting.
					BrarevelEvents.OnShowVideoAd_Func ();
					if(curOptionOnClick == "opt_1"){
						waitPlayer(60f);
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(90f);
					}
				}else if(cur_turn == 26){
					// Floor 1 ends: checkpoint, floor index 2, then floor and turn are reset and
					// the first turn of floor 2 runs at once.
					BrarevelEvents.OnShowVideoAd_Func ();
					Analytics_Galnorix.SendEvent("Floor Change", "Level 1", "Finished");
					saveCurrent_CheckPoint();
					BrarevelEvents.OnFloorChange_Func(2);
					// Floor and turn must both change before the recursive call, since doNextAct
					// saves them first.
					cur_floorNum = 2;
					cur_turn = 1;
					doNextAct();
				}
				//end of floor 01
			}
			//floor 02
			else if(cur_floorNum == 2){
				// Floor 2: the rat, the zombies, the doctor and the way down.
				if(cur_turn == 1){
					Analytics_Galnorix.SendEvent("Floor Change", "Level 2", "Started");
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[5]{"It smells terrible on this second level down.","I sense movement nearby…there’s a doorway but something is blocking it.","It’s a rat…it’s a giant rat! I believe it’s mutated somehow…I’ve never seen such a disgusting rat…","It’s not going to let me pass.","There’s also another doorway. What should I do?"}});
				}else if(cur_turn == 2){
					createOptionButton(new string[2]{"Fight off the rat.", "Go through the other door."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Alright, I have to kill the nasty thing…Ouch! It bit me!","It’s very aggressive…I still can’t pass…should I attack it again?"},
						new string[4] {"Yeah, I don’t want to take on Mr. Ugly. I hope there’s another way.","This other room is kind of dark. There seems to be no other way out of it. I’ll have to face the rat.","Let me search the room to see if I can find a weapon of some kind…there is some type of tranquilizer gun here…","I’ll use it on the rat…it worked! He’s out cold…and I’m out of that place."},
					});					
				}else if(cur_turn == 3){
					// opt_1 costs one health and offers a second row; opt_2 jumps to 4 with
					// curOptionOnClick still "opt_2", which turn 4 reads as the wait.
					if(curOptionOnClick == "opt_1"){
						damageLife(1);
						createOptionButton(new string[2]{"Yes.", "No, use the other door."});
						createOptionResult(new bool[2]{false,false}, new string[2][]{
							new string[1] {"Ahhh! It bit me again…I’m feeling dizzy…I think I’m…"},
							new string[6] {"Yeah, I don’t want to take on Mr. Ugly.","I hope there’s another way. This other room is kind of dark.", "There seems to be no other way out of it. I’ll have to face the rat.", "Let me search the room to see if I can find a weapon of some kind…there is some type of tranquilizer gun here…", "I’ll use it on the rat…it worked!", "He’s out cold…and I’m out of that place."},
						});						
					}else if(curOptionOnClick == "opt_2"){
						cur_turn =4;
						doNextAct();
					}
				}else if(cur_turn == 4){
					//this cur turn is for both option 1 and 2
					BrarevelEvents.OnShowVideoAd_Func();
					// Reached both ways, so curOptionOnClick is either the first row's opt_2 or
					// the second row's answer; opt_1 here means attacking the rat again and dying.
					if(curOptionOnClick == "opt_1"){
						killPlayer();
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(20f);
					}
				}else if(cur_turn == 5){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"Lots of dead bodies around…wait…I see some people walking around ahead…","Only…they seem to be lumbering…like zombies…I think they’ve been infected like the rat.","They might be just as aggressive. I don’t have enough tranquilizers for all of them.","Maybe I can pretend to be dead until they go away. What do you think?"}});
				}else if(cur_turn == 6){
					createOptionButton(new string[2]{"Yeah, play dead.", "Fight them off."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[1]{"I’m out cold."},
						new string[2] {"Normally I would love to but this seems really risky…alright…","I’ll try to sneak up on them…oh no…alright…I took them out but I think I’m badly injured."}
					});					
				}else if(cur_turn == 7){
					BrarevelEvents.OnShowVideoAd_Func();
					if(curOptionOnClick == "opt_1"){
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						// Fighting costs two health and a longer wait; at one health this kills,
						// and waitPlayer then returns early.
						damageLife(2);
						waitPlayer(30f);
					}
				}else if(cur_turn == 8){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[6]{"I’m going to check some of the rooms here for a medical kit.","Hey…there seems to be someone in this room…someone hiding…","Who’s there? No worries…it’s one of the surviving staff…","He says he’s a doctor…he’s got a broken leg.","I think I hear some of the zombies coming this way.","Should I help the doctor? I’m going to have to carry him."}});
				}else if(cur_turn == 9){
					saveCurrent_CheckPoint();
					createOptionButton(new string[2]{"Yes, help him.", "Leave him for the zombies."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[1] {"Alright Doc, lead the way…"},
						new string[2] {"Sorry Doc, I’m going to have to skip snack time…","I’m making a run for it…ohhh…the doctor’s screams are horrible."},
					});						
				}else if(cur_turn == 10){
					// Helping the doctor waits 15 minutes and continues at 11; leaving him jumps
					// to 13.
					if(curOptionOnClick == "opt_1"){
						BrarevelEvents.OnShowVideoAd_Func();
						waitPlayer(15f);
					}else if(curOptionOnClick == "opt_2"){
						//go to cur 13
						cur_turn = 13;
						// At turn 13 curOptionOnClick is still the turn-9 choice, because turns 11
						// and 12 involve no click.
						doNextAct();
					}
				}else if(cur_turn == 11){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"The Doc is leading me to a secret vent to safely get to the third level down…","I’m at the vent…","I’m going to hide the Doc in this room and come back for him later…","Stay safe Doc…thanks…I’m entering the vent now."}});
				}else if(cur_turn == 12){
					BrarevelEvents.OnShowVideoAd_Func();
					waitPlayer(60f);
				}else if(cur_turn == 13){
					// opt_1 (helped the doctor, arriving here after the 60-minute wait at 12)
					// jumps to 15; opt_2 shows the hole message, then waits 90 minutes at 14
					// before 15.
					if(curOptionOnClick == "opt_1"){
						cur_turn = 15;
						doNextAct();
					}else if(curOptionOnClick == "opt_2"){
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[2]{"I’m in another sector. There’s a massive hole in the floor…","It looks very unsafe…but it’s my only way down to the third level…I’m going for it."}});
					}
				}else if(cur_turn == 14){
					BrarevelEvents.OnShowVideoAd_Func();
					waitPlayer(90f);
				}else if(cur_turn == 15){
					// Floor 2 ends the same way floor 1 did, moving to floor 3, turn 1.
					Analytics_Galnorix.SendEvent("Floor Change", "Level 2", "Finished");
					saveCurrent_CheckPoint();
					BrarevelEvents.OnFloorChange_Func(3);
					cur_floorNum = 3;
					cur_turn = 1;
					doNextAct();
				}
				
			}
			//floor 03
			else if(cur_floorNum == 3){
				// Floor 3: the androids, the lasers, the flood and the drill.
				if(cur_turn == 1){
					Analytics_Galnorix.SendEvent("Floor Change", "Level 3", "Started");
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"I sense some androids behind these walls…their programming seems to be corrupted…","All prime objectives have been changed to terminate all non-androids…","I think I might be able to hack into their system.","Then again, I can just hide out or charge them head on. What do you think?"}});
				}else if(cur_turn == 2){
					createOptionButton(new string[3]{"Hack in.", "Just hide.", "Yes, fight them."});
					createOptionResult(new bool[3]{false,false,false}, new string[3][]{
						new string[1] {"Yeah…I’ll work on it…it’s gonna be a while."},
						new string[1] {"Powering down…"},
						new string[1] {"Here goes nothing…that was just as horrible as I thought it would be…I’m hurt badly."}
					});						
				}else if(cur_turn == 3){
					// Each choice waits; opt_3 also costs two health first.
					BrarevelEvents.OnShowVideoAd_Func();
					if(curOptionOnClick == "opt_1"){
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(30f);
					}else if(curOptionOnClick == "opt_3"){
						damageLife(2);
						waitPlayer(40f);
					}
				}else if(cur_turn == 4){
					// Only hacking (opt_1) goes on to the puzzle at 5; hiding and fighting jump to
					// 7.
					if(curOptionOnClick == "opt_1"){
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[2]{"To hack in…I need to solve this series: 11, 16, 23, 32…","What do you think is the next number in the series?"}});
					}else if(curOptionOnClick == "opt_2"){
						cur_turn = 7;
						doNextAct();
					}else if(curOptionOnClick == "opt_3"){
						cur_turn = 7;
						doNextAct();
					}					
				}else if(cur_turn == 5){
					// The answer row is offered only after opt_1; turn 6 then reads the answer
					// from this row.
					if(curOptionOnClick == "opt_1"){
						createOptionButton(new string[3]{"23", "43", "34"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"No…that’s not it…I’ll figure it out on my own…thanks."},
							new string[1] {"Yeah…nice…I now have access."},
							new string[1] {"No…that’s not it…I’ll figure it out on my own…thanks."}
						});						
						
					}
				}else if(cur_turn == 6){
					//wait time
					BrarevelEvents.OnShowVideoAd_Func();
					// One answer skips the wait and goes straight to 7; the other two wait 10
					// minutes.
					if(curOptionOnClick == "opt_1"){
						waitPlayer(10f);
					}else if(curOptionOnClick == "opt_2"){
						cur_turn = 7;
						doNextAct();
					}else if(curOptionOnClick == "opt_3"){
						waitPlayer(10f);
					}
				}else if(cur_turn == 7){
					// Checkpoint stored before the laser choice.
					saveCurrent_CheckPoint();
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"There are lasers…invisible lasers up head…I sense their approximate locations but can’t be sure.","I wonder if I could use some particles like smoke to highlight their paths. These lasers could be harmless…","They might just set off an alarm…or they might be decapitating lasers. What do you think?"}});
				}else if(cur_turn == 8){
					createOptionButton(new string[2]{"Find a source of smoke.", "Just go through by instinct."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[3] {"Hey…I think there might be a pack of cigarettes on one of the dead bodies…","Got one…and a lighter…I’m good to go…it’s working…","I’m glad there are no smoke detectors in this area."},
						new string[1] {"I’ll do it…but it’s going to be risky…it’s…Ahhh!"}
					});								
				}else if(cur_turn == 9){
					BrarevelEvents.OnShowVideoAd_Func();
					// Finding smoke waits 20 minutes; going by instinct kills the character.
					if(curOptionOnClick == "opt_1"){
						//wait time after
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						//die
						killPlayer();
					}
				}else if(cur_turn == 10){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"Wow! There’s a massive flood of water in this area. It’s created a giant pool.","There are also loose electrical wires in the water. I might be able to swim across but those wires…","I see a power shutoff switch on the other side but it’s being guarded by one of those androids…","I’ll have to hack the droid and have it shut off the power for me. What do you think?"}});
				}else if(cur_turn == 11){
					createOptionButton(new string[2]{"Take a swim.", "Hack the droid."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Sure…why not…I’m diving in…I’m…I’m…experiencing…glitches…","I’ll have to repair my electrical system once I make it to the other side. This could take a while."},
						new string[2] {"Alright, I’m in…looks like some kind of puzzle…you wanna help me out?","It’s another series problem: 3, 9, 12, 21…any idea about the next number?"},
					});								
					
				}else if(cur_turn == 12){
					// Swimming waits and then jumps to 15 through the two-argument waitPlayer;
					// hacking offers the answer row.
					if(curOptionOnClick == "opt_1"){
						waitPlayer(30f, 15);
					}
					else if(curOptionOnClick == "opt_2"){
						createOptionButton(new string[3]{"33", "12", "9"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"Yes! That’s it! I’ll have the droid shut off the power and then I’ll swim across."},
							new string[1] {"Wrong! You’re no help! I’ll do it myself."},
							new string[1]{"Wrong! You’re no help! I’ll do it myself."}
						});
					}
				}else if(cur_turn == 13){
					BrarevelEvents.OnShowVideoAd_Func();
					// Every answer waits, with one answer shorter than the other two, and then
					// turn 14 jumps to 15.
					if(curOptionOnClick == "opt_1"){
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(25f);
					}else if(curOptionOnClick == "opt_3"){
						waitPlayer(25f);
					}
				}else if(cur_turn == 14){
					// Turn 14 only forwards to 15, so both branches of turn 12 meet there.
					cur_turn = 15;
					doNextAct();
				}else if(cur_turn == 15){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"Hey…the stairway to the fourth level down has collapsed and there is no elevator.","There is what appears to be…some type of drilling machine. I guess I could use it to drill down…but it looks like it needs fuel.","There is a fuel tank nearby but its pump looks damaged. I wonder if it runs on the same fuel used by the droids.","Maybe I can use the fuel from one of the ones nearby…after I hack it of course. Any tips?"}});
				}else if(cur_turn == 16){
					createOptionButton(new string[2]{"Use the fuel tank.", "Get fuel from a droid."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[1] {"Let me just start up this pump here…okay…it’s running…oh...no!"},
						new string[2] {"Alright, I sense one is close by…just a few moments…","I’ve got it…the drill is powering up…I’ll be down to the fourth level soon enough."}
					});					
				}
				else if(cur_turn == 17){
					// Using the tank kills the character; fuel from a droid waits 60 minutes and
					// continues at 18.
					BrarevelEvents.OnShowVideoAd_Func();
					if(curOptionOnClick == "opt_1"){
						killPlayer();
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(60f);
					}
				}else if(cur_turn == 18){
					// Floor 3 ends, moving to floor 4.
					Analytics_Galnorix.SendEvent("Floor Change", "Level 3", "Finished");
					saveCurrent_CheckPoint();
					BrarevelEvents.OnFloorChange_Func(4);
					cur_floorNum = 4;
					cur_turn = 1;
					doNextAct();
				}
			}
			//floor 04
			else if(cur_floorNum == 4){
				// Floor 4: the radioactive pipe, the reactor, the greenhouse and the engineer.
				if(cur_turn == 1){
					Analytics_Galnorix.SendEvent("Floor Change", "Level 4", "Started");
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"I’m crawling through a large pipe…I sense toxic residue on the interior…it might even be radioactive…","It’s very dark too. I think I need a flashlight and one of those protective suits.","Which one should I find first?"}});
				}
				else if(cur_turn == 2){
					createOptionButton(new string[2]{"Flashlight.", "Protective suit."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Yeah…maybe then I could see…I’m on it…I’m feeling very dizzy though…","I might have to rest a while…too much radiation…"},
						new string[2] {"Yeah…I’ll exit the pipe through one of the vents…","Maybe find a safety cabinet…this could take a while."}
					});							
				}else if(cur_turn == 3){
					BrarevelEvents.OnShowVideoAd_Func();
					// The flashlight costs two health and a wait; the suit only waits.
					if(curOptionOnClick == "opt_1"){
						damageLife(2);
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2"){
						waitPlayer(20f);
					}
				}else if(cur_turn == 4){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[5]{"I’m at a nuclear reactor…this must generate the power for the entire building…","It’s malfunctioning…the reactor is overflowing.","The reactor pump has stopped working.","Maybe I can restart it and then, it’ll be safe to pass by the reactor.","There is also a vent nearby that lets me pass above the reactor. What should I do?"}});
				}else if(cur_turn == 5){
					createOptionButton(new string[2]{"Restart the pump.", "Use the vent."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Sure…just have to log in to the system…I don’t know the password…","So I’ll have to hack in…it’s a series: 9383, 3938, 8393…what comes next?"},
						new string[2] {"Alright…I’m at the vent opening…crawling inside…oh no!","There is radioactive waste flowing through these pipes…"}
					});								
				}else if(cur_turn == 6){
					// Restarting the pump offers the answer row; the vent kills the character.
					if(curOptionOnClick == "opt_1"){
						createOptionButton(new string[3]{"9383", "8393", "3839"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"Not even close…fine…I’ll solve it."},
							new string[1] {"Not even close…fine…I’ll solve it."},
							new string[1] {"Right! I’ll restart the pump very soon."}
						});								
						
					}else if(curOptionOnClick == "opt_2"){
						killPlayer();
					}
				}else if(cur_turn == 7){
					BrarevelEvents.OnShowVideoAd_Func();
					// Because opt_2 at turn 6 kills, curOptionOnClick here comes from the answer
					// row; every answer waits.
					if(curOptionOnClick == "opt_1"){
						waitPlayer(30f);
					}else if(curOptionOnClick == "opt_2"){
						//no damage but wait time
						waitPlayer(30f);
						
					}else if(curOptionOnClick == "opt_3"){
						waitPlayer(20f);
					}
				}else if(cur_turn == 8){
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[10]{"I’m in some type of greenhouse. The plants have mutated…","Apparently the radioactive waste has flowed in here…the plants are monstrous…","They could be very dangerous…even carnivorous.","There’s an army of mutated rats in a nearby lab…they must’ve been held here for testing.","Maybe I could feed the rats to the plants by drawing them out towards the greenhouse.","Then, I could pass through. Hey…there is a woman here…she seems to be unconscious.","Her ID tag states that she is a senior nuclear engineer. She could be in danger here.","Maybe I could use her somehow. She has to be carried out of here.","So, I’ll have to forget about the rats and find an alternate path.","Perhaps the ceiling of the greenhouse?  What do you think?"}});
				}else if(cur_turn == 9){
					// Checkpoint stored before the engineer choice, which decides the ending.
					saveCurrent_CheckPoint();
					createOptionButton(new string[3]{"Just use the rats.", "Save her.", "Feed her to the plants."});
					createOptionResult(new bool[3]{false,false,false}, new string[3][]{
						new string[2] {"I’m on it. I’m going to let them chase me towards the plants…","They’re out! Ow! I tripped…No! They’re swarming me! Ahh!"},
						new string[2] {"Well that’s not gonna be easy…I’ll have to climb to the ceiling with her on my back…", "Then I’ll have to swing my way across the greenhouse."},
						new string[6] {"That’s cold…but okay…let me just drag her to the right spot…","Then I’ll have to throw her in their midst…doing it now…they’re going for it…","I see a clear path…oh…I think she’s gaining consciousness…","Her screams are unbearable…gotta get outta here quick!","There is no clear path to the lower level…I’ll have to go through the plumbing system…","This is gonna be messy."}
					});							
					
				}else if(cur_turn == 10){
					//check save choice
					
					if(curOptionOnClick == "opt_1"){
						// Using the rats kills the character; saving the engineer records the fact
						// in the save and waits 20 minutes; the third option waits 90 minutes.
						killPlayer();
					}else if(curOptionOnClick == "opt_2"){
						// Stored in memory and in the save; turn 17 of floor 5 reads the saved
						// value.
						EngIsSaved = true;
						saveData.SetEngineerIsAlive(true);

						waitPlayer(20f);
						//save engineer
						
					}else if(curOptionOnClick == "opt_3"){
						waitPlayer(90f);
						//normal
						//no damage
					}
					// The analytics event carries the engineer flag as text, "True" or "False",
					// for every branch that reaches this line.
					Analytics_Galnorix.SendEvent("Engineer Is Saved", "Life", "" + EngIsSaved);
				}else if(cur_turn == 11){
					BrarevelEvents.OnShowVideoAd_Func();
					// After the 20-minute wait, opt_2 shows the engineer's lines and waits 60
					// minutes at 12; after the 90-minute wait, opt_3 jumps to 13.
					if(curOptionOnClick == "opt_1"){
						//kill
						killPlayer();
					}else if(curOptionOnClick == "opt_2"){
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"The engineer is waking up…I’ll ask her how to get to your level…","She says that she’ll shut down the reactor so that I can get to the lower level via the nuclear pipe system…","She’ll stay here…I’ll be there soon enough."}});
					}else if(curOptionOnClick == "opt_3"){
						cur_turn = 13;
						doNextAct();
					}
				}else if(cur_turn == 12){
					// Reached after opt_2's lines; the wait moves on to 13.
					waitPlayer(60f);
				}else if(cur_turn == 13){
					// Floor 4 ends, moving to floor 5.
					Analytics_Galnorix.SendEvent("Floor Change", "Level 4", "Finished");
					saveCurrent_CheckPoint();
					BrarevelEvents.OnFloorChange_Func(5);
					cur_floorNum = 5;
					cur_turn = 1;
					doNextAct();
				}
			}
			//floor 05
			else if(cur_floorNum == 5){
				// Floor 5: the iced gate, the frozen lab, the frozen pool and the ending.
				if(cur_turn == 1){
					Analytics_Galnorix.SendEvent("Floor Change", "Level 5", "Started");
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"It’s freezing on your level. There is ice everywhere. Something has gone wrong with the heating system.","I’m getting close to a large gate…it’s also covered with ice. There’s an android guarding it. It walks back and forth in front of the gate.","Perhaps I can target its fuel tank with a projectile to blow it up. Should I blow up the droid in front of the gate or away from it?"}});
				}else if(cur_turn == 2){
					createOptionButton(new string[2]{"In front of the gate", "Away from the gate"});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[2] {"Alright…I’m going to use a wrench that’s lying nearby…here it goes!","Whoa! The droid blew the gate wide open…I’m going through now."},
						new string[4] {"Alright…I’m going to use a wrench that’s lying nearby…here it goes!","The droid broke into pieces…but I still need to open that gate.","I know…I’ll program one of the droid’s arms to pry the gate open…","I have to solve this series: 2, 5, 11, 23…what’s the next number?"}
					});							
				}
				else if(cur_turn == 3){
					// Blowing the droid up at the gate jumps to 6 for a wait; away from it offers
					// the answer row.
					if(curOptionOnClick == "opt_1"){
						cur_turn = 6;
						doNextAct();
					}
					else if(curOptionOnClick == "opt_2"){
						createOptionButton(new string[3]{"47", "23", "40"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"That’s…correct! I’ll pry open the door momentarily."},
							new string[1] {"That’s…incorrect! I’ll have to work on it myself."},
							new string[1] {"That’s…incorrect! I’ll have to work on it myself."}
						});							
					}
				}else if(cur_turn == 4)
				{
					// Every answer waits, then turn 5 jumps past 6 to 7.
					BrarevelEvents.OnShowVideoAd_Func();
					if(curOptionOnClick == "opt_1")
					{
						waitPlayer(20f);
					}else if(curOptionOnClick == "opt_2")
					{
						waitPlayer(30f);
					}else if(curOptionOnClick == "opt_3")
					{
						waitPlayer(30f);
					}
				}else if(cur_turn == 5)
				{
					// Turn 6 belongs only to the opt_1 path of turn 3, so the answer path skips
					// it.
					cur_turn = 7;
					doNextAct();
				}else if(cur_turn == 6)
				{
					// Reached only from turn 3 opt_1; the wait ends at 7 by increment.
					waitPlayer(20f);
				}else if(cur_turn == 7)
				{
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[7]{"I’ve arrived at a lab of some kind…","There are three frozen animals in the middle of the lab.","I think…yeah…there’s a gorilla, a lion and a mountain goat.","There is a heating apparatus but it looks like it only has enough energy to unfreeze one of them.","There is no clear way out of this lab.","Maybe if I unfreeze one of them then they’ll show me a way out.","Now, which one should I unfreeze?"}});
				}else if(cur_turn == 8)
				{
					// Checkpoint stored before choosing which animal to unfreeze.
					saveCurrent_CheckPoint();
					
					createOptionButton(new string[3]{"Gorilla", "Lion", "Mountain goat"});
					createOptionResult(new bool[3]{false,false,false}, new string[3][]{
						new string[3] {"Okay….the apparatus is starting up…unfreezing very quickly…the gorilla is out…","He’s going up the wall of the lab…he smashed open a hole in one of the upper level walls.","I think that’s my way out."},
						new string[3] {"Okay….the apparatus is starting up…unfreezing very quickly…","The lion is out…oh…oh no…he’s coming after me! I’ve got to run for it.","He’s very speedy…Ahh!"},
						new string[3] {"Okay….the apparatus is starting up…unfreezing very quickly…the mountain goat is out…he’s going towards an area marked “Poisonous Plants”…","He’s devouring all of them…must not have ate in a long time…wait…I see a door beyond the plants…","He’s cleared a path to it…that’s my way out."}
					});
				}
				else if(cur_turn == 9)
				{
					//add waitTime
					if(curOptionOnClick == "opt_1")
					{
						// Gorilla and goat wait; the lion kills the character.
						waitPlayer(30f);
					}else if(curOptionOnClick == "opt_2")
					{
						killPlayer();
					}else if(curOptionOnClick == "opt_3")
					{
						waitPlayer(20f);
					}
				}else if(cur_turn == 10)
				{
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"I’m at a large frozen pool of water.","I see some water valves that might help in melting the ice.","Maybe I can just walk over the ice but I don’t know if it’s thick enough to support my weight.","What do you think?"}});
				}else if(cur_turn == 11)
				{
					createOptionButton(new string[2]{"Walk over it.", "Try the valves."});
					createOptionResult(new bool[2]{false,false}, new string[2][]{
						new string[3] {"I’ll try it…I’m on the ice now…so far so good…I’m about half-way across…oh…it’s cracking!","I’m gonna run! Ahh…I fell in…it’s freezing! I’ll have to swim quickly…alright…I’m out.","I’ll have to rest a bit and dry off."},
						new string[3] {"Yeah, why not? The posted guide for the valves is partially torn.","Only five valves must be operated in a particular order to unfreeze the water.","The partial guide shows this order: 1, 3, 5, 11…what’s the number of the last valve?"}
					});
				}
				else if(cur_turn == 12)
				{
					BrarevelEvents.OnShowVideoAd_Func();
					// Walking over the ice sets the turn to 15 and costs two health before running
					// it; at two health or less this starts death, and turn 15's waitPlayer then
					// returns at once.
					if(curOptionOnClick == "opt_1")
					{
						// The turn is set before damageLife, so the jump still happens whatever
						// damageLife does.
						cur_turn = 15;
						damageLife(2);
						doNextAct();
					}
					else if(curOptionOnClick == "opt_2")
					{
						createOptionButton(new string[3]{"21", "20", "22"});
						createOptionResult(new bool[3]{false,false,false}, new string[3][]{
							new string[1] {"Nice! The water is beginning to unfreeze as we speak. I'll be able to swim through it."},
							new string[1] {"Nope! Don’t worry…I’ll work on it myself."},
							new string[1] {"Nope! Don’t worry…I’ll work on it myself."}
						});
					}
				}else if(cur_turn == 13)
				{
					// Every answer waits, then turn 14 jumps over 15 to 16.
					if(curOptionOnClick == "opt_1")
					{
						waitPlayer(20f);
					}
					else if(curOptionOnClick == "opt_2")
					{
						waitPlayer(30f);
					}else if(curOptionOnClick == "opt_3")
					{
						waitPlayer(30f);
					}
				}else if(cur_turn == 14)
				{
					// Turn 15 is the wait for the opt_1 path of turn 12 only, so the answer path
					// skips it.
					cur_turn = 16;
					doNextAct();
				}else if(cur_turn == 15)
				{
					waitPlayer(20f);
				}
				else if(cur_turn == 16)
				{
					createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"My sensors are closing in on your wireless signal. I think I’m at your location.","Your entire surroundings have collapsed. I’ve spotted an escape rocket capsule nearby.","I’ll see if I can make it work."}});
				}
				else if(cur_turn == 17)
				{
					// The ending depends on the saved engineer flag, read from the save rather
					// than trusted from memory.
					EngIsSaved = saveData.GetEngineerIsAlive();
					if(EngIsSaved)
					{
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"The nuclear engineer that I saved has redirected all the power from this capsule to another one so that she could escape…","Damn it! I’ll try boosting it with my own internal power system…","I think I will still be functional. Alright…the process is starting."}});
					}else if(!EngIsSaved)
					{
						// Without the engineer, turns 17 and 18 are skipped and the ending at 19
						// runs.
						cur_turn = 19; //last one
						doNextAct();
					}

				}
				else if(cur_turn == 18)
				{
					//depedening if the character is saved
					BrarevelEvents.OnShowVideoAd_Func();
					// With the engineer, her message at 17 is followed here by a 30-minute wait.
					if(EngIsSaved)
					{
						waitPlayer(30f);
					}else if(!EngIsSaved)
					{
						cur_turn = 19;
						doNextAct();
					}
					
				}
				else if(cur_turn == 19)
				{
					//depedening if the character is saved
					if(EngIsSaved)
					{
						// Each ending's lines finish into turn 20.
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[3]{"I’m failing…I don’t think I’m gonna make it…I’ll program the capsule to dig to your location and get you out.","You’re gonna have to take it from there. I’m almost out of power. This will be my last message to you.","Now, don’t start crying…you’re gonna make it out…take care…"}});
						
					}else if(!EngIsSaved)
					{
						createMessagesWithNoResult(regularMessage, new bool[1]{false}, new string[1][]{new string[4]{"Alright…the capsule is up and ready to go.","I’ll program it to dig to your location and then we’ll blast the hell outta here!","Brace yourself…the escape capsule will be there soon…we’re gonna make it…congrats! Although…","I did all the heavy lifting while you just sat there."}});
					}
					
				}
				else if(cur_turn == 20)
				{
					// The last turn adds the Continue button and advances nothing further.
					Analytics_Galnorix.SendEvent("Floor Change", "Level 5", "Finished");
					finalButtonCreation();
				}
			}
		}

	}

	/// <summary>
	/// Adds the final single-option row, whose button opens the end splash through
	/// showFinalSplashScreen, and lays it out in the grid.
	/// </summary>
	void finalButtonCreation()
	{
		_mObj = Instantiate (OneOptionPrefab, Vector3.zero, Quaternion.identity) as GameObject;
		UIButton btn = _mObj.GetComponentInChildren<UIButton>();
		UILabel l = _mObj.GetComponentInChildren<UILabel>();
		l.text = "Continue";
		_e = new EventDelegate(this, "showFinalSplashScreen");
		EventDelegate.Set(btn.onClick, _e);
		MessageFabsList.Add (_mObj);
		_mObj.transform.parent = _uigrid.transform;
		_mObj.transform.localScale = Vector3.one;
		_uigrid.enabled = true;
		_uigrid.Reposition();
	}
	#endregion

	/// <summary>
	/// Runs when the overlay fade finishes. Hiding overlayObj only when the overlay was closed lets
	/// the fade-in end with the overlay still active.
	/// </summary>
	void onOverlayTwComplete()
	{
		if (!overlayIsShowing) {
			overlayObj.SetActive (false);	
		}
	}

	#region Setting Button

	/// <summary>
	/// Clears the whole save, then reloads the scene so Start sees a new game; the yields let a
	/// frame pass before the reload.
	/// </summary>
	IEnumerator ResetAllData()
	{
		saveData.Reset ();
		yield return null;
		Application.LoadLevel (Application.loadedLevel);
		yield return null;
	}

	/// <summary>
	/// Public entry for the same reset as resetAll, sharing its guard so only one reload starts.
	/// </summary>
	public void resetAllSplash(){
		if (!isPressedReset) {
			isPressedReset = true;
			StartCoroutine (ResetAllData ());
		}
	}

	/// <summary>
	/// Reset from the settings menu; manageSetting calls it only while the credits overlay is
	/// closed.
	/// </summary>
	void resetAll()
	{
		if (!isPressedReset) {
			isPressedReset = true;
			StartCoroutine (ResetAllData ());
		}
	}

	/// <summary>
	/// Dispatches setting-button clicks by the button name passed from setUpSettingButtons; a name
	/// with no branch does nothing.
	/// </summary>
	void manageSetting(string _name)
	{

		if (_name == "up_btn" || _name == "Setting") {

			// Both the "up_btn" and "Setting" buttons toggle the settings panel tween.
			SettingTween.Toggle ();
		} else if (_name == "audio_btn") {
			// The label shows the action the next press will take, so it reads "Music On" while
			// music is stopped.
			if(Music.isPlaying)
			{
				Music.Stop();
				AudioLabel.text = "Music On";
			}else
			{
				Music.Play ();
				AudioLabel.text = "Music Off";
			}
		} else if (_name == "credit_btn") {
			// Credits: the overlay object is activated before the fade starts so the fade is
			// visible; a second press while it shows is ignored.
			if(!overlayIsShowing)
			{
				overlayIsShowing = true;
				overlayObj.SetActive(true);
				OverlayAlpha.Toggle();
			}
		} else if (_name == "reset_btn") {
			if(!overlayIsShowing)
			{
				resetAll();
			}
		} else if (_name == "rate_btn") {
			// Opens the store page chosen by Store. Only the first branch schedules
			// removeForce5_Stars, 2.2 s later, to hide the rating prompt and save the rating.
			if(Store == StoreType.Google)
			{
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
				Invoke ("removeForce5_Stars", 2.2f);
			}else if(Store == StoreType.Amazon){
				Application.OpenURL ("http://www.amazon.com/dp/B000EXAMPLE");
			}else if(Store == StoreType.Nook){
				Application.OpenURL ("http://store.example/nook");
			}else if(Store == StoreType.SlideMe){
				Application.OpenURL ("https://slideme.org");
			}
		} else if (_name == "overlay_btn") {
			// Fades the overlay out; onOverlayTwComplete deactivates it when the fade ends,
			// because overlayIsShowing is already false.
			if(overlayIsShowing)
			{
				overlayIsShowing = false;
				OverlayAlpha.Toggle();
			}
		}else if(_name == "Button_backRate"){
			// Closes the rating prompt together with the loading overlay behind it.
			OverlayLoading.gameObject.SetActive(false);
			RateNowObj.SetActive(false);
		}
	}

	#endregion
}
