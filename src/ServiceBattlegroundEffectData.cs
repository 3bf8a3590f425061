/*
 * A battleground effect the server describes.
 */
using DorvaDex.Data;

public class ServiceBattlegroundEffectData : ServiceData
{
	public int ID { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		ID = json.ToJSONInt("id");
	}
}
