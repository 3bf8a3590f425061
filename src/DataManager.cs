/*
 * Keeps the data of the server's replies, each reply's fields over the earlier ones, and reads a
 * value by its path of field names separated by '\'. After each reply, the listeners whose
 * conditions hold respond.
 */
using System.Collections.Generic;
using UnityEngine;
using DorvaDex.Data;

public class DataManager : BasicManager
{
	public class JSONData
	{
		public string StringValue = string.Empty;
		public int IntValue;
	}

	JSONObject _data = new JSONObject(JSONObject.Type.OBJECT);
	readonly List<APIResponseListener> _listeners = new List<APIResponseListener>();

	public override void OnAPIResponse(JSONObject json)
	{
		if (json == null || json.type != JSONObject.Type.OBJECT)
		{
			return;
		}
		JSONObject merged = new JSONObject(JSONObject.Type.OBJECT);
		foreach (string key in _data.keys)
		{
			if (!json.HasField(key))
			{
				merged.AddField(key, _data.GetField(key));
			}
		}
		for (int i = 0; i < json.keys.Count; i++)
		{
			merged.AddField(json.keys[i], json.list[i]);
		}
		_data = merged;
		foreach (APIResponseListener listener in _listeners.ToArray())
		{
			if (listener.IsListening)
			{
				listener.Respond();
			}
		}
	}

	public void AddListener(APIResponseListener listener)
	{
		_listeners.Add(listener);
	}

	public void RemoveListener(APIResponseListener listener)
	{
		_listeners.Remove(listener);
	}

	/// <summary>
	/// The value at the path; empty text and 0 when it is absent.
	/// </summary>
	public JSONData GetJSONData(string path)
	{
		JSONData result = new JSONData();
		JSONObject node = _data;
		foreach (string name in path.Split('\\'))
		{
			node = node.GetField(name);
			if (node == null)
			{
				return result;
			}
		}
		if (node.type == JSONObject.Type.STRING)
		{
			result.StringValue = node.str ?? string.Empty;
			int.TryParse(result.StringValue, out result.IntValue);
		}
		else if (node.type == JSONObject.Type.NUMBER)
		{
			result.IntValue = (int)node.n;
			result.StringValue = node.n.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
		else if (node.type == JSONObject.Type.BOOL)
		{
			result.IntValue = node.b ? 1 : 0;
			result.StringValue = node.b ? "true" : "false";
		}
		else
		{
			result.StringValue = node.ToString();
		}
		return result;
	}
}
