/*
 * Names an asset (a prefab or a picture) and the asset bundle that holds it. From XML it reads the
 * name and bundle children, from server JSON the name and bundle fields.
 */
using System.Xml;
using DorvaDex.Data;

public class ServicePrefabData : ServiceData
{
	public ServicePrefabData() : this(string.Empty, 0)
	{
	}

	public ServicePrefabData(string name, int bundle)
	{
		Name = name;
		Bundle = bundle;
	}

	public ServicePrefabData(XmlElement element) : this(element.NodeToString("name"), element.NodeToInt("bundle"))
	{
	}

	// A null json gives an empty name and bundle 0.
	public ServicePrefabData(JSONObject json) : this(json == null ? string.Empty : json.ToJSONString("name"), json == null ? 0 : json.ToJSONInt("bundle"))
	{
	}

	public string Name { get; private set; }
	public int Bundle { get; private set; }
}
