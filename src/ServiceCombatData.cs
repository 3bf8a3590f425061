/*
 * The battle a reply carries (battle_data), and when the next play is forced.
 */
using DorvaDex.Data;

public class ServiceCombatData : ServiceData
{
	public ServiceCombatData()
	{
	}

	public ServiceCombatData(JSONObject json) : base(json)
	{
	}

	public long ForcedUpdateTime { get; set; }
}
