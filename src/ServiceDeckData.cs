/*
 * One of the player's decks and its commander.
 */
using DorvaDex.Data;

public class ServiceDeckData : ServiceData
{
	public ServiceDeckData()
	{
	}

	public ServiceDeckData(JSONObject json)
	{
		Map(json);
	}

	public int DeckID { get; private set; }
	public ServiceCardData Commander { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		DeckID = json.ToJSONInt("deck_id");
		JSONObject commander = json.GetField("commander");
		// Without a commander field the deck gets an empty card (CardID 0, Level 0, no runes)
		// instead of null, so Commander is never null after Map.
		Commander = commander != null ? new ServiceCardData(commander) : new ServiceCardData();
	}
}
