/*
 * Shows a card as it is at its definition's maximum level, in a card view made once in CardSlot.
 */
using UnityEngine;
using Synapse.Utils;

public class CardMaxLevelPopup : Popup
{
	public Transform CardSlot;
	public UICard CardPrefab;

	UICard _card;

	public void OpenPopup(UICard card)
	{
		ServiceCardData maxLevelCard = new ServiceCardData(card.Data);
		Tyrant.Data.Card definition = Managers.Card.GetCardByID(maxLevelCard.CardID);
		if (definition != null)
		{
			maxLevelCard.Level = definition.MaxLevel;
		}
		if (_card == null)
		{
			_card = AppUtil.CreatePrefab<UICard>(CardSlot, CardPrefab);
		}
		_card.LoadCard(maxLevelCard);
		base.OpenPopup();
	}
}
