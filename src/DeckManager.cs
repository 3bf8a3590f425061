/*
 * The player's decks and cards, as the server last sent them, and the deck in use (the reply field
 * current_deck). New decks broadcast DECK_UPDATED; RefreshDecks asks the server for them again.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class DeckManager : GameManager
{
	List<ServiceDeckData> _decks = new List<ServiceDeckData>();
	List<ServiceCardData> _inventory = new List<ServiceCardData>();

	public List<ServiceDeckData> Decks
	{
		get { return _decks; }
	}

	public int CurrentDeckID { get; private set; }

	// Whether the reply now reaching the managers has user_decks; APIResponse hands on an empty
	// list when it has none.
	bool _replyHasDecks;

	public override void OnAPIResponse(JSONObject json)
	{
		_replyHasDecks = json.HasField("user_decks");
		if (json.HasField("current_deck"))
		{
			CurrentDeckID = json.ToJSONInt("current_deck");
		}
	}

	public void UpdateDecks(List<ServiceDeckData> decks)
	{
		if (!_replyHasDecks)
		{
			return;
		}
		_decks = decks;
		Messenger.Broadcast("DECK_UPDATED");
	}

	public void UpdateInventory(List<ServiceCardData> cards)
	{
		_inventory = cards;
	}

	/// <summary>
	/// The player's card at that place of the inventory.
	/// </summary>
	public ServiceCardData getCardByIndex(int index)
	{
		return _inventory[index];
	}

	/// <summary>
	/// Asks the server for the decks; its reply's decks reach UpdateDecks through the APIResponse.
	/// </summary>
	public void RefreshDecks()
	{
		StartCoroutine(_service.GetUserDecks(delegate { }));
	}
}
