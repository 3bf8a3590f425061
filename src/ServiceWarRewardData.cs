#if TYRANT
using UnityEngine;
using DorvaDex.Data;

/// <summary>
/// Service data to hold one war reward
/// </summary>
public class ServiceWarRewardData : ServiceData
{
	public ServiceWarRewardData()
	{	
	}
	
	/// <summary>
	/// Gets the ID
	/// </summary>
	public string ID
	{
		private set;
		get;
	}

	public int rank
	{
		get;
		private set;
	}
	
	public int min_points
	{
		get;
		private set;
	}
	
	public int card
	{
		get;
		private set;
	}
	
	public int pack
	{
		get;
		private set;
	}
	
	/// <summary>
	/// Map the specified json.
	/// </summary>
	/// <param name="json">Json.</param>
	public override void Map(JSONObject json)
	{
		base.Map (json);

		ID = json.ToJSONString("id", string.Empty);
		rank = json.ToJSONInt("rank", 1);
		min_points = json.ToJSONInt("min_points", 0);

		if(json.HasField("card"))
		{
			card = json.GetField("card").ToJSONInt("id", 0);
		}

		if(json.HasField("pack"))
		{
			pack = json.GetField("pack").ToJSONInt("id", 0);
		}
	}
}
#endif
