using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * This class is used to read in all sprite collection assets and record their name,
 * and guid, not the path. This allows us to have a central location for all sprite
 * lookups in game.
 */ 
[Serializable]
public class SpriteLookup : ScriptableObject
{
    /// <summary>
    /// Created in Awake; Deserialize and ProcessCollection both fill it, with later entries for the
    /// same key replacing earlier ones.
    /// </summary>
    Dictionary<string, SpriteInfo> _sprites;

    /// <summary>
    /// These four lists are parallel: index i in each describes the same sprite, so they must stay
    /// equal in length and order.
    /// </summary>
    [SerializeField] List<string> _serializedKeys;
    [SerializeField] List<string> _serializedIDs;
    [SerializeField] List<string> _serializedNames;
    [SerializeField] List<string> _serializedGUIDs;

    public Dictionary<string, SpriteInfo> sprites
    {
        get { return _sprites; }
    }
	
    void Awake()
    {
        _sprites = new Dictionary<string, SpriteInfo>();
    }

    /**
     * This loops through all sprite definitions in a collection, passing the information
     * to the _sprites dictionary for faster lookup later.
     * 
     * This is called in Start to make sure that all data has been properly set/loaded by 
     * the time it needs to be used. This is done seperately from deserialization so that
     * it can be called asynchronously if needed.
     */ 
    public void ProcessCollection(tk2dSpriteCollectionData data)
    {
        for (int i=0; i<data.materials.Length; ++i)
        {
            // Materials are passed for shader replacement before sprite records are built from
            // this collection.
            SynapseBundle.CheckForLocalShaderReplacement(data.materials[i], data.materials[i]);
        }
        
        foreach (tk2dSpriteDefinition def in data.spriteDefinitions)
        {
            SpriteInfo info = new SpriteInfo();
            info.ID = def.sourceTextureGUID;
            info.Name = def.name;
            info.CollectionData = data;

            // Non-loadable collections keep only the direct data reference; loadable ones also
            // record the collection GUID.
            if (data.loadable == false)
            {
                info.CollectionData = data;
            }
            else
            {
                info.CollectionGUID = data.dataGuid;
            }

            // Keyed by sprite name, so a later sprite with the same name replaces the earlier one.
            _sprites[def.name] = info;
        }
    }

    public Dictionary<string, SpriteInfo> getSprites()
    {
        return _sprites;
    }

    /**
     * Returns the SpriteInfo object with the information about the given
     * sprite.
     */ 
    public SpriteInfo Lookup(string name)
    {
        SpriteInfo ret = null; 

        // A name not found returns null rather than throwing.
        if(_sprites.TryGetValue(name, out ret))
        {
            return ret;
        }
        else
        {
            return null;
        }
    }


    /**
     * Packages up information into serializable form.
     */ 
    public void Serialize() {
        _serializedKeys = new List<string>();
        _serializedIDs = new List<string>();
        _serializedNames = new List<string>();
        _serializedGUIDs = new List<string>();

        // CollectionData is not written out, so after deserialization only the GUID identifies the
        // collection.
        foreach(var pair in _sprites)
        {
            _serializedKeys.Add(pair.Key);
            _serializedIDs.Add(pair.Value.ID);
            _serializedNames.Add(pair.Value.Name);
            _serializedGUIDs.Add(pair.Value.CollectionGUID);
        }
    }

    /**
     * Extracts info from serialized data
     */ 
    public void Deserialize() {
        // With no saved data the dictionary is left unchanged.
        if(_serializedKeys == null)
        {
            return;
        }

        int count = _serializedKeys.Count;
        for(int i=0; i<count; ++i)
        {
            SpriteInfo info = new SpriteInfo();
            info.ID = _serializedIDs[i];
            info.Name = _serializedNames[i];
            info.CollectionGUID = _serializedGUIDs[i];

            _sprites[_serializedKeys[i]] = info;
        }

        // Get rid of the lists, we don't need them.
        _serializedKeys = null;
        _serializedIDs = null;
        _serializedNames = null;
        _serializedGUIDs = null;
    }
}
