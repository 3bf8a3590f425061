/*
 * One pack of the store; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceStorePackData : ServiceData
{
	public ServiceStorePackData(JSONObject json) : base(json)
	{
	}
}
