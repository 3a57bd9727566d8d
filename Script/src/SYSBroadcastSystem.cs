/*
 * Turns server broadcast events into display text and queues it for a backstage UI. Init
 * subscribes to the GE_Broadcast event, registers the robot parser and loads the backstage prefab.
 * Each event is routed by its broadcast ID to a registered parse function, and the result goes
 * into one of two lists: Kungfu win and streak texts, or everything else. The UI reads the newest
 * entry with PopOneBroadcastText and must then call FinishOneText with the same scene type to
 * remove it, so texts play newest first.
 */
using UnityEngine;
using sanguoprotocol;
using System.Collections.Generic;



public class SYSBroadcastSystem : Singleton<SYSBroadcastSystem>

{



	public UIBroadcastBackstage m_kBackstage = null;



    /// <summary>
    /// 一次最多播出的条数
    /// </summary>
    const int MAX_COUNT = 60;

    /// <summary>
    /// 保存公平竞技场以外的广播文字
    /// </summary>
    public List<string> kInfoList = new List<string>();

    /// <summary>
    /// 保存公平竞技场的广播文字
    /// </summary>
    public List<string> kKungfuInfoList = new List<string>();

    /// <summary>
    /// 播报内容需要使用的解析函数定义
    /// </summary>
    public delegate bool BroadcastParseFunc( int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput );

    /// <summary>
    /// Maps a broadcast ID to the one parser for it; events with an unregistered ID are logged and
    /// dropped.
    /// </summary>
    Dictionary<int, BroadcastParseFunc> m_kParseFuncMap = new Dictionary<int, BroadcastParseFunc>();

    /// <summary>
    /// Call once: a second call would register the robot parser again and log the duplicate error.
    /// The backstage object survives scene loads only if its component was found.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc( (int)EGameEvent.GE_Broadcast, OnRecieveBroadcast );
        RegisterRobotParse();

        GameObject resouceObj = ResourceMgr.LoadUIResources("UI/UI_BROADCAST_BACKSTAGE_Prefab");
        m_kBackstage = resouceObj.GetComponent<UIBroadcastBackstage>();
        if (m_kBackstage != null)
        {
            GameObject.DontDestroyOnLoad(resouceObj);
        }
        else
        {
            Debug.LogError("load backstage error");
        }

    }
    
    void OnRecieveBroadcast()
    {
        GameEvent evt = PlayerData.Instance().GetGameEvent();
        if (evt.intparam.Count == 0)
        {
            Debug.LogError("GameEvent param not enough. server error");
            return;
        }

        // The first int parameter is the broadcast ID; the rest are the payload.
        int nBroadcastID = evt.intparam[0];

        // For example, intparam [id, 5, 120] gives the parser outParam [5, 120], so its indexes
        // start at 0.
        List<int> outParam = new List<int>();
        for (int i = 1; i < evt.intparam.Count; i++)
        {
            outParam.Add(evt.intparam[i]);
        }

        BroadcastParseFunc kParseFunc;
        if ( m_kParseFuncMap.TryGetValue(nBroadcastID, out kParseFunc) == false )
        {
            Debug.LogError("Broadcast Id " + nBroadcastID + " parse function is not exsit");
            return;
        }

        string strOutput = string.Empty;
        if (kParseFunc(nBroadcastID, evt.strparam, outParam, out strOutput))
        {
            // Only these two Kungfu types use the separate list; a parser returning false queues
            // nothing.
            if (nBroadcastID == (int)EBroadcastType.EB_Kungfu_ShengLi || nBroadcastID == (int)EBroadcastType.EB_Kungfu_LianSheng)
            {
                insertOneKungfuBroadcastText(strOutput);
            }
            else
            {
                insertOneBroadcastText(strOutput);
            }
        }
    }

    /// <summary>
    /// The first registration for an ID wins; later ones are logged and ignored.
    /// </summary>
    public void RegisterParseFunc( int nBroadcastID, BroadcastParseFunc kFunc )
    {
        BroadcastParseFunc kParseFunc;
        if (m_kParseFuncMap.TryGetValue(nBroadcastID, out kParseFunc))
        {
            Debug.LogError("Broadcast Id " + nBroadcastID + " parse function is exsit");
            return;
        }

        m_kParseFuncMap.Add(nBroadcastID, kFunc);
    }

    public void RegisterRobotParse()
    {
        RegisterParseFunc( (int)EBroadcastType.EB_ROBOT_HAMMER_BEAT, ParseRobot );
    }

    bool ParseRobot( int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput )
    {
        // This expects intParam[0] as a server ID, strParam[0], and intParam[1], all inserted into
        // the notice format string.
        strOutput = string.Format( ConstString.UI_Robot_NoticeBlood, SYSServerSystem.Instance().GetServerNameByID(intParam[0]), strParam[0], intParam[1] );
        return true;
    }

    void insertOneBroadcastText(string strText)
    {
        kInfoList.Add(strText);
    }
    void insertOneKungfuBroadcastText(string strText)
    {
        kKungfuInfoList.Add(strText);
    }
    /// <summary>
    /// 取到一条可用的文字信息
    /// </summary>
    /// <returns>true,表示成功获取了一条文字信息。false,表示没有可用的文字信息，可以直接丢弃</returns>
    public bool PopOneBroadcastText(ref string strText, EBroadcastSceneType _eBroadcastSceneType)
    {
        switch( _eBroadcastSceneType )
        {
            case EBroadcastSceneType.Common:
                strText = string.Empty;
                if (kInfoList.Count == 0)
                {
                    return false;
                }
                int nck = kInfoList.Count - 1;
                strText = kInfoList[nck];
                return true;
            case EBroadcastSceneType.Kungfu:
                strText = string.Empty;
                if (kKungfuInfoList.Count == 0)
                {
                    return false;
                }
                int nkk = kKungfuInfoList.Count - 1;
                strText = kKungfuInfoList[nkk];
                return true;
            default:
                return false;
        }
    }
    /// <summary>
    /// Same as the Kungfu case of PopOneBroadcastText, and also leaves the entry in the list.
    /// </summary>
    public bool PopOneKungfuBroadcastText(ref string strText)
    {
        strText = string.Empty;
        if (kKungfuInfoList.Count == 0)
        {
            return false;
        }
        int n = kKungfuInfoList.Count - 1;
        strText = kKungfuInfoList[n];
        return true;
    }

    public int GetBroadcastListCount()
    {
        if (kInfoList != null)
        {
            return kInfoList.Count;
        }
        return 0;
    }


	/// <summary>
	/// Drives the backstage UI each frame; this does nothing if the prefab component failed to
	/// load.
	/// </summary>
	public void Update()
	{

		if (m_kBackstage != null)
		{
			m_kBackstage.OutUpdate();
        }
        
	}

    /// <summary>
    /// Removes the last entry, the same one PopOneBroadcastText returned for this scene type.
    /// </summary>
    public void FinishOneText(EBroadcastSceneType _broadcastSceneType)
    {
        switch (_broadcastSceneType)
        {
            case EBroadcastSceneType.Common:
                int nck = kInfoList.Count - 1;
                kInfoList.RemoveAt(nck);
                break;
            case EBroadcastSceneType.Kungfu:
                int nkk = kKungfuInfoList.Count - 1;
                kKungfuInfoList.RemoveAt(nkk);
                break;
            default:
                break;
        }

    }
}
