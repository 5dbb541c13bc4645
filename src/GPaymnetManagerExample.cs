using UnityEngine;

/// <summary>
/// Billing set-up: joins the store's purchase answer to the game.
/// </summary>
public class GPaymnetManagerExample {

	private static bool isInited;

	/// <summary>
	/// Subscribes once, however often the main scene is loaded.
	/// </summary>
	public static void init () {
		if (isInited)
			return;
		isInited = true;
		AndroidInAppPurchaseManager.Instance.ActionProductPurchased += OnProductPurchased;
	}

	/// <summary>
	/// A paid full game unlocks it; an unpaid answer changes nothing.
	/// </summary>
	private static void OnProductPurchased (string sku, bool isPaid) {
		if (isPaid && sku == IAB_BrarevelManager.FULL_GAME)
			BrarevelEvents.OnUlockFullGame_Func (true);
	}
}
