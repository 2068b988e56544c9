/*
 * Sells and grants in-app products on Android through the GoogleIAB plugin, turning store results
 * into local coin and cash balances, ad-removal state and static events for the rest of the game.
 * A static Purchase_ method stores the product id in the shared static packageId and starts the
 * store flow. When the plugin reports a purchase awaiting verification, the receipt is posted to a
 * verification server, and a "001" status in the reply credits packageId through
 * updateLocalCurrency. Inventory queries grant and consume owned consumables and report whether
 * ads are disabled. Plugin handlers are attached only while the component is enabled, and the
 * plugin is initialized once, guarded by the static initialized flag.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;


/// <summary>
/// Meant to live on a persistent object: Start keeps it across scene loads, and the verification
/// coroutine runs on this instance.
/// </summary>
public class InAppHandler : MonoBehaviour
{
	
	/// <summary>
	/// Store product ids. Every grant branch compares against them with exact, case-sensitive
	/// string equality, so they must match the ids reported by the store character for character.
	/// </summary>
	public const string InAppID_AdRemoval = "nb.noads";
	public const string InAppID_Coins1	  = "nb0001";
	public const string InAppID_Coins2	  = "nb0002";	
	public const string InAppID_Coins3	  = "nb0003";
	public const string InAppID_Coins4    = "nb0004";
	public const string InAppID_Coins5	  = "nb0005";
	/// <summary>
	/// Ids pair with amounts by constant name, not by number: InAppID_Coins6 ("nb00011") grants
	/// Coins6 and InAppID_Cash6 ("nb00012") grants Cash6.
	/// </summary>
	public const string InAppID_Coins6	  = "nb00011";
	public const string InAppID_Cash1	  = "nb0006";
	public const string InAppID_Cash2	  = "nb0007";
	public const string InAppID_Cash3	  = "nb0008";
	public const string InAppID_Cash4	  = "nb0009";
	public const string InAppID_Cash5	  = "nb00010";
	public const string InAppID_Cash6	  = "nb00012";
	
	/// <summary>
	/// Amounts credited per product. Coin packs go to PreferenceManager.incrementPlayerCoins and
	/// cash packs to incrementPlayerCash, and each amount is also passed to CashPurchased.
	/// </summary>
	public const int	Coins6  = 14;
	public const int	Coins1  = 28;
	public const int	Coins2  = 75;	
	public const int	Coins3  = 175;
	public const int	Coins4  = 395;	
	public const int	Coins5  = 890;
	public const int	Cash6   = 20000;
	public const int	Cash1   = 40000;
	public const int	Cash2   = 120000;	
	public const int	Cash3   = 280000;
	public const int	Cash4   = 632000;	
	public const int	Cash5   = 1264000;
	
	private  bool doneInit;
	/// <summary>
	/// Product id of the most recent Purchase_ call, read by WaitForRequest once the server
	/// answers. Only one pending purchase is tracked, so a second Purchase_ call before the reply
	/// replaces the first id.
	/// </summary>
	public   static string 	packageId;
	/// <summary>
	/// Becomes true once ad removal is seen as owned or granted. It keeps the handlers from sending
	/// AdStatusRecieved(false) afterwards.
	/// </summary>
	public   static bool	areAdsDisabled=false;  
	private  bool			shownOnce;
	private  static bool	initialized=false;
	
	/// <summary>
	/// InAppCanceled starts as an empty delegate, so raising it works with no subscribers. The
	/// other events have no default handler, so the handlers that raise them need at least one
	/// subscriber at that moment.
	/// </summary>
	public static event System.Action 			InAppCanceled = delegate {};
	public static event System.Action<bool> 	AdStatusRecieved;
	public static event System.Action<int> 		CashPurchased;	
	public static event System.Action 			ContinuePurchased;	
	public static event System.Action			AirstrikePurchased;	
	
	#region MonoBehaviour
	/// <summary>
	/// DontDestroyOnLoad keeps this object, its plugin subscriptions and any running verification
	/// coroutine alive across scene loads.
	/// </summary>
	public void Start() {
		DontDestroyOnLoad(this);
		initialize(); 
	}
	
	/// <summary>
	/// Static, so it can run before any instance exists. A second call only logs, because the
	/// static flag stays set for the rest of the run.
	/// </summary>
	public static void initialize() {
		if (!initialized) {
	        // Grab the Google IAB key and initialize.
	        var key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	        GoogleIAB.init( key );
			
			Debug.Log("after init");
			initialized = true;
		}
		else
			Debug.Log("InApp Already initialized.");
	}	
	
	void OnEnable()
	{
		// Each handler added here is removed in OnDisable, so every enable/disable cycle leaves
		// exactly one subscription per plugin event.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent += purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}
	
	void AdStatus(bool status)
	{
		print ("Ad Status = "+status.ToString());
	}
	
	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseCompleteAwaitingVerificationEvent -= purchaseCompleteAwaitingVerificationEvent;
		GoogleIABManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}
	
	void OnDestroy()
	{
	 
	}
	
	#endregion
	
	#region event listeners
	
	void itemDataRequestFailedEvent()
	{
		Debug.Log( "itemDataRequestFailedEvent" );
	}
	
	
	void purchaseUpdatesRequestFailedEvent()
	{
		Debug.Log( "purchaseUpdatesRequestFailedEvent" );
	}
	
	void onSdkAvailableEvent( bool isTestMode )
	{
		Debug.Log( "onSdkAvailableEvent. isTestMode: " + isTestMode );
	}
	
	void onGetUserIdResponseEvent( string userId )
	{
		Debug.Log( "onGetUserIdResponseEvent: " + userId );
	}
	
	
	// Google billing
	void billingSupportedEvent()
	{
		Debug.Log( "billingSupportedEvent" );
		
		// After billing is confirmed, inventory is queried for the ad-removal product only. The
		// answer arrives in queryInventorySucceededEvent or queryInventoryFailedEvent.
		var skus = new[] { InAppID_AdRemoval };
		GoogleIAB.queryInventory(skus);
	}
	
	
	void billingNotSupportedEvent( string error )
	{
		Debug.Log( "billingNotSupportedEvent: " + error );
	}
	
	
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// Logs the current store event string with "Success", then resets it to the level form; at
		// level 7 it becomes "Level7:Store:".
		GAManager.Instance.LogDesignEvent(Constants.EventStringStore+"Success");
		Constants.EventStringStore = "Level"+PreferenceManager.getLevelNumber()+":Store:";
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		// let's check out the purchases to see if the user already has the item
		for( var i = 0; i < purchases.Count; i++ )
		{
			// Each owned purchase is matched against the known ids. Ad removal only sets flags. A
			// matching consumable is consumed so it can be bought again, then credited and
			// announced. Unknown ids are ignored.
			var purchase = purchases[i];
			
			if( purchase.productId.Equals(InAppID_AdRemoval) ){
				AdStatusRecieved(true);	
				areAdsDisabled = true;
			}
			
			else if( purchase.productId.Equals(InAppID_Coins1) ) {
				GoogleIAB.consumeProduct(InAppID_Coins1);
				PreferenceManager.incrementPlayerCoins(Coins1);
				CashPurchased(Coins1);
			}
			else if(purchase.productId.Equals(InAppID_Coins2) ) {
				GoogleIAB.consumeProduct(InAppID_Coins2);
				PreferenceManager.incrementPlayerCoins(Coins2);
				CashPurchased(Coins2);
			}
			
			else if(purchase.productId.Equals(InAppID_Coins3) ) {
				GoogleIAB.consumeProduct(InAppID_Coins3);
				PreferenceManager.incrementPlayerCoins(Coins3);
				CashPurchased(Coins3);
			}
			
			else if(purchase.productId.Equals(InAppID_Coins4) ) {
				GoogleIAB.consumeProduct(InAppID_Coins4);
				PreferenceManager.incrementPlayerCoins(Coins4);
				CashPurchased(Coins4);
			}
			
			else if(purchase.productId.Equals(InAppID_Coins5) ) {
				GoogleIAB.consumeProduct(InAppID_Coins5);
				PreferenceManager.incrementPlayerCoins(Coins5);
				CashPurchased(Coins5);
			}	
			else if(purchase.productId.Equals(InAppID_Cash1) ) {
				GoogleIAB.consumeProduct(InAppID_Cash1);
				PreferenceManager.incrementPlayerCash(Cash1);
				CashPurchased(Cash1);
			}
			
			else if(purchase.productId.Equals(InAppID_Cash2) ) {
				GoogleIAB.consumeProduct(InAppID_Cash2);
				PreferenceManager.incrementPlayerCash(Cash2);
				CashPurchased(Cash2);
			}
			
			else if(purchase.productId.Equals(InAppID_Cash3) ) {
				GoogleIAB.consumeProduct(InAppID_Cash3);
				PreferenceManager.incrementPlayerCash(Cash3);
				CashPurchased(Cash3);
			}
			
			else if(purchase.productId.Equals(InAppID_Cash4) ) {
				GoogleIAB.consumeProduct(InAppID_Cash4);
				PreferenceManager.incrementPlayerCash(Cash4);
				CashPurchased(Cash4);
			}
			
			else if(purchase.productId.Equals(InAppID_Cash5) ) {
				GoogleIAB.consumeProduct(InAppID_Cash5);
				PreferenceManager.incrementPlayerCash(Cash5);
				CashPurchased(Cash5);
			}			
			
		}
		// A false ad status is sent only when neither this list nor an earlier result or grant has
		// disabled ads.
		if (!areAdsDisabled) {
			AdStatusRecieved(false);
		}
		// Refreshes the on-screen balances after any credits made in the loop.
		updateCashAndGems();
	}
	
	
	void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
		// A failed query still reports ads as enabled, unless an earlier result already disabled
		// them.
		if (!areAdsDisabled) {
			AdStatusRecieved(false);
		}
	}
	
	void purchaseCompleteAwaitingVerificationEvent( string purchaseData, string signature )
	{
		Debug.Log( "purchaseCompleteAwaitingVerificationEvent. purchaseData: " + purchaseData + ", signature: " + signature );
		// Granting is deferred: nothing is credited here. Credit comes later, from the server
		// reply handled by WaitForRequest.
		verifyReceiptForAndroid( purchaseData, signature );
	}
	
	/// <summary>
	/// Builds a JSON body from the MD5 hex of the purchase data, the signature and the URL-escaped
	/// purchase data. It posts the body to the verification URL and starts WaitForRequest on this
	/// instance. The WWW is returned so callers can also watch the request.
	/// </summary>
	public WWW verifyReceiptForAndroid( string purchaseData, string signature )
	{
		string hash = CalculateMD5Hash(purchaseData);
		
		string data = WWW.EscapeURL(purchaseData);

		string json = string.Format("\"api_key\" : {0}, \"game_package\" : {1} , \"hash\" : {2} , \"signature\" : {3} , \"signed_data\" : {4}",
				"\"YOUR_VERIFY_API_KEY\"",
				"\"com.example.game\"",
				"\"" + hash + "\"",
				"\"" + signature + "\"",
				"\"" + data + "\"");
		// Literal braces in a format string must be doubled, so "{{{0}}}" wraps the fields in one
		// pair. For example, a:1 becomes {a:1}.
		json = string.Format("{{{0}}}",json);
		Debug.LogError("verifyReceipt: request built, end of json string");

		var headers = new Hashtable();
		headers.Add( "Content-Type", "application/json" );
		var encoding = new UTF8Encoding();
		// The endpoint comes from the GAME_RECEIPT_URL environment variable. Passing body bytes
		// makes WWW send a POST carrying the JSON content-type header.
		var www = new WWW( Environment.GetEnvironmentVariable("GAME_RECEIPT_URL"), encoding.GetBytes(json), headers );
		
		StartCoroutine(WaitForRequest(www));
		return www;
	}
	
	
	/// <summary>
	/// Returns 32 uppercase hex characters, two per hash byte; "X2" turns byte 10 into "0A". ASCII
	/// encoding replaces any non-ASCII character with '?' before hashing.
	/// </summary>
	public string CalculateMD5Hash(string input)
    {
     var md5 = MD5.Create();
     var inputBytes = Encoding.ASCII.GetBytes(input);
     var hash = md5.ComputeHash(inputBytes);

     var sb = new StringBuilder();
     for (int i = 0; i < hash.Length; i++)
     {
        sb.Append(hash[i].ToString("X2"));
     }
     return sb.ToString();
    }
	
	
	IEnumerator WaitForRequest(WWW www)
    {
        // Suspends the coroutine until the request finishes, whether it succeeded or not.
        yield return www;
         
        Debug.Log("++++++++***********++    " + www.error);
        // On a transport error, only the error is logged and nothing is granted. packageId keeps
        // its value.
        if (www.error == null)
        {
            string response = www.text;
            Debug.Log("+++++++++++++++++++++++++++    " + response);
            
			// The reply must decode to a dictionary whose "status_code" is a string. Any code
			// other than "001" only logs and grants nothing.
			IDictionary search =  MiniJSON_InAPP.jsonDecode(response) as IDictionary;
			
            Debug.Log("Debugging for dictionary    " + search["status_code"]);
            string statusCode = (string)search["status_code"];
            if (statusCode.Equals("001"))
            {
				
                Debug.Log("Purchase successful with Product_id: "+packageId);
                updateLocalCurrency(packageId);
				// Clearing packageId after crediting means a later reply passes an empty id to
				// updateLocalCurrency. An empty id matches no product branch, so it credits
				// nothing.
				packageId = string.Empty;
            }
            else
            {
                //Fake purchase
                Debug.Log("Fake Purchase");
			}
        }
    }
	
	
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "purchaseSucceededEvent: " + purchase );
	}
	
	/// <summary>
	/// Grants one verified product. Consumables are consumed on the store, credited locally, logged
	/// as a design event and a business event with a fixed per-product figure, and then announced.
	/// Ids that match no branch skip straight to the reset and the display refresh.
	/// </summary>
	void updateLocalCurrency(string productId) {
		string levelCompleteCount = PreferenceManager.getLevelNumber().ToString();
		GAManager.Instance.LogDesignEvent(Constants.EventStringStore+"Success");
		Constants.EventStringStore = "Level"+PreferenceManager.getLevelNumber()+":Store:";
		if(productId.Equals(InAppID_AdRemoval) ) {
			// Ad removal is stored in preferences and hides the banner at once. It is never
			// consumed, so the store keeps it as owned.
			PreferenceManager.AdsRemoved = true;
			AdManager.HideAdmobBanner();
			AdStatusRecieved(true);	
			areAdsDisabled = true;
			GAManager.Instance.LogDesignEvent("IAPStore:AdsRemove:Sucsess");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 99);
			
		}

		else if(productId.Equals(InAppID_Coins1) ) {
			GoogleIAB.consumeProduct(InAppID_Coins1);
			PreferenceManager.incrementPlayerCoins(Coins1);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins1+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 199);
			// Coins and cash both raise CashPurchased with only the amount, so subscribers cannot
			// tell which currency was credited.
			CashPurchased(Coins1);
		}
		else if(productId.Equals(InAppID_Coins2) ) {
			GoogleIAB.consumeProduct(InAppID_Coins2);
			PreferenceManager.incrementPlayerCoins(Coins2);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins2+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 499);
			CashPurchased(Coins2);
		}
		
		else if(productId.Equals(InAppID_Coins3) ) {
			GoogleIAB.consumeProduct(InAppID_Coins3);
			PreferenceManager.incrementPlayerCoins(Coins3);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins3+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 999);
			CashPurchased(Coins3);
		}
		
		else if(productId.Equals(InAppID_Coins4) ) {	
			GoogleIAB.consumeProduct(InAppID_Coins4);
			PreferenceManager.incrementPlayerCoins(Coins4);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins4+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 1499);
			CashPurchased(Coins4);
		}
		
		else if(productId.Equals(InAppID_Coins5) ) {
			GoogleIAB.consumeProduct(InAppID_Coins5);
			PreferenceManager.incrementPlayerCoins(Coins5);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins5+":Success");		
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 1999);
			CashPurchased(Coins5);
		}	
		else if(productId.Equals(InAppID_Coins6) ) {
			GoogleIAB.consumeProduct(InAppID_Coins6);
			PreferenceManager.incrementPlayerCoins(Coins6);
			GAManager.Instance.LogDesignEvent("IAPStore:AddDiamonds:Diamonds"+Coins6+":Success");		
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 99);
			CashPurchased(Coins6);
		}


			
		else if(productId.Equals(InAppID_Cash1) ) {
			GoogleIAB.consumeProduct(InAppID_Cash1);
			PreferenceManager.incrementPlayerCash(Cash1);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash1+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 199);
			CashPurchased(Cash1);
		}
		else if(productId.Equals(InAppID_Cash2) ) {
			GoogleIAB.consumeProduct(InAppID_Cash2);
			PreferenceManager.incrementPlayerCash(Cash2);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash2+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 499);
			CashPurchased(Cash2);
		}
		
		else if(productId.Equals(InAppID_Cash3) ) {
			GoogleIAB.consumeProduct(InAppID_Cash3);
			PreferenceManager.incrementPlayerCash(Cash3);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash3+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 999);
			CashPurchased(Cash3);
		}
		
		else if(productId.Equals(InAppID_Cash4) ) {  
			GoogleIAB.consumeProduct(InAppID_Cash4);
			PreferenceManager.incrementPlayerCash(Cash4);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash4+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 1499);
			CashPurchased(Cash4);
		}
		
		else if(productId.Equals(InAppID_Cash5)) {
			GoogleIAB.consumeProduct(InAppID_Cash5);
			PreferenceManager.incrementPlayerCash(Cash5);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash5+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 2999);
			CashPurchased(Cash5);
		}
		else if(productId.Equals(InAppID_Cash6)) {
			GoogleIAB.consumeProduct(InAppID_Cash6);
			PreferenceManager.incrementPlayerCash(Cash6);
			GAManager.Instance.LogDesignEvent("IAPStore:AddCash:Cash"+Cash6+":Success");
			GAManager.Instance.LogBusinessEvent("Store:IAP:Success:", "USD", 99);
			CashPurchased(Cash6);
		}
		
		// Resets the store event prefix used by the failure log in purchaseFailedEvent.
		Constants.EventStringIAPStore = "IAPStore:";
		updateCashAndGems();
	}
	
	/// <summary>
	/// Needs objects tagged "Cash" and "Coin" with a TextMesh in the current scene, each holding an
	/// integer as text, because Convert.ToInt32 parses the displayed values.
	/// </summary>
	public void updateCashAndGems() {
		TextMesh cashtext = GameObject.FindGameObjectWithTag("Cash").GetComponent<TextMesh>();
		TextMesh cointext = GameObject.FindGameObjectWithTag("Coin").GetComponent<TextMesh>();
		// Animates each label from its displayed number to the stored balance over 1 second.
		Methods.AnimateText(this, cashtext, Convert.ToInt32(cashtext.text), PreferenceManager.getPlayerCash(),1f);
		Methods.AnimateText(this, cointext, Convert.ToInt32(cointext.text), PreferenceManager.getPlayerCoins(),1f);
		
		// The text is also set straight to the final balance, so the label always ends on the
		// stored value.
		cashtext.text = PreferenceManager.getPlayerCash().ToString();
		cointext.text = PreferenceManager.getPlayerCoins().ToString();
		
	}

	void purchaseFailedEvent( string error )
	{
		Debug.Log( "purchaseFailedEvent: " + error );
		// An "Item Already Owned" error means an earlier purchase was never consumed. The full
		// inventory is queried so queryInventorySucceededEvent can consume and credit it.
		if (error.Contains("Item Already Owned")) {
			Debug.Log ("Item Already Owned, now querying");
			GoogleIAB.queryInventory(new[] {InAppID_AdRemoval,InAppID_Coins1,InAppID_Coins2,InAppID_Coins3,
				InAppID_Coins4,InAppID_Coins5,InAppID_Coins6,InAppID_Cash1,InAppID_Cash2,InAppID_Cash3,InAppID_Cash4,InAppID_Cash5,
				InAppID_Cash6});
		}
		else { 
			
			// Any other failure notifies InAppCanceled listeners and logs the failure with the
			// current IAP store prefix.
			InAppCanceled();
			GAManager.Instance.LogDesignEvent(Constants.EventStringIAPStore+":Fail");
			Constants.EventStringStore = "IAPStore:";
			// Replacing the delegate drops every subscriber, so cancel listeners fire for only one
			// failure and must subscribe again for the next purchase.
			InAppCanceled = delegate {};
		}
	}
	
	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log( "consumePurchaseSucceededEvent: " + purchase );
	}
	
	
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}

	public static void Purchase_AdRemoval() {
		Debug.Log("Purchasing ad removal");
		// Starts the ad-removal flow; the grant comes later, through verification and
		// updateLocalCurrency.
		GoogleIAB.purchaseProduct(InAppID_AdRemoval);
		packageId = InAppID_AdRemoval;
	
	}
	
	public static void Purchase_Cash1() {
		// The id is stored before the purchase starts, so the verification reply credits this
		// product.
		packageId = InAppID_Cash1;
		GoogleIAB.purchaseProduct(InAppID_Cash1);
	}
	
	public static void Purchase_Cash2() {
		packageId = InAppID_Cash2;
		GoogleIAB.purchaseProduct(InAppID_Cash2);
	}
	
	public static void Purchase_Cash3() {
		packageId = InAppID_Cash3;
		GoogleIAB.purchaseProduct(InAppID_Cash3);
	}
	
	public static void Purchase_Cash4() {
		packageId = InAppID_Cash4;
		GoogleIAB.purchaseProduct(InAppID_Cash4);
	}
	
	public static void Purchase_Cash5() {
		packageId = InAppID_Cash5;
		GoogleIAB.purchaseProduct(InAppID_Cash5);
	}
	
	public static void Purchase_Cash6() {
		packageId = InAppID_Cash6;
		GoogleIAB.purchaseProduct(InAppID_Cash6);
	}
	
	public static void Purchase_Coins1() {
		packageId = InAppID_Coins1;
		GoogleIAB.purchaseProduct(InAppID_Coins1);
	}
	
	public static void Purchase_Coins2() {
		packageId = InAppID_Coins2;
		GoogleIAB.purchaseProduct(InAppID_Coins2);
	}
	
	public static void Purchase_Coins3() {
		packageId = InAppID_Coins3;
		GoogleIAB.purchaseProduct(InAppID_Coins3);
	}
	
	public static void Purchase_Coins4() {
		packageId = InAppID_Coins4;
		GoogleIAB.purchaseProduct(InAppID_Coins4);
	}
	public static void Purchase_Coins5() {
		packageId = InAppID_Coins5;
		GoogleIAB.purchaseProduct(InAppID_Coins5);
	}
	public static void Purchase_Coins6() {
		packageId = InAppID_Coins6;
		GoogleIAB.purchaseProduct(InAppID_Coins6);
	}
	
	public static void RestorePurchases() {
		
	}
	
	#endregion
	
	
	/// <summary>
	/// Raises the matching events and sets the ad flags, but does not consume products or change
	/// stored balances.
	/// </summary>
	void purchaseSuccessfulEvent_iOS( string productID)
	{ 
		Debug.Log("*****purchaseSuccessfulEvent: " + productID);
		if(productID.Equals(InAppID_AdRemoval) ){
			AdStatusRecieved(true);	
			areAdsDisabled = true;
		}
		
		else if(productID.Equals(InAppID_Coins1) ) {
			CashPurchased(Coins1);
		}
		else if(productID.Equals(InAppID_Coins2) ) {
			CashPurchased(Coins2);
		}
		
		else if(productID.Equals(InAppID_Coins3) ) {
			CashPurchased(Coins3);
		}
		
		else if(productID.Equals(InAppID_Coins4) ) {
			CashPurchased(Coins4);
		}
		
		else if(productID.Equals(InAppID_Coins5) ) {
			CashPurchased(Coins5);
		}	
		else if(productID.Equals(InAppID_Cash1) ) {
			CashPurchased(Cash1);
		}
		
		else if(productID.Equals(InAppID_Cash2) ) {
			CashPurchased(Cash2);
		}
		
		else if(productID.Equals(InAppID_Cash3) ) {
			CashPurchased(Cash3);
		}
		
		else if(productID.Equals(InAppID_Cash4) ) {
			CashPurchased(Cash4);
		}
		
		else if(productID.Equals(InAppID_Cash5) ) {
			CashPurchased(Cash5);
		}			
			
	}
	
	
	public static void consumeTestAd() {
		Debug.Log("Consumed In App");
		// Consumes the ad-removal product so the store lets it be bought again. areAdsDisabled and
		// the stored AdsRemoved flag are left unchanged.
		GoogleIAB.consumeProduct(InAppID_AdRemoval);
	}
	
	void purchaseFailureEvent_iOS( string productID )
	{
		Debug.Log("IOS: ******Store purchase fail");
	}

}
