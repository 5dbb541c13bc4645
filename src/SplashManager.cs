using UnityEngine;

public class SplashManager : MonoBehaviour
{
	private bool isClicked;
	public float NextScenTime = 0.5f;

	// Use this for initialization
	void Start ()
	{
		ImmersiveMode.Instance.EnableImmersiveMode ();

		Analytics_Galnorix.StartGoogleAnalytics ();
		Analytics_Galnorix.SendView ("Splash Screen");
	}

	private void loadGameScene(){
		Application.LoadLevel("main");
	}

    /// <summary>
    /// Goes to the game scene once.
    /// </summary>
    public void GoToGameScene()
	{
		Debug.Log ("Next scene");

		// Stops repeated taps from loading the scene more than once.
		if (!isClicked) {
			isClicked = true;

			// Loads the main scene after NextScenTime seconds, 0.5 by default.
			Invoke("loadGameScene", NextScenTime);
		}
    }
}
