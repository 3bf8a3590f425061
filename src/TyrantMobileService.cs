/*
 * The game's server calls, one typed method per call the managers make. Each sends its message
 * with the signed form and calls back with the response built from the reply; a failed call calls
 * nothing back (SynapseServer broadcasts the connection message instead).
 */
using System.Collections;

public class TyrantMobileService : SynapseServer
{
	public const string MESSAGE_GET_USER_ACCOUNT = "getUserAccount";
	public const string MESSAGE_GET_USER_DECKS = "getUserDecks";
	public const string MESSAGE_GET_MISSION_DATA = "getMissionData";

	public TyrantMobileService(string url, string userID, string password) : base(url, userID, password)
	{
	}

	public IEnumerator GetUserAccount(APICallback callback)
	{
		return Send(MESSAGE_GET_USER_ACCOUNT, callback);
	}

	public IEnumerator GetUserDecks(APICallback callback)
	{
		return Send(MESSAGE_GET_USER_DECKS, callback);
	}

	public IEnumerator GetMissionData(APICallback callback)
	{
		return Send(MESSAGE_GET_MISSION_DATA, callback);
	}

	IEnumerator Send(string message, APICallback callback)
	{
		return SendAPI(message, null, true, json => callback(new APIResponse(json)));
	}
}
