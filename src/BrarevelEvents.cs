using UnityEngine;

/// <summary>
/// Static event hub. Each _Func method raises its event only when a handler is subscribed, so
/// calling one with no listeners does nothing.
/// </summary>
public class BrarevelEvents {

	public delegate void brarevelSimple();
	public static event brarevelSimple OnShowVideoAd;

	/// <summary>
	/// One-argument event signature shared by the typed events below.
	/// </summary>
	public delegate void BrarevelGame<T>(T _item);
	public static event BrarevelGame<bool> OnMessageTypeFXFin;
	public static event BrarevelGame<int> OnFloorChange;
	public static event BrarevelGame<ColorTheme> OnChangeColorTheme;
	public static event BrarevelGame<bool> OnFontSizeSetToBig;
	public static event BrarevelGame<bool> OnUlockFullGame;


	/// <summary>
	///	 be used in messageBoxManager - when messageBox Finish Printing press
	/// </summary>
	/// <param name="_v">If set to <c>true</c> _v.</param>
	public static void OnMessageTypeFXFin_Func (bool _v)
	{
		// Raising an event that has no subscribers would throw NullReferenceException.
		if (OnMessageTypeFXFin != null)
			OnMessageTypeFXFin (_v);
	}

	/// <summary>
	///	 raised when the font size is set to big or back to normal
	/// </summary>
	/// <param name="_v">If set to <c>true</c> the font is big.</param>
	public static void OnFontSizeSetToBig_Func (bool _v)
	{
		if (OnFontSizeSetToBig != null)
			OnFontSizeSetToBig (_v);
	}

	public static void OnFloorChange_Func(int _floor){
		if (OnFloorChange != null)
			OnFloorChange (_floor);
	}

	public static void OnChangeColorTheme_Func(ColorTheme _color){
		if (OnChangeColorTheme != null)
			OnChangeColorTheme (_color);
	}
		
	public static void OnUlockFullGame_Func(bool _v){
		if (OnUlockFullGame != null)
			OnUlockFullGame (_v);
	}

	public static void OnShowVideoAd_Func(){
		if (OnShowVideoAd != null)
			OnShowVideoAd ();
	}
}
