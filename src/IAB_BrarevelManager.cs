/*
 * Unity component that initializes the payment example helper when it starts and asks the in-app
 * purchase manager to buy the full-game product when UnlockGame is called.
 */
using UnityEngine;


public class IAB_BrarevelManager : MonoBehaviour {

	public const string FULL_GAME = "com.galnorix.brarevel.full_game";
	public const string ANDROID_TEST_PURCHASED = "android.test.purchased";

	// Use this for initialization
	void Start () {
		GPaymnetManagerExample.init ();
	}

	public void UnlockGame(){

		AndroidInAppPurchaseManager.Instance.purchase (FULL_GAME);
	}
}
