/*
 * The purchase verification of a reply; kept as the reply's raw data.
 */
using DorvaDex.Data;

public class ServicePurchaseVerificationData : ServiceData
{
	public ServicePurchaseVerificationData(JSONObject json) : base(json)
	{
	}
}
