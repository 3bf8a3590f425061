/*
 * The player's decks and cards, as the server last sent them. New decks broadcast DECK_UPDATED.
 */
using System.Collections.Generic;

public class DeckManager : BasicManager
{
	List<ServiceDeckData> _decks = new List<ServiceDeckData>();
	List<ServiceCardData> _inventory = new List<ServiceCardData>();

	public void UpdateDecks(List<ServiceDeckData> decks)
	{
		_decks = decks;
		Messenger.Broadcast("DECK_UPDATED");
	}

	public void UpdateInventory(List<ServiceCardData> cards)
	{
		_inventory = cards;
	}
}
