/*
 * One store upgrade offer (its wb or gold price); kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceUpgradeData : ServiceData
{
	public ServiceUpgradeData()
	{
	}

	public ServiceUpgradeData(JSONObject json) : base(json)
	{
	}
}
