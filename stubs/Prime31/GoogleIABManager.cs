// Stand-in for Prime31's GoogleIABManager: the billing events. As the real plug-in's answers come
// back from Java after a round trip to the store, each report is delivered half a second (of real
// time) later by a hidden object.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds each report with a due time half a second of unscaled time ahead, so reports still arrive
/// while timeScale is 0. A hidden object, made on the first report and kept across scene loads,
/// fires each due report from its Update.
/// </summary>
public class GoogleIABManager : MonoBehaviour
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<string, string> purchaseCompleteAwaitingVerificationEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	private static GoogleIABManager instance;
	private const float ROUND_TRIP = 0.5f;
	private static readonly List<KeyValuePair<float, Action>> pending = new List<KeyValuePair<float, Action>>();

	void Update()
	{
		if (this != instance)
		{
			return;
		}
		foreach (KeyValuePair<float, Action> report in pending.ToArray())
		{
			if (report.Key <= Time.unscaledTime)
			{
				pending.Remove(report);
				report.Value();
			}
		}
	}

	private static void deliver(Action report)
	{
		if (instance == null)
		{
			GameObject holder = new GameObject("~GoogleIABManager");
			DontDestroyOnLoad(holder);
			instance = holder.AddComponent<GoogleIABManager>();
		}
		pending.Add(new KeyValuePair<float, Action>(Time.unscaledTime + ROUND_TRIP, report));
	}

	internal static void reportBillingSupported()
	{
		deliver(() => { if (billingSupportedEvent != null) billingSupportedEvent(); });
	}

	internal static void reportInventory(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		deliver(() => { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); });
	}

	internal static void reportPurchased(string purchaseData, string signature, GooglePurchase purchase)
	{
		deliver(() => {
			if (purchaseCompleteAwaitingVerificationEvent != null)
			{
				purchaseCompleteAwaitingVerificationEvent(purchaseData, signature);
			}
			if (purchaseSucceededEvent != null)
			{
				purchaseSucceededEvent(purchase);
			}
		});
	}

	internal static void reportPurchaseFailed(string error)
	{
		deliver(() => { if (purchaseFailedEvent != null) purchaseFailedEvent(error); });
	}

	internal static void reportConsumed(GooglePurchase purchase)
	{
		deliver(() => { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); });
	}

	internal static void reportConsumeFailed(string error)
	{
		deliver(() => { if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error); });
	}
}
