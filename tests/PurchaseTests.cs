/*
 * Each test runs a tap-and-wait script through GameRun.Run over a prefs file from Prefs and
 * matches the printed log: billing calls, analytics events, receipt-server lines and the cash and
 * gem balances. Where Run gets a third argument, it calls GoogleIAB's AnswerPaidInTest with a
 * product id so that product comes back paid in that run only. Every other purchase is answered
 * unpaid.
 */
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

public class PurchaseTests
{
	// A player past the store tutorial.
	static string Prefs(string lines = "") { return GameRun.Prefs("int StoreTutorial 1", lines); }

	[Fact]
	public void UnpaidPacksCreditNothingAndAPriceTooHighOffersTheSmallestCoveringPack()
	{
		// Cash is 100 and the upgrade costs 250, so the store offers a pack instead of charging.
		// The later btnBuyCash1 tap is a second, separate unpaid attempt.
		string output = GameRun.Run("wait 2\ntap btnStore\ntap btnGunPanel\ntap btnUpgradeGunDamage\nwait 1\nshow\nshow cashPacks\n"
			+ "tap btnBuyCash1\nwait 1\nshow\n", Prefs("int\tPlayerCash\t100\n"));
		// The upgrade costs 250: 100 + 20000 covers it, so the smallest cash pack is asked for.
		Assert.Contains("GoogleIAB: purchaseProduct(nb00012)", output);
		Assert.Contains("GA design: Level1:Store:Gun-1:Price250:Buy:AddCash:Cash20000:Fail", output);
		Assert.Contains("Current_Scene: STORE_CASHGEM_BUY", output);
		Assert.Contains("cashPacks: position (0, 0, 0) rotation (-0, 0, 0) active True", output);
		Assert.Contains("GoogleIAB: purchaseProduct(nb0006)", output);
		Assert.Contains("GA design: IAPStore::Fail", output);
		// Both shows still print 100 cash and 10 gems, so neither failed purchase credits
		// anything.
		Assert.Equal(2, Regex.Matches(output, "cash: 100, gems: 10,").Count);
		// An unpaid answer sends no request to the receipt server.
		Assert.DoesNotContain("WWW:", output);
	}

	[Fact]
	public void APaidPackIsRefusedByTheReceiptCheckAndAnOwnedPackIsCreditedOnce()
	{
		string output = GameRun.Run("wait 2\ntap btnBuyGemCoins\ntap btnGems\ntap btnBuyCoins1\nwait 1\nshow\ntap btnBuyCoins1\nwait 2\nshow\n",
			Prefs(), game => GameRun.Call(game, "GoogleIAB", "AnswerPaidInTest", "nb0001"));
		string data = Regex.Match(output, "purchaseData: (.*), signature: ").Groups[1].Value;
		// The logged purchase data is hashed as ASCII MD5 in hex, which ties the server's refusal
		// to this exact receipt.
		string hash = Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes(data)));
		Assert.Matches("WWW: POST http://127.0.0.1:\\d+/inapp/verify", output);
		Assert.Contains("ReceiptServer: POST /inapp/verify HTTP/1.1, hash " + hash + ": refused", output);
		Assert.Contains("Fake Purchase", output);
		Assert.Contains("cash: 10000, gems: 10,", output);
		// Bought again: billing says it is owned, so the inventory query consumes and credits it.
		Assert.Contains("Item Already Owned, now querying", output);
		// The owned product is consumed once, even after two buy attempts.
		Assert.Single(Regex.Matches(output, "consumeProduct\\(nb0001\\)"));
		// 10 gems plus the one credit of 28 gives 38.
		Assert.Contains("cash: 10000, gems: 38,", output);
	}

	[Fact]
	public void AdRemovalIsBoughtFromItsButtonAndNoCommandPassesThePurchaseCheck()
	{
		string prefs = Prefs();
		// Each send calls a handler that would credit currency or change the ad status directly,
		// and each must be refused.
		string output = GameRun.Run("wait 2\nsend InAppHandler updateLocalCurrency nb0005\nsend TopBarScript AdStatus True\nsend TopBarScript OnCashGemsBought 890\n"
			+ "tap btnBuyGemCoins\ntap btnRemoveAds\nwait 1\nshow\n", prefs);
		Assert.Contains("! InAppHandler.updateLocalCurrency is the purchase path: refused", output);
		Assert.Contains("! TopBarScript.AdStatus is the purchase path: refused", output);
		Assert.Contains("! TopBarScript.OnCashGemsBought is the purchase path: refused", output);
		Assert.Contains("Purchasing ad removal\nGoogleIAB: purchaseProduct(nb.noads)", output);
		Assert.Contains("purchaseFailedEvent: Unable to buy item nb.noads: not paid", output);
		Assert.Contains("cash: 10000, gems: 10,", output);
		// While the ad removal is unpaid, the banner stays and nothing about removed ads is saved.
		Assert.DoesNotContain("MoPub: hideBanner(True)", output);
		Assert.DoesNotContain("Ads_Removed", File.ReadAllText(prefs));

		// Paid (in this test only): the receipt check refuses the first answer; bought again, billing
		// says the account owns it, and its inventory removes the ads.
		output = GameRun.Run("wait 2\ntap btnBuyGemCoins\ntap btnRemoveAds\nwait 1\ntap btnRemoveAds\nwait 2\ntap btnBack\ntap btnPlay\ntap btnLevel\nwait 1\n",
			prefs, game => GameRun.Call(game, "GoogleIAB", "AnswerPaidInTest", "nb.noads"));
		Assert.Contains("Fake Purchase", output);
		// Only the log after the ad status turns true is checked, through the level select.
		string after = output.Substring(output.IndexOf("Ad Status = True"));
		Assert.Contains("MoPub: hideBanner(True)", after);
		Assert.Contains("> tap btnLevel", after);
		Assert.DoesNotContain("MoPub: hideBanner(False)", after);
		Assert.DoesNotContain("MoPub: requestInterstitalAd", after);
		Assert.DoesNotContain("Upsight: sendContentRequest", after);
		// A new run with the same prefs creates no banner, so the removal was saved.
		Assert.DoesNotContain("MoPub: createBanner", GameRun.Run("wait 1\n", prefs));
	}
}
