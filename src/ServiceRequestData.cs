/*
 * The request a reply answers (its request field); null when the reply has none.
 */
using DorvaDex.Data;

public class ServiceRequestData : ServiceData
{
	public ServiceRequestData(JSONObject json) : base(json)
	{
	}
}
