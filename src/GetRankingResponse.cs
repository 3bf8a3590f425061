/*
 * Parses a leaderboard reply: the board, type and period strings, the list of ranking types, every
 * listed ranking and the caller's own rank. RankingTypes is parsed first because each
 * ServiceRankingData, including MyRank, is built with that list. Reordering these steps would hand
 * those constructors a null list.
 */
using System.Collections.Generic;
using DorvaDex.Data;
using UnityEngine;

public class GetRankingResponse : GameServiceResponse
{
	public string							RankBoard		    { get; set; }
	public string							RankType		    { get; set; }
	public string							RankPeriod		    { get; set; }
	public List<ServiceRankingTypeData>		RankingTypes		{ get; set; }
	public List<ServiceRankingData>			Rankings		    { get; set; }
	public ServiceRankingData				MyRank			    { get; set; }

    /// <summary>
    /// Without JSON, Rankings and MyRank start empty, while RankingTypes and the three strings stay
    /// unset.
    /// </summary>
    public GetRankingResponse() : base()
	{
        Rankings = new List<ServiceRankingData>();
        MyRank = new ServiceRankingData();
    }

	public GetRankingResponse(JSONObject json) : base(json)
	{
		// Missing string keys become empty strings rather than null.
		RankBoard = json.ToJSONString("rank_board", string.Empty);
		RankType = json.ToJSONString("rank_type", string.Empty);
		RankPeriod = json.ToJSONString("rank_period", string.Empty);
		RankingTypes = json.ToJSONList<ServiceRankingTypeData>("ranking_types");
        
        Rankings = new List<ServiceRankingData>();
        if (json.HasField("rankings"))
        {
	        foreach (JSONObject userRankData in json.GetField("rankings").list)
	        {
				Rankings.Add(new ServiceRankingData(userRankData, RankingTypes));
	        }
		}

		MyRank = new ServiceRankingData(json.GetField("my_rank"), RankingTypes);
	}

	public override string ToString()
	{
		return string.Format("[GetRankingResponse: RankType={0}, Rankings={1}, MyRank={2}]", RankType, Rankings, MyRank);
	}
}
