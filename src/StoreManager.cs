/*
 * The store: its packs, promoted cards, heroes and promoted items (the reply field promo_items), as
 * the server last sent them. New store data broadcasts STORE_ITEMS_UPDATED, once the reply's user
 * data is in the player. A promoted item once sent stays known by its id, in its latest form.
 * Buying a promoted item is a server call.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class StoreManager : GameManager
{
	List<ServiceHeroData> _heroes = new List<ServiceHeroData>();
	List<ServiceStorePackData> _storePacks = new List<ServiceStorePackData>();
	List<ServicePromoCardData> _promoCards = new List<ServicePromoCardData>();
	Dictionary<int, ServiceStoreItemData> _promoItems = new Dictionary<int, ServiceStoreItemData>();
	// Set when the reply now reaching the managers has promo_items; updateData, which APIResponse
	// calls once the reply's user data is in the player, broadcasts the change.
	bool _promoItemsUpdated;

	public override void OnAPIResponse(JSONObject json)
	{
		_promoItemsUpdated = json.HasField("promo_items");
		if (_promoItemsUpdated)
		{
			foreach (ServiceStoreItemData item in json.ToJSONList<ServiceStoreItemData>("promo_items"))
			{
				_promoItems[item.ItemID] = item;
			}
		}
	}

	public void UpdateHeroes(List<ServiceHeroData> heroes)
	{
		_heroes = heroes;
	}

	public void updateData(APIResponse response)
	{
		if (response.StorePacks.Count > 0 || response.PromoCards.Count > 0)
		{
			_storePacks = response.StorePacks;
			_promoCards = response.PromoCards;
		}
		else if (!_promoItemsUpdated)
		{
			return;
		}
		Messenger.Broadcast("STORE_ITEMS_UPDATED");
	}

	/// <summary>
	/// The promoted item of that id in its latest form; null when the store never had it.
	/// </summary>
	public ServiceStoreItemData GetPromoItem(int itemID)
	{
		ServiceStoreItemData item;
		_promoItems.TryGetValue(itemID, out item);
		return item;
	}

	public void BuyStorePromoItem(int itemID, bool useGold, CallbackBuyStorePromoItem callback)
	{
		StartCoroutine(_service.BuyStorePromoItem(itemID, useGold, callback));
	}
}
