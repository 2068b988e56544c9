// Stand-in for the GameAnalytics SDK's error events (GA_Error): each event is logged.
using UnityEngine;

public class GA_Error
{
	public enum SeverityType
	{
		critical,
		error,
		warning,
		info,
		debug
	}

	public void NewEvent(SeverityType severity, string message)
	{
		Debug.Log("GA error: " + severity + " " + message);
	}
}
