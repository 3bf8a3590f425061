/*
 * Generic helpers that turn JSON fields into ServiceData subclasses. A blank T is created only to
 * reach its Create override, which builds the real instance from a JSON node. ToJSONList instead
 * fills fresh instances through Map.
 */
using System;
using System.Collections.Generic;

namespace DorvaDex.Data
{
/// <summary>
/// Static helper class for mapping JSON fields into service data.
/// </summary>
public static class JSONObjectExtension_ServiceData
{
		public static bool FieldValue<T>(this JSONObject json, string name, out T result) where T : ServiceData, new()
	{
				// Uses null as the default when the field is absent.
				return json.FieldValue<T>(name, out result, null);
		}
		
		public static bool FieldValue<T>(this JSONObject json, string name, out T result, T defaultValue) where T : ServiceData, new()
	{
		bool validation = false;
		JSONObject jsonResult = null;
		
		if (validation = json.TryGetField(name, out jsonResult)) {
						// This instance only serves as a factory; the result comes from Create,
						// which is null for a type that does not override it.
						T item = new T ();
						result = (T)item.Create (jsonResult);
				} else {
						result = defaultValue;
				}
				// True only when the field exists, whatever Create produced.
				return validation;
		}
		//Original services convert lists with whole JSON object
		public static bool FieldValue<T>(this JSONObject json, string fieldName, ref List<T> results) where T : ServiceData, new()
	{
		bool validation = false;
		JSONObject jsonResult = json;
		
		// With a null fieldName the whole json is read, and the method still returns false.
		if (fieldName != null)
			validation = json.TryGetField(fieldName, out jsonResult);
		
		if (jsonResult != null) {
			// The caller's list is replaced only when there is a node to read.
			results = new List<T> ();
						// @WORKAROUND: Attempt to detect whether the jsonResult no longer contains array, just an object
						// NOTE Aug-20: Some services return array for a single element reference, where others do not, for some reason.
						T item = new T();
						for (int i = 0; i < jsonResult.list.Count; i++) {
								JSONObject rowJson = jsonResult.list [i];
								// An array of two objects gives two items; an object whose first
								// value is a string or number gives one item built from the whole
								// node, after which the loop stops.
								if (rowJson.type == JSONObject.Type.OBJECT) {
										results.Add((T)item.Create (rowJson));
								} else {
										results.Add((T)item.Create (jsonResult));
										break;
								}
						}
						
				}
				return validation;
		}
		
		public static List<T> ToJSONList<T>(this JSONObject json, string fieldName = null) where T : ServiceData, new()
	{
				var results = new List<T> ();
				
				var jsonList = json;
				if (fieldName != null)
						json.TryGetField (fieldName, out jsonList);
				
				// Iterate through json object list to create the result list
				if (jsonList)
						foreach (JSONObject rowJson in jsonList.list) {
								// Built with Map rather than Create, so only the state that T's
								// Map override sets is filled.
								T item = new T ();
								item.Map (rowJson);
								results.Add (item);
						}
				return results;
		}
}
}
