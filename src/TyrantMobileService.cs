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
	public const string MESSAGE_DEBUG_ADD_SHARDS = "debugAddShards";
	public const string MESSAGE_DEBUG_ADD_GOLD = "debugAddGold";
	public const string MESSAGE_DEBUG_ADD_DUST = "debugAddDust";
	public const string MESSAGE_DEBUG_RESET_DAILY_BONUS = "debugResetDailyBonus";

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

	public IEnumerator DebugAddShards(int amount, APICallback callback)
	{
		return Send(MESSAGE_DEBUG_ADD_SHARDS, callback, Amount(amount));
	}

	public IEnumerator DebugAddGold(int amount, APICallback callback)
	{
		return Send(MESSAGE_DEBUG_ADD_GOLD, callback, Amount(amount));
	}

	public IEnumerator DebugAddDust(int amount, APICallback callback)
	{
		return Send(MESSAGE_DEBUG_ADD_DUST, callback, Amount(amount));
	}

	public IEnumerator DebugResetDailyBonus(APICallback callback)
	{
		return Send(MESSAGE_DEBUG_RESET_DAILY_BONUS, callback);
	}

	static Hashtable Amount(int amount)
	{
		return new Hashtable { { "amount", amount } };
	}

	IEnumerator Send(string message, APICallback callback, Hashtable args = null)
	{
		return SendAPI(message, args, true, json => callback(new APIResponse(json)));
	}
}
