/*
 * A guild member or recruit sent by the server.
 */
using DorvaDex.Data;

/// <summary>
/// Holds one guild member or recruit read from a server reply. Map lets ServiceData map the shared
/// fields first, then reads seven snake_case keys into properties that only this class sets, with
/// gpEarned and lastUpdateTime read as longs.
/// </summary>
public class ServiceGuildMemberData : ServiceData
{
	public string userID { get; private set; }
	public string name { get; private set; }
	public int rank { get; private set; }
	public int pvpLevel { get; private set; }
	public long gpEarned { get; private set; }
	public long lastUpdateTime { get; private set; }
	public bool isInvited { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		userID = json.ToJSONString("user_id");
		name = json.ToJSONString("name");
		rank = json.ToJSONInt("rank");
		pvpLevel = json.ToJSONInt("pvp_level");
		gpEarned = json.ToJSONLong("gp_earned");
		lastUpdateTime = json.ToJSONLong("last_update_time");
		isInvited = json.ToJSONBool("is_invited");
	}
}
