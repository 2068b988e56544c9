// Stand-in for Prime31's GoogleIAB (Google Play in-app billing). It answers UNPAID: every purchase
// fails. Only a test's own call to AnswerPaidInTest can make a purchase go through.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine;

public static class GoogleIAB
{
	// Products the account owns (bought and not yet consumed).
	private static readonly List<string> owned = new List<string>();
	private static readonly HashSet<string> paidInTest = new HashSet<string>();
	private static int orders;

	/// <summary>
	/// For tests only: purchases of this product are answered as paid from now on. Nothing in the
	/// game, the start, a setting, an environment variable or a command calls or triggers this.
	/// </summary>
	public static void AnswerPaidInTest(string sku)
	{
		Debug.Log("GoogleIAB: AnswerPaidInTest(" + sku + ")");
		paidInTest.Add(sku);
	}

	public static void init(string publicKey)
	{
		Debug.Log("GoogleIAB: init(" + publicKey + ")");
		GoogleIABManager.reportBillingSupported();
	}

	/// <summary>Reports every product the account owns, as the store does.</summary>
	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB: queryInventory(" + string.Join(", ", skus) + ")");
		List<GooglePurchase> purchases = owned.ConvertAll(sku => new GooglePurchase(sku));
		GoogleIABManager.reportInventory(purchases, new List<GoogleSkuInfo>());
	}

	public static void purchaseProduct(string sku)
	{
		Debug.Log("GoogleIAB: purchaseProduct(" + sku + ")");
		if (owned.Contains(sku))
		{
			GoogleIABManager.reportPurchaseFailed("Unable to buy item (response: 7:Item Already Owned)");
			return;
		}
		if (!paidInTest.Contains(sku))
		{
			GoogleIABManager.reportPurchaseFailed("Unable to buy item " + sku + ": not paid");
			return;
		}
		owned.Add(sku);
		orders++;
		Dictionary<string, object> data = new Dictionary<string, object>();
		data["orderId"] = "TEST." + orders;
		data["productId"] = sku;
		data["purchaseTime"] = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		data["purchaseState"] = 0;
		data["purchaseToken"] = Guid.NewGuid().ToString("N");
		string purchaseData = JsonSerializer.Serialize(data);
		string signature = Convert.ToBase64String(SHA256.HashData(Encoding.UTF8.GetBytes(purchaseData)));
		GoogleIABManager.reportPurchased(purchaseData, signature, new GooglePurchase(sku));
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB: consumeProduct(" + sku + ")");
		if (owned.Remove(sku))
		{
			GoogleIABManager.reportConsumed(new GooglePurchase(sku));
		}
		else
		{
			GoogleIABManager.reportConsumeFailed("Unable to consume " + sku + ": item not owned");
		}
	}
}
