// Stand-in for the Android native toolkit plug-in: there is no phone here, a local notification is
// logged instead of scheduled.
using UnityEngine;

public static class NativeToolkit {
	public static void ScheduleLocalNotification (string title, string message, int id, int delayInMinutes, string sound, bool vibrate, string smallIcon, string largeIcon) {
		Debug.Log ("[Notification] in " + delayInMinutes + " min: " + title + ": " + message);
	}
}
