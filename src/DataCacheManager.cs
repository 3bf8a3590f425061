/*
 * Keeps cached server payloads in memory keyed by ID, loads them from a file under the persistent
 * data path at startup, and feeds them back in as one API response. Every outgoing request gets
 * one version field per cached entry. Responses that carry a data_cache list refresh those entries
 * and rewrite the file.
 */
using DorvaDex.Data;
using System;
using System.Collections.Generic;
using UnityEngine;
using DorvaDex;
using Newtonsoft.Json;

public class DataCacheManager : AbstractManager {
    /// <summary>
    /// Data holds the JSON text taken from the response field named by ID.
    /// </summary>
    [Serializable]
    private class DataCache {
        [JsonProperty("id")]
        public string ID;
        [JsonProperty("version")]
        public string Version;
        public string Data;
    }

    /// <summary>
    /// Keyed by ID, so a newer entry with the same ID replaces the older one.
    /// </summary>
    private Dictionary<string, DataCache> DataMap;

    private static string SAVE_PATH {
        get {
            return Application.persistentDataPath + "/data_cache.dat";
        }
    }

    public override void PreInit() {
    }

    public override void Startup() {
        LoadCache();

        SynapseServer.RegisterCommonAPIFields(AddAPIFields);

        _status = TManagerStatus.Started;

        DispatchCachedData();
    }

    public override void Shutdown() {
        _status = TManagerStatus.Shutdown;
    }

    private void LoadCache() {
        List<DataCache> cache = Serializer.Load<List<DataCache>>(SAVE_PATH);
        // The map is always recreated, and stays empty when nothing was loaded.
        DataMap = new Dictionary<string, DataCache>();

        if (cache != null) {
            foreach (DataCache entry in cache) {
                DataMap[entry.ID] = entry;
            }
        }
    }

    private void SaveCache() {
        List<DataCache> cache = new List<DataCache>();

        foreach (DataCache entry in DataMap.Values) {
            cache.Add(entry);
        }

        if (DataMap != null) {
            Serializer.Save(SAVE_PATH, cache);
        }
    }

    public void DispatchCachedData() {
        if (DataMap == null || DataMap.Count <= 0) return;

        JSONObject obj = new JSONObject(JSONObject.Type.OBJECT);

        foreach (string key in DataMap.Keys) {
            // Example: entries "items" and "shop" give {"items": <items data>, "shop": <shop
            // data>}.
            obj.AddField(key, new JSONObject(DataMap[key].Data));
        }

        AbstractManagers.DispatchAPIResponse(obj);
    }

    public override void OnAPIResponse(JSONObject json) {
        base.OnAPIResponse(json);

        if (json.HasField("data_cache")) {
            string cache = json.GetField("data_cache").baseString;
            List<DataCache> entries = JsonConvert.DeserializeObject<List<DataCache>>(cache);
            foreach (DataCache entry in entries) {
                // The payload comes from the top-level field named by the entry's ID, so ID
                // "items" takes json["items"].
                entry.Data = json.GetField(entry.ID).ToString();
                DataMap[entry.ID] = entry;
            }

            // The file is rewritten only when at least one entry was listed.
            if (entries.Count > 0) {
                SaveCache();
            }
        }
    }

    private void AddAPIFields(WWWForm form) {
        if (DataMap == null || DataMap.Count <= 0) return;

        foreach (string key in DataMap.Keys) {
            // Example: key "items" at version "3" sends items_version=3.
            form.AddField(key + "_version", DataMap[key].Version);
        }
    }
}
