/*
 * The game's server calls, one typed method per call the managers make. Each sends its message
 * with the signed form and calls back with the response built from the reply; a failed call calls
 * nothing back (SynapseServer broadcasts the connection message instead).
 */
using System.Collections;

/// <summary>
/// Turns each request the managers make into a message name plus an argument table and hands both
/// to SynapseServer.SendAPI, returning the enumerator that the caller runs as a coroutine, as
/// StoreManager does with StartCoroutine. Most calls go through the private Send, which wraps the
/// reply in a plain APIResponse. GetRanking and BuyStorePromoItem call SendAPI themselves so their
/// callbacks get their own response types. Calls without arguments pass a null table.
/// </summary>
public class TyrantMobileService : SynapseServer
{
	/// <summary>
	/// Message names each method below sends; renaming one changes the message the server receives.
	/// </summary>
	public const string MESSAGE_GET_USER_ACCOUNT = "getUserAccount";
	public const string MESSAGE_GET_USER_DECKS = "getUserDecks";
	public const string MESSAGE_GET_MISSION_DATA = "getMissionData";
	public const string MESSAGE_DEBUG_ADD_SHARDS = "debugAddShards";
	public const string MESSAGE_DEBUG_ADD_GOLD = "debugAddGold";
	public const string MESSAGE_DEBUG_ADD_DUST = "debugAddDust";
	public const string MESSAGE_DEBUG_RESET_DAILY_BONUS = "debugResetDailyBonus";
	public const string MESSAGE_GET_FACTION_WARS = "getFactionWars";
	public const string MESSAGE_GET_FACTION_WAR_RANKINGS = "getFactionWarRankings";
	public const string MESSAGE_GET_FACTION_RIVALS = "getFactionRivals";
	public const string MESSAGE_INVITE_TO_FACTION = "inviteToFaction";
	public const string MESSAGE_UNINVITE_FROM_FACTION = "uninviteFromFaction";
	public const string MESSAGE_GET_RANKING = "getRanking";
	public const string MESSAGE_START_COMBAT = "startCombat";
	public const string MESSAGE_BUY_STORE_PROMO_ITEM = "buyStorePromoItem";
	public const string MESSAGE_CLAIM_DAILY_BONUS = "claimDailyBonus";

	/// <summary>
	/// The url, user id and password pass unchanged to SynapseServer.
	/// </summary>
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

	/// <summary>
	/// The three debug grant calls share the table from Amount; for example, DebugAddGold(500, cb)
	/// sends debugAddGold with amount = 500.
	/// </summary>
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

	/// <summary>
	/// Builds a new table on each call, so no two calls share one argument object.
	/// </summary>
	static Hashtable Amount(int amount)
	{
		return new Hashtable { { "amount", amount } };
	}

	public IEnumerator GetFactionWars(APICallback callback)
	{
		return Send(MESSAGE_GET_FACTION_WARS, callback);
	}

	public IEnumerator GetFactionWarRankings(APICallback callback)
	{
		return Send(MESSAGE_GET_FACTION_WAR_RANKINGS, callback);
	}

	public IEnumerator GetFactionRivals(APICallback callback)
	{
		return Send(MESSAGE_GET_FACTION_RIVALS, callback);
	}

	public IEnumerator InviteToFaction(string targetUserID, APICallback callback)
	{
		return Send(MESSAGE_INVITE_TO_FACTION, callback, new Hashtable { { "target_user_id", targetUserID } });
	}

	public IEnumerator UninviteFromFaction(string targetUserID, APICallback callback)
	{
		return Send(MESSAGE_UNINVITE_FROM_FACTION, callback, new Hashtable { { "target_user_id", targetUserID } });
	}

	/// <summary>
	/// Calls SendAPI instead of Send so the callback gets a GetRankingResponse built from the reply
	/// JSON; board and type go as rank_board and rank_type.
	/// </summary>
	public IEnumerator GetRanking(string rankBoard, string rankType, CallbackGetRanking callback)
	{
		return SendAPI(MESSAGE_GET_RANKING, new Hashtable { { "rank_board", rankBoard }, { "rank_type", rankType } }, true, json => callback(new GetRankingResponse(json)));
	}

	public IEnumerator StartCombat(int combatType, int targetID, APICallback callback)
	{
		return Send(MESSAGE_START_COMBAT, callback, new Hashtable { { "combat_type", combatType }, { "target_id", targetID } });
	}

	/// <summary>
	/// The bool is sent as an int: true sends use_gold = 1, false sends 0. The reply becomes a
	/// BuyStorePromoItemResponse, whose result and new supplies StoreController reads.
	/// </summary>
	public IEnumerator BuyStorePromoItem(int itemID, bool useGold, CallbackBuyStorePromoItem callback)
	{
		return SendAPI(MESSAGE_BUY_STORE_PROMO_ITEM, new Hashtable { { "item_id", itemID }, { "use_gold", useGold ? 1 : 0 } }, true, json => callback(new BuyStorePromoItemResponse(json)));
	}

	public IEnumerator ClaimDailyBonus(APICallback callback)
	{
		return Send(MESSAGE_CLAIM_DAILY_BONUS, callback);
	}

	/// <summary>
	/// Shared path of the plain calls. It expects a non-null callback, since the lambda calls it
	/// directly with the reply wrapped in an APIResponse.
	/// </summary>
	IEnumerator Send(string message, APICallback callback, Hashtable args = null)
	{
		return SendAPI(message, args, true, json => callback(new APIResponse(json)));
	}
}
