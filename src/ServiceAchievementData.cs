/*
 * One achievement of the player; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceAchievementData : ServiceData
{
	public ServiceAchievementData(JSONObject json) : base(json)
	{
	}
}
