/*
 * One promoted card of the store; kept as its raw data.
 */
using DorvaDex.Data;

public class ServicePromoCardData : ServiceData
{
	public ServicePromoCardData(JSONObject json) : base(json)
	{
	}
}
