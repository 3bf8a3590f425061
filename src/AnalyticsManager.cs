/*
 * Reports the game's analytics events. The analytics service is not part of this build, so each
 * event is written to the log with the common fields the server last sent.
 */
using UnityEngine;

public class AnalyticsManager : BasicManager
{
	public JSONObject CommonFields { get; set; }

	public void logCortexEvent(string category, string action, string value)
	{
		Debug.Log(string.Format("analytics {0} {1} {2} {3}", category, action, value, CommonFields));
	}
}
