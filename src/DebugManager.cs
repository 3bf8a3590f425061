/*
 * The developer debug calls: grants of shards, gold and salvage points (dust), and the daily bonus
 * reset. Each asks the server and calls back with its reply.
 */
public class DebugManager : GameManager
{
	public void AddShards(int amount, APICallback callback)
	{
		StartCoroutine(_service.DebugAddShards(amount, callback));
	}

	public void AddGold(int amount, APICallback callback)
	{
		StartCoroutine(_service.DebugAddGold(amount, callback));
	}

	public void AddDust(int amount, APICallback callback)
	{
		StartCoroutine(_service.DebugAddDust(amount, callback));
	}

	public void ResetDailyBonus(APICallback callback)
	{
		StartCoroutine(_service.DebugResetDailyBonus(callback));
	}
}
