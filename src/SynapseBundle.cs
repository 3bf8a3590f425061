using UnityEngine;
using System.Collections;
using System.IO;
using SynapseManager = DorvaDex.AbstractManagers;

public class SynapseBundle 
{

    public delegate void CallbackAsset(string assetName, Transform asset);
    protected bool failedToLoad;

    protected AssetBundle assetBundle;
    protected int refCount;
    protected ServiceAssetBundleData data;
    protected bool loading;
    protected bool precaching;

    public SynapseBundle(ServiceAssetBundleData data)
    {
        this.data = data;
    }

    public string Name
    {
        get
        {
            return data.name;
        }
    }

    public bool isLoading() 
    {
        return loading;
    }

    public bool isLoaded()
    {
        return AssetBundleManager.SimulateAssetBundlesInEditor || assetBundle != null;
    }

    public IEnumerator Coroutine_LoadBundle(bool precache = false)
    {
        // A precache joining a load in progress must not make that load unload its bundle.
        precaching = loading ? precaching && precache : precache;

        if (loading)
        {
            yield break;
        }

        failedToLoad = false;

        string url = Path.Combine(AppInfo.AssetUrl,data.name);

        loading = true;

        WWW www = SynapseManager.WWW.LoadFromCacheOrDownload(url, data.version);

        yield return www;

        if (!string.IsNullOrEmpty(www.error))
        {
            failedToLoad = true;
        }
        else
        {
            this.assetBundle = www.assetBundle;
        }
        www.Dispose();

        if (assetBundle != null)
        {
            if (precaching)
            {
                assetBundle.Unload(true);
            }
            else if (SynapseManager.AssetBundles.ProcessAssetBundle != null)
            {
                SynapseManager.AssetBundles.ProcessAssetBundle(data.id, assetBundle);
            }
        }

        loading = false;

        if(SynapseManager.AssetBundles.IsUsingAssetBundleCacheDelay)
            Caching.MarkAsUsed(url, data.version);
    }

    public IEnumerator TryLoadBundleFromFile(bool checkPersistentDataPath)
    {
        if (loading || this.assetBundle != null)
        {
            yield break;
        }

        failedToLoad = false;

        string relativePath = Path.Combine("AssetBundles", this.data.name);
        string dataPath = Path.Combine(Application.persistentDataPath, relativePath);
        string streamingPath = Path.Combine(Application.streamingAssetsPath, relativePath);
        string editorDataPath = "<editor path not searched on platform>";
#if UNITY_EDITOR
        editorDataPath = Application.dataPath + "/../AssetBundleOutput/" + this.data.name;
#endif
        if (checkPersistentDataPath)
        {
            yield return LoadBundleFromFile(dataPath);

            if (this.assetBundle != null)
            {
                yield break;
            }
        }

        yield return LoadBundleFromFile(streamingPath);

        if (this.assetBundle != null)
        {
            yield break;
        }
#if UNITY_EDITOR
        // In the editor, try the most recently built location, in case there's no existing bundle for the given data id.
        yield return LoadBundleFromFile(editorDataPath);

        // loading failed for all local bundles.  Go out to the server.

        if (this.assetBundle != null)
        {
            yield break;
        }
#endif

        yield return Coroutine_LoadBundle();
    }

    private IEnumerator NoOp()
    {
        yield break;
    }

    private IEnumerator LoadBundleFromFile(string path)
    {
        loading = true;

        // A plain path needs the file scheme; a path that is already a URL (Android's jar:file) is used as it is.
        WWW www = new WWW(path.Contains("://") ? path : "file://" + path);
        yield return www;

        assetBundle = www.assetBundle;
        www.Dispose();

        loading = false;
    }

    public void unload()
    {
        if (assetBundle == null)
        {
            return;
        }
        assetBundle.Unload(true);
        assetBundle = null;
        refCount = 0;
        _lastRefModTime = Time.time;

        if (SynapseManager.AssetBundles.UnloadAssetBundle != null)
        {
            SynapseManager.AssetBundles.UnloadAssetBundle(this.data.id);
        }
    }

    public IEnumerator Coroutine_LoadAsset(string name, CallbackAsset callback)
    {
        while (assetBundle == null)
        {
            if (failedToLoad)
            {
                yield break;
            }
            yield return 0;
        }

        GameObject target = assetBundle.LoadAsset(name, typeof(GameObject)) as GameObject;
        if (target == null)
        {
            yield break;
        }

        GameObject obj = GameObject.Instantiate(target);
        if (obj == null)
        {
            yield break;
        }

        Renderer[] renderers = obj.transform.GetComponentsInChildren<Renderer>(true);
        foreach (var r in renderers)
        {
            if (r != null)
            {
                for (int i = 0; i < r.materials.Length; i++)
				{
					CheckForLocalShaderReplacement(r.sharedMaterials[i], r.sharedMaterials[i]);
				}
            }
        }



        // do ref count stuff so we know when to unload the bundle
        SynapseBundleRefTracker tracker = obj.AddComponent<SynapseBundleRefTracker>();
        tracker.Init(this);
        // give the callback a chance to process the object before it is used
        try {
            callback(name, obj.transform);
        } catch {
            obj.SetActive(false);
            throw;
        }
    }

	public static void CheckForLocalShaderReplacement(Material mat, Object context = null)
	{
		if (!mat.shader.isSupported)
        {
            Shader shader = Shader.Find(mat.shader.name);
            if (shader != null)
            {
                mat.shader = shader;
            }
        }
    }
    
    public IEnumerator LoadAsset<T>(string name, System.Action<T> OnLoaded) where T : UnityEngine.Object
    {
        while (assetBundle == null)
        {
            if (failedToLoad)
            {
                OnLoaded(null);
                yield break;
            }
            yield return null;
        }

        AssetBundleRequest request = assetBundle.LoadAssetAsync<T>(name);
        while (!request.isDone)
        {
            yield return null;
        }

        if (request.asset == null)
        {
            OnLoaded(null);
            yield break;
        }

        OnLoaded(request.asset as T);
    }

    public T LoadAssetImmediate<T>(string name) where T : UnityEngine.Object
    {
        return assetBundle.LoadAsset<T>(name);
    }

    public IEnumerator LoadScene(string name, UnityEngine.SceneManagement.LoadSceneMode mode)
    {

        while (assetBundle == null)
        {
            if (failedToLoad)
            {
                yield break;
            }
            yield return null;
        }

        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(name, mode);

    }

    public void releaseAsset()
    {
    }

    public void incrementReferenceCount()
    {
        refCount++;
        _lastRefModTime = Time.time;
    }

    public bool _hasBeenDecremented = false;
    protected float _lastRefModTime;

    public void decrementReferenceCount()
    {
        refCount--;
        _hasBeenDecremented = true;
        _lastRefModTime = Time.time;
    }

    public void CheckReferences(float minTime = 0)
    {
        if (_hasBeenDecremented && (Time.time - _lastRefModTime) > minTime)
        { 
            if (refCount <= 0)
            {
                unload();
                refCount = 0;
            }
            _hasBeenDecremented = false;
        }
    }


    //Tracks reference counts for synapse asset bundles.  Put this component on your raw instantiated prefab objects to have the bundle removed
    //when the instantiated object is destroyed.
    class SynapseBundleRefTracker : MonoBehaviour
    {

        private SynapseBundle _bundle;

        public void Init(SynapseBundle bundle)
        {
            _bundle = bundle;
            if (_bundle != null)
            {
                _bundle.incrementReferenceCount();
            }
        }

        void OnDestroy()
        {
            if (_bundle != null)
            {
                _bundle.decrementReferenceCount();
            }
        }
    }
}
