using UnityEngine;




public enum GPCollectionType {
	GLOBAL = 0,
	FRIENDS = 1
}

/// <summary>
/// The leaderboard time span.
/// </summary>
public enum GPBoardTimeSpan {
	/// <summary>
	/// Ordered from the narrowest window to the widest.
	/// </summary>
	TODAY = 0,
	WEEK = 1,
	ALL_TIME = 2
}
