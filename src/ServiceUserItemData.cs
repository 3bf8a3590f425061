/*
 * An item the player owns or gains, with its quantity.
 */
using DorvaDex.Data;

public class ServiceUserItemData : ServiceData
{
	public int ItemID { get; set; }
	public int Quantity { get; set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		ItemID = json.ToJSONInt("item_id");
		Quantity = json.ToJSONInt("quantity");
	}
}
