/*
 * Language record read from service JSON in its constructor; Create lets the generic helpers build
 * it from a blank instance.
 */
using DorvaDex.Data;
using UnityEngine;

public class ServiceLanguageData : ServiceData {
	
	public readonly string Name;
	public readonly string Key;
	public readonly string ID;
	public readonly string File;
	public readonly string Images;
	public readonly int Enum;
	public readonly string FlagIcon;
	public readonly int IconBundle;
	public readonly int BundleID;
	
	public ServiceLanguageData() {
	}
	public ServiceLanguageData (JSONObject json) {
		json.FieldValue("name", out Name, string.Empty);
		json.FieldValue("key", out Key, string.Empty);
		json.FieldValue("id", out ID, string.Empty);
		
		json.FieldValue("xml_file", out File, string.Empty);
		//Note 20-Aug: Remove unwanted "\" from the server URL strings
		File = File.Replace("\\", string.Empty);
		json.FieldValue("image_file", out Images, string.Empty);
		Images = Images.Replace("\\", string.Empty);
		
		// ID is parsed case-insensitively as a SystemLanguage name, so "english" gives the value
		// of SystemLanguage.English; an unknown ID throws.
		Enum = (int)System.Enum.Parse(typeof(SystemLanguage), ID, true);
		
		json.FieldValue("icon", out FlagIcon, string.Empty);
		json.FieldValue("icon_bundle", out IconBundle, 0);
		json.FieldValue("asset_bundle", out BundleID, 0);
	}
	
	public override ServiceData Create(JSONObject json)
	{
		return new ServiceLanguageData(json);
	}
}
