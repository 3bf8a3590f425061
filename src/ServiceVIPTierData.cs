#if TYRANT
using UnityEngine;
using System.Collections.Generic;
using DorvaDex.Data;

/// <summary>
/// Data for each VIP tier
/// </summary>
public class ServiceVIPTierData : ServiceData
{
	public ServiceVIPTierData()
	{	
	}
	
	public ServiceVIPTierData(JSONObject json)
	{
		Map(json);
	}

	public int Tier { get; set; }
	public string Desc { get; set; }
	public int NextPoints { get; set; }
	public int Points { get; set; }
	public string Icon { get; set; }
	public int IconBundle { get; set; }
	public List<ServiceIconLabelData> Rewards { get; set; }
	
	public override void Map(JSONObject json)
	{
		base.Map(json);

		Tier = json.ToJSONInt("id", 0);
		Desc = json.ToJSONStringFromStr("desc", string.Empty);
		Points = json.ToJSONInt("points", 1);
		Icon = json.ToJSONStringFromStr("icon", "corner_VIP");
		IconBundle = json.ToJSONInt("bundle", 0);
		JSONObject subreward;
		Rewards = json.TryGetField("rewards", out subreward) ? subreward.ToJSONList<ServiceIconLabelData>("reward") :
				new List<ServiceIconLabelData>();
	}
}
#endif
