// Stand-in for the Android billing plug-in: there is no store here. A purchase answers unpaid;
// only a test's own call to SetPaid makes it answer paid.
using System;
using UnityEngine;

public class AndroidInAppPurchaseManager {
	public static readonly AndroidInAppPurchaseManager Instance = new AndroidInAppPurchaseManager ();

	/// <summary>
	/// The store's answer to a purchase: the product's sku and whether it was paid.
	/// </summary>
	public event Action<string, bool> ActionProductPurchased;

	bool paid;

	public void SetPaid (bool value) {
		paid = value;
	}

	public void purchase (string sku) {
		Debug.Log ("[Billing] purchase " + sku + ": " + (paid ? "paid" : "unpaid"));
		if (ActionProductPurchased != null)
			ActionProductPurchased (sku, paid);
	}
}
