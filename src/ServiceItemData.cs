/*
 * An item the game knows: its id, name and icon (with the bundle that holds it).
 */
using DorvaDex.Data;

public class ServiceItemData : ServiceData
{
	public int ItemID { get; private set; }
	public string Name { get; private set; }
	public string Icon { get; private set; }
	public int IconBundle { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		ItemID = json.ToJSONInt("item_id");
		Name = json.ToJSONString("name");
		Icon = json.ToJSONString("icon");
		IconBundle = json.ToJSONInt("icon_bundle");
	}
}
