// Stand-in of the JSONObject plug-in: parses and prints JSON for real (parsing is handed on to
// System.Text.Json). An object keeps its keys and values in order in keys and list; n is a double.
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.Json;

/// <summary>
/// Parses with System.Text.Json into a tree whose objects keep keys and child nodes in parallel
/// lists in source order, then prints it back with keys and strings escaped by JsonSerializer and
/// numbers in round-trip form; text that fails to parse gives a NULL node that keeps that text in
/// baseString.
/// </summary>
public class JSONObject
{
	public enum Type { NULL, STRING, NUMBER, OBJECT, ARRAY, BOOL }

	public Type type = Type.NULL;
	public List<JSONObject> list = new List<JSONObject>();
	public List<string> keys = new List<string>();
	public string str;
	public double n;
	public bool b;

	/// <summary>The node's key in its parent object; null for array elements and the root.</summary>
	public string Key { get; private set; }

	/// <summary>The node's raw JSON text.</summary>
	public string baseString { get; private set; }

	public JSONObject(Type t)
	{
		type = t;
	}

	public JSONObject(string json)
	{
		try
		{
			using (JsonDocument doc = JsonDocument.Parse(json ?? string.Empty))
			{
				Read(doc.RootElement);
			}
		}
		catch (JsonException)
		{
			type = Type.NULL;
			baseString = json;
		}
	}

	JSONObject(JsonElement e, string key)
	{
		Key = key;
		Read(e);
	}

	void Read(JsonElement e)
	{
		baseString = e.GetRawText();
		switch (e.ValueKind)
		{
		case JsonValueKind.Object:
			type = Type.OBJECT;
			foreach (JsonProperty p in e.EnumerateObject())
			{
				keys.Add(p.Name);
				list.Add(new JSONObject(p.Value, p.Name));
			}
			break;
		case JsonValueKind.Array:
			type = Type.ARRAY;
			foreach (JsonElement item in e.EnumerateArray()) list.Add(new JSONObject(item, null));
			break;
		case JsonValueKind.String:
			type = Type.STRING;
			str = e.GetString();
			break;
		case JsonValueKind.Number:
			type = Type.NUMBER;
			n = e.GetDouble();
			break;
		case JsonValueKind.True:
		case JsonValueKind.False:
			type = Type.BOOL;
			b = e.GetBoolean();
			break;
		default:
			type = Type.NULL;
			break;
		}
	}

	public bool HasField(string name)
	{
		return type == Type.OBJECT && keys.Contains(name);
	}

	public JSONObject GetField(string name)
	{
		if (type != Type.OBJECT) return null;
		int i = keys.IndexOf(name);
		return i < 0 ? null : list[i];
	}

	public bool TryGetField(string name, out JSONObject field)
	{
		field = GetField(name);
		return field != null;
	}

	public void AddField(string name, JSONObject value)
	{
		if (type == Type.NULL) type = Type.OBJECT;
		value = value ?? new JSONObject(Type.NULL);
		value.Key = name;
		keys.Add(name);
		list.Add(value);
		baseString = null;
	}

	/// <summary>The scalar fields of an object as text; other fields are left out.</summary>
	public Dictionary<string, string> ToDictionary()
	{
		Dictionary<string, string> result = new Dictionary<string, string>();
		for (int i = 0; i < list.Count && i < keys.Count; i++)
		{
			JSONObject v = list[i];
			if (v.type == Type.STRING) result[keys[i]] = v.str;
			else if (v.type == Type.NUMBER) result[keys[i]] = v.n.ToString(CultureInfo.InvariantCulture);
			else if (v.type == Type.BOOL) result[keys[i]] = v.b ? "true" : "false";
		}
		return result;
	}

	public override string ToString()
	{
		StringBuilder sb = new StringBuilder();
		Print(sb);
		return sb.ToString();
	}

	void Print(StringBuilder sb)
	{
		switch (type)
		{
		case Type.OBJECT:
			sb.Append('{');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				sb.Append(JsonSerializer.Serialize(keys[i])).Append(':');
				list[i].Print(sb);
			}
			sb.Append('}');
			break;
		case Type.ARRAY:
			sb.Append('[');
			for (int i = 0; i < list.Count; i++)
			{
				if (i > 0) sb.Append(',');
				list[i].Print(sb);
			}
			sb.Append(']');
			break;
		case Type.STRING:
			sb.Append(JsonSerializer.Serialize(str));
			break;
		case Type.NUMBER:
			sb.Append(n.ToString("R", CultureInfo.InvariantCulture));
			break;
		case Type.BOOL:
			sb.Append(b ? "true" : "false");
			break;
		default:
			sb.Append("null");
			break;
		}
	}

	public static implicit operator bool(JSONObject o)
	{
		return o != null;
	}
}
