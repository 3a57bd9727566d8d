/*
 * Keeps two lists of bundle records keyed by name: one filled from a local file or a download, and
 * one cache persisted under the app's persistent data folder. Both are parsed from the same
 * pipe-separated line format with hex numbers. The download runs as a coroutine and reports
 * progress through IsLoading and IsLoaded. AddCacheUAB grows the cache one record at a time and
 * rewrites the cache file periodically. Init must set the list type before any cache path is
 * built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class UabInfoList
{

	public const string UABS_FOLDER_NAME = "_UABs";

	/// <summary>
	/// Counts AddCacheUAB calls on this instance and is never reset here, so only the first call
	/// compares versions.
	/// </summary>
	private int _newCacheCount = 0;  
	

	private string _filePath = null;
	private UabInfoListType _type;

	/// <summary>
	/// Version of the first cache line read, or of the first added record when it differs.
	/// </summary>
	private int _currentVersion = 0;
 
	public UabInfoList() : base() 
	{
		IsLoading = false;
	}

	/// <summary>
	/// Starts the download right away; callers poll IsLoading or IsLoaded rather than awaiting
	/// anything.
	/// </summary>
	public UabInfoList(string uabListFileName) : base()
	{
		IsLoading = true;
		Game.Instance().StartCoroutine(_Download(uabListFileName));
	}

	public Dictionary<string, UabVersionInfo> UABs = new Dictionary<string, UabVersionInfo>();
	public Dictionary<string, UabVersionInfo> UABCaches = new Dictionary<string, UabVersionInfo>();

	/// <summary>
	/// Per-type counters indexed by the list type, so they line up with UAB_LIST_Cache_FILENAMES.
	/// </summary>
	public int[] cacheCount = new int[] { 0, 0, 0 };

	public static readonly string[] UAB_LIST_Cache_FILENAMES = { "U.lst_Cache", "Uab.lst_Cache", "Uab2.lst_Cache" };

	#region 属性
	public bool IsLoading
	{
		get;
		private set;
	}
	
	public bool IsLoaded {
		get;
		private set;
	}

	/// <summary>
	/// The type indexes the three cache file names, so its integer value must be 0 to 2.
	/// </summary>
	public void Init(UabInfoListType type) {
		_type = type;
		LoadFromLocalCache();
	}

	#endregion
	#region 方法
	/// <summary>
	/// A missing file still marks the list loaded, leaving it empty, and remembers the path so Save
	/// can write there.
	/// </summary>
	public void LoadFromLocal(string filePath) {
		if(File.Exists(filePath)) {
			StreamReader listFile = new StreamReader(filePath);
			_ReadFile(listFile);
			listFile.Close();
		}
		_filePath = filePath;
		IsLoaded = true;
	}

	public void LoadFromLocalCache() {
		// The cache file path is persistentDataPath/_UABs/<cache file for this type>.
		var uabsPath = Path.Combine(UnityEngine.Application.persistentDataPath, UABS_FOLDER_NAME);
		var cachePath = Path.Combine(uabsPath, UAB_LIST_Cache_FILENAMES[(int)_type]);
		string path = Path.GetDirectoryName(cachePath);
		if (!Directory.Exists(path))
		{
			Directory.CreateDirectory(path);
		}

		UABCaches.Clear();
		if (File.Exists(cachePath))
		{
			StreamReader listFile = new StreamReader(cachePath);
			_ReadCacheFile(listFile);
			listFile.Close();
		}
		
	}

	// Methods
	public UabVersionInfo GetUabInfo(string uabName) {
		// Returns null when the name is absent.
		UabVersionInfo info = null;
		UABs.TryGetValue(uabName, out info);
		return info;
	}
	
	/// <summary>
	/// //下载列表
	/// </summary>
	/// <param name="uabListFileName"></param>
	/// <returns></returns>
	IEnumerator _Download(string uabListFileName) {
		if (UabManager.UabMode != UabModeType.LocalFile)
		{
			using (HttpDownloader hd = new HttpDownloader())
			{
				string url = UabManager.UsingUabUrl + uabListFileName;
				UabManager.Log(url);
				yield return Game.Instance().StartCoroutine(hd.Download(url, true));
				// Loading is cleared whether or not the download succeeded, but IsLoaded is set
				// only on success.
				IsLoading = false;
				if (hd.IsDone)
				{
					MemoryStream ms = new MemoryStream(hd.GetDataAsBytes());
					StreamReader listFile = new StreamReader(ms);
					_ReadFile(listFile);
					listFile.Close();
					IsLoaded = true;
				}
			}
		}
		else
		{
			// In LocalFile mode nothing is read, so UABs stays empty while the list reports itself
			// loaded.
			IsLoading = false;
			IsLoaded = true;
		}
	}

	void _ReadCacheFile(StreamReader listFile) {
		bool isFindVersion = true;
		while (listFile.Peek() >= 0)
		{
			var line = listFile.ReadLine();
			var uab = line.Split(new char[] { '|' });
			if (uab.Length >= 3)
			{
				UabVersionInfo info = new UabVersionInfo();
				info.IsDownLoad = 1;
				// Numbers are hex: a version field of "1f" gives 31, and a size of "400" gives
				// 1024.
				info.Version = System.Convert.ToInt32(uab[1], 16);
				//开始以第一个Version为基准
				if (isFindVersion)
				{
					_currentVersion = info.Version;
					isFindVersion = false;
				}

				info.MD5 = uab[2];
				if (uab.Length >= 4)
				{
					info.Size = System.Convert.ToInt64(uab[3], 16);
				}
				// With exactly five fields the fifth is the date and priority defaults to -1; with
				// six or more, the fifth is priority.
				if (uab.Length == 5)
				{
					info.Priority = -1;
					info.DateTime = uab[4];
				}
				else if (uab.Length >= 6)
				{
					// A priority of -1 is saved as "ffffffff" and reads back as -1 through base-16
					// Int32 conversion.
					info.Priority = System.Convert.ToInt32(uab[4], 16);
					info.DateTime = uab[5];
				}
				if (uab.Length >= 7)
				{
					info.SrcMD5 = uab[6];
				}
				if (uab.Length >= 8)
				{
					info.IsDownLoad = System.Convert.ToInt32(uab[7], 16);
				}
			
				// Dictionary.Add throws on a repeated name, so each name may appear once per file.
				UABCaches.Add(uab[0], info);
			}
		}
	}

	void _ReadFile(StreamReader listFile) {
		while (listFile.Peek() >= 0)
		{
			var line = listFile.ReadLine();
			
			var uab = line.Split(new char[] { '|' });
			if (uab.Length >= 3)
			{
				UabVersionInfo info = new UabVersionInfo();
				info.IsDownLoad = 1;
				info.Version = System.Convert.ToInt32(uab[1], 16);
				info.MD5 = uab[2];
				if (uab.Length >= 4)
				{
					info.Size = System.Convert.ToInt64(uab[3], 16);
				}
				if (uab.Length == 5)
				{
					info.Priority = -1;
					info.DateTime = uab[4];
				}
				else if (uab.Length >= 6)
				{
					info.Priority = System.Convert.ToInt32(uab[4], 16);
					info.DateTime = uab[5];
				}
				if (uab.Length >= 7)
				{
					info.SrcMD5 = uab[6];
				}
				if (uab.Length >= 8)
				{
					info.IsDownLoad = System.Convert.ToInt32(uab[7], 16);
				}
				UABs.Add(uab[0], info);
			}
		}
	}

	/// <summary>
	/// 增加一个新的下载好的块到文件中
	/// </summary>
	/// <param name="uabInfo"></param>
	public void AddCacheUAB(KeyValuePair<string, UabVersionInfo> uabInfo)
	{
		// An empty cache is refilled from disk first, so a new record merges with what was saved
		// earlier.
		if(UABCaches.Count == 0)
		{
			LoadFromLocalCache();
		}
		if (_newCacheCount == 0 && uabInfo.Value.Version != _currentVersion)
		{
			//遇到新版本需要重新缓存
			_currentVersion = uabInfo.Value.Version;
			UABCaches.Clear();
		}
		_newCacheCount++;
		UabVersionInfo oldInfo;
		//增加之前检查同样类型的块是否已经有缓存，如果存在要删除之前的缓存(增量文件会使FileIndex递增导致重复)
		if (UABCaches.TryGetValue(uabInfo.Key, out oldInfo) == false || oldInfo.MD5 != uabInfo.Value.MD5 || oldInfo.SrcMD5 != uabInfo.Value.SrcMD5)
		{  
			//缓存的时候先排序
			UABCaches[uabInfo.Key] = uabInfo.Value;
			var sortList = new List<KeyValuePair<string, UabVersionInfo>>(); 
			foreach (var pair in UABCaches)
			{
				sortList.Add(pair);
			}
			cacheCount[(int)_type]++;
			// The file is rewritten only on every 20th changed record for this type; the changes
			// in between exist only in memory.
			if (cacheCount[(int)_type] % 20 == 0)
			{
				//排序(根据FileIndex)
				sortList.Sort(delegate (KeyValuePair<string, UabVersionInfo> firstPair, KeyValuePair<string, UabVersionInfo> nextPair)
				{
					return firstPair.Key.CompareTo(nextPair.Key);
				});

				var uabsPath = Path.Combine(UnityEngine.Application.persistentDataPath, UABS_FOLDER_NAME);
				var cachePath = Path.Combine(uabsPath, UAB_LIST_Cache_FILENAMES[(int)_type]);
				StreamWriter streamWrite = new StreamWriter(cachePath);
				foreach (var item in sortList)
				{
					// The written field order matches the order _ReadCacheFile parses.
					streamWrite.WriteLine("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", item.Key, item.Value.Version.ToString("x") , item.Value.MD5, item.Value.Size.ToString("x"), item.Value.Priority.ToString("x"), item.Value.DateTime, item.Value.SrcMD5, item.Value.IsDownLoad.ToString());
				}
				streamWrite.Close();
			}
		}
	}

	/// <summary>
	/// Without an argument this relies on the path stored by LoadFromLocal or an earlier Save.
	/// </summary>
	public void Save(string filePath = "") {
		if (filePath.Length > 0) {
			_filePath = filePath;
		}
		string path = Path.GetDirectoryName(_filePath);
		if(!Directory.Exists(path)) {
			Directory.CreateDirectory(path);
		}

		var sortList = new List<KeyValuePair<string, UabVersionInfo>>();
		foreach(var pair in UABs) {
			sortList.Add(pair);
		}
		// Records are written in name order using string.CompareTo.
		sortList.Sort(delegate(KeyValuePair<string, UabVersionInfo> firstPair, KeyValuePair<string, UabVersionInfo> nextPair) {
			return firstPair.Key.CompareTo(nextPair.Key);
		});

		StreamWriter streamWrite = new StreamWriter(_filePath);
		foreach(var item in sortList) {
			streamWrite.WriteLine("{0}|{1}|{2}|{3}|{4}|{5}|{6}|{7}", item.Key, item.Value.Version.ToString("x") , item.Value.MD5, item.Value.Size.ToString("x"), item.Value.Priority.ToString("x"), item.Value.DateTime, item.Value.SrcMD5, item.Value.IsDownLoad.ToString());
		}
		streamWrite.Close();
	}
	#endregion

}
