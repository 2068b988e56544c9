using UnityEngine;

/// <summary>
/// Gem and cash pack panels of the top bar's purchase screen. OnBuyCoinClicked and
/// OnBuyCashClicked swap the gems-or-cash choice for the packs of that kind; each pack button
/// buys its pack through InAppHandler. The top bar's back button returns from the packs to the
/// choice (STORE_CASHGEM_BUY). The ad-removal button buys ad removal the same way.
/// </summary>
public class InAppScreenHandler : MonoBehaviour
{
	public GameObject CashGemBuy;
	public GameObject CashGemPanelSub;
	public GameObject gemPacks;
	public GameObject cashPacks;

	public void OnBuyCoinClicked()
	{
		showPacks(true);
	}

	public void OnBuyCashClicked()
	{
		showPacks(false);
	}

	private void showPacks(bool isGems)
	{
		Debug.Log("Packs shown, gems : " + isGems);
		Constants.Current_Scene = Constants.Android_Scene.STORE_CASHGEM_BUY;
		CashGemBuy.SetActive(false);
		CashGemPanelSub.SetActive(true);
		gemPacks.SetActive(isGems);
		cashPacks.SetActive(!isGems);
	}

	// Gem packs: 28, 75, 175, 395, 890 and 14 gems.
	public void OnBuyCoins1() { InAppHandler.Purchase_Coins1(); }
	public void OnBuyCoins2() { InAppHandler.Purchase_Coins2(); }
	public void OnBuyCoins3() { InAppHandler.Purchase_Coins3(); }
	public void OnBuyCoins4() { InAppHandler.Purchase_Coins4(); }
	public void OnBuyCoins5() { InAppHandler.Purchase_Coins5(); }
	public void OnBuyCoins6() { InAppHandler.Purchase_Coins6(); }

	// Cash packs: 40000, 120000, 280000, 632000, 1264000 and 20000 cash.
	public void OnBuyCash1() { InAppHandler.Purchase_Cash1(); }
	public void OnBuyCash2() { InAppHandler.Purchase_Cash2(); }
	public void OnBuyCash3() { InAppHandler.Purchase_Cash3(); }
	public void OnBuyCash4() { InAppHandler.Purchase_Cash4(); }
	public void OnBuyCash5() { InAppHandler.Purchase_Cash5(); }
	public void OnBuyCash6() { InAppHandler.Purchase_Cash6(); }

	// Ad removal.
	public void OnRemoveAds() { InAppHandler.Purchase_AdRemoval(); }
}
