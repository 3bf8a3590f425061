/*
 * What a box can give: its cards field lists, under "card", either given cards (with a unit_id) or
 * ranges of rarity (min_rarity, max_rarity), as a step-box tier lists them.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class ServiceGachaData : DataObject
{
	public List<DataObject> Cards { get; private set; }

	public ServiceGachaData(JSONObject json)
	{
		Cards = new List<DataObject>();
		JSONObject cards;
		if (json == null || !json.TryGetField("cards", out cards) || !cards.TryGetField("card", out cards))
		{
			return;
		}
		foreach (JSONObject card in cards.list)
		{
			Cards.Add(card.HasField("unit_id") ? new ServiceCardData(card) : (DataObject)new ServiceRarityRangeData(card.ToJSONInt("min_rarity"), card.ToJSONInt("max_rarity"), 1));
		}
	}
}
