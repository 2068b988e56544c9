// Stand-in for the GameAnalytics SDK's business events (GA_Business): each event is logged.
using UnityEngine;

public class GA_Business
{
	public void NewEvent(string eventName, string currency, int amount)
	{
		Debug.Log("GA business: " + eventName + " " + currency + " " + amount);
	}
}
