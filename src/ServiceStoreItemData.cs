/*
 * An item the store promotes: its id, name, end time, its step box when it is one, and the text of
 * its drop rates.
 */
using DorvaDex.Data;

public class ServiceStoreItemData : ServiceData
{
	public int ItemID { get; private set; }
	public string Name { get; private set; }
	public long EndTime { get; private set; }
	public ServiceStepBoxData StepBoxData { get; private set; }
	public string DropRateData { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		ItemID = json.ToJSONInt("item_id");
		Name = json.ToJSONString("name");
		EndTime = json.ToJSONLong("end_time");
		DropRateData = json.ToJSONString("drop_rates");
		if (json.HasField("step_box"))
		{
			StepBoxData = new ServiceStepBoxData(json.GetField("step_box"));
		}
	}
}
