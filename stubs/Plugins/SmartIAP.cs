// Stand-in for the SmartIAP store plug-in, which answers unpaid: it has no product details, a
// purchase prints ("store: ...") and never completes, and a restore restores nothing.
using System;
using UnityEngine;

public class SmartIAP
{
	static readonly SmartIAP instance = new SmartIAP();
	/// <summary>Called with the sku of a completed purchase; this store never calls it.</summary>
	public Action<string> onPurchaseCompleted;

	public static SmartIAP Instance() { return instance; }
	public SmartIAPItem GetItemInfo(string sku) { return null; }
	public void Purchase(string sku) { Debug.Log("store: purchase of " + sku + " asked, not paid"); }
	public void RestoreCompletedTransactions() { Debug.Log("store: restore asked, nothing to restore"); }
}

public class SmartIAPItem
{
	public string formattedPrice;
}
