/*
 * One row of a ranking board, read against the board's ranking types; kept as its raw data.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class ServiceRankingData : ServiceData
{
	public ServiceRankingData()
	{
	}

	public ServiceRankingData(JSONObject json, List<ServiceRankingTypeData> rankingTypes) : base(json)
	{
	}
}
