/*
 * Wraps one asset bundle that starts loading as soon as it is constructed. The constructor marks
 * it as loading and runs a coroutine on the Game instance, which fetches the file through
 * HttpDownloader according to UabManager.UabMode and stores the bundle. Callers poll IsLoading and
 * then IsLoaded, read the main asset or a named asset, and finally call Unload. In LocalFile mode
 * nothing is fetched, so the bundle stays null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AssetBundleResource
{
    public const string FILE_EXT_NAME = ".uab";
    public static readonly string[] SRC_FILE_EXT_NAMES = new string[]
    {
        ".jpg"
        , ".txt"
        , ".bytes"
        , ".png"
        , ".wav"
        , ".mp3"
        , ".ogg"
    };
    /// <summary>
    /// Holds the same extensions as the list above, written as wildcard patterns, plus four more.
    /// </summary>
    public static readonly string[] _SRC_FILE_EXT_NAMES = new string[]
    {
        "*.jpg"
        , "*.txt"
        , "*.bytes"
        , "*.png"
        , "*.wav"
        , "*.mp3"
        , "*.ogg"
        , "*.lua"
        , "*.csv"
        , "*.ini"
        , "*.prefab"
    };
    public string PathName { get; private set; }
    public bool IsLoading { get; private set; }
    /// <summary>
    /// Derived from the stored bundle, so it turns false again after Unload.
    /// </summary>
    public bool IsLoaded { get { return _assetBundle != null; } }
    private AssetBundle _assetBundle;
    // 场景加载 需要用到此属性
    public AssetBundle assetBundle { get { return _assetBundle; } private set { } }
    
    /// <summary>
    /// 构造函数（加载或下载 及创建）
    /// 如果是weblocal or web 则会启用协同方法进行加载或下载
    /// </summary>
    /// <param name="assetBundlePathName">UAB路径名称</param>
    /// <param name="version">文件版本号</param>
    public AssetBundleResource(string assetBundlePathName, int version)
    {
        PathName = assetBundlePathName;
        IsLoading = true;
        
        // WWW本地文件加载或远程加载或本地加载，处理版本兼容问题
        // 开启线程加载（下载）资源
        Game.Instance().StartCoroutine(_LoadOrDownload(assetBundlePathName, version));
    }
    
    /// <summary>
    /// 异步方式加载或下载 服务器资源
    /// </summary>
    /// <param name="assetBundlePathName">UAB路径名称</param>
    /// <param name="version">文件版本号</param>
    /// <returns></returns>
    private IEnumerator _LoadOrDownload(string assetBundlePathName, int version)
    {
        // 基于WWW的资源 加载／下载
        //使用 HttpDownloader 下载类进行文件下载
        var hd = new HttpDownloader();
        using(hd)
        {
            if (UabManager.UabMode == UabModeType.RemoteUab)
            {
				// The version goes into the query string. For example, path ui/main with version 3
				// gives UsingUabUrl followed by "ui/main.uab?V=3".
				var url = UabManager.UsingUabUrl + assetBundlePathName + ".uab?V=" + version;
                //从文件地址获取UAB WWW对象
                yield return Game.Instance().StartCoroutine(hd.LoadOrDownload(url, version));
                //文件加载校验下载成功后  获取Pxkage 包中的 uab asset资源对象
                if (hd.IsDone)
                {
                    _assetBundle = hd.GetDataAsAssetBundle();
                }
            }
            else if (UabManager.UabMode == UabModeType.LocalUab)
            {
                // The local URL carries no version query; only the .uab extension is appended.
                var url = UabManager.UsingUabUrl + assetBundlePathName + FILE_EXT_NAME;
                //从文件地址获取UAB WWW对象
                yield return Game.Instance().StartCoroutine(hd.LoadOrDownload(url, version));
                //文件加载校验下载成功后  获取Pxkage 包中的 uab asset资源对象
                if (hd.IsDone)
                {
                    _assetBundle = hd.GetDataAsAssetBundle();
                }
            }
            // LocalFile mode is excluded from the log because it never loads a bundle here.
            if (UabManager.UabMode != UabModeType.LocalFile && _assetBundle == null)
            {
                Debug.Log(String.Format("loadOrDownload, {0} is null", assetBundlePathName));
            }
            // Cleared only after the bundle is stored, so a waiter that sees IsLoading turn false
            // can rely on IsLoaded.
            IsLoading = false;
        }
    }
    
    public UnityEngine.Object LoadMainAsset()
    {
        // Both lookups return null while the bundle is missing, whether it is still loading,
        // failed, or was unloaded.
        if (_assetBundle == null)
        {
            return null;
        }
        return _assetBundle.mainAsset;
    }
    
    public UnityEngine.Object LoadAsset(string assetName)
    {
        if (_assetBundle == null)
        {
            return null;
        }
        return _assetBundle.Load(assetName);
    }
    
    /// <summary>
    /// 卸载
    /// </summary>
    /// <param name="unloadLoadedAsset">是否卸载引用</param>
    public void Unload(bool unloadLoadedAsset)
    {
        if (_assetBundle != null)
        {
            _assetBundle.Unload(unloadLoadedAsset);
            // Clearing the field makes IsLoaded false and turns a repeated Unload into a no-op.
            _assetBundle = null;
        }
    }
}
