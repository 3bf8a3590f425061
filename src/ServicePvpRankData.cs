/*
 * A PvP rank: the level it stands for and the picture of its badge.
 */
using DorvaDex.Data;

public class ServicePvpRankData : ServiceData
{
	public int Level { get; private set; }
	public string Image { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		Level = json.ToJSONInt("level");
		Image = json.ToJSONString("image");
	}
}
