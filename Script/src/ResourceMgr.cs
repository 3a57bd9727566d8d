/// <summary>
/// Static helpers that load, place and destroy Unity objects, replay animations, switch particle
/// emitters on or off and read file bytes. AsyncLoadPrefab first asks UabManager for a cached path
/// and AssetLoader for an external asset. If none comes back, it falls back to a synchronous
/// Resources load through LoadResource. Otherwise it starts _LoadExternalPrefab as a coroutine on
/// Game's instance, which waits for the asset and then instantiates it. Both paths parent the new
/// instance under parentNode, reset its local transform and activate it and its parent.
/// LoadResources and LoadUIResources share the private load step.
/// </summary>
public class ResourceMgr {
    public static void AsyncLoadPrefab(string strRes, UnityEngine.Transform parentNode) {
        string cachedPath = UabManager.Instance().GetCachedUabsPath(strRes);
        AssetResource obj = AssetLoader.Instance().TryLoadExternalAsset(cachedPath);
        // A null result means no external asset exists for the cached path, so a fresh copy is
        // cloned from Resources (instantiate is true).
        if (obj == null) {
            UnityEngine.GameObject prefab = LoadResource<UnityEngine.GameObject>(strRes, true);
            if (prefab != null) {
                prefab.transform.parent = parentNode;
                // After reparenting, resetting local scale, position and rotation puts the
                // instance exactly at parentNode's origin, at the parent's scale.
                prefab.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                prefab.transform.localPosition = UnityEngine.Vector3.zero;
                prefab.transform.localRotation = UnityEngine.Quaternion.identity;
                prefab.SetActive(true);
                // The parent is activated as well, so an inactive parentNode cannot keep the new
                // child hidden.
                parentNode.gameObject.SetActive(true);
            }
        } else {
            // The external asset may still be loading, so nothing is returned here and the
            // instance appears later as a child of parentNode.
            Game.Instance().StartCoroutine(_LoadExternalPrefab(obj, parentNode));
        }
    }
    static System.Collections.IEnumerator _LoadExternalPrefab(AssetResource bundleRes, UnityEngine.Transform parentNode) {
        // Yields once per frame until loading ends.
        while (bundleRes.IsLoading) {
            yield return null;
        }
        // A failed load or a null Asset is logged and ends the coroutine, so nothing is parented.
        if (!bundleRes.IsLoaded || bundleRes.Asset == null) {
            UnityEngine.Debug.LogError(string.Format("fail to load AssetResource {0}", bundleRes.PathName));
            yield break;
        }
        // The `as` cast yields null when the asset is not a GameObject, and the check below skips
        // that case.
        UnityEngine.GameObject prefab = UnityEngine.Object.Instantiate(
            bundleRes.Asset) as UnityEngine.GameObject;
        if (prefab != null) {
            prefab.transform.parent = parentNode;
            prefab.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            prefab.transform.localPosition = UnityEngine.Vector3.zero;
            prefab.transform.localRotation = UnityEngine.Quaternion.identity;
            prefab.SetActive(true);
            parentNode.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Logs and returns null when nothing is found at the Resources path. With instantiate true it
    /// returns a new clone, otherwise the shared loaded asset itself. The cast throws if the object
    /// is not a T.
    /// </summary>
    public static T LoadResource<T>(string strRes, bool instantiate) where T : UnityEngine.Object {
        var loadObj = UnityEngine.Resources.Load(strRes);
        if (loadObj == null) {
            UnityEngine.Debug.LogError("load resource failed: " + strRes);
            return null;
        }

        T t;
        if (instantiate)
        {
            t = (T)UnityEngine.Object.Instantiate(loadObj);
        } else {
            t = (T)loadObj;
        }

        return t;
    }

    /// <summary>
    /// Always instantiates the loaded object, and the cast expects it to be a GameObject.
    /// </summary>
    private static UnityEngine.GameObject load(string strResource) {
        var loadObj = UnityEngine.Resources.Load(strResource);

        if (loadObj == null) {
            UnityEngine.Debug.LogError("load resource failed: " + strResource);
            return null;
        }

        var kGameObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(loadObj);

        return kGameObj;
    }

    public static UnityEngine.GameObject LoadResources(string strResource) {
        UnityEngine.GameObject kGameObj = load(strResource);

        // These checks run only in the editor. In builds a null or UI prefab is returned
        // unchanged.
        if (UnityEngine.Application.isEditor) {
            if (kGameObj == null) {
                UnityEngine.Debug.LogError("prefab is not exist = " + strResource);
                return null;
            }

            // A UIPanel anywhere under the instance makes this return null, which points callers
            // to LoadUIResources.
            var ui = kGameObj.GetComponentInChildren<UIPanel>();
            if (ui != null) {
                UnityEngine.Debug.LogError("please use 'LoadUIResources()' to load ui prefab");
                return null;
            }
        }

        return kGameObj;
    }

    /// <summary>
    /// Looks for UIRoot on the root object only, not on its children, and sets its maximumHeight to
    /// 4000 when found.
    /// </summary>
    private static void setUIScale(UnityEngine.GameObject kRootObj, string strResource) {
        var uiRoot = kRootObj.GetComponent<UIRoot>();

        if (uiRoot != null) {
            uiRoot.maximumHeight = 4000;
        }
    }

    public static UnityEngine.GameObject LoadUIResources(string strResource) {
        UnityEngine.GameObject kGameObj = load(strResource);
        if (kGameObj == null) {
            UnityEngine.Debug.LogError("prefab is not exist = " + strResource);
            return null;
        }
        setUIScale(kGameObj, strResource);

        // Only the first UICamera found under the root gets the mask. 1 << 8 selects layer 8
        // alone.
        var kUICameraArray = kGameObj.GetComponentInChildren<UICamera>();
        if (kUICameraArray != null) {
            kUICameraArray.eventReceiverMask = 1 << 8;
        }

        return kGameObj;
    }

    /// <summary>
    /// Returns null both when the path is missing and when the asset is not a Texture2D, and logs
    /// nothing.
    /// </summary>
    public static UnityEngine.Texture2D LoadTexture(string strResource) {
        return UnityEngine.Resources.Load(strResource) as UnityEngine.Texture2D;
    }

    public static void DestroyResource(string strResource) {
        UnityEngine.Debug.Log("destroy resource : " + strResource);
        // GameObject.Find searches active objects by name or hierarchy path. Destroy takes effect
        // at the end of the frame.
        UnityEngine.GameObject kGameObj = UnityEngine.GameObject.Find(strResource);
        if (kGameObj != null) {
            UnityEngine.Object.Destroy(kGameObj);
        } else {
            UnityEngine.Debug.LogError("Cannot find resource with name (" + strResource + ") to release!");
        }
    }

    public static void ReplayAnimation(UnityEngine.GameObject kGo) {
        var kAnimArray = kGo.GetComponentsInChildren<UnityEngine.Animation>();

        foreach (var kAnim in kAnimArray) {
            // Stopping first makes Play restart the default clip from its beginning.
            kAnim.Stop();
            kAnim.Play();
        }
    }

    public static void CrossfadeAnimation(UnityEngine.GameObject kGo, string strAnim, bool inactive = false) {
        var kAnimArray = kGo.GetComponentsInChildren<UnityEngine.Animation>(inactive);
        foreach (var kAnim in kAnimArray) {
            // Animations that lack the named clip are left untouched.
            if (kAnim.GetClip(strAnim) != null) {
                kAnim.CrossFade(strAnim);
            }
        }
    }

    public static void ReplayAnimatioinBackwards(UnityEngine.GameObject kGo, float fSpeedScale = 1f, bool inactive = false) {
        var kAnimArray = kGo.GetComponentsInChildren<UnityEngine.Animation>(inactive);
        foreach (var kAnim in kAnimArray) {
            var kState = string.Empty;
            // Looks for the state whose clip is the component's default clip. If none matches,
            // kState stays empty and the component is skipped.
            var kAnimState = kAnim.GetEnumerator();
            while (kAnimState.MoveNext()) {
                var anim = (UnityEngine.AnimationState) kAnimState.Current;
                if (kAnim.animation.clip == anim.clip) {
                    kState = anim.name;
                    break;
                }
            }
            if (kState == string.Empty) {
                continue;
            }
            kAnim.Stop();
            // A negative speed, with time set to the clip length, plays from the end back to the
            // start. For example, fSpeedScale 2 gives speed -2.
            kAnim.animation[kState].speed = -fSpeedScale;
            kAnim.animation[kState].time = kAnim.animation[kState].length;
            kAnim.Play();
        }
    }

    public static void ReplayAnimatioinForwards(UnityEngine.GameObject kGo, float fSpeedScale = 1f) {
        // Without the inactive flag, components on inactive children are not collected here.
        var kAnimArray = kGo.GetComponentsInChildren<UnityEngine.Animation>();
        foreach (var kAnim in kAnimArray) {
            var kState = string.Empty;
            var kAnimState = kAnim.GetEnumerator();
            while (kAnimState.MoveNext()) {
                var anim = (UnityEngine.AnimationState) kAnimState.Current;
                if (kAnim.animation.clip == anim.clip) {
                    kState = anim.name;
                    break;
                }
            }

            if (kState == string.Empty) {
                continue;
            }
            kAnim.Stop();
            kAnim.animation[kState].speed = fSpeedScale;
            // Time 0 with a positive speed plays the clip from its start.
            kAnim.animation[kState].time = 0;
            kAnim.Play();
        }
    }

    public static void SetAnimSpeedRange(UnityEngine.GameObject kGo, float fMin, float fMax) {
        // Covers only the Animation on kGo itself. Each state gets its own random speed between
        // fMin and fMax.
        var kAnimators = kGo.animation.GetEnumerator();

        while (kAnimators.MoveNext()) {
            var kAnim = (UnityEngine.AnimationState) kAnimators.Current;
            kAnim.speed = UnityEngine.Random.Range(fMin, fMax);
        }
    }

    public static void StopParticleEmitters(UnityEngine.GameObject kGo) {
        var kEmitters = kGo.GetComponentsInChildren<UnityEngine.ParticleEmitter>();
        foreach (var kEmitter in kEmitters) {
            // Stops new particles from being emitted and also disables the component.
            kEmitter.emit = false;
            kEmitter.enabled = false;
        }
    }

    public static void StartParticleEmitters(UnityEngine.GameObject kGo) {
        var kEmitters = kGo.GetComponentsInChildren<UnityEngine.ParticleEmitter>();
        foreach (var kEmitter in kEmitters) {
            kEmitter.enabled = true;
            kEmitter.emit = true;
        }

    }

    /// <summary>
    /// Returns null for a null path or an empty file. A missing file makes the FileStream
    /// constructor throw. FileShare.ReadWrite lets other handles keep the file open for reading and
    /// writing.
    /// </summary>
    public static byte[] loadFileContent(string filePath) {
        if (filePath == null) {
            return null;
        }

        using (var fs = new System.IO.FileStream(
            filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
        {

            if (fs != null && fs.Length > 0) {
                byte[] kFiles = new byte[fs.Length];
                // Convert.ToInt32 throws OverflowException for a length above int.MaxValue bytes.
                fs.Read(kFiles, 0, System.Convert.ToInt32(fs.Length));
                fs.Close();
                return kFiles;
            }


        }
        return null;
    }
}
