/*
 * The store: its packs, promoted cards and heroes, as the server last sent them. New store data
 * broadcasts STORE_ITEMS_UPDATED.
 */
using System.Collections.Generic;

public class StoreManager : BasicManager
{
	List<ServiceHeroData> _heroes = new List<ServiceHeroData>();
	List<ServiceStorePackData> _storePacks = new List<ServiceStorePackData>();
	List<ServicePromoCardData> _promoCards = new List<ServicePromoCardData>();

	public void UpdateHeroes(List<ServiceHeroData> heroes)
	{
		_heroes = heroes;
	}

	public void updateData(APIResponse response)
	{
		if (response.StorePacks.Count == 0 && response.PromoCards.Count == 0)
		{
			return;
		}
		_storePacks = response.StorePacks;
		_promoCards = response.PromoCards;
		Messenger.Broadcast("STORE_ITEMS_UPDATED");
	}
}
