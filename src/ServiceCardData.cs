/*
 * A card the player owns: which card, its level, whether it is a chase card and its runes.
 */
using System.Collections.Generic;
using DorvaDex.Data;

public class ServiceCardData : ServiceData
{
	public ServiceCardData()
	{
		Runes = new List<int>();
	}

	public ServiceCardData(JSONObject json)
	{
		Map(json);
	}

	public ServiceCardData(ServiceCardData original)
	{
		RawData = original.RawData;
		CardID = original.CardID;
		Level = original.Level;
		IsChase = original.IsChase;
		Runes = new List<int>(original.Runes);
	}

	public int CardID { get; private set; }
	public int Level { get; set; }
	public bool IsChase { get; private set; }
	public List<int> Runes { get; private set; }

	public override void Map(JSONObject json)
	{
		base.Map(json);
		CardID = json.ToJSONInt("unit_id");
		Level = json.ToJSONInt("level", 1);
		IsChase = json.ToJSONBool("is_chase");
		Runes = json.ToJSONIntList("runes");
	}
}
