using UnityEngine;
using UnityEngine.SceneManagement;

using System.Collections.Generic;
using System.IO;

using DorvaDex;
using DorvaDex.Data;
using static DorvaDex.MilaNex;

using JsonExtensions = DorvaDex.Data.JSONObjectExtension_ServiceData;


public class AssetBundleManager : AbstractManager
{
	const int oneHundredFiftyDaysOfSeconds = 12960000; // 150 days * 24 hrs * 60 mins * 60 secs
    
    [SerializeField]
    float WaitBeforeUnload = 5.0f;

    [SerializeField]
    bool UseAssetBundleReferenceTracking = false;

    public static LocalPref_bool enableDetailedAssetLogging = new LocalPref_bool( "enableDetailedAssetLogging", false );
    public static LocalPref_bool forceLoadLocalBundles = new LocalPref_bool( "forceLoadLocalBundles", false );

    [SerializeField]
    bool _isUsingAssetBundleCacheDelay = false;
    public bool IsUsingAssetBundleCacheDelay{ get{ return this._isUsingAssetBundleCacheDelay;}}
    
    //For simulating asset bundle loading in editor. Assets will be loaded from resource folder instead of asset bundles.

    public static bool SimulateAssetBundlesInEditor{ get{ return false; } set{} }
    
    List<ServiceAssetBundleData> _assetBundles;

    Dictionary<int, SynapseBundle> bundleMap = new Dictionary<int, SynapseBundle>();
    Dictionary<string, int> bundleIndexMap = new Dictionary<string, int>();

    public System.Action<int, AssetBundle> ProcessAssetBundle;
    public System.Action<int> UnloadAssetBundle;
    
    static string platformNameForAssetBundles = null;
    public static string PlatformNameForAssetBundles
    {
        get
        {
            return platformNameForAssetBundles ?? (platformNameForAssetBundles = GetPlatformForAssetBundles(Application.platform));
        }
    }
    
    public override void PreInit()
    {
        if( bundleIndexMap == null )
        {
            bundleIndexMap = new Dictionary< string, int >();
        }
    }

    public override void Startup()
    {
        // fix caching delay, start in 150 days ( in seconds )
        if( _isUsingAssetBundleCacheDelay )
        {
            int delay = PlayerPrefs.GetInt( "cache_delay", AssetBundleManager.oneHundredFiftyDaysOfSeconds);
            PlayerPrefs.SetInt( "cache_delay", delay);
            Caching.expirationDelay = delay;
        }
		this._status = TManagerStatus.Started;
    }
    
    public override void Shutdown()
    {
        FlushMemory();
        bundleMap = new Dictionary<int, SynapseBundle>();
		this._status = TManagerStatus.Shutdown;
    }

    
	#region events
    
    [SerializeField]
    int numLoadedBundles;

    public override void OnAPIResponse(JSONObject json)
    {
        if (json.HasField("clear_asset_bundles"))
        {
            Caching.CleanCache();
        }
        
        if ( JsonExtensions.FieldValue(json, "asset_bundles", ref _assetBundles) )
        {
            LoadBundles(_assetBundles);
        }

        JSONObject indexData;
        if( json.TryGetField( "bundle_index", out indexData ) )
        {
            bundleIndexMap.Clear();
            indexData = indexData.GetField(string.Empty);

            foreach(JSONObject bundle in indexData.list)
            {
                string name = JSONUtils.ToJSONString(bundle, "name", string.Empty);
                int bundleId = JSONUtils.ToJSONInt(bundle, "bundle", 0);

                if( !bundleIndexMap.ContainsKey(name) )
                {
                    bundleIndexMap.Add(name, bundleId);
                }
            }
        }

        if( _isUsingAssetBundleCacheDelay && json.HasField( "config_data" ) )
        {
            JSONObject configData = null;
            if( json.TryGetField( "config_data", out configData ) )
            {
                int cacheDelay = JSONUtils.ToJSONInt( configData, "asset_bundle_cache_delay", AssetBundleManager.oneHundredFiftyDaysOfSeconds );
                PlayerPrefs.SetInt( "cache_delay", cacheDelay );
                Caching.expirationDelay = cacheDelay;
            }
        }
    }
    
    #endregion

    void LateUpdate()
    {
        numLoadedBundles = 0;
        
        if( UseAssetBundleReferenceTracking )
        {
            foreach( KeyValuePair<int, SynapseBundle> pair in bundleMap )
            {
                pair.Value.CheckReferences( WaitBeforeUnload );
                if( pair.Value.isLoaded() )
                {
                    numLoadedBundles++;
                }
            }
        }
    }


    #region loading bundles

    void LoadBundles( List<ServiceAssetBundleData> assetBundles )
    {
        this._assetBundles = assetBundles;
      
        foreach( ServiceAssetBundleData data in this._assetBundles )
        {
            setupBundle( data );
        }
    }
	
	public void setupBundle( ServiceAssetBundleData data )
    {
        if ( !bundleMap.ContainsKey( data.id ) )
        {
            SynapseBundle bundle = new SynapseBundle( data );
            bundleMap[data.id] = bundle;
        }
        
        if (data.preload && bundleMap.ContainsKey(data.id) && bundleMap[data.id] != null && !bundleMap[data.id].isLoaded())
        {
            StartCoroutine(bundleMap[data.id].Coroutine_LoadBundle(true));
        }
    }
    
	SynapseBundle getBundle(int bundleID)
	{
		if (!bundleMap.ContainsKey(bundleID))
		{
			_Log<SLog.Assets>.Error(SLog.Assets.BUNDLE_NOT_FOUND, bundleID, string.Empty);
			return null;
		}
		
		return bundleMap[bundleID];
	}
	
	public void loadBundle(int bundleID, bool loadFromFile = false, bool checkPersistentDataPath = false )
	{
        if( forceLoadLocalBundles )
        {
            loadFromFile = true;
        }

        if (SimulateAssetBundlesInEditor)
        {
            return;
        }
        
		SynapseBundle bundle = getBundle(bundleID);
		if (bundle == null)
		{
			return;
		}
       
        if (!bundle.isLoaded())
        {
            if( loadFromFile )
            {
                StartCoroutine(bundle.TryLoadBundleFromFile( checkPersistentDataPath ));
            }
            else
            {
                StartCoroutine(bundle.Coroutine_LoadBundle(false) );
            }
        }
	}

	#endregion
	
	#region asset loading

	public void loadAsset( string name, int bundleID, SynapseBundle.CallbackAsset callback )
	{
		SynapseBundle bundle = getBundle(bundleID);
		if (bundle == null)
		{
			return;
		}
		
		StartCoroutine( bundle.Coroutine_LoadAsset( name, callback ) );
	}

	public void LoadAsset<T>( string name, int bundleID, System.Action<T> OnLoaded ) where T : Object
    {
        SynapseBundle bundle = getBundle(bundleID);
		if (bundle == null)
		{
			return;
		}

        if( SimulateAssetBundlesInEditor )
        {
#if UNITY_EDITOR
            string parentDir = UnityEditor.AssetDatabase.GetAssetPath( bundle.MainAsset );
            string localPath = parentDir + "/" + name;

            T asset = UnityEditor.AssetDatabase.LoadAssetAtPath<T>( localPath );
            OnLoaded( asset );
#endif
        }
        else
        {
            StartCoroutine( bundle.LoadAsset<T>( name, OnLoaded ) );
        }
    }

    public T LoadAssetImmediate<T>( string name, int bundleID ) where T : Object
    {
        SynapseBundle bundle = getBundle(bundleID);
        if( bundle == null )
        {
            return null;
        }

        T asset = null;
        if( SimulateAssetBundlesInEditor )
        {
#if UNITY_EDITOR

            string parentDir = UnityEditor.AssetDatabase.GetAssetPath( bundle.MainAsset );
            string localPath = parentDir + "/" + name;

            asset = UnityEditor.AssetDatabase.LoadAssetAtPath<T>( localPath );
#endif
        }
        else
        {
            asset = bundle.LoadAssetImmediate< T >( name );
        }

        return asset;
    }
    
    #endregion
	
	#region scene methods
	
	public YieldInstruction LoadScene( string name, int bundleID, bool isAdditive )
	{
		SynapseBundle bundle = getBundle(bundleID);
		if (bundle == null)
		{
			return null;
		}
        
        if( SimulateAssetBundlesInEditor )
        {
#if UNITY_EDITOR

            string scenePath = string.Empty;

			for (int i = 0; i < UnityEditor.EditorBuildSettings.scenes.Length; i++)
			{
				if (UnityEditor.EditorBuildSettings.scenes[i].path.IndexOf(name) == -1)
				{
					continue;
				}

				scenePath = UnityEditor.EditorBuildSettings.scenes[i].path;
				break;
			}

            UnityEditor.EditorUtility.DisplayProgressBar( "Loading Scene", "Loading " + name, 0.5f );
            UnityEditor.EditorUtility.ClearProgressBar();

            return UnityEditor.EditorApplication.LoadLevelAdditiveAsyncInPlayMode( scenePath );
#else
            return null;
#endif
        }
        else
        {
            // Custom-made method for loading level is in SynapseBundle class
            // The built in AssetBundle scene realtime streaming is enabled only for few platforms
            return StartCoroutine( bundle.LoadScene(name, isAdditive ? LoadSceneMode.Additive : LoadSceneMode.Single ) );
        }
	}

	#endregion

    #region Load Status

    public bool isBundleLoaded( int bundleID )
	{
        if( SimulateAssetBundlesInEditor )
        {
            return true;
        }

		SynapseBundle bundle = getBundle(bundleID);
		if (bundle == null)
		{
			return false;
		}

		return bundle.isLoaded();
    }

    #endregion

    #region Reference Counting

    public void UnloadBundle( int bundle_id )
    {
        if( bundleMap.ContainsKey( bundle_id ) )
        {
            Debug.Log( "Unloading bundle" + bundle_id );
            SynapseBundle bundle = bundleMap[bundle_id];
            bundle.unload();
        }
    }
    public void IncrementReferenceCount( int bundle_id )
    {
        SynapseBundle bundle = getBundle( bundle_id );
        if( bundle != null )
        {
            bundle.incrementReferenceCount();
        }
    }

    public void DecrementReferenceCount( int bundle_id )
    {
        SynapseBundle bundle = getBundle( bundle_id );
        if( bundle != null )
        {
            bundle.decrementReferenceCount();
        }
    }
    #endregion

    public void FlushMemory()
    {
        foreach( KeyValuePair<int, SynapseBundle> pair in bundleMap )
        {
            pair.Value.unload();
        }
    }

    public bool HasBundleIndex( string assetName )
    {
        return bundleIndexMap.ContainsKey( assetName );
    }

    public int GetBundleIndex( string assetName )
    {
        if( bundleIndexMap.ContainsKey( assetName ) )
        {
            return bundleIndexMap[ assetName ];
        }

        return 0;
    }

    #region Editor Utilities
    public static void CopyBundlesFromStreamingAssetsToPersistentData()
    {
        string[] paths = Directory.GetFiles( Application.streamingAssetsPath, "*", System.IO.SearchOption.AllDirectories );
        
        for( int iPath = 0; iPath < paths.Length; ++iPath ) {
            string oldPath = paths[iPath];
            string newPath = Path.Combine( Application.persistentDataPath, paths[iPath].Substring( Application.streamingAssetsPath.Length + 1 ) );

            Directory.CreateDirectory( Path.GetDirectoryName( newPath ) );
            File.Copy( oldPath, newPath, true );
        }
    }

    public static string GetPlatformForAssetBundles(RuntimePlatform platform)
    {
        switch (platform)
        {
            case RuntimePlatform.Android:
                return "Android";
            case RuntimePlatform.IPhonePlayer:
                return "iOS";
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                return "Windows";
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
                return "OSX";
            case RuntimePlatform.WebGLPlayer:
				return "WebGL";
            default:
                return null;
        }
    }
    #endregion
}
