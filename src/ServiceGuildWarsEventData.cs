/*
 * The guild war event as the guild sees it: when its match starts, its attacks left, whether it has
 * enough members, the war map, and the map marker (location, place and prefabs).
 */
using DorvaDex.Data;

public class ServiceGuildWarsEventData : ServiceEventData
{
	public long MatchStartTime { get; private set; }
	public int Attacks { get; private set; }
	public bool HasMinMembers { get; private set; }
	public string MapPrefab { get; private set; }
	public int MapBundle { get; private set; }
	public int LocationID { get; private set; }
	public float LocationX { get; private set; }
	public float LocationY { get; private set; }
	public string NodeActivePrefab { get; private set; }
	public string NodeInactivePrefab { get; private set; }
	public int NodeBundle { get; private set; }

	public ServiceGuildWarsEventData(JSONObject json) : base(json)
	{
	}

	public override void Map(JSONObject json)
	{
		base.Map(json);
		MatchStartTime = json.ToJSONLong("match_start_time");
		Attacks = json.ToJSONInt("attacks");
		HasMinMembers = json.ToJSONBool("has_min_members");
		MapPrefab = json.ToJSONString("map_prefab");
		MapBundle = json.ToJSONInt("map_bundle");
		LocationID = json.ToJSONInt("location_id");
		LocationX = json.ToJSONFloat("location_x");
		LocationY = json.ToJSONFloat("location_y");
		NodeActivePrefab = json.ToJSONString("node_active_prefab");
		NodeInactivePrefab = json.ToJSONString("node_inactive_prefab");
		NodeBundle = json.ToJSONInt("node_bundle");
	}
}
