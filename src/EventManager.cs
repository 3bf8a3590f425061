/*
 * The events the server runs (the reply field events), and the ranking boards of events, which it
 * asks the server for.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class EventManager : GameManager
{
	List<ServiceEventData> _events = new List<ServiceEventData>();

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("events"))
		{
			_events = json.ToJSONList<ServiceEventData>("events");
		}
	}

	/// <summary>
	/// The event of that id; null when there is none.
	/// </summary>
	public ServiceEventData GetEvent(int eventID)
	{
		return _events.Find(e => e.EventID == eventID);
	}

	/// <summary>
	/// Asks the server for a ranking board of that type; the callback gets its rankings.
	/// </summary>
	public void GetRanking(string rankBoard, string rankType, CallbackGetRanking callback)
	{
		StartCoroutine(_service.GetRanking(rankBoard, rankType, callback));
	}
}
