/*
 * The player's own data sent by the server (user_data).
 */
using DorvaDex.Data;

public class ServiceUserData : ServiceData
{
	public ServiceUserData()
	{
	}

	// A null json leaves every value at 0.
	public ServiceUserData(JSONObject json)
	{
		if (json != null)
		{
			Map(json);
		}
	}

	public int VIPPoints { get; private set; }
	public int SalvagePoints { get; private set; }
	public int WarBonds { get; private set; }
	public int CurrentLocationID { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		VIPPoints = json.ToJSONInt("vip_points");
		SalvagePoints = json.ToJSONInt("salvage_points");
		WarBonds = json.ToJSONInt("war_bonds");
		CurrentLocationID = json.ToJSONInt("current_location");
	}
}
