/*
 * What every reply says of itself: whether the call succeeded, the message to show, if any, and
 * the server's data version.
 */
using DorvaDex.Data;

public class ServiceBasicData : ServiceData
{
	public ServiceBasicData(JSONObject json) : base(json)
	{
		Result = json.ToJSONBool("result", true);
		ResultMessage = json.ToJSONStringFromStr("result_message");
		Version = json.ToJSONString("version");
	}

	public bool Result { get; private set; }
	public string ResultMessage { get; private set; }
	public string Version { get; private set; }
}
