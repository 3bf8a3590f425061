/*
 * A guild challenge screen, as its ranking boards and buttons drive it: each board handler loads
 * the board and tells whether it did.
 */
public interface IGuildChallenge
{
	bool OnAttackerTapped(GeneralRankingBoard rankingBoard);
	bool OnDefenseTapped(GeneralRankingBoard rankingBoard);
	bool OnHistoryTapped(GeneralRankingBoard rankingBoard);
	bool OnRewardsTapped();
	bool OnRefillTapped();
	void OnBattleTapped();
	ServiceEventData GetEventData();
}
