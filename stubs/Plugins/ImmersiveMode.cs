// Stand-in for the Android immersive-mode plug-in: there is no phone screen here, it keeps that
// the mode is on and logs it.
using UnityEngine;

public class ImmersiveMode {
	public static readonly ImmersiveMode Instance = new ImmersiveMode ();

	public bool IsEnabled { get; private set; }

	public void EnableImmersiveMode () {
		IsEnabled = true;
		Debug.Log ("[ImmersiveMode] on");
	}
}
