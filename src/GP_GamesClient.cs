using UnityEngine;



/// <summary>
/// Logging levels.
/// </summary>
public enum GPLogLevel {
	/// <summary>
	/// Ordered by severity; a higher value means a more serious message.
	/// </summary>
	VERBOSE = 0,
	INFO = 1,
	WARNING = 2,
	ERROR = 3
}

/// <summary>
/// Connection state.
/// </summary>
public enum GPConnectionState {
	STATE_UNCONFIGURED = 0,
	STATE_DISCONNECTED = 1,
	STATE_CONNECTING = 2,
	STATE_CONNECTED = 3
}
