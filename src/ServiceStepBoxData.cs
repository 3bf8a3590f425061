/*
 * Fills a step-box model from one server JSON object: tier counters, help text, optional artwork,
 * the box contents, and a list of per-tier entries that the tier class maps one by one.
 */
using DorvaDex.Data;
using System.Collections.Generic;

public class ServiceStepBoxData : ServiceData
{
	public int CurrentTier { get; private set; }
	public int MaxTier { get; private set; }
	public string HelpDescription { get; private set; }
	public ServicePrefabData AssetPrefabBox { get; private set; }
	public ServicePrefabData BackgroundPicture { get; private set; }
	public ServiceGachaData Box { get; private set; }
	public List<ServiceStepBoxTierData> Tiers { get; private set; }

	public ServiceStepBoxData() { }
	public ServiceStepBoxData(JSONObject json)
	{
		Map(json);
	}

	public override void Map(JSONObject json)
	{
		CurrentTier = json.ToJSONInt("current_tier", 1);
		MaxTier = json.ToJSONInt("max_tier", 7);
		HelpDescription = json.ToJSONStringFromStr("help_desc", string.Empty);

		// The two artwork fields stay null when their keys are absent, so callers must check them
		// before use.
		if (json.HasField("asset_prefab_box"))
		{
			AssetPrefabBox = new ServicePrefabData(json.GetField("asset_prefab_box"));
		}

		if (json.HasField("bg_picture"))
		{
			BackgroundPicture = new ServicePrefabData(json.GetField("bg_picture"));
		}

		// Unlike the artwork, the box is built without checking for its key.
		Box = new ServiceGachaData(json.GetField("box"));
		Tiers = json.ToJSONList<ServiceStepBoxTierData>("tier");
	}
}
