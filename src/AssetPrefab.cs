/*
 * Shows one loaded item as a child of this object, taking it from a content pack or, failing that,
 * from Resources. Only the most recently requested name is kept: LoadAsset records it as expected,
 * and OnLoadAsset attaches a result only if its name still matches, destroying anything that
 * arrives late for an older request.
 */
using UnityEngine;


public class AssetPrefab : MonoBehaviour {
    GameObject instance;
    string expectedAssetName;
    string currentAsset;
    System.Action callback;

    public void ResetAsset()
    {
        ClearAsset();
        expectedAssetName = string.Empty;
        currentAsset = null;
        callback = null;
    }

    public void SetCallback( System.Action callback )
    {
        this.callback = callback;
    }

    public void ClearAsset()
    {
        if( instance != null )
        {
            instance.transform.parent = null;
            instance.SetActive( false );
            Destroy( instance );
            instance = null;
            currentAsset = null;
        }
    }

    public bool IsAssetLoaded( string assetName )
    {
        return currentAsset == assetName;
    }

    public void LoadAsset( string assetName, int bundleID, string localPrefix = "" )
    {
        // Only a finished load stops a repeat; a request still in flight does not set
        // currentAsset.
        if( currentAsset == assetName ) return;
        ClearAsset();
		this.expectedAssetName = assetName;
        
        // A zero id asks the shared index for a pack; if the id is still not positive, the item
        // comes from Resources.
        if( bundleID == 0 )
        {
            bundleID = DorvaDex.AbstractManagers.AssetBundles.GetBundleIndex( assetName );
        }

        if ( bundleID > 0 )
        {
            DorvaDex.AbstractManagers.AssetBundles.loadBundle( bundleID );
            DorvaDex.AbstractManagers.AssetBundles.loadAsset( assetName, bundleID, OnLoadAsset );
        }
        else
        {
            Object prefab = Resources.Load( localPrefix + assetName, typeof( Transform ) );
            Transform t = ( Transform )Instantiate( prefab, transform.position, transform.rotation );

            OnLoadAsset( assetName, t );
        }
    }
    
	void OnLoadAsset ( string assetName, Transform t) 
    {
        if ( assetName == this.expectedAssetName )
        {
            // Clears again so that, if the same name was requested twice, only the later arrival
            // stays attached.
            ClearAsset();
            this.instance = t.gameObject;
            t.parent = transform;
            t.localPosition = Vector3.zero;
            t.localScale = Vector3.one;
            t.localRotation = Quaternion.identity;
            this.currentAsset = assetName;
            
            if( callback != null )
            {
                callback();
            }
        }
        else 
        {
            // For example, asking for A, then B, before A arrives: A's instance is destroyed here.
            Destroy(t.gameObject);
        }
	}

}
