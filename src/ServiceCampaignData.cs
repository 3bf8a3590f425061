/*
 * A campaign of missions: its id and how many battles the player can auto-battle in it now.
 */
using DorvaDex.Data;

public class ServiceCampaignData : ServiceData
{
	public int CampaignID { get; private set; }
	public int MaxAutoBattles { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		CampaignID = json.ToJSONInt("campaign_id");
		MaxAutoBattles = json.ToJSONInt("max_auto_battles");
	}
}
