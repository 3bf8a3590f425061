/*
 * Reads one asset-bundle entry from server JSON into id, name, version and preload, and Create
 * builds an instance from that JSON.
 */
using UnityEngine;
using System;
using DorvaDex.Data;
using System.IO;
using DorvaDex;

public class ServiceAssetBundleData : ServiceData
{
	public ServiceAssetBundleData()
	{
	}

	public ServiceAssetBundleData(JSONObject json)
	{
		id = JSONUtils.ToJSONInt (json, "id", 0);
		name = JSONUtils.ToJSONString (json, "bundle_name", "bundle1.unity3d");
		version = JSONUtils.ToJSONInt (json, "version", 1);
		// Only a value of exactly 1 sets preload, so 0 and 2 both give false.
		preload = JSONUtils.ToJSONInt (json, "preload", 1) == 1;

		// REMOVE SUFFIX '.unity3d_v0.unity3d' if this is local apk file, in streamingassets or standalone install
		if(AssetBundleManager.forceLoadLocalBundles)
		{
			// 'bundle_{plat}.unity3d_v0.unity3d'
			var splitted = name.Split('_');
			// Drops the last four underscore-separated parts and rejoins the rest with '_' under
			// the platform folder, so a name with six parts keeps its first two; a name with four
			// parts or fewer is kept whole.
			name = Path.Combine(AssetBundleManager.PlatformNameForAssetBundles,  // 'bundle_{plat}'
			                    string.Join("_", splitted, 0, splitted.Length > 4 ? splitted.Length - 4 : splitted.Length)); // 'bundle_{plat}'
		}
	}
	
	public int id { get; set; }
	public string name { get; set; }
	public int version { get; set; }
	public bool preload { get; set; }
	
	public override ServiceData Create (JSONObject json)
	{
		return new ServiceAssetBundleData(json);
	}
}
