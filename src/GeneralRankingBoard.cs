/*
 * A ranking board: it asks the server for a board's ranking of a type and holds the rows it gets,
 * the player's own row among them.
 */
using UnityEngine;

public class GeneralRankingBoard : MonoBehaviour
{
	public string RankBoard { get; private set; }
	public string RankType { get; private set; }
	public GetRankingResponse Ranking { get; private set; }

	/// <summary>
	/// Loads the board's ranking of the type; the board shown already is loaded again only when
	/// forceRefresh is set.
	/// </summary>
	public void LoadRankingBoard(string rankBoard, string rankType, bool forceRefresh)
	{
		if (!forceRefresh && rankBoard == RankBoard && rankType == RankType)
		{
			return;
		}
		RankBoard = rankBoard;
		RankType = rankType;
		Managers.Event.GetRanking(rankBoard, rankType, response => Ranking = response);
	}
}
