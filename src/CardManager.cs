/*
 * The game's card definitions and their upgrade costs, read from the card data the server sends
 * as XML (the reply field cards_xml: "card" and "card_level" elements under one root), and how
 * strongly each rarity shows and the sound it plays: rarity r reads entry r-1 of the tables, which
 * the scene fills.
 */
using DorvaDex.Data;
using Tyrant.Data;
using UnityEngine;

public class CardManager : BasicManager
{
	[SerializeField] float[] rarityDropWeights;
	[SerializeField] string[] raritySFX;

	private StaticDataProvider<Card, CardMapper> _cards;
	private StaticDataProvider<CardLevel, CardLevelMapper> _levels;

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("cards_xml"))
		{
			string xml = json.ToJSONStringFromStr("cards_xml");
			_cards = new StaticDataProvider<Card, CardMapper>(xml);
			_levels = new StaticDataProvider<CardLevel, CardLevelMapper>(xml);
		}
	}

	/// <summary>
	/// The card's definition; null when the card is unknown.
	/// </summary>
	public Card GetCardByID(int cardID)
	{
		return _cards == null ? null : _cards.FindByID(cardID);
	}

	/// <summary>
	/// What raising the card from its level to its max level costs: the sum of each level's cost
	/// for its rarity. A shard card pays each level's shard salvage points and fragments, and the
	/// fragment becomes its fragment item in that number; other cards pay salvage points only and
	/// leave the fragment as it is.
	/// </summary>
	public void MaxUpgradeCost(ServiceCardData card, out int dust, out int shards, ref ServiceUserItemData fragment)
	{
		dust = 0;
		shards = 0;
		Card definition = GetCardByID(card.CardID);
		if (definition == null)
		{
			return;
		}
		foreach (CardLevel level in _levels.SelectAll())
		{
			if (level.Rarity != definition.Rarity || level.Level <= card.Level || level.Level > definition.MaxLevel)
			{
				continue;
			}
			dust += definition.IsShardCard ? level.ShardSPCost : level.SPCost;
			shards += definition.IsShardCard ? level.ShardFragmentCost : 0;
		}
		if (definition.IsShardCard)
		{
			fragment = new ServiceUserItemData() { ItemID = definition.FragmentItemID, Quantity = shards };
		}
	}

	/// <summary>
	/// Whether the card is below its max level and the player has the salvage points and fragments
	/// it costs.
	/// </summary>
	public bool CanMaxUpgrade(ServiceCardData card)
	{
		int dust;
		int shards;
		ServiceUserItemData fragment = null;
		MaxUpgradeCost(card, out dust, out shards, ref fragment);
		Card definition = GetCardByID(card.CardID);
		return definition != null && card.Level < definition.MaxLevel && dust <= Managers.Player.SalvagePoints
			&& (fragment == null || fragment.Quantity <= Managers.Inventory.GetNumItem(fragment.ItemID));
	}

	/// <summary>
	/// The rarity's drop weight; 0 for a rarity with none.
	/// </summary>
	public float GetRarityDropWeight(int rarity)
	{
		return rarity > 0 && rarity <= rarityDropWeights.Length ? rarityDropWeights[rarity - 1] : 0f;
	}

	/// <summary>
	/// The name of the rarity's sound effect; null for a rarity with none.
	/// </summary>
	public string GetRaritySFX(int rarity)
	{
		return rarity > 0 && rarity <= raritySFX.Length ? raritySFX[rarity - 1] : null;
	}
}
