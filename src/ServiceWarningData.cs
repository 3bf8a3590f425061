/*
 * Holds a server warning code and its message, read from JSON either through the JSON constructor
 * or a later Map call.
 */
using DorvaDex.Data;

public class ServiceWarningData : ServiceData 
{
	public ServiceWarningData()
	{	
	}
	
	public ServiceWarningData(JSONObject json)
	{
		Map(json);
	}
	
	public string Code { get; set; } 
	public string Message { get; set; }
	public override void Map(JSONObject json)
	{
		base.Map(json);

		// Both fields pass an empty string as their fallback value.
		Code = json.ToJSONString("code", string.Empty);
		Message = json.ToJSONString("message", string.Empty);
	}
}
