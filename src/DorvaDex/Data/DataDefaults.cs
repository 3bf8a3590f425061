/*
 * The short forms of the JSON and XML readers that the callers use without a default: each forwards
 * to the full reader with the type's plain default. They are exact-arity overloads, since optional
 * parameters on the full readers would make the two-argument calls ambiguous.
 */
using System.Collections.Generic;
using System.Xml;

namespace DorvaDex.Data
{
	public static class DataDefaults
	{
		public static int ToJSONInt(this JSONObject json, string fieldName) { return json.ToJSONInt(fieldName, 0); }
		public static long ToJSONLong(this JSONObject json, string fieldName) { return json.ToJSONLong(fieldName, 0); }
		public static bool ToJSONBool(this JSONObject json, string fieldName) { return json.ToJSONBool(fieldName, false); }
		public static string ToJSONString(this JSONObject json, string fieldName) { return json.ToJSONString(fieldName, string.Empty); }
		public static string ToJSONStringFromStr(this JSONObject json, string fieldName) { return json.ToJSONStringFromStr(fieldName, string.Empty); }
		public static float ToJSONFloat(this JSONObject json, string fieldName) { return json.ToJSONFloat(fieldName, 0f); }
		public static int OwnToJSONInt(this JSONObject json) { return json.OwnToJSONInt(0); }

		public static string OwnNodeToString(this XmlNode node) { return node.OwnNodeToString(string.Empty); }
		public static int OwnNodeToInt(this XmlNode node) { return node.OwnNodeToInt(0); }

		/// <summary>
		/// The field's value, else the default; true when the field is present.
		/// </summary>
		public static bool FieldValue(this JSONObject json, string fieldName, out string result, string defaultValue)
		{
			bool present = json.HasField(fieldName);
			result = json.ToJSONString(fieldName, defaultValue);
			return present;
		}

		public static bool FieldValue(this JSONObject json, string fieldName, out int result, int defaultValue)
		{
			bool present = json.HasField(fieldName);
			result = json.ToJSONInt(fieldName, defaultValue);
			return present;
		}

		/// <summary>
		/// When the field is present, the list becomes the text of its elements.
		/// </summary>
		public static bool FieldValue(this JSONObject json, string fieldName, ref List<string> results)
		{
			JSONObject field = json.GetField(fieldName);
			if (field == null)
			{
				return false;
			}
			results = field.list.ConvertAll(item => item.str);
			return true;
		}
	}
}
