/*
 * One day's daily bonus: war bonds (HC), gold (SC), salvage points (SP), a card at a level, or an
 * item with its quantity.
 */
using DorvaDex.Data;

public class ServiceDailyBonusRewardData : ServiceData
{
	public int HC { get; private set; }
	public int SC { get; private set; }
	public int SP { get; private set; }
	public int CardID { get; private set; }
	public int CardLevel { get; private set; }
	public int ItemID { get; private set; }
	public int Quantity { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		HC = json.ToJSONInt("hc");
		SC = json.ToJSONInt("sc");
		SP = json.ToJSONInt("sp");
		CardID = json.ToJSONInt("card_id");
		CardLevel = json.ToJSONInt("card_level");
		ItemID = json.ToJSONInt("item_id");
		Quantity = json.ToJSONInt("quantity");
	}
}
