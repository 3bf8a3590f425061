/*
 * An item the game knows: its id and name.
 */
using DorvaDex.Data;

public class ServiceItemData : ServiceData
{
	public int ItemID { get; private set; }
	public string Name { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		ItemID = json.ToJSONInt("item_id");
		Name = json.ToJSONString("name");
	}
}
