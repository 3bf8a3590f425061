/*
 * One battle report; kept as its raw data.
 */
using DorvaDex.Data;

public class ServiceReportData : ServiceData
{
	public ServiceReportData(JSONObject json) : base(json)
	{
	}
}
