/*
 * Runs HTTP requests and downloads as Unity coroutines on the legacy WWW API, making up to
 * TRY_TIMES attempts, each of which waits for its request before checking isDone. RequestForm and
 * Request use a local WWW and deliver the response to a Lua callback, while the Download
 * overloads, DownloadAndAutoSwitch and LoadOrDownload store their request in _www. IsDone,
 * Progress and the GetDataAs accessors read that shared _www afterwards, so the caller waits for
 * one of those coroutines before reading. Starting another _www-based coroutine disposes whatever
 * the previous one left there.
 */
using System.Collections;
using System.IO;
using System.Security.AccessControl;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Used for non-ftp apk update and asset update.
/// </summary>
class HttpDownloader: System.IDisposable
{
    /// <summary>
    /// Request written by the Download-style coroutines and read by the accessors; null before the
    /// first download, after Dispose-on-failure, or when no request was made.
    /// </summary>
    private WWW _www = null;
    /// <summary>
    /// Upper bound on attempts per URL; an attempt repeats only when isDone is still false after
    /// the yield.
    /// </summary>
    private const int TRY_TIMES = 2;

    public HttpDownloader()
    {
    }

    public bool IsDone
    {
        get
        {
            // Counts as done only with no error, so a finished request that failed makes the
            // GetDataAs methods return null or empty.
            return _www != null && _www.error == null && _www.isDone;
        }
    }

    public float Progress
    {
        get
        {
            // Reports 0 until a _www-based download has started.
            return _www == null ? 0 : _www.progress;
        }
    }

    /// <summary>
    /// Posts the Lua table's entries as form fields and passes the result to function, either as
    /// raw text or, for battle records, as a small JSON status after replaying the deserialized
    /// battle.
    /// </summary>
    public IEnumerator RequestForm(string url, LuaTable formDic, LuaFunction function, bool isRequestBattleRecord)
    {
        float time = Time.time;

        WWWForm form = new WWWForm();
        foreach (System.Collections.DictionaryEntry member in formDic)
        {
            // Keys and values are converted with ToString, so every field is sent as text.
            form.AddField(member.Key.ToString(), member.Value.ToString());
        }
       
        // The loaded UI prefab stays up while the request runs and is destroyed only once it
        // reports done.
        GameObject kGo = ResourceMgr.LoadUIResources("UI/UI_BAFFLE_Prefab");
        WWW www = null;
        
        for (int i = 0; i < TRY_TIMES; i++)
        {
            if (www != null)
            {
                // Frees the earlier attempt's request before replacing it.
                www.Dispose();
            }

            www = new WWW(url, form);
            yield return www;


            if (www.isDone)
            {
                break;
            }          
        }

        if (www.isDone)
        {
            Object.Destroy(kGo);
            if (isRequestBattleRecord)
            {
                if (www.bytes != null && www.bytes.Length > 0)
                {
                    MemoryStream kSteam = new MemoryStream(www.bytes);
                    // Decodes the response body as a protobuf BattleData with the shared
                    // serializer from NetReciever.
                    sanguoprotocol.BattleData battledata = NetReciever.m_kSerializer.Deserialize(kSteam, null, typeof(sanguoprotocol.BattleData)) as sanguoprotocol.BattleData;

                    if (battledata != null)
                    {
                        Singleton<SYSBattleSystem>.Instance().WatchRecord(battledata, false, null, true);
                        // A status of 0 tells Lua the record was decoded and handed to the battle
                        // system; 101 below means deserialization gave no BattleData.
                        function.Call("{\"data\":{\"battleDataError\":0}}");
                    }
                    else
                    {
                        function.Call("{\"data\":{\"battleDataError\":101}}");
                    }
                }
            }
            else
            {
                // Non-battle responses are passed through unparsed, including any error page text.
                function.Call(www.text);
            }
		}
	}
	
	/// <summary>
	/// Posts raw bytes to url and hands the response text to function; the prefab is shown only
	/// when loadBaffle is true.
	/// </summary>
	public IEnumerator Request(string url, byte[] postData, LuaFunction function, bool loadBaffle)
	{		
        Debug.Log("Http request entry :" + url);
        float time = Time.time;
        GameObject kGo = null;
        if (loadBaffle)
        {
            kGo = ResourceMgr.LoadUIResources("UI/UI_BAFFLE_Prefab");
        }
        
        WWW www = null;
        
        for (int i = 0; i < TRY_TIMES; i++)
        {
            if (www != null)
            {
                www.Dispose();
            }

            www = new WWW(url, postData);
            yield return www;

            if (www.isDone)
            {
                break;
            }
        }

        if (www.error != null)
        {
            Debug.LogError("Http request error 2:" + url + "|" + www.error);
        }

        if (kGo != null)
        {
            Object.Destroy(kGo);
        }
		
		function.Call(www.text);
	}
	
	/// <summary>
	/// GETs url into _www, optionally with a time-based query suffix added to it.
	/// </summary>
	public IEnumerator Download(string url, bool useTimestamp = true)
    {		
		if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("start download {0}: {1}", url, Platform.GetSystemTime()));
		
		for(int i = 0; i < TRY_TIMES; i++)
		{
			if (_www != null)
			{			
				_www.Dispose();
			}

            if (useTimestamp)
            {
                url += _GetWwwDownloadTimestamp();
            }
			
			_www = new WWW(url);
			yield return _www;

		    if (!string.IsNullOrEmpty(_www.error))
		    {
		        // Errors are logged as warnings only; the loop still breaks if isDone is true, so
		        // an errored request ends the retries.
		        Debug.LogWarning(string.Format("error: {0} while downloading {1}", _www.error, url));
		    }

		    if (_www.isDone && _www.progress != 1)
		    {
		        Debug.Log(string.Format("isDone is true, but progress is {0} while downloading {1}", _www.progress, url));
		    }
		    
			if (_www.isDone) 
				break;
		}
		
		if (!_www.isDone) 
		{
			Debug.LogError("从 " + _www.url + " 下载失败！");	
			
			// A request that never finished is disposed and cleared, leaving IsDone false and
			// Progress 0.
			_www.Dispose();
			_www = null;			
		}
		
		if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("{0} end download {1}:{2}", Platform.GetSystemTime(), url, _www.error));
	}

    /// <summary>
    /// Downloads the resource of urlType, trying the current URL up to TRY_TIMES times and, if it
    /// still fails, asking the SDK data to roll to another URL and repeating until a download
    /// succeeds or rolling returns false.
    /// </summary>
    public IEnumerator DownloadAndAutoSwitch(ResourceURLType urlType, bool useTimestamp = true)
    {
        if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("start download and auto switch. type = {0}, url = {1}, time = {2}", 
                                    urlType, Singleton<SdkInterface>.Instance().Data.GetResourceURLByType(urlType), Platform.GetSystemTime()));

        // Resets the rolling state so each call starts with a fresh set of switches.
        Singleton<SdkInterface>.Instance().Data.ResetRollTimes();

        while (true)
        {
            for (int i = 0; i < TRY_TIMES; i++)
            {
                if (_www != null)
                {
                    _www.Dispose();
                }

                // The URL is looked up again on every attempt, so a successful RollResourceURL
                // takes effect on the next pass of the while loop.
                string url = Singleton<SdkInterface>.Instance().Data.GetResourceURLByType(urlType) + (!useTimestamp ? string.Empty : _GetWwwDownloadTimestamp());
                _www = new WWW(url);
                yield return _www;

                if (!string.IsNullOrEmpty(_www.error))
                {
                    Debug.Log(string.Format("error: {0} while downloading {1}", _www.error, url));
                }

                if (_www.isDone && _www.progress != 1)
                {
                    Debug.Log(string.Format("isDone is true, but progress is {0} while downloading {1}", _www.progress, url));
                }

                if (_www.isDone)
                    break;
            }

            // Success here needs both completion and an empty error, unlike the retry loop, which
            // stops on isDone alone.
            if (_www.isDone && string.IsNullOrEmpty(_www.error))
            {
                Debug.Log(string.Format("download success. url = {0}", Singleton<SdkInterface>.Instance().Data.GetResourceURLByType(urlType)));
                break;
            }

            // Only the boolean result of RollResourceURL is used; false ends the outer loop with
            // the last failed request left in _www.
            bool rollResult = Singleton<SdkInterface>.Instance().Data.RollResourceURL();             
            if (rollResult)
            {
                Debug.Log(string.Format("download faild and try switch to new url. url = {0}", Singleton<SdkInterface>.Instance().Data.GetResourceURLByType(urlType)));
            }
            else
            {
                Debug.LogError(string.Format("download faild and stop switch !"));
                break;
            }
        }        

        if (!_www.isDone)
        {
            Debug.LogError("从 " + _www.url + " 下载失败！");

            _www.Dispose();
            _www = null;
        }

        if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("end download and auto switch. type = {0}, time = {1}", urlType, Platform.GetSystemTime()));
    }

    /// <summary>
    /// POSTs postData to url with a timestamp suffix always added, storing the request in _www.
    /// </summary>
    public IEnumerator Download(string url, byte[] postData)
    {		
		if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("start download {0}: {1}", url, Platform.GetSystemTime()));
		
		for (int i = 0; i < TRY_TIMES; i++)
		{
			if (_www != null)
			{			
				_www.Dispose();
			}	
			
			_www = new WWW(url + _GetWwwDownloadTimestamp(), postData);
			yield return _www;
			
			if (_www.isDone) 
				break;
		}
		
		if (!_www.isDone) 
		{
			Debug.LogError("从 " + _www.url + " 下载失败！");	
			
			_www.Dispose();
			_www = null;			
		}
		
		if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("{0} end download {1}:{2}", Platform.GetSystemTime(), url, _www.error));
	}

    //URL时间戳  2015-6-11
    string _GetWwwDownloadTimestamp()
    {
        // Whole seconds since the Unix epoch in UTC; at 1,000,000,000 seconds the result is
        // "?V=1000000000", so the URL changes every second.
        var timeSpan = System.DateTime.UtcNow.Subtract(new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc));
        int timestamp = System.Convert.ToInt32(timeSpan.TotalSeconds);
        string result = "?V=" + timestamp.ToString();
        return result;
    }

    /// <summary>
    /// Fetches an asset bundle through Unity's cache with version, where a cached copy with the
    /// same version is returned instead of downloading again.
    /// </summary>
    public IEnumerator LoadOrDownload(string url, int version)
    {		
		if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("start download {0}: {1}", url, Platform.GetSystemTime()));
		
		for (int i = 0; i < TRY_TIMES; i++)
		{
			if (_www != null)
			{			
				_www.Dispose();
			}	
			
			_www = WWW.LoadFromCacheOrDownload(url, version);		
			
			yield return _www;

            // Load errors are only logged; _www keeps the failed request.
            if (_www != null && _www.error != null && _www.error.Length > 0)
            {
                Debug.LogWarning(string.Format("{0}: {1}", url, _www.error));
			}
			
			if (_www.isDone) 
				break;
		}

        if (Game.Instance().PrintLogInBegining)
            Debug.Log(string.Format("{0} end download {1}:{2}", Platform.GetSystemTime(), url, _www.error));
	}


	
	/// <summary>
	/// Returns null unless the last _www request completed without error; read it after
	/// LoadOrDownload or a Download call has finished.
	/// </summary>
	public AssetBundle GetDataAsAssetBundle()
	{
		if (!IsDone)
			return null;
		
		return _www.assetBundle;
	}
	
	public byte[] GetDataAsBytes()
	{
		if (!IsDone)
			return null;
		
		return _www.bytes;
	}
	
	public string GetDataAsText()
	{		
		if (!IsDone)
			return string.Empty;
		
		return _www.text;
	}
	
	public void Dispose()
	{		
		// Disposes the request but leaves the field set, so the accessors still see the disposed
		// object.
		if (_www != null)
		{
			_www.Dispose();
		}
	}
}
