/*
 * One default deck offered by the server; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceDefaultDeckData : ServiceData
{
	public ServiceDefaultDeckData(JSONObject json) : base(json)
	{
	}
}
