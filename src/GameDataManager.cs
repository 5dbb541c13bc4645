/*
 * Persists game state in Unity PlayerPrefs: purchase and rating flags, progress, floor, health, a
 * wait timer, settings and numbered player choices. Booleans and the color theme are stored as
 * strings and parsed back, so stored text that is not a valid bool or theme name makes the getter
 * throw. Choices live under keys order_1, order_2 and so on, with a checkpoint copy under ch_p1,
 * ch_p2; every scan over them starts at 1 and stops at the first missing key, so numbering must be
 * contiguous. SaveCheckPoint copies current choices into the checkpoint keys, LoadCheckPoint
 * copies them back, and Reset blanks both sets with empty strings instead of deleting keys.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GameDataManager {

	// saved vars
	private int game_pro = 1;
	/// <summary>
	/// Cached floor; stays 0 until a floor has been read from storage.
	/// </summary>
	private int game_floor;
	private int health= 3;
	private bool game_started;
    private int minutesPassed;
	/// <summary>
	/// Prefix of the current choice keys; choice 3 is stored under order_3.
	/// </summary>
	private string keyExt = "order_";
	/// <summary>
	/// Prefix of the checkpoint copy; there is no separator before the number, so choice 3 becomes
	/// ch_p3.
	/// </summary>
	private string keyExt_check = "ch_p";
	/// <summary>
	/// In-memory mirror of the saved choices keyed by choice number, rebuilt by LoadChoosenOpt and
	/// LoadCheckPoint.
	/// </summary>
	private Dictionary<int, string> ChoosenOptDict;
	/// <summary>
	/// After SaveCheckPoint this is the same instance as ChoosenOptDict, because LoadChoosenOpt
	/// returns that field.
	/// </summary>
	private Dictionary<int, string> LastCheckPointDict;
	private int optNum;
	private bool is_engineer;
	private int wait_c;
	private bool fullGame;
	private bool isRated;

	/// <summary>
	/// Initializes a new instance of the <see cref="GameDataManager"/> class.
	/// </summary>
	public GameDataManager()
	{
		ChoosenOptDict = new Dictionary<int, string>();
	}

	// GET/SET FULL GAME
	public bool GetFullGame(){
		// Reset to false first so a missing key reports false instead of an earlier cached value.
		fullGame = false;
		if (PlayerPrefs.HasKey("full_game")) 
		{ fullGame = bool.Parse(PlayerPrefs.GetString("full_game")); }
		return fullGame;
	}
	/// <summary>
	/// Only ever writes true; no method of this class writes false to full_game.
	/// </summary>
	public void SetFullGame(){

		fullGame = true;
		PlayerPrefs.SetString("full_game", fullGame.ToString());
	}

	public bool GetIsRated(){
		isRated = false;
		if (PlayerPrefs.HasKey("is_rated")) 
		{ isRated = bool.Parse(PlayerPrefs.GetString("is_rated")); }
		return isRated;
	}
	public void SetIsRated(){
		
		isRated = true;
		PlayerPrefs.SetString("is_rated", isRated.ToString());
	}


	public void SetGameProgress(int curTurn)
	{
		PlayerPrefs.SetInt("game_pro", curTurn);
	}
	public int GetGameProgress()
	{
		// When the key is missing, the cached field is returned, which starts at 1.
		if (PlayerPrefs.HasKey("game_pro")) { game_pro = PlayerPrefs.GetInt("game_pro"); }
		return game_pro;
	}
	
	// GET/SET FLOOR
	public void SetGameFloor (int floor)
	{
		PlayerPrefs.SetInt("game_floor", floor);
	}
	public int GetGameFloor ()
	{
		// When the key is missing, the cached field is returned, which starts at 0.
		if (PlayerPrefs.HasKey("game_floor")) { game_floor = PlayerPrefs.GetInt("game_floor"); }
		return game_floor;
	}
	
	// GET/SET GAME STARTED
	public void SetGameStarted(bool value)
	{
		game_started = value;
		PlayerPrefs.SetString("game_started", game_started.ToString());
	}
	public bool GetGameStarted()
	{
		game_started = false;
		if (PlayerPrefs.HasKey("game_started")) { game_started = bool.Parse(PlayerPrefs.GetString("game_started")); }
		return game_started;
	}

    #region OFFLINE TIME
	/// <summary>
	/// Saves the wait length and the local time of this call split into six int keys, which
	/// GetLast_DateTime reassembles.
	/// </summary>
	public void SetCurrentWait_DateTime(int secondToWait){
		
		PlayerPrefs.SetInt("wait_sec", secondToWait);
		
		DateTime dt = DateTime.Now;
		PlayerPrefs.SetInt("last_year", dt.Year);
		PlayerPrefs.SetInt("last_month", dt.Month);
		PlayerPrefs.SetInt("last_day", dt.Day);
		PlayerPrefs.SetInt("last_hour", dt.Hour);
		PlayerPrefs.SetInt("last_minute", dt.Minute);
		PlayerPrefs.SetInt("last_second", dt.Second);
	}

	public DateTime GetLast_DateTime(){
		// Fallback start time used when no wait was ever recorded, which makes the elapsed time
		// very large.
		DateTime dt = new DateTime(2015, 04 , 14);

		// Only last_second is checked; the other five keys are expected to have been written
		// alongside it by SetCurrentWait_DateTime.
		if (PlayerPrefs.HasKey("last_second")) {
			
			int last_year = PlayerPrefs.GetInt("last_year");
			int last_month = PlayerPrefs.GetInt("last_month");
			int last_day = PlayerPrefs.GetInt("last_day");
			int last_hour = PlayerPrefs.GetInt("last_hour");
			int last_minute = PlayerPrefs.GetInt("last_minute");
			int last_second = PlayerPrefs.GetInt("last_second");
							
			dt = new DateTime(last_year, last_month, last_day, last_hour, last_minute, last_second);
		}
		
		return dt;
	}

	public TimeSpan GetWaitTime(){

		// Zero wait when wait_sec was never saved.
		TimeSpan wait_time = new TimeSpan(0,0,0);
		if (PlayerPrefs.HasKey("wait_sec")) {
			int wait_sec = PlayerPrefs.GetInt("wait_sec");
			wait_time = new TimeSpan(0, 0, wait_sec);
		}
		return wait_time;
	}

	/// <summary>
	/// Remaining wait in whole seconds, found as stored wait minus time elapsed since the recorded
	/// moment: a wait of 600 s with 250 s elapsed gives 350, and 700 s elapsed gives -100, so the
	/// result goes negative once the wait is over.
	/// </summary>
	public int GetSecondLeft(){
	
		int secondLeft = 1;
		
		DateTime dt = GetLast_DateTime();
		DateTime dt_now = DateTime.Now;
		TimeSpan waitTime = GetWaitTime();

		TimeSpan timepassed = dt_now.Subtract(dt);
		Debug.Log("_time_passed" + timepassed);
		
		int day = (waitTime - timepassed).Days;
		int hr = (waitTime - timepassed).Hours;
		int min = (waitTime - timepassed).Minutes;
		int sec = (waitTime - timepassed).Seconds;

		// Rebuilds total seconds from the span's components, dropping the milliseconds; the
		// components share the span's sign, so negative spans add up correctly.
		secondLeft = sec + min * 60 + hr * 60 * 60 + day * 24 * 60 * 60;
		Debug.Log("timeToWait" + (waitTime - timepassed));
		Debug.Log("timeToWait to Sec" + secondLeft);
		return secondLeft;
	}

	/// <summary>
	/// Returns whether strictly more than the stored wait has elapsed; a wait of 600 s with exactly
	/// 600 s elapsed still gives false.
	/// </summary>
	public bool GetMinutesPassed(){

		DateTime dt = GetLast_DateTime();
		DateTime dt_now = DateTime.Now;
		TimeSpan waitTime = GetWaitTime();

		TimeSpan timepassed = dt_now.Subtract(dt);

		if (timepassed > waitTime)
			return true;
		else
			return false;

	}
	#endregion


	// SAVE/LOAD HOLDER
	public void SaveChoosenOpt(int optNum, string optStr)
	{

		Debug.Log("save " + optNum + " " + optStr);

		// Updates the in-memory entry and writes the text under the prefixed key; numbers should
		// start at 1 with no gaps, since loading stops at the first missing key.
		string _key = keyExt + optNum.ToString();

		if (ChoosenOptDict.ContainsKey(optNum))
			ChoosenOptDict[optNum] = optStr;
		else
			ChoosenOptDict.Add (optNum, optStr);

		PlayerPrefs.SetString (_key, optStr);
	}

    /// <summary>
    /// Rebuilds the dictionary from order_1 upward, stopping at the first missing key or after 999;
    /// it returns the field itself, so every caller shares one dictionary.
    /// </summary>
    public Dictionary<int,string> LoadChoosenOpt()
    {
		string _key = string.Empty;
        
		if (ChoosenOptDict == null)
			ChoosenOptDict = new Dictionary<int, string>();

		// clear from previews load
		ChoosenOptDict.Clear();

		for (int i = 1; i < 1000; i++) {

			_key = keyExt + i.ToString();
			
			string value = string.Empty;

			if (PlayerPrefs.HasKey(_key)) {
				value = PlayerPrefs.GetString(_key);

				// Empty strings mark choices blanked by Reset or LoadCheckPoint; they are left out
				// but do not end the scan, because the key still exists.
				if (value.Length > 0)
					ChoosenOptDict.Add(i, value);

			}
			else
				break;
		}

		return ChoosenOptDict;
    }
	public void SetHealth(int num){
		// Negative values are ignored, leaving the stored health unchanged.
		if (num >= 0)
			PlayerPrefs.SetInt ("health", num);
	}
	public int GetHealth(){
		// Health defaults to 3 when never saved.
		health = 3;
		if (PlayerPrefs.HasKey("health")) 
			health = PlayerPrefs.GetInt("health");
        
		return health;	
	}

	/// <summary>
	/// Gets whether the engineer is alive.
	/// </summary>
	public bool GetEngineerIsAlive(){
		is_engineer = false;
		if (PlayerPrefs.HasKey("is_engineer")) {
			is_engineer = bool.Parse(PlayerPrefs.GetString("is_engineer"));
		}
        
		return is_engineer;
	}
	public void SetEngineerIsAlive(bool _v){
		
		is_engineer = _v;
		PlayerPrefs.SetString("is_engineer", is_engineer.ToString());
	}

	/// <summary>
	/// Saves the check point.
	/// may be use only in the start of each floor / title screen start game
	/// </summary>
	public void SaveCheckPoint()
	{
		// This new dictionary is replaced straight away by LoadChoosenOpt's result, so the
		// checkpoint copies the choices currently saved.
		LastCheckPointDict = new Dictionary<int, string>();

		// clear from previews load
		LastCheckPointDict.Clear();

		// load all from current vars
		LastCheckPointDict = LoadChoosenOpt();

		// Writes each non-empty current choice to its checkpoint key; checkpoint keys not written
		// here keep their earlier values.
		foreach (KeyValuePair<int, string> item in LastCheckPointDict)
		{
			string _key_ch = keyExt_check + item.Key.ToString();
			PlayerPrefs.SetString (_key_ch, item.Value);
			
		}
	}

	/// <summary>
	/// Loads the check point.
	/// Clear current active Choosen Opt, 
	/// save from file - active Choosen Opt
	/// </summary>
	public Dictionary<int,string>  LoadCheckPoint()
	{
		// Starts a fresh dictionary, so references returned earlier by LoadChoosenOpt no longer
		// receive updates.
		ChoosenOptDict = new Dictionary<int, string>();
		ChoosenOptDict.Clear();

		string _key = string.Empty;

		// clear curr optionHolder
		for (int i = 1; i < 1000; i++) {
			 
			// First blanks every current choice key up to the first gap, then restores from the
			// checkpoint below.
			_key = keyExt + i.ToString();
			if (PlayerPrefs.HasKey(_key)) {
			PlayerPrefs.SetString (_key, string.Empty);
			}
			else	
				break;
		} 
		
		// load from checkpoint optionHolder
		string _keyCheck = string.Empty;
		
		for (int i = 1; i < 1000;i++) {
			
			_keyCheck = keyExt_check + i.ToString();
			if (PlayerPrefs.HasKey(_keyCheck)) {
				
				// Parses the number back out of the key, which gives i again.
				short j = short.Parse(_keyCheck.Replace(keyExt_check , string.Empty));
				string value = PlayerPrefs.GetString(_keyCheck);
				Debug.Log ("value " + value);
				// Unlike LoadChoosenOpt, empty checkpoint values are still added here, but the
				// check below keeps them from being written back, so that choice key stays blank.
				ChoosenOptDict.Add(j, value );	
				
				// save in New optionHolder
				string _keyOpt = keyExt + j.ToString();
				
				if (value.Length > 0){
					Debug.Log (_keyOpt);
					PlayerPrefs.SetString(_keyOpt, value);
				}
				
			}
			else
				break;
		}

		return ChoosenOptDict;
	}

	/// <summary>
	/// Sets the wait number.
	/// </summary>
	/// <param name="waitCount">Wait count.</param>
	public void SetWaitNumber(int waitCount){
		
		wait_c = waitCount;
		PlayerPrefs.SetInt("wait_c", wait_c);
	}

	/// <summary>
	/// Gets the wait number.
	/// </summary>
	/// <returns>The wait number.</returns>
	public int GetWaitNumber(){
		
		// When the key was never set, the cached count is returned, which starts at 0.
		if (PlayerPrefs.HasKey ("wait_c")) {
			wait_c = PlayerPrefs.GetInt("wait_c");
		}
		return wait_c;
	}
	
	/// <summary>
	/// Restores new-game values (floor 1, health 3, engineer not alive, not started, wait count 0)
	/// and blanks both sets of choice keys; purchase, rating, progress, timer and settings keys are
	/// left as they are.
	/// </summary>
	public void Reset(){

		SetGameFloor(1);

		SetHealth(3);
		SetEngineerIsAlive(false);
		SetGameStarted(false);
		SetWaitNumber(0);

		// clear checkpoint
		string _ch = string.Empty;

		// Keys are blanked but still exist, so later scans continue past them instead of stopping.
		for (int i = 1; i < 1000; i++) {
				
			_ch = keyExt_check + i.ToString();
			if (PlayerPrefs.HasKey(_ch)) {
				// just clear - so will be taken as empty
				PlayerPrefs.SetString (_ch, string.Empty);
			}
			else	
				break;
		}


		// clear optionholder

		string _key = string.Empty;

		// clear curr optionHolder
		for (int i = 1; i < 1000; i++) {
			
			_key = keyExt + i.ToString();
			if (PlayerPrefs.HasKey(_key)) {
					// just clear - so will be taken as empty
					PlayerPrefs.SetString (_key, string.Empty);
				}
				else	
					break;
		} 

	}

	#region HAD BACK END



	// MUSIC ON OFF
	public void SetMusic(bool on)
	{
		PlayerPrefs.SetString("game_music", on.ToString());
	}
	
	public bool GetMusic()
	{
		// Music defaults to on.
		bool value = true;
		if (PlayerPrefs.HasKey("game_music"))
			value = bool.Parse(PlayerPrefs.GetString("game_music")); 

		return value;
	}

	#region COLOR THEME

    public void SetColorTheme(ColorTheme _color)
    {
        // Stored by enum name so GetColorTheme can parse it back.
        PlayerPrefs.SetString("color_theme", _color.ToString());
    }

    public ColorTheme GetColorTheme()
    {
        // Green is the default when no theme was saved; Enum.Parse throws on a name that is not a
        // member.
        ColorTheme value = ColorTheme.Green;
        if (PlayerPrefs.HasKey("color_theme"))
            value = (ColorTheme)Enum.Parse(typeof(ColorTheme), PlayerPrefs.GetString("color_theme")); 

        return value;
    }


	// FONT SIZE

	public void SetFontBig (bool value)
	{
		PlayerPrefs.SetString("is_font_big", value.ToString());
	}
	
	public bool GetFontBig (){

		// The font defaults to normal size.
		bool value = false;
		if (PlayerPrefs.HasKey("is_font_big"))
			value = bool.Parse(PlayerPrefs.GetString("is_font_big")); 
		
		return value;
	}

    #endregion

	#endregion
}
