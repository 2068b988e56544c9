// Stand-in for the GameAnalytics SDK's design events (GA_Design): each event is logged.
using UnityEngine;

public class GA_Design
{
	public void NewEvent(string eventName)
	{
		Debug.Log("GA design: " + eventName);
	}
}
