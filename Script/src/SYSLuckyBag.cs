/*
 * Keeps the client's view of lucky bags, keyed by bag id: whether each bag is open and how many
 * purchases remain, plus config rows read lazily from CSVLuckyBag. Init registers four network
 * message handlers and a broadcast formatter, and Exit removes the four message handlers. Status
 * and count messages create or update entries in m_kDicLuckyBagInfo, a refresh message resets
 * counts to the configured limit, and a cost reply lowers a count by one. OnBuyLuckyBagById sends
 * a purchase request, throttled to one per second, and the name, limit and drop-bag getters share
 * one per-id cache.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ProtoBuf;
using sanguoprotocol;

public class SYSLuckyBag : Singleton<SYSLuckyBag>
{
    /// <summary>
    /// Value of UnityEngine.Time.time at the last purchase request that was sent; it starts at 0,
    /// so a click before the game clock passes one second is also rejected.
    /// </summary>
    private float m_nRecordTime;
 
    /// <summary>
    /// An entry made by one message type keeps defaults for the other fields, so a bag first seen
    /// in a count message reads as closed until a status message arrives.
    /// </summary>
    public Dictionary <int, LuckyBagInfo> m_kDicLuckyBagInfo = new Dictionary<int,LuckyBagInfo>();
 
    // 缓存LuckyBag字段，防止据悉查找递增
    private Dictionary<int, LuckyBagCsvCache> m_kDicLuckyBagCsvCache = new Dictionary<int, LuckyBagCsvCache>();

    public class LuckyBagInfo
    {
        public int m_nId;
        public bool isOpen;
        public int m_nCount;
    }
    
    // LuckyBag缓存
    public class LuckyBagCsvCache
    {
        public int m_nId;
        public int m_nUpperLimitCount;
        public List<int> m_kListDropBags;
        public string m_strName = string.Empty;
    }

    public SYSLuckyBag()
    {
    }

    public void Init()
    {
        SYSBroadcastSystem sYSBroadcastSystem = Singleton<SYSBroadcastSystem>.Instance();
        int iType = 7511;
        SYSBroadcastSystem.BroadcastParseFunc kParseFunc = new SYSBroadcastSystem.BroadcastParseFunc(this.LuckyBagBroadcastParse);
        sYSBroadcastSystem.RegisterParseFunc(iType, kParseFunc);


        // Each handler reads its payload from kStream, so Init must run before these messages
        // arrive or they are not routed here.
        int id = 10301;
        MessageDispatcher.Instance().RegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagStatus));

        id = 10302;
        MessageDispatcher.Instance().RegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagRefresh));

        id = 10303;
        MessageDispatcher.Instance().RegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagCount));

        id = 10305;
        MessageDispatcher.Instance().RegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagCostRet));
    }

    /// <summary>
    /// New delegate instances can be used for removal because C# delegate equality compares target
    /// and method, not the instance.
    /// </summary>
    public void Exit()
    {
        int id = 10301;
        MessageDispatcher.Instance().UnRegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagStatus));
        id = 10302;
        MessageDispatcher.Instance().UnRegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagRefresh));

        id = 10303;
        MessageDispatcher.Instance().UnRegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagCount));

        id = 10305;
        MessageDispatcher.Instance().UnRegeditMsgFunc(id, new MessageDispatcher.GameMsgFunc(this.OnRecLuckyBagCostRet));
    }

    // 接受LuckyBagStatus消息（打开或关闭）
    private void OnRecLuckyBagStatus(int iMsgType, MemoryStream kStream)
    {
        GameEvents luckyBagStatus = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvents)) as GameEvents;

        if (luckyBagStatus == null)
        {
            UnityEngine.Debug.LogError("OnRecLuckyBagStatus, luckyBagStatus is null");
            return;
        }

        // Each event carries the bag id in intparam[0] and the status in uintparam[0]; only a
        // status of exactly 1 means open, and an existing count is left unchanged.
        foreach (GameEvent item in luckyBagStatus.items)
        {
            int nHongBaoID = item.intparam[0];
            uint isOpen = item.uintparam[0];

            if (m_kDicLuckyBagInfo.ContainsKey(nHongBaoID))
            {
                m_kDicLuckyBagInfo[nHongBaoID].m_nId = nHongBaoID;
                m_kDicLuckyBagInfo[nHongBaoID].isOpen = isOpen == 1;
            }
            else
            {
                LuckyBagInfo luckyBagInfo = new LuckyBagInfo();
                luckyBagInfo.m_nId = nHongBaoID;
                luckyBagInfo.isOpen = isOpen == 1;
                m_kDicLuckyBagInfo.Add(nHongBaoID, luckyBagInfo);
            }
        }

        // 通知card shop进行刷新
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_CardShopRefreshFlag);
    }

    // 收到刷新消息
    private void OnRecLuckyBagRefresh(int iMsgType, MemoryStream kStream)
    {
        GameEvent luckyBag = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        if (luckyBag == null || luckyBag.intparam == null)
        {
            UnityEngine.Debug.LogError("OnRecLuckyBagRefresh, luckyBag or luckyBag.intparam is null");
            return;
        }

        // Every listed id has its count reset to the configured upper limit; the indexer throws if
        // the id has no entry yet from a status or count message.
        foreach (int itemID in luckyBag.intparam)
        {
            int nLimitCount = GetUpperLimitCount(itemID);
            m_kDicLuckyBagInfo[itemID].m_nCount = nLimitCount;
            MessageHelper.Broadcast(MessageName.MN_LuckyBagLeftCountChange, itemID);
        }
    }

    // 收到剩余购买次数的消息
    private void OnRecLuckyBagCount(int iMsgType, MemoryStream kStream)
    {
        GameEvents luckyBag = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvents)) as GameEvents;

        if (luckyBag == null || luckyBag.items == null)
        {
            UnityEngine.Debug.LogError("OnRecLuckyBagCount, luckyBag or luckyBag.items is null");
            return;
        }

        foreach (GameEvent item in luckyBag.items)
        {
            int itemID = item.intparam[0];
            // The unsigned count is cast to int when stored below.
            uint uCount = item.uintparam[0];
            //增加进购买的字典
            if (m_kDicLuckyBagInfo.ContainsKey(itemID))
            {
                m_kDicLuckyBagInfo[itemID].m_nId = itemID;
                m_kDicLuckyBagInfo[itemID].m_nCount = (int)uCount;
            }
            else
            {
                LuckyBagInfo luckyBagInfo = new LuckyBagInfo();
                luckyBagInfo.m_nId = itemID;
                luckyBagInfo.m_nCount = (int)uCount;
                m_kDicLuckyBagInfo.Add(itemID, luckyBagInfo);
            }
        }
    }

    // 收到购买结果
    private void OnRecLuckyBagCostRet(int iMsgType, MemoryStream kStream)
    {
        GameEvent luckyBag = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(GameEvent)) as GameEvent;

        if (luckyBag == null)
        {
            UnityEngine.Debug.LogError("OnRecLuckyBagCostRet, luckyBag is null");
            return;
        }

        // Only the first id is used, and it must already have an entry, or the indexer throws.
        int itemId = luckyBag.intparam[0];

        // One reply uses up one purchase, e.g. a count of 3 becomes 2 before listeners are told.
        m_kDicLuckyBagInfo[itemId].m_nCount--;

        MessageHelper.Broadcast(MessageName.MN_LuckyBagLeftCountChange, itemId);
    }

    public void Update()
    {
    }

    // 购买上限
    public int GetUpperLimitCount(int nId)
    {
        // The first lookup of an id builds its cache entry from the CSV row, and later lookups of
        // the same id reuse that entry.
        if (!m_kDicLuckyBagCsvCache.ContainsKey(nId))
            AddLuckyBagCsvCacheIntoDic(nId);

        return m_kDicLuckyBagCsvCache[nId].m_nUpperLimitCount;
    }

    // Lucky Bag名字
    public string GetLuckyBagName(int nId)
    {
        if (!m_kDicLuckyBagCsvCache.ContainsKey(nId))
            AddLuckyBagCsvCacheIntoDic(nId);

        return m_kDicLuckyBagCsvCache[nId].m_strName;
    }

    // 剩余可购买次数
    public int GetLeftBuyCount(int nId)
    {
        if (m_kDicLuckyBagInfo.ContainsKey(nId))
        {
            return m_kDicLuckyBagInfo[nId].m_nCount;
        }
        // -1 means the server has sent nothing for this id, which is different from 0, which means
        // no purchases remain.
        return -1;
    }

    // 得到掉落包
    public List<int> GetLuckyBagDropBags(int nId)
    {
        if (!m_kDicLuckyBagCsvCache.ContainsKey(nId))
            AddLuckyBagCsvCacheIntoDic(nId);
        return m_kDicLuckyBagCsvCache[nId].m_kListDropBags;
    }

    public bool IsAnyLuckyBagOpen()
    {
        // Returns false when the dictionary is empty.
        foreach (KeyValuePair<int, LuckyBagInfo> item in m_kDicLuckyBagInfo)
        {
            if (item.Value.isOpen)
                return true;
        }
        return false;
    }

    public void OnBuyLuckyBagById(int nId)
    {
        // Rejects a click less than one second after the last accepted one, e.g. last at 12.4 and
        // now 13.0 gives 13.4 > 13.0, so a notice is shown; at 13.5 the request goes through.
        if (m_nRecordTime + 1.0f > UnityEngine.Time.time)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Lucky_Bag_Can_Not_Click_Fast);
            return;
        }

        // The time is recorded before sending, so the throttle applies even if the server never
        // replies.
        m_nRecordTime = UnityEngine.Time.time;

        GameEvent item = new GameEvent();
        item.intparam = new List<int>();
        item.intparam.Add(nId);
        Game.Instance().GetNetMsgSender().Send(item, ProtocolType.CS_LUCKBAG_COST);

        // Blocks the screen while waiting for the cost reply protocol.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_LUCKBAG_COST_RE, 0.2f, 5f);
    }

    #region 广播格式化方法
    private bool LuckyBagBroadcastParse(int nBroadcastID, List<string> strParam, List<int> intParam, out string strOutput)
    {
        // strParam[0] is the format string and strParam[1] fills its {0}; intParam is not used,
        // and strParam needs at least two elements.
        strOutput = string.Format(strParam[0], strParam[1]);
        return true;
    }

    #endregion

    // 加入LuckyBag缓存到字典
    private void AddLuckyBagCsvCacheIntoDic(int nId)
    {
        // LuckyBag配置
        CSVLuckyBag.Item luckyBag = CSVLuckyBag.Instance().GetItem(nId);
        // 字典缓存
        LuckyBagCsvCache luckyBagCsvCache = new LuckyBagCsvCache();
        luckyBagCsvCache.m_nId = nId;
        luckyBagCsvCache.m_strName = luckyBag.strLuckyBagName;
        luckyBagCsvCache.m_nUpperLimitCount = luckyBag.iCountUpperLimit;
        // Zero reward ids are dropped, e.g. [5, 0, 8, 0] becomes [5, 8].
        luckyBagCsvCache.m_kListDropBags = luckyBag.iRewardId.Where(q => q != 0).ToList();
        // Assigning through the indexer replaces any existing entry for the id instead of throwing
        // as Add would.
        m_kDicLuckyBagCsvCache[nId] = luckyBagCsvCache;
    }

    public Dictionary<int, LuckyBagInfo> GetDicLuckyBagInfo()
    {
        // Returns the live dictionary rather than a copy, so changes made by a caller change this
        // system's state.
        return m_kDicLuckyBagInfo;
    } 
}
