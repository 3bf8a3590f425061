/*
 * Maps one tier entry: its id, text and premium cost, plus gacha and reward data built from this
 * same JSON object, then counts the listed cards into distinct rarity ranges.
 */
using DorvaDex.Data;
using System.Collections.Generic;

public class ServiceStepBoxTierData : ServiceData
{
	public int ID { get; private set; }
	public string Desc { get; private set; }
	public int HCCost { get; private set; }
	public List<ServiceRarityRangeData> RarityRangeDrops { get; private set; }
	public ServiceGachaData GachaData { get; private set; }
	public ServiceStoreItemRewardsData Rewards { get; private set; }

	public ServiceStepBoxTierData() { }
	public ServiceStepBoxTierData(JSONObject json)
	{
		Map(json);
	}

	public override void Map(JSONObject json)
	{
		ID = json.ToJSONInt("id");
		Desc = json.ToJSONStringFromStr("desc", string.Empty);
		HCCost = json.ToJSONInt("hc_cost");
		GachaData = new ServiceGachaData(json);
		Rewards = new ServiceStoreItemRewardsData(json);

		RarityRangeDrops = new List<ServiceRarityRangeData>();
		JSONObject rarityRangeJson;
		// A missing "cards" or inner "card" field returns early and leaves the range list empty,
		// not null.
		if (!json.TryGetField("cards", out rarityRangeJson) || !rarityRangeJson.TryGetField("card", out rarityRangeJson))
			return;

		foreach (JSONObject range in rarityRangeJson.list)
		{
			int min = range.ToJSONInt("min_rarity");
			int max = range.ToJSONInt("max_rarity");

			// Each card adds one to the range with the same min and max. For example, cards 3-5,
			// 3-5 and 1-2 give two entries, with quantities 2 and 1.
			ServiceRarityRangeData data = RarityRangeDrops.Find(r => r.Min == min && r.Max == max);
			if (data)
			{
				data.Quantity += 1;
			}
			else
			{
				data = new ServiceRarityRangeData(min, max, 1);
				RarityRangeDrops.Add(data);
			}
		}
	}
}
