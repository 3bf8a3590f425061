/*
 * An event the server runs: its id, the player's rank in it, and its times (game-time seconds):
 * start, end of tracking, end, and the minutes after tracking before rewards can be claimed.
 */
using DorvaDex.Data;

public class ServiceEventData : ServiceData
{
	public int EventID { get; private set; }
	public int Rank { get; private set; }
	public int ClaimDelay { get; private set; }
	public long StartTime { get; private set; }
	public long EndTime { get; private set; }
	public long TrackingEndTime { get; private set; }

	public ServiceEventData()
	{
	}

	public ServiceEventData(JSONObject json)
	{
		Map(json);
	}

	public override void Map(JSONObject json)
	{
		base.Map(json);
		EventID = json.ToJSONInt("event_id");
		Rank = json.ToJSONInt("rank");
		ClaimDelay = json.ToJSONInt("claim_delay");
		StartTime = json.ToJSONLong("start_time");
		EndTime = json.ToJSONLong("end_time");
		TrackingEndTime = json.ToJSONLong("tracking_end_time");
	}
}
