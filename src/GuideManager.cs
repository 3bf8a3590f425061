/*
 * The game's guides: the guide data of the server's replies (guide_data).
 */
public class GuideManager : BasicManager
{
	JSONObject _guideData;

	public void UpdateData(JSONObject json)
	{
		if (json.HasField("guide_data"))
		{
			_guideData = json.GetField("guide_data");
			Messenger.Broadcast(GameEvent.GUIDE_DATA_UPDATED);
		}
	}
}
