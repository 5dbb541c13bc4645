// Stand-in for the Android immersive-mode plug-in: there is no phone screen here, it logs that the
// mode is on.
using UnityEngine;

public class ImmersiveMode {
	public static readonly ImmersiveMode Instance = new ImmersiveMode ();

	public void EnableImmersiveMode () {
		Debug.Log ("[ImmersiveMode] on");
	}
}
