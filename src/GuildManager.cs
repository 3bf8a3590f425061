/*
 * The player's guild and its war, as the server last sent them. The reply field faction is the
 * guild (null when none); faction_war_event is the guild war event (null when none) and comes with
 * faction_war, the current war (absent when no match is made), faction_war_history, the past wars
 * (the last one's result is announced), and faction_war_recruit_message, the text shown while the
 * guild has too few members. A reply with faction_war_event stores all of them together; the reply
 * to updateWars then broadcasts GUILD_WARS_UPDATED. Invites, rankings and rivals are plain server
 * calls.
 */
using System.Collections.Generic;
using DorvaDex;
using DorvaDex.Data;

public class GuildManager : GameManager
{
	/// <summary>
	/// The localization keys of the member ranks, by rank.
	/// </summary>
	static readonly string[] RankNames = { LocalizationKeys.CLIENT_NONMEMBER, LocalizationKeys.CLIENT_MEMBER, LocalizationKeys.CLIENT_OFFICER, LocalizationKeys.CLIENT_VETERAN, LocalizationKeys.CLIENT_GENERAL, LocalizationKeys.CLIENT_LEADER };

	public ServiceGuildData myGuildData { get; private set; }
	public List<ServiceGuildWarData> guildWarsData { get; private set; }
	public ServiceGuildWarData guildWarData { get; private set; }
	public ServiceGuildWarsEventData warsEventData { get; private set; }
	public string guildWarRecruitMessage { get; private set; }

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("faction"))
		{
			myGuildData = Read<ServiceGuildData>(json.GetField("faction"));
		}
		JSONObject warEvent;
		if (json.TryGetField("faction_war_event", out warEvent))
		{
			warsEventData = warEvent.type == JSONObject.Type.OBJECT ? new ServiceGuildWarsEventData(warEvent) : null;
			guildWarData = warsEventData != null ? Read<ServiceGuildWarData>(json.GetField("faction_war")) : null;
			guildWarsData = json.ToJSONList<ServiceGuildWarData>("faction_war_history");
			guildWarRecruitMessage = json.ToJSONString("faction_war_recruit_message");
		}
	}

	/// <summary>
	/// The data of a reply field; null when it is absent or null.
	/// </summary>
	static T Read<T>(JSONObject field) where T : ServiceData, new()
	{
		if (field == null || field.type != JSONObject.Type.OBJECT)
		{
			return null;
		}
		T data = new T();
		data.Map(field);
		return data;
	}

	/// <summary>
	/// Asks the server for the guild war; once every manager has its reply (the events too),
	/// GUILD_WARS_UPDATED is broadcast.
	/// </summary>
	public void updateWars()
	{
		StartCoroutine(_service.GetFactionWars(response => Messenger.Broadcast("GUILD_WARS_UPDATED")));
	}

	/// <summary>
	/// Asks the server for the guild war leaderboard (the reply's faction_war_leaderboard); the
	/// callback, if any, gets the reply.
	/// </summary>
	public void getWarRankings(APICallback callback)
	{
		StartCoroutine(_service.GetFactionWarRankings(callback ?? delegate { }));
	}

	public void refreshGuildRivals()
	{
		StartCoroutine(_service.GetFactionRivals(delegate { }));
	}

	public void invitePlayer(string userID)
	{
		StartCoroutine(_service.InviteToFaction(userID, delegate { }));
	}

	public void uninvitePlayer(string userID)
	{
		StartCoroutine(_service.UninviteFromFaction(userID, delegate { }));
	}

	/// <summary>
	/// The icon of a member's activity: online within the hour, active within the day, else away.
	/// </summary>
	public string GetActivityIcon(long lastUpdateTime)
	{
		long idle = AbstractManagers.GameTime.seconds - lastUpdateTime;
		return idle < 3600 ? "activity_online" : idle < 86400 ? "activity_recent" : "activity_offline";
	}

	/// <summary>
	/// The localization key of a member rank; a rank out of the list is a non-member.
	/// </summary>
	public string getRankName(int rank)
	{
		return rank > 0 && rank < RankNames.Length ? RankNames[rank] : RankNames[0];
	}
}
