/*
 * Loads assets from the built-in Resources folder and from cached external asset bundles,
 * instantiates prefabs, and releases them again. Every built-in load goes through LoadAsset, which
 * logs a failed lookup and returns null, so callers only need to check for null. When the SDK's
 * command-line flag is on, each instantiated object's name is added to LoadedGameObjList, and the
 * unload methods remove it. External assets are cached in _assets and rebuilt from UabManager's
 * cached bundles whenever an entry has no asset and is no longer loading.
 */
using System.Collections.Generic;
using UnityEngine;

internal class AssetLoader : Singleton<AssetLoader>
{
    /// <summary>
    /// Keyed by the asset path, or by "bundle/asset" for subassets; an entry with a null Asset that
    /// is not loading counts as stale and is replaced on the next lookup.
    /// </summary>
    private Dictionary<string, AssetResource> _assets = new Dictionary<string, AssetResource>();

    /// <summary>
    /// Maintained only while ShouldEnableDebugInfo is true, so toggling the flag between a load and
    /// its unload leaves this list out of step.
    /// </summary>
    public List<string> LoadedGameObjList = new List<string>();

    private bool ShouldEnableDebugInfo()
    {
        return Singleton<SdkInterface>.Instance().Data.IsCommandLineVisible;
    }

    private Object LoadAsset(ref string assetPath)
    {
        Object obj = Resources.Load(assetPath);
        if (obj == null)
        {
            Debug.LogError("load resource failed: " + assetPath);
        }
        return obj;
    }

    private GameObject LoadAndInstantiateAsset(ref string assetPath)
    {
        Object original = LoadAsset(ref assetPath);
        GameObject go = original != null ? (GameObject)Object.Instantiate(original) : null;
        return go;
    }

    public Texture2D LoadTexture(string texturePath)
    {
        return LoadAsset(ref texturePath) as Texture2D;
    }

    public GameObject LoadPrefab(string prefabPath, GameObject parent)
    {
        if (parent == null)
        {
            Debug.LogError(string.Format("[AssetLoader] Loaded {0} failded, since parent was null", prefabPath));
            return null;
        }
        GameObject fromResourceObject = this.LoadAndInstantiateAsset(ref prefabPath);
        if (fromResourceObject != null)
        {
            // Assigning transform.parent keeps the instance's world position rather than its local
            // offsets.
            fromResourceObject.transform.parent = parent.transform;
            if (this.ShouldEnableDebugInfo())
                this.LoadedGameObjList.Add(fromResourceObject.name);
        }
        return fromResourceObject;
    }

    public GameObject LoadUIPrefab(string uiPrefabPath)
    {
        GameObject fromResourceObject = this.LoadAndInstantiateAsset(ref uiPrefabPath);
        if (fromResourceObject != null)
        {
            UIRoot component1 = fromResourceObject.GetComponent<UIRoot>();
            if (component1 != null)
                component1.maximumHeight = 4000;
            UICamera componentInChildren = fromResourceObject.GetComponentInChildren<UICamera>();
            if (componentInChildren != null)
                componentInChildren.eventReceiverMask = (LayerMask) (1 << LayerMask.NameToLayer("UI"));
            if (this.ShouldEnableDebugInfo())
                this.LoadedGameObjList.Add(fromResourceObject.name);
        }
        return fromResourceObject;
    }

    public void UnLoadTexture(ref Texture2D textureObj)
    {
        // Unity's overloaded comparison also treats destroyed objects as null, so they are skipped
        // here.
        if (!(textureObj != null))
            return;
        Resources.UnloadAsset(textureObj);
        textureObj = null;
    }

    public void UnloadPrefab(ref GameObject go)
    {
        if (!(go != null))
            return;
        // List.Remove drops only the first matching name, so two instances sharing a name leave
        // one entry behind.
        if (this.ShouldEnableDebugInfo())
            this.LoadedGameObjList.Remove(go.name);
        Object.Destroy(go);
        go = null;
        // Destroying the instance first lets UnloadUnusedAssets free the resources it alone
        // referenced.
        Resources.UnloadUnusedAssets();
    }

    public void UnloadUIPrefab(ref GameObject uiGameObj)
    {
        if (!(uiGameObj != null))
            return;
        if (this.ShouldEnableDebugInfo())
            this.LoadedGameObjList.Remove(uiGameObj.name);
        Object.Destroy(uiGameObj);
        uiGameObj = null;
        Resources.UnloadUnusedAssets();
        // Unlike UnloadPrefab, the UI path also forces a managed garbage collection after
        // unloading.
        System.GC.Collect();
    }

    public bool IsExternalAssetLoadable(string assetPathName)
    {
        AssetResource assetRes = null;
        // Only reports whether a cache entry exists; it neither checks the entry for staleness nor
        // tries to load anything.
        return this._assets.TryGetValue(assetPathName, out assetRes);
    }

    public AssetResource TryLoadExternalAsset(string assetPathName)
    {
        if (assetPathName == null || assetPathName == string.Empty)
            return null;
        AssetResource assetRes = null;
        this._assets.TryGetValue(assetPathName, out assetRes);
        // A failed or finished-but-empty load would otherwise stay cached forever; removing it
        // lets the bundle be fetched again.
        if (assetRes != null && (assetRes.Asset == null && !assetRes.IsLoading))
        {
            this._assets.Remove(assetPathName);
            assetRes = null;
        }
        if (assetRes == null)
        {
            AssetBundleResource bundleRes = Singleton<UabManager>.Instance().TryLoadCachedUab(assetPathName, false);
            if (bundleRes != null)
            {
                assetRes = new AssetResource(assetPathName, bundleRes, null, true);
                this._assets.Add(assetPathName, assetRes);
            }
        }
        return assetRes;
    }

    public AssetResource TryLoadExternalSubasset(string uabName, string assetName)
    {
        if (uabName == null || assetName == null || (uabName == string.Empty || assetName == string.Empty))
            return null;
        // In LocalFile mode, the combined path "bundle/asset" is handled as one whole asset, so
        // both modes use the same cache key.
        if (UabManager.UabMode == UabModeType.LocalFile)
            return this.TryLoadExternalAsset(uabName + "/" + assetName);
        AssetResource assetRes = null;
        string key = uabName + "/" + assetName;
        this._assets.TryGetValue(key, out assetRes);
        if (assetRes != null && (assetRes.Asset == null && !assetRes.IsLoading))
        {
            this._assets.Remove(key);
            assetRes = null;
        }
        if (assetRes == null)
        {
            AssetBundleResource bundleRes = Singleton<UabManager>.Instance().TryLoadCachedUab(uabName, true);
            if (bundleRes != null)
            {
                // Unlike a whole asset, a subasset passes its asset name and false for the last
                // argument.
                assetRes = new AssetResource(key, bundleRes, assetName, false);
                this._assets.Add(key, assetRes);
            }
        }
        return assetRes;
    }

    public static bool IsAssetPreloaded(ref AssetResource objRes, string strPath)
    {
        // objRes is filled lazily from the cache and written back to the caller; the result stays
        // false while the asset is missing or still loading.
        if (objRes == null)
        {
            objRes = Singleton<AssetLoader>.Instance().TryLoadExternalAsset(strPath);
            if (objRes == null)
                Debug.LogError(strPath + " is missing, since it is null when IsAssetPreloaded! ");
        }
        if (objRes != null)
            return objRes.IsLoaded;
        return false;
    }

    public void LoadExternalPrefab(string prefabPath, GameObject parent)
    {
        // parent is dereferenced before the call, so a null parent throws here instead of being
        // logged as it is in LoadPrefab.
        ResourceMgr.AsyncLoadPrefab(prefabPath, parent.transform);
    }
}
