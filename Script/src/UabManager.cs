/*
 * Downloads and tracks versioned asset bundles (UABs) in three lists. Each list's file name, saved
 * path and per-list state share one index, the integer value of UabInfoListType.
 * DownloadUabInfoLists fetches each server list and reloads the matching saved local list. It sums
 * the size of entries that need downloading and records bundles that are already current in
 * _cachedUabs. DownloadUabsInList then runs a coroutine that downloads the differing bundles by
 * descending priority, caches them and, if none failed, saves the server list as the new local
 * list. Except in LocalFile mode, TryLoadCachedUab finds only bundles that one of these two steps
 * has cached.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;
using UnityEngine;

//--------------------
//UAB的命名规则：
//（1）_CSV_PC.uab
//（2）Misc_SoundConfig.uab
//（3）_UI_ICON_Weapon_QR.uab
//（4）npcs_xuanyuan/材质球_玄甲/预置体_特效_CapeB.uab
//上面规则中斜杠代表文件夹，下划线代表文件名。
//它先将所有的Asset按照资源的名字来排序，然后再归入到文件夹中，所以使用"_"能很好的统一同类。
//（1）文件归类在外面，外面是个下划线。
//（2）在（1）后面，前面是个大写单词：“Misc”，Map生成的在"Maps"。
//（3）在UI的子更新包中，不用指明文件夹，直接为下划线就行。
//（4）文件归类中，前面用文件夹名，后面用文件名。

public class UabManager : Singleton<UabManager>
{
    /// <summary>
    //// UAB PDS 加载模式
    /// </summary>
    public static UabModeType UabMode = UabModeType.RemoteUab;

    /// <summary>
    /// 本地PDS：本地的更新地址。
    /// </summary>
    private static string LOCAL_UAB_URL = "file://" + Application.dataPath + "/../../_Deployment/A8_Android/_UABs/" + Platform.PLATFORM_NAME + "/";

    /// <summary>
    /// 本地VPN PDS：本地LAN的更新地址。
    /// </summary>
    private static string LAN_UAB_URL = "http://cdn.example/a8_cn_test/_UABs/Android/";

    /// <summary>
    /// Gets UAB更新的地址
    /// </summary>
    public static string UsingUabUrl
    {
        get
        {
            // Only RemoteUab and LocalUab yield a URL; any other mode, LocalFile included, logs an
            // error and returns the message text itself.
            if (UabMode == UabModeType.RemoteUab)
            {
                return SdkInterface.Instance().Data.AssetBundlesUrl;
            }
            else if (UabMode == UabModeType.LocalUab)
            {
                return LOCAL_UAB_URL;
            }
            else
            {
                Debug.LogError("Should not go here!");
                return "Should not go here!";
            }
        }
    }

    /// <summary>
    /// The file name of UAB list
    /// </summary>
    public static readonly string[] UAB_LIST_FILENAMES = new string[]
	{
        "U.lst",                    // Uab.lst是旧的Uab list但不一定都是功能型的UAB, 逐渐由细分类的UAB list来取代/ statistic uab list
        "Uab.lst",                  // CSV, INI
        "Uab2.lst",                 // Lua, UAB
	};

    /// <summary>
    /// One saved list path per entry of UAB_LIST_FILENAMES, at the same index, under
    /// persistentDataPath/_UABs; filled once by the constructor.
    /// </summary>
    public string[] LocalUabInfoListPaths { get; private set; }

    public const string ASSETBUNDLES_FOLDER_NAME = "AssetBundles";
    public const string UABS_FOLDER_NAME = "_UABs";

    public const string UAB_CRITICAL_DIRECTORY = "Critical";
    public const string UAB_CSV_DIRECTORY = "CSV";
    public const string UAB_INI_DIRECTORY = "INI";
    public const string UAB_LUA_DIRECTORY = "Lua";
    public const string UAB_CLIENT_VERSION_FILE = "ClientVersion.txt";

    /// <summary>
    /// Pairs a UAB subdirectory name with a numeric priority.
    /// </summary>
    public class UabSubDirectoryInfo
    {
        public string _path;
        public int _priority;

        public UabSubDirectoryInfo(string path, int priority)
        {
            _path = path;
            _priority = priority;
        }
    }

    public const string UAB_ESSENTIAL_DIRECTORY = "Essential";
    public const string UAB_DEFERRED_DIRECTORY = "Deferred";

    /// <summary>
    /// One list per list file, in the same order as UAB_LIST_FILENAMES; the priorities work out to
    /// 30 &lt;&lt; 10 = 30720, 28 &lt;&lt; 10 = 28672 and 24 &lt;&lt; 10 = 24576.
    /// </summary>
    public static readonly List<UabSubDirectoryInfo>[] UAB_SUB_DIRECTIES = new List<UabSubDirectoryInfo>[]
    {
        new List<UabSubDirectoryInfo>()         // U.lst
        {
            new UabSubDirectoryInfo(UAB_CRITICAL_DIRECTORY, 30 << 10),
        },
        new List<UabSubDirectoryInfo>()         // Uab.lst
        {
            new UabSubDirectoryInfo(UAB_INI_DIRECTORY, 28 << 10),
            new UabSubDirectoryInfo(UAB_ESSENTIAL_DIRECTORY, 28 << 10),
        },
        new List<UabSubDirectoryInfo>()         // Uab2.lst
        {
            new UabSubDirectoryInfo(UAB_DEFERRED_DIRECTORY, 24 << 10),
        },
    };

    /// <summary>
    /// Contains UABs download at client, formatted as<path, <version, size>>
    /// </summary>
    private Dictionary<string, CachedUabInfo> _cachedUabs = new Dictionary<string, CachedUabInfo>();
    /// <summary>
    /// Maps a bundle's last path segment to its full path; filled alongside every _cachedUabs entry
    /// so GetCachedUabsPath can resolve short names.
    /// </summary>
    private Dictionary<string, string> _cachedUabsPathInfo = new Dictionary<string, string>();

    /// <summary>
    /// Contains loaded UABs at client, formatted as <path, AssetBundleResource>
    /// </summary>
    private Dictionary<string, AssetBundleResource> _loadedUabs = new Dictionary<string, AssetBundleResource>();
    /// <summary>
    /// Indexed by list type; a server slot is replaced on each download, and a local slot is
    /// replaced by the server object after a successful update.
    /// </summary>
    UabInfoList[] _localUabInfoLists;
    UabInfoList[] _serverUabInfoLists;
    /// <summary>
    /// Running per-list sum of Size for bundles still to fetch; DownloadUabInfoLists adds to it
    /// without clearing it first.
    /// </summary>
    long[] _newUabTotalSize;

    /// <summary>
    /// Every slot starts with an empty list, so the array lookups in the download methods never hit
    /// null before the first download.
    /// </summary>
    public UabManager()
    {
        string uabsFolder = Path.Combine(Application.persistentDataPath, UABS_FOLDER_NAME);
        LocalUabInfoListPaths = new string[UAB_LIST_FILENAMES.Length];
        for (int i = 0; i < UAB_LIST_FILENAMES.Length; i++)
        {
            LocalUabInfoListPaths[i] = Path.Combine(uabsFolder, UAB_LIST_FILENAMES[i]);
        }

        _localUabInfoLists = new UabInfoList[UAB_LIST_FILENAMES.Length];
        _serverUabInfoLists = new UabInfoList[UAB_LIST_FILENAMES.Length];
        _newUabTotalSize = new long[UAB_LIST_FILENAMES.Length];

        for (int i = 0, n = _localUabInfoLists.Length; i < n; ++i)
        {
            _localUabInfoLists[i] = new UabInfoList();
            _serverUabInfoLists[i] = new UabInfoList();
            _newUabTotalSize[i] = 0;
        }
    }

    /// <summary>
    /// For each requested type it waits for the server list, rebuilds the local list from disk and
    /// classifies every server entry: new or changed, pending, or current (cached now).
    /// </summary>
    public IEnumerator DownloadUabInfoLists(UabInfoListType[] types, SyncOperation syncOperation = null)
    {
        for (int i = 0; i < types.Length; ++i)
        {
            int uabListIndex = (int)types[i];

            Log(string.Format("Updating UAB list {0}...", UAB_LIST_FILENAMES[uabListIndex]));
            // Constructing the list starts the fetch, which is polled each frame. On failure the
            // coroutine stops, later types are skipped and syncOperation is not marked done.
            _serverUabInfoLists[uabListIndex] = new UabInfoList(UAB_LIST_FILENAMES[uabListIndex]);
            while (_serverUabInfoLists[uabListIndex].IsLoading)
            {
                yield return null;
            }
            if (!_serverUabInfoLists[uabListIndex].IsLoaded)
            {
                LogError(string.Format("Failed to download UAB list {0}!", UAB_LIST_FILENAMES[uabListIndex]));
                yield break;
            }

            // Reloaded from disk on every call, so the comparison below uses the last list that
            // _DownloadUabsInList saved.
            _localUabInfoLists[uabListIndex] = new UabInfoList();
            _localUabInfoLists[uabListIndex].Init(types[i]);
            _localUabInfoLists[uabListIndex].LoadFromLocal(LocalUabInfoListPaths[uabListIndex]);
            var newUabNames = new List<string>();

            foreach (var serverUabInfo in _serverUabInfoLists[uabListIndex].UABs)
            {
                // List 中不存在或者 version 不同则认为是新 UAB
                UabVersionInfo localUvi = null;
                // For example, a server entry at version 5 whose local copy is at version 4 counts
                // its Size toward the total and is not cached.
                if (!_localUabInfoLists[uabListIndex].UABs.TryGetValue(serverUabInfo.Key, out localUvi) ||
                    localUvi.Version != serverUabInfo.Value.Version)
                {
                    // <path, <version, size>>
                    _newUabTotalSize[uabListIndex] += serverUabInfo.Value.Size;
                    continue;
                }

                // An entry saved with IsDownLoad 0 was skipped earlier because its date had not
                // arrived; it counts toward the total only once _isTimeOut reports it due.
                if (localUvi != null && localUvi.IsDownLoad == 0)
                {
                    // 如果isDownLoad,0为需更新的数据
                    bool isTimeOut = _isTimeOut(serverUabInfo.Key);
                    if (isTimeOut)
                    {
                        // 如果是活动相关,isDownLoad为0则是需要更新的数据
                        var size = serverUabInfo.Value.Size;
                        _newUabTotalSize[uabListIndex] += size;
                    }
                    continue;
                }

                // Same-version entries are cached here. Dictionary.Add throws if the key is
                // already in _cachedUabs.
                var cui = new CachedUabInfo();
                cui.Version = serverUabInfo.Value.Version;
                cui.Size = serverUabInfo.Value.Size;
                _cachedUabs.Add(serverUabInfo.Key, cui);
                AddCachedUabsPathInfo(serverUabInfo.Key);
                Log(string.Format("LocalUabsInList Uab {0}!", serverUabInfo.Key));
            }
        }

        if (syncOperation != null)
        {
            syncOperation.IsDone = true;
        }
    }

    /// <summary>
    /// Returns the sum accumulated by DownloadUabInfoLists, in the same units as
    /// UabVersionInfo.Size.
    /// </summary>
    public long GetNewUabTotalSize(UabInfoListType type)
    {
        return _newUabTotalSize[(int)type];
    }

    /// <summary>
    /// Returns at once with IsUpdating set; the caller polls the operation while the coroutine on
    /// Game downloads.
    /// </summary>
    public UpdateUabsInListAsyncOperation DownloadUabsInList(UabInfoListType type)
    {
        int uabListIndex = (int)type;
        UpdateUabsInListAsyncOperation asyncOp = new UpdateUabsInListAsyncOperation();
        asyncOp.IsUpdating = true;

        // only essential uabs will show updating at booting panel
        if (ConstString.Initialized)
        {
            asyncOp.UpdatingDescription = ConstString.InitializationDescUpdatingUabList;
        }
        else
        {
            // The Critical list may run before ConstString is ready, so only other types log an
            // error here.
            if (type != UabInfoListType.Critical)
            {
                LogError(string.Format("ConstString must be initialized before using. Happen in DownloadUabsInList({0})", type));
            }
        }

        Game.Instance().StartCoroutine(_DownloadUabsInList(uabListIndex, asyncOp));

        return asyncOp;
    }

    private IEnumerator _DownloadUabsInList(int uabListIndex, UpdateUabsInListAsyncOperation asyncOp)
    {
        // ensure uabInfosList is loaded
        while (_serverUabInfoLists[uabListIndex].IsLoading)
        {
            yield return null;
        }

        // If the server list failed to load, IsUpdating goes false but IsDone stays false.
        if (!_serverUabInfoLists[uabListIndex].IsLoaded)
        {
            asyncOp.IsUpdating = false;
            if (ConstString.Initialized)
            {
                asyncOp.UpdatingDescription = ConstString.InitializationDescUpdateUabListFailed;
            }
            yield break;
        }

        var serverUabs = new List<KeyValuePair<string, UabVersionInfo>>();
        foreach (var uabInfo in _serverUabInfoLists[uabListIndex].UABs)
        {
            // Every entry is flagged as downloaded first; entries whose date is not due are reset
            // to 0 below, so the saved list records them as pending.
            uabInfo.Value.IsDownLoad = 1;
            serverUabs.Add(uabInfo);
        }

        // Compares the second pair with the first, giving descending Priority, so higher-priority
        // bundles download first.
        serverUabs.Sort(delegate (KeyValuePair<string, UabVersionInfo> firstPair, KeyValuePair<string, UabVersionInfo> nextPair)
        {
            return nextPair.Value.Priority.CompareTo(firstPair.Value.Priority);
        });

        var newUabNames = new List<string>();
        foreach (var serverUabInfo in serverUabs)
        {
            bool isTimeOut = _isTimeOut(serverUabInfo.Key);
            UabVersionInfo localUvi = null;
            // A local entry with the same version and a nonzero IsDownLoad needs nothing; any
            // other entry either downloads or is marked pending.
            if (_localUabInfoLists[uabListIndex].UABs.TryGetValue(serverUabInfo.Key, out localUvi))
            {
                // 版本和 IsDownload 都一样, 不需要更新
                if (localUvi.Version == serverUabInfo.Value.Version && localUvi.IsDownLoad != 0)
                {
                    continue;
                }
            }

            // UAB 更新
            if (isTimeOut)
            {
                // Due entries, and entries with no usable _D date, are queued for download.
                newUabNames.Add(serverUabInfo.Key);
            }
            else
            {
                UabVersionInfo srcServerUabInfo = null;
                if (_serverUabInfoLists[uabListIndex].UABs.TryGetValue(serverUabInfo.Key, out srcServerUabInfo))
                {
                    // This is the same object held in serverUabs, so the 0 flag is saved when the
                    // server list becomes the local list.
                    srcServerUabInfo.IsDownLoad = 0;
                }
            }
        }

        Log(string.Format("start download UABs in {0} , count = {1}", UAB_LIST_FILENAMES[uabListIndex], newUabNames.Count));
        // ensure all uabs are download & downloaded
        int uabIndex = 0;
        
        foreach (var newUabName in newUabNames)
        {
            // create new asset bundle
            UabVersionInfo newUabInfo = null;
            _serverUabInfoLists[uabListIndex].UABs.TryGetValue(newUabName, out newUabInfo);
            // uabIndex advances only inside this branch, so it stays 0 while ConstString is
            // uninitialized.
            if (ConstString.Initialized)
            {
                if (SdkInterface.Instance().Data.Language == RegionLanguage.Thailand)     // new UI for thailand
                {
                    // For example, the 3rd of 12 bundles gives 3 / 12 = 0.25, shown as 25 followed
                    // by "%".
                    float precent = ++uabIndex / (float)newUabNames.Count;
                    asyncOp.UpdatingDescription = string.Format(ConstString.InitializationDescUpdatingUab, precent * 100f, "%");
                }
                else
                {
                    asyncOp.UpdatingDescription = string.Format(ConstString.InitializationDescUpdatingUab, ++uabIndex, newUabNames.Count);
                }
                asyncOp.LoadFileCount = uabIndex;
            }


            // Constructing the resource starts the download with the server's version.
            AssetBundleResource newAb = new AssetBundleResource(newUabName, newUabInfo.Version);
            
            // The loop keeps waiting while the download runs and also while the current scene lies
            // from LoadingServerListScene up to, but not including, EGuildScene.
            while (newAb.IsLoading ||
                ((Game.Instance().GetCurScene() >= LoadScene.LoadingServerListScene
                && Game.Instance().GetCurScene() < LoadScene.EGuildScene))) // 租界地场景特殊处理
            {
                yield return null;
            }

            if (newAb.IsLoaded)
            {
                // Only Deferred bundles are also recorded in the local list's cache through
                // AddCacheUAB.
                if (uabListIndex == (int)UabInfoListType.Deferred)
                {
                    var timestampUAB = new KeyValuePair<string, UabVersionInfo>(newUabName, newUabInfo);
                    _localUabInfoLists[uabListIndex].AddCacheUAB(timestampUAB);
                }

                // Bundles over 100 * 1024 = 102400 bytes of Size yield one extra frame.
                if (newUabInfo.Size > (100 * 1024))
                {
                    yield return null;
                }

                var cui = new CachedUabInfo();
                cui.Version = newUabInfo.Version;
                cui.Size = newUabInfo.Size;
                // Dictionary.Add throws if this name was already cached by DownloadUabInfoLists.
                _cachedUabs.Add(newUabName, cui);
                AddCachedUabsPathInfo(newUabName);

                // Each success adds 1/count, so 4 bundles add 0.25 each and Progress reaches 1
                // only if all succeed.
                asyncOp.Progress += 1.0f / newUabNames.Count;

                Log(string.Format("end download {0} , success!", newUabName));
                // The bundle is needed only on disk here; TryLoadCachedUab later creates a fresh
                // resource from the cached version.
                newAb.Unload(true);
            }
            else
            {
                LogError(string.Format("end download {0} , failed!", newUabName + ".uab"));
                // A failure clears IsUpdating and later downloads still run, but the list is then
                // neither saved nor marked done.
                asyncOp.IsUpdating = false;
                if (ConstString.Initialized)
                {
                    asyncOp.UpdatingDescription = string.Format(ConstString.InitializationDescUpdateUabFailed, uabIndex, newUabNames.Count);
                }
                continue;
            }
            
            // report UAB downloading count every [UabReportInterval] UABs.
            if (uabIndex % Singleton<BS_ClientBehaviorStatistics>.Instance().UabReportInterval == 0)
            {
                // When uabIndex is still 0 because ConstString is uninitialized, 0 % interval is
                // 0, so a report is sent after every success.
                Singleton<BS_ClientBehaviorStatistics>.Instance().SetUABStateCount(uabIndex, newUabNames.Count);
                Singleton<BS_ClientBehaviorStatistics>.Instance().Report(ClientBehaviorType.EssentialState);
            }
        }
        
        Log(string.Format("end download UABs in {0} , count = {1}", UAB_LIST_FILENAMES[uabListIndex], newUabNames.Count));
        
        // save new UAB information list
        if (asyncOp.IsUpdating)
        {
            // Saved only when no bundle failed, so a failed run is redone from the old local list
            // next time.
            asyncOp.IsUpdating = false;
            asyncOp.IsDone = true;

            // The local slot now references the server object itself, not a copy.
            _localUabInfoLists[uabListIndex] = _serverUabInfoLists[uabListIndex];
            _localUabInfoLists[uabListIndex].Save(LocalUabInfoListPaths[uabListIndex]);
        }

        // The CSV version is logged after every Essential run, whether it succeeded or not.
        if (uabListIndex == (int)UabInfoListType.Essential)
        {
            Singleton<UabManager>.Instance().LogCsvVersion();
        }
    }

    /// <summary>
    /// Returns null for uncached names. With useLoadedUabs false each call creates a new resource;
    /// with true the first resource is stored and reused until UnloadUab releases it.
    /// </summary>
    public AssetBundleResource TryLoadCachedUab(string uabName, bool useLoadedUabs = false)
    {
        int uabVersion = -1;

        // For PDS Local File, do ignore version checking
        if (UabMode == UabModeType.LocalFile)
        {
            // LocalFile mode skips the cache and always uses version -1.
            return new AssetBundleResource(uabName, uabVersion);
        }

        CachedUabInfo cui;
        if (!_cachedUabs.TryGetValue(uabName, out cui))
        {
            LogError(string.Format("{0} doesn't exist in _cachedUabs", uabName));
            return null;
        }

        uabVersion = cui.Version;
        AssetBundleResource abr = null;

        if (!useLoadedUabs)
        {
            abr = new AssetBundleResource(uabName, uabVersion);
        }
        else if (!_loadedUabs.TryGetValue(uabName, out abr))
        {
            abr = new AssetBundleResource(uabName, uabVersion);
            _loadedUabs[uabName] = abr;
        }

        return abr;
    }

    /// <summary>
    /// Unloads the shared resource with Unload(false) and forgets it; unknown names do nothing.
    /// Resources created with useLoadedUabs false are not tracked here.
    /// </summary>
    public void UnloadUab(string uabName)
    {
        if (_loadedUabs.ContainsKey(uabName))
        {
            _loadedUabs[uabName].Unload(false);
            _loadedUabs.Remove(uabName);
        }
    }

    /// <summary>
    /// Keys the full path by the text after its last '/' or '\', e.g. "UI/Icons/Sword" is stored
    /// under "Sword".
    /// </summary>
    private void AddCachedUabsPathInfo(string uabPath)
    {
        int lastIndex = uabPath.LastIndexOf('/');

        int lastIndex2 = uabPath.LastIndexOf('\\');

        lastIndex = lastIndex > lastIndex2 ? lastIndex : lastIndex2;

        string uabName;
        if (lastIndex != -1)
        {
            uabName = uabPath.Substring(lastIndex + 1);
        }
        else
        {
            uabName = uabPath;
            Log(string.Format("{0} asset bundle collection add to _cachedUabsPathInfo", uabPath));
        }

        string tmpPath = string.Empty;
        // If two paths share a last segment, the first mapping is kept and the second only logs an
        // error.
        if (_cachedUabsPathInfo.TryGetValue(uabName, out tmpPath))
        {
            LogError(string.Format("{0}  exist in _cachedUabsPathInfo {1}", uabPath, tmpPath));
            return;
        }
        _cachedUabsPathInfo.Add(uabName, uabPath);
    }

    /// <summary>
    /// Strips the path the same way, so "Sword" and "Other/Sword" both resolve to the stored full
    /// path; unknown names give an empty string.
    /// </summary>
    public string GetCachedUabsPath(string uabPath)
    {
        string uabName = string.Empty;
        int lastIndex = uabPath.LastIndexOf('/');

        int lastIndex2 = uabPath.LastIndexOf('\\');

        lastIndex = lastIndex > lastIndex2 ? lastIndex : lastIndex2;

        if (lastIndex != -1)
        {
            uabName = uabPath.Substring(lastIndex + 1);
        }
        else
        {
            uabName = uabPath;
        }
        string tmpPath = string.Empty;
        if (_cachedUabsPathInfo.TryGetValue(uabName, out tmpPath))
        {
            return tmpPath;
        }

        return string.Empty;
    }

    /// <summary>
    /// Compares today's local date as yyyyMMdd against the eight digits after "_D" in the key.
    /// </summary>
    private bool _isTimeOut(string Key)
    {
        // key:NPC_YuandanNPC_20170715216835385_D2017071523
        bool isTimeOut = true;
        var nowTime = string.Format("{0:yyyyMMdd}", DateTime.Now);
        int currentTime = Convert.ToInt32(nowTime);
        
        // Takes the first eight digits that follow '_D'. For the sample key this yields
        // 20170715; it is due once today's yyyyMMdd is at least that.
        var reg = System.Text.RegularExpressions.Regex.Matches(Key, @"(?<=_D)\d{8}", System.Text.RegularExpressions.RegexOptions.ExplicitCapture);

        // A key with no match, or with more than one, keeps the default true and is treated as
        // due.
        if (reg.Count == 1)
        {
            var match = reg[0];
            if (match != null)
            {
                string timeStr = match.Value;
                int timeStamp = Convert.ToInt32(timeStr);
                // The due date counts as reached: on 20170715 itself the key is due.
                isTimeOut = (currentTime < timeStamp) ? false : true;
            }
        }
        return isTimeOut;
    }
    #region Log Assistance
    /// <summary>
    /// No-op delegate, created once on the first DisableLog and reused afterwards.
    /// </summary>
    private static LogDelegate rv;

    public static void EnableLog()
    {
        _printToLog = UnityEngine.Debug.Log;
    }

    /// <summary>
    /// Silences Log only; LogError keeps writing through _printToLogError.
    /// </summary>
    public static void DisableLog()
    {
        if (rv == null)
        {
            rv = _ =>
            {

            };
        }
        _printToLog = rv;
    }

    public static void Log(string message)
    {
        _printToLog("[UAB LOG]" + message);
    }

    public static void LogError(string message)
    {
        _printToLogError("[UAB LOG ERROR]" + message);
    }

    /// <summary>
    /// Looks up the CSV entry in the local Essential list; a missing entry is logged as an error
    /// except in LocalFile mode.
    /// </summary>
    public void LogCsvVersion()
    {
        UabVersionInfo uviCsv;
        if (_localUabInfoLists[(int)UabInfoListType.Essential].UABs.TryGetValue(UAB_CSV_DIRECTORY, out uviCsv))
        {
            Log(string.Format("CSV.uab info validation,version = {0}, timestamp = {1} (as yyMMddHHmmss)", uviCsv.Version, uviCsv.DateTime));
        }
        else if (UabManager.UabMode != UabModeType.LocalFile)
        {
            LogError("CSV.uab not in essential uab list, cause uab list not initialize or server uab list is wrong!");
        }
    }

    /// <summary>
    /// Swapped by EnableLog and DisableLog; it starts as Debug.Log, so logging is on by default.
    /// </summary>
    private static LogDelegate _printToLog = UnityEngine.Debug.Log;
    private static LogDelegate _printToLogError = UnityEngine.Debug.LogError;
    private delegate void LogDelegate(string message);

    /// <summary>
    /// Version and Size recorded when a bundle is cached; TryLoadCachedUab passes Version to
    /// AssetBundleResource.
    /// </summary>
    class CachedUabInfo
    {
        public CachedUabInfo()
        {

        }
        public int Version { get; set; }


        public long Size { get; set; }
    }

    #endregion
}
