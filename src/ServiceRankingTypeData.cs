/*
 * One ranking type of a ranking board; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceRankingTypeData : ServiceData
{
}
