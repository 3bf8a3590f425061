/*
 * Shows the current tier of a store item's step box: its title, time left, tier gauges, premium
 * currency count, background, chase card, box asset and the tier's rewards, drawn through a
 * StepBoxTierElement. OpenPopup must run first, because Refresh and every tap handler read the
 * controller and item it stores. While the popup is enabled, each "STORE_ITEMS_UPDATED" message
 * fetches the item again by its ID and redraws everything. The tap handlers load other popups by
 * serialized resource path and pass them this item, the shown card or the box.
 */
using DorvaDex;
using DorvaDex.Data;
using UnityEngine;

public class StepBoxPopup : Popup
{
	[Header("StepBoxPopup")]
	[SerializeField] private tk2dTextMesh Title;
	[SerializeField] private tk2dTextMesh TimeLeftLabel;
	[SerializeField] private tk2dTextMesh TierProgressLabel;
	[SerializeField] private tk2dTextMesh HCInventory;
	[SerializeField] private GaugeBar TierProgress;
	[SerializeField] private GaugeBar NextTierProgress;
	[SerializeField] private tk2dBaseSprite TierBackground;
	[SerializeField] private Transform CardSlot;
	[SerializeField] private UICard CardPrefab;
	[SerializeField] private AssetPrefab Box;
	[SerializeField] private StepBoxTierElement CurrentTier;

	[SerializeField, ResourcePath] private string StepBoxTierPopupPath;
	[SerializeField, ResourcePath] private string CardFusionPopupPath;
	[SerializeField, ResourcePath] private string GachaBoxPopupPath;

	private UICard uiCard;
	private StoreController controller;
	private ServiceStoreItemData storeItem;
	private ServiceStepBoxData stepBox;
	private ServiceStepBoxTierData tier;
	private ServiceCardData chaseCard;

	private void OnEnable()
	{
		// Paired with the removal in OnDisable, so only an enabled popup redraws on store updates.
		Messenger.AddListener("STORE_ITEMS_UPDATED", RefreshStoreItem);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("STORE_ITEMS_UPDATED", RefreshStoreItem);
	}

	private void RefreshStoreItem()
	{
		// Replaces the held item with the store's current copy of the same ID, so the tier and
		// cost drawn next come from the latest data.
		storeItem = Managers.Store.GetPromoItem(storeItem.ItemID);
		Refresh();
	}

	public void OpenPopup(StoreController controller, ServiceStoreItemData storeItem)
	{
		this.controller = controller;
		this.storeItem = storeItem;
		Refresh();
	}

	private void Refresh()
	{
		stepBox = storeItem.StepBoxData;
		// Tier IDs are matched against CurrentTier, so they work as tier numbers; the tiers popup
		// treats them as starting at 1.
		tier = stepBox.Tiers.Find(t => t.ID == stepBox.CurrentTier);
		// Takes the first card flagged IsChase and skips entries that are not ServiceCardData; the
		// result is null when there is none, and that hides the card slot below.
		chaseCard = stepBox.Box.Cards.Find(c => c is ServiceCardData && ((ServiceCardData)c).IsChase) as ServiceCardData;

		Title.localizationKey = storeItem.Name;
		// Remaining time is the item's end time minus the current game-time seconds.
		TimeLeftLabel.text = AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_time_LEFT, FormatUtils.TimeConcise(storeItem.EndTime - AbstractManagers.GameTime.seconds));
		// The lookups are nested: the inner one builds the "current of max" text, for example 2
		// and 5, and the outer one wraps it in the tier label.
		TierProgressLabel.text = AbstractManagers.Localization.FormatLookup("CLIENT_FMT_TIER_num", AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_FMT_val_OF_total, stepBox.CurrentTier, stepBox.MaxTier));
		HCInventory.text = Managers.Player.WarBonds.ToString();
		TierProgress.Capacity = stepBox.MaxTier;
		// The first gauge counts finished tiers and the second counts the current one. At tier 3
		// of 5 they read 2/5 and 3/5; a tier of 0 or less clamps the first gauge to 0.
		TierProgress.SetValue(stepBox.CurrentTier <= 0 ? 0 : stepBox.CurrentTier - 1);
		NextTierProgress.Capacity = stepBox.MaxTier;
		NextTierProgress.SetValue(stepBox.CurrentTier);
		
		// The sprite is swapped only when a named picture exists; otherwise the previous
		// background stays.
		if (stepBox.BackgroundPicture && !string.IsNullOrEmpty(stepBox.BackgroundPicture.Name))
		{
			Managers.Sprite.SwapSprite(TierBackground, TSprite.Card, stepBox.BackgroundPicture.Name, stepBox.BackgroundPicture.Bundle);
		}

		CardSlot.gameObject.SetActive(chaseCard);
		if (chaseCard)
		{
			// The card view is created on the first refresh and then reused, so repeated store
			// updates only reload it instead of adding cards.
			if (uiCard == null)
			{
				uiCard = Instantiate(CardPrefab, CardSlot);
				uiCard.transform.Identity();
			}
			uiCard.LoadCard(chaseCard);
		}
		
		if (stepBox.AssetPrefabBox && !string.IsNullOrEmpty(stepBox.AssetPrefabBox.Name))
		{
			Box.LoadAsset(stepBox.AssetPrefabBox.Name, stepBox.AssetPrefabBox.Bundle, string.Empty);
		}
		
		// Index 0 because this is a single element outside any grid.
		CurrentTier.UpdateElement(0, tier);
	}

	public void OnBuyTapped()
	{
		Managers.Audio.PlaySound("ui_on");
		// Nothing is redrawn here; Refresh runs only from OpenPopup or the store-update listener.
		controller.BuyItem(storeItem, false, true, null);
	}

	public void OnInfoTapped()
	{
		Managers.Audio.PlaySound("ui_on");
		// Like the other tap handlers, this silently does nothing if the popup fails to load or
		// lacks the expected component.
		var popup = Managers.Popup.LoadPopup(StepBoxTierPopupPath);
		if (popup)
		{
			var tiersPopup = popup.GetComponent<StepBoxTiersPopup>();
			if (tiersPopup)
			{
				tiersPopup.OpenPopup(storeItem);
			}
		}
	}
	
	public void OnCardTapped()
	{
		Managers.Audio.PlaySound("ui_on");
		var popup = Managers.Popup.LoadPopup(CardFusionPopupPath);
		if (popup)
		{
			var cardInfo = popup.GetComponent<CardMaxLevelPopup>();
			if (cardInfo)
			{
				// Passes the card view instance itself, not the card data.
				cardInfo.OpenPopup(uiCard);
			}
		}
	}
	
	public void OnBoxTapped()
	{
		Managers.Audio.PlaySound("ui_on");
		var popup = Managers.Popup.LoadPopup(GachaBoxPopupPath);
		if (popup)
		{
			var gachaPopup = popup.GetComponent<GachaPopup>();
			if (gachaPopup)
			{
				// The box contents come from the step box rather than from a separate store
				// lookup.
				gachaPopup.OpenPopup(null, storeItem.ItemID, stepBox.Box);
			}
		}
	}
}
