/*
 * One reward shown in a reward list: a number of cards of a rarity range, or the "and more" entry
 * that ends a capped list.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class ServiceGenericRewardData : DataObject
{
	public int MinRarity { get; private set; }
	public int MaxRarity { get; private set; }
	public int Quantity { get; private set; }
	public bool AndMore { get; set; }

	/// <summary>
	/// A tier's rewards: one per rarity range, with its count of cards.
	/// </summary>
	public static List<ServiceGenericRewardData> GetRewards(ServiceStepBoxTierData tier)
	{
		return tier.RarityRangeDrops.ConvertAll(range => new ServiceGenericRewardData { MinRarity = range.Min, MaxRarity = range.Max, Quantity = range.Quantity });
	}
}
