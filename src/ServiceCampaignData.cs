/*
 * A campaign of missions.
 */
using DorvaDex.Data;

public class ServiceCampaignData : ServiceData
{
}
