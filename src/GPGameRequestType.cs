using UnityEngine;


/// <summary>
/// Game request enum.
/// </summary>
public enum GPGameRequestType {
	/// <summary>
	/// Starts at 1, so a zero value names no request type.
	/// </summary>
	TYPE_GIFT = 1,
	TYPE_WISH = 2
}
