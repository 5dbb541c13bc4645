// The analytics service is not rebuilt: each hit is written with Debug.Log.
using UnityEngine;

public class Analytics_Galnorix {

	public static void StartGoogleAnalytics () {
		Debug.Log ("[Analytics] started");
	}

	public static void SendView (string viewName) {
		Debug.Log ("[Analytics] view " + viewName);
	}

	public static void SendEvent (string category, string action, string label) {
		Debug.Log ("[Analytics] event " + category + " / " + action + " / " + label);
	}
}
