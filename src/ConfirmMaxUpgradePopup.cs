/*
 * Shows a card beside a copy of itself set to its definition's MaxLevel, lists the upgrade cost in
 * a paged grid, and tints the button gold or red by whether the upgrade is affordable. LoadPopup
 * must run first: it caches the cost and creates the two card views, which later loads reuse.
 * OnUpgradeTapped recomputes the cost against current salvage points and inventory. If both are
 * enough, DustUpgrade closes the popup and reports through the stored callback; otherwise a
 * message names what is lacking.
 */
using System.Collections.Generic;
using UnityEngine;
using Synapse.Utils;
using DorvaDex.Data;
using static DorvaDex.AbstractManagers;

public class ConfirmMaxUpgradePopup : Popup
{
	[SerializeField] private tk2dBaseSprite buttonSprite;
	[SerializeField] private PagedGrid RequiredItemsGrid;
	[SerializeField] private Transform CurrentCardSlot;
	[SerializeField] private Transform MaxCardSlot;
	[SerializeField] private UICard CardPrefab;

	private UICard currentCard;
	private UICard maxCard;
	private ServiceCardData cardToUpgrade;
	private int dust;
	private int shards;
	private ServiceUserItemData fragment;

	System.Action<bool> callback;

	public void LoadPopup(ServiceCardData cardData, System.Action<bool> callback)
	{
		cardToUpgrade = cardData;
		this.callback = callback;
		// fragment is passed by ref, so the lookup receives whatever value is left from earlier;
		// ClosePopup resets it to null.
		Managers.Card.MaxUpgradeCost(cardToUpgrade, out dust, out shards, ref fragment);

		// Card views are created once and then only reloaded, so reopening does not add more
		// prefabs to the slots.
		if(currentCard == null)
		{
			currentCard = AppUtil.CreatePrefab<UICard>(CurrentCardSlot, CardPrefab);
		}
		
		currentCard.LoadCard(cardData);
		Tyrant.Data.Card cardDef = Managers.Card.GetCardByID(cardData.CardID);

		// Builds a separate instance, so setting Level for the preview leaves cardData's Level
		// unchanged.
		ServiceCardData maxLevelCard = new ServiceCardData(cardData);
		maxLevelCard.Level = cardDef.MaxLevel;

		if(maxCard == null)
		{
			maxCard = AppUtil.CreatePrefab<UICard>(MaxCardSlot, CardPrefab);
		}

		maxCard.LoadCard(maxLevelCard);
		// This only picks the button colour; a tap is still handled and rechecked in
		// OnUpgradeTapped.
		bool buttonEnabled = Managers.Card.CanMaxUpgrade(cardToUpgrade);

		List<DataObject> required = new List<DataObject>();
		required.Add(new ServiceUserItemData() { ItemID = 4, Quantity = dust });

		// The fragment appears in the cost list only for shard cards.
		if(cardDef.IsShardCard)
		{
			required.Add(fragment);
		}

		RequiredItemsGrid.RefreshData(required);

		Managers.Sprite.SwapSprite( buttonSprite, TSprite.UI, buttonEnabled ? "generic_button_gold" : "generic_button_red");
	}

	public void OnUpgradeTapped()
	{
		int required_dust = 0;
		int required_shards = 0;
		ServiceUserItemData required_fragment = null;

		var card_def = Managers.Card.GetCardByID(cardToUpgrade.CardID);

		// Uses fresh locals rather than the cached fields, so the check uses the cost as it is
		// now.
		Managers.Card.MaxUpgradeCost(cardToUpgrade, out required_dust, out required_shards, ref required_fragment);

		var required_item = required_fragment != null ? Managers.Inventory.GetItem(required_fragment.ItemID) : null;

		bool enough_dust = required_dust <= Managers.Player.SalvagePoints;
		// When no fragment is required, the item condition counts as met.
		bool enough_item = required_fragment == null || required_fragment.Quantity <= Managers.Inventory.GetNumItem(required_fragment.ItemID);

		if(enough_dust && enough_item)
		{
			DustUpgrade();
		}
		else 
		{
			// For shard cards, the missing-item message returns early, so the dust message is not
			// shown as well.
			if(card_def.IsShardCard)
			{
				if(!enough_item)
				{
					Managers.ScreenMgr.Say(LocalizationKeys.CLIENT_UPGRADE, DorvaDex.AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_NEED_MORE_item, required_item.Name));
					return;
				}
			}

			if(required_dust > Managers.Player.SalvagePoints)
			{
				Managers.ScreenMgr.Say(LocalizationKeys.CLIENT_UPGRADE, LocalizationKeys.CLIENT_NEED_MORE_DUST);
			}
		}
	}

	public void DustUpgrade()
	{
		// This compares the dust cached by LoadPopup, so it relies on LoadPopup having run for
		// this card.
		if(dust > Managers.Player.SalvagePoints)
		{
			Managers.ScreenMgr.Say(LocalizationKeys.CLIENT_UPGRADE, LocalizationKeys.CLIENT_NEED_MORE_DUST);
			return;
		}

		// The popup closes before the callback runs.
		CloseButtonTapped();

		callback(false);
	}

	public void ShowCurrentCard()
	{
		Messenger<UICard>.Broadcast("BASIC_CARD_DETAIL_SELECTED", currentCard);
	}

	public void ShowMaxLevelCard()
	{
		Messenger<UICard>.Broadcast("BASIC_CARD_DETAIL_SELECTED", maxCard);
	}

	public override void ClosePopup()
	{
		base.ClosePopup();

		// Clears the cached cost so the next LoadPopup starts from zero and a null fragment.
		dust = 0;
		shards = 0;
		fragment = null;
	}
}
