/*
 * One guild war: the two guilds, their points, the defender's rank, when it ends and its result
 * (1 victory, 2 defeat).
 */
using DorvaDex.Data;

public class ServiceGuildWarData : ServiceData
{
	public string attackerName { get; private set; }
	public string defenderName { get; private set; }
	public int attackerPoints { get; private set; }
	public int defenderPoints { get; private set; }
	public int defenderRank { get; private set; }
	public int result { get; private set; }
	public long warEndTime { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		attackerName = json.ToJSONString("attacker_name");
		defenderName = json.ToJSONString("defender_name");
		attackerPoints = json.ToJSONInt("attacker_points");
		defenderPoints = json.ToJSONInt("defender_points");
		defenderRank = json.ToJSONInt("defender_rank");
		result = json.ToJSONInt("result");
		warEndTime = json.ToJSONLong("war_end_time");
	}
}
