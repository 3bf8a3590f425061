/*
 * Fills a scrap confirmation with per-rarity counts of the chosen deck cards, their total rune
 * count and the gain passed in, then opens the popup. Tapping confirm runs the callback set by
 * SetConfirmCallback and closes.
 */
using UnityEngine;
using static DorvaDex.AbstractManagers;

public class ConfirmSalvagePopup : Popup
{
	const string defaultMessage = "Salvage this card to permanently remove it and gain SP?";
	const string capMessage = "Salvage Points cap reached, trash this card anyway?";

	[SerializeField] tk2dTextMesh[] RarityScrapCounts;
	[SerializeField] GameObject MythicIndicator;
	[SerializeField] tk2dTextMesh RuneScrapCount;
	[SerializeField] tk2dSprite RuneScrapIcon;
	[SerializeField] tk2dTextMesh ScrapAmount;
	[SerializeField] tk2dTextMesh ScrapMessage;

	private Callback confirmCallback;

	public void SetConfirmCallback(Callback callback)
	{
		this.confirmCallback = callback;
	}

	public void OpenPopup(int gain= 0, int[] cardIndexes=null)
	{
		// There is one count per rarity label, and rarity r goes into slot r-1. For example, with
		// three labels a rarity 2 card increments card_rarities[1]. Rarities outside 1..Length are
		// not counted.
		var card_rarities = new int[RarityScrapCounts.Length];
		int runes = 0;

		// A null cardIndexes ends the loop at once, leaving every count at zero.
		for(int i = 0; cardIndexes != null && i < cardIndexes.Length; i++)
		{
			var card = Managers.Deck.getCardByIndex(cardIndexes[i]);
			var card_data = Managers.Card.GetCardByID(card.CardID);

			if(card_data.Rarity > 0 && card_data.Rarity <= card_rarities.Length)
			{
				card_rarities[card_data.Rarity-1]++;
			}

			runes += card.Runes.Count;
		}

		// The indicator is only ever hidden here, never shown again.
		if(Managers.Player.IsFeatureLocked("mythic"))
		{
			MythicIndicator.gameObject.SetActive(false);
		}

		if(runes > 0)
		{
			RuneScrapCount.text = runes.ToString();
			RuneScrapCount.gameObject.SetActive(true);
			Managers.Sprite.SwapSprite(RuneScrapIcon, TSprite.UI, "rune_empty_greyLG", 34);
		}
		else
		{
			RuneScrapCount.gameObject.SetActive(false);
		}
		
		// ScrapAmount and ScrapMessage are optional and are null-checked before use.
		if(ScrapAmount != null)
		{
			ScrapAmount.text = gain.ToString();
		}
		
		if(ScrapMessage != null)
			ScrapMessage.text = DorvaDex.AbstractManagers.Localization.FormatLookup(LocalizationKeys.CLIENT_CONFIRM_VAPORIZE, string.Empty);

		for(int i = 0; i < RarityScrapCounts.Length; i++)
		{
			RarityScrapCounts[i].text = card_rarities[i].ToString();
		}

		base.OpenPopup();
	}

	public void OnConfirmTapped()
	{
		// With no callback set, confirming just closes the popup.
		if(confirmCallback != null)
		{
			confirmCallback();
		}

		ClosePopup();
	}
}
