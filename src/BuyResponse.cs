/*
 * Base result for purchases that grant items. It reads the new_commander value, the maximum energy
 * and stamina, and the granted item list from the reply JSON. The pack, promo item and crafting
 * responses reuse this parsing unchanged.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class BuyResponse : APIResponse
{
	public int							NewCommander	{ get; set; }
    public List<ServiceItemData> 		Items     		{ get; set; }
    public int				MaxEnergy					{ get; set; }
    public int				MaxStamina					{ get; set; }

    public BuyResponse () : base()
    {
		// Items starts empty so callers can enumerate it before any JSON is parsed.
		Items = new List<ServiceItemData>();
    }

    public BuyResponse(JSONObject json) : base(json)
    {
		NewCommander = json.ToJSONInt("new_commander");
		MaxEnergy = json.ToJSONInt("max_energy");
		MaxStamina = json.ToJSONInt("max_stamina");
		Items = json.ToJSONList<ServiceItemData>("items");
	}

	public override string ToString()
	{
		return string.Format("[BuyResponse: UserData={0}, Cards={1}]", UserData, Cards);
	}
}
