/*
 * The daily bonus (the reply field daily_bonus): this month's rewards, one a day, how many are
 * claimed and when the last one was. A bonus is there to claim once a day (days run from midnight,
 * game time, UTC) until the month's rewards are all claimed; claiming is a server call whose reply
 * sends the new state.
 */
using System.Collections.Generic;
using DorvaDex;
using DorvaDex.Data;

public class DailyBonusManager : GameManager
{
	const long DAY = 86400;

	List<ServiceDailyBonusRewardData> _rewards = new List<ServiceDailyBonusRewardData>();
	int _claimed;
	long _lastClaimTime;

	public override void OnAPIResponse(JSONObject json)
	{
		JSONObject bonus;
		if (json.TryGetField("daily_bonus", out bonus))
		{
			_rewards = bonus.ToJSONList<ServiceDailyBonusRewardData>("rewards");
			_claimed = bonus.ToJSONInt("claimed");
			_lastClaimTime = bonus.ToJSONLong("last_claim_time");
		}
	}

	public List<ServiceDailyBonusRewardData> GetRewards()
	{
		return _rewards;
	}

	public int GetNumberOfClaimedBonuses()
	{
		return _claimed;
	}

	/// <summary>
	/// Whether a reward is left and none was claimed today.
	/// </summary>
	public bool HasBonusAvailable()
	{
		return _claimed < _rewards.Count && _lastClaimTime / DAY < AbstractManagers.GameTime.seconds / DAY;
	}

	public void ClaimBonus()
	{
		StartCoroutine(_service.ClaimDailyBonus(delegate { }));
	}

	/// <summary>
	/// Seconds until the next day begins.
	/// </summary>
	public long GetTimeUntilNextDay()
	{
		return DAY - AbstractManagers.GameTime.seconds % DAY;
	}
}
