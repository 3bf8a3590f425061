/*
 * The player's missions: the current campaigns the server last sent (the reply field
 * current_campaigns), and the call that asks for them again.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class MissionManager : GameManager
{
	private List<ServiceCampaignData> _campaigns = new List<ServiceCampaignData>();

	public override void OnAPIResponse(JSONObject json)
	{
		if (json.HasField("current_campaigns"))
		{
			_campaigns = json.ToJSONList<ServiceCampaignData>("current_campaigns");
		}
	}

	/// <summary>
	/// Asks the server for the mission data; the callback runs once the reply's campaigns are kept.
	/// </summary>
	public void GetMissionData(APICallback callback)
	{
		StartCoroutine(_service.GetMissionData(callback));
	}

	/// <summary>
	/// The current campaign of that id; null when there is none.
	/// </summary>
	public ServiceCampaignData getCampaignByID(int campaignID)
	{
		return _campaigns.Find(campaign => campaign.CampaignID == campaignID);
	}
}
