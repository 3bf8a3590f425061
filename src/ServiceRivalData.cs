/*
 * One hunting target; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceRivalData : ServiceData
{
	public ServiceRivalData(JSONObject json) : base(json)
	{
	}
}
