/*
 * A guild sent by the server.
 */
using DorvaDex.Data;

public class ServiceGuildData : ServiceData
{
	public string name { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		name = json.ToJSONString("name");
	}
}
