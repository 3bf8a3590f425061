/*
 * The rewards of a store item's tier; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceStoreItemRewardsData : ServiceData
{
	public ServiceStoreItemRewardsData(JSONObject json) : base(json)
	{
	}
}
