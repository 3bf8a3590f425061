/*
 * One row of the guild war leaderboard; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceGuildWarRankData : ServiceData
{
}
