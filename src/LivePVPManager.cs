/*
 * Live player-against-player battles: the pause, in milliseconds, a player gets before a card is
 * played for them (play_card_breather in the server's replies).
 */
public class LivePVPManager : BasicManager
{
	public long PlayCardBreather { get; private set; }

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("play_card_breather"))
		{
			PlayCardBreather = DorvaDex.Data.JSONUtils.ToJSONLong(json, "play_card_breather", 0);
		}
	}
}
