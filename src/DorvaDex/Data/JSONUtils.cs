/*
 * Extension methods that read typed values out of JSONObject fields, accepting numbers stored
 * either as numeric values or as strings. The field readers look up a named child with GetField
 * and return the caller's default when it is absent. The Own* methods convert a node already in
 * hand, and the list readers walk a field's list and run each element through those Own* methods.
 * Whenever str is non-empty it takes priority over the numeric value n.
 */
using System.Collections.Generic;

namespace DorvaDex.Data
{
		public static class JSONUtils
		{
				/// <summary>
				///  Convert a field into bool, return default value if not exist in JSON
				/// </summary>
				public static bool ToJSONBool (this JSONObject json, string fieldName, bool defaultValue)
		{
						// Only a missing field gives the default; a present field that matches
						// none of the checks below gives false, not the default.
						var jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;

						if (jsonResult.b)	return true;
						// Any numeric value of one or more counts as true, so 2 is true but 0.5 is
						// false.
						if (jsonResult.n >= 1)	return true;
						if (jsonResult.str == "1")	return true;
						return false;
				}

				/// <summary>
				/// Convert a field into float, return default value if not exist in JSON
				/// </summary>
				public static float ToJSONFloat (this JSONObject json, string fieldName, float defaultValue)
		{
						if (json == null)
								return defaultValue;
						JSONObject jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;
		//@NOTE: Db value is saved as VarChar, need to convert back
						if (!string.IsNullOrEmpty (jsonResult.str))
								return (float)System.Convert.ToDouble (jsonResult.str, System.Globalization.CultureInfo.InvariantCulture);
				
						return (float)System.Convert.ToDouble (jsonResult.n);
				}
				
				/// <summary>
				/// Convert a field into double, return default value if not exist in JSON
				/// </summary>
				public static double ToJSONDouble (this JSONObject json, string fieldName, double defaultValue)
		{
						if (json == null)
								return defaultValue;
						JSONObject jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;
		//@NOTE: Db value is saved as VarChar, need to convert back
						if (!string.IsNullOrEmpty (jsonResult.str))
								return System.Convert.ToDouble (jsonResult.str, System.Globalization.CultureInfo.InvariantCulture);
				
						// Same order as ToJSONFloat, without the narrowing to float.
						return System.Convert.ToDouble (jsonResult.n);
				}
				
				/// <summary>
				/// Convert a field into integer, return default value if not exist in JSON
				/// </summary>
				public static int ToJSONInt (this JSONObject json, string fieldName, int defaultValue)
		{
						if (json == null)
								return defaultValue;
						JSONObject jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;
						//@NOTE: Db value is saved as VarChar, need to convert back
						if (!string.IsNullOrEmpty (jsonResult.str))
								return System.Convert.ToInt32 (jsonResult.str);
				
						// A fractional n is rounded to the nearest integer with ties to even, so
						// 2.5 gives 2 and 3.5 gives 4, while a str such as "2.5" throws
						// FormatException.
						return System.Convert.ToInt32 (jsonResult.n);
				}

				/// <summary>
				/// Convert a field into long, return default value if not exist in JSON
				/// </summary>
				public static long ToJSONLong (this JSONObject json, string fieldName, long defaultValue)
				{
						if (json == null) return defaultValue;
						JSONObject jsonResult = json.GetField(fieldName);
						if (jsonResult == null) return defaultValue;
						//@NOTE: Db value is saved as VarChar, need to convert back
						if (!string.IsNullOrEmpty(jsonResult.str))
								return System.Convert.ToInt64(jsonResult.str);
						// Same rules as ToJSONInt, but with the 64-bit range.
						return System.Convert.ToInt64(jsonResult.n);
				}
				
				/// <summary>
				/// Convert a field into string, return default value if not exist in JSON
				/// </summary>
				public static string ToJSONString (this JSONObject json, string fieldName, string defaultValue)
		{
						// Prefers a string value, even an empty one, and falls back to the text of
						// n, so a numeric field of 5 becomes "5".
						JSONObject jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;
		//Some fields will have both n & str?
						return jsonResult.type == JSONObject.Type.STRING ? jsonResult.str : jsonResult.n.ToString (System.Globalization.CultureInfo.InvariantCulture);
				}
		
		
				/// <summary>
				/// Convert a field's string value into string, return default value if not exist in JSON
				/// </summary>
				public static string ToJSONStringFromStr (this JSONObject json, string fieldName, string defaultValue)
		{
						JSONObject jsonResult = json.GetField (fieldName);
						if (jsonResult == null)
								return defaultValue;
						
						// Never looks at n, so a purely numeric field comes back as an empty
						// string; a null str also becomes empty.
						return jsonResult.str != null ? jsonResult.str : string.Empty;
				}
				
				/// <summary>
				/// Convert the json object to bool, call this to convert a field's value
				/// </summary>
				public static bool OwnToJSONBool (this JSONObject json, bool defaultValue)
		{
						// The default applies only to a null node; here n must equal exactly 1,
						// unlike ToJSONBool's n >= 1, so 2 yields false unless b is set.
						if (json == null)
								return defaultValue;
						//@NOTE: Db value is saved as VarChar, need to convert back
		//Double checking
		if (json.n == 1)
			return true;
		if (json.str == "1")
			return true;
				if (json.b)	return true;
			return false;
				}
				
				/// <summary>
				/// Convert the json object to integer, call this to convert a field's value
				/// </summary>
				public static int OwnToJSONInt (this JSONObject json, int defaultValue)
		{
						if (json == null)
								return defaultValue;
						//@NOTE: Db value is saved as VarChar, need to convert back
						if (!string.IsNullOrEmpty (json.str))
								return System.Convert.ToInt32 (json.str);
						return System.Convert.ToInt32 (json.n);
				}
				
				/// <summary>
				/// Convert the json object to long, call this to convert a field's value
				/// </summary>
				public static long OwnToJSONLong (this JSONObject json, long defaultValue)
		{
						if (json == null)
								return defaultValue;
			//@NOTE: Db value is saved as VarChar, need to convert back
			if (!string.IsNullOrEmpty (json.str))
								return System.Convert.ToInt64 (json.str);
						return System.Convert.ToInt64 (json.n);
				}
				
				/// <summary>
				/// Convert the json object to string, call this to convert a field's value
				/// </summary>
				public static string OwnToJSONString (this JSONObject json, string defaultValue)
		{
						if (json == null)
								return defaultValue;
						// Returns str unchanged, which may be null, and ignores n, so a numeric
						// node gives no text.
						return json.str;
				}
		
		//API that automatically convert data into expected format
		
				/// <summary>
				/// Convert the json object to int list
				/// </summary>
				public static List<int> ToJSONIntList(this JSONObject json, string fieldName)
				{
						var results = new List<int>();
						var jsonList = json.GetField(fieldName);
						// A missing field leaves the list empty; the test relies on JSONObject's
						// conversion to bool.
						if (jsonList)
								foreach (JSONObject rowJson in jsonList.list)
										results.Add(rowJson.OwnToJSONInt(0));
						return results;
				}
				
				/// <summary>
				/// Convert the json object to string list
				/// </summary>
				public static List<string> ToJSONStringList(this JSONObject json, string fieldName)
				{
						var results = new List<string>();
						var jsonList = json.GetField(fieldName);
						// string.Empty is used only for a null element; an element whose str is
						// null adds null.
						if (jsonList)
								foreach (JSONObject rowJson in jsonList.list)
										results.Add(rowJson.OwnToJSONString(string.Empty));
						return results;
				}
				
				/// <summary>
				/// Convert the json object to bool list
				/// </summary>
				public static List<bool> ToJSONBoolList(this JSONObject json, string fieldName)
				{
						var results = new List<bool>();
						var jsonList = json.GetField(fieldName);
						// Elements follow OwnToJSONBool's exact-1 rule, not ToJSONBool's.
						if (jsonList)
								foreach (JSONObject rowJson in jsonList.list)
										results.Add(rowJson.OwnToJSONBool(false));
						return results;
				}
		}
}
