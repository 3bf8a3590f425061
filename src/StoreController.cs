/*
 * The store screen's controller, which sells the items that store popups show.
 */
using UnityEngine;

public class StoreController : MonoBehaviour
{
	/// <summary>
	/// Buys the item, with gold or else war bonds. With showSupplies the new-supplies popup shows
	/// what the reply brings, unless the server refused or the reply opened it already; then the
	/// callback, if any, gets it.
	/// </summary>
	public void BuyItem(ServiceStoreItemData item, bool useGold, bool showSupplies, CallbackBuyStorePromoItem callback)
	{
		Managers.Store.BuyStorePromoItem(item.ItemID, useGold, response =>
		{
			if (showSupplies && response.Response.Result && !response.ShowSuppliesImmediate)
			{
				Managers.ScreenMgr.OpenNewSuppliesPopup(response.NewCards, response.NewItems, response.SuppliesTitle, response.SuppliesPrefab, response.SuppliesBundle);
			}
			if (callback != null)
			{
				callback(response);
			}
		});
	}
}
