/*
 * The PvP ranks (the reply field pvp_ranks): the badge of each PvP level.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class PvpRanksManager : BasicManager
{
	List<ServicePvpRankData> _ranks = new List<ServicePvpRankData>();

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("pvp_ranks"))
		{
			_ranks = json.ToJSONList<ServicePvpRankData>("pvp_ranks");
		}
	}

	/// <summary>
	/// The rank of that PvP level; null when there is none.
	/// </summary>
	public ServicePvpRankData GetRank(int pvpLevel)
	{
		return _ranks.Find(rank => rank.Level == pvpLevel);
	}
}
