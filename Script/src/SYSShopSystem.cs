using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// The store: goods rows of CSVShop (rows sharing an nIndex are the successive buys of one good),
/// the counts bought that the server's mall event reports, the cash gift bags it lists, and the
/// goods a lottery bought. Real-money buys go to the channel SDK.
/// </summary>
public class SYSShopSystem : Singleton<SYSShopSystem>
{
    public int m_nHasGroupGift = 0;

    private bool m_bShieldPay = false;
    private bool m_bBorderLottery = false;
    private SCCashGiftBagList m_kGiftBagList = null;
    private Dictionary<int, int> m_kBuyCount = new Dictionary<int, int>();
    private List<MagicWeapon> m_kWeaponList = new List<MagicWeapon>();
    private List<ResData> m_kResDataList = new List<ResData>();
    private List<ResData> m_kBorderResData = new List<ResData>();

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_CASH_GIFT_BAG_INFO, OnRecCashGiftBagList);
    }

    public void SetStoreType(EStoreType eType)
    {
    }

    /// <summary>
    /// Paying is shut off on audit builds.
    /// </summary>
    public void ShieldPay()
    {
        m_bShieldPay = Singleton<UT_IniConfigSystem>.Instance().GetIntValue("Audit", "HideFlag", 0) == 1;
    }

    private void OnRecCashGiftBagList(int iMsgType, MemoryStream kStream)
    {
        m_kGiftBagList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCCashGiftBagList)) as SCCashGiftBagList;
        List<CashGiftBagItem> kGroup = GetGroupBuyingGiftData();
        m_nHasGroupGift = (kGroup != null && kGroup.Count > 0) ? 1 : 0;
    }

    /// <summary>
    /// The mall's game event: intparam holds pairs of shop index and the count bought of it, then
    /// for a lottery the goods it gave as triples of reward type, parameter and count.
    /// </summary>
    public void OnBuyGameGoodsUpdate()
    {
        GameEvent kEvent = PlayerData.Instance().GetDataObject<GameEvent>(DataTypeIndex.DTI_ShopGameGoods);
        if (kEvent == null || kEvent.intparam == null || kEvent.intparam.Count < 2)
            return;
        m_kBuyCount[kEvent.intparam[0]] = kEvent.intparam[1];
        List<ResData> kGoods = m_bBorderLottery ? m_kBorderResData : m_kResDataList;
        kGoods.Clear();
        for (int i = 2; i + 2 < kEvent.intparam.Count; i += 3)
        {
            ERewardType eType = (ERewardType)kEvent.intparam[i];
            if (eType == ERewardType.RT_Weapon)
            {
                MagicWeapon kWeapon = SYSMagicWeapon.Instance().GetMagicWeapon(kEvent.intparam[i + 1]);
                if (kWeapon != null)
                    m_kWeaponList.Add(kWeapon);
                continue;
            }
            kGoods.Add(SYSInfoSystem.Instance().SetNewResData(eType, kEvent.intparam[i + 1], 0, kEvent.intparam[i + 2]));
        }
        if (m_bBorderLottery)
        {
            m_bBorderLottery = false;
            MessageHelper.Broadcast(MessageName.MN_BorderShopAward);
        }
    }

    public CSVShop.Item GetShopCSVItemByRewardType(ERewardType eType, int nSubType)
    {
        foreach (CSVShop.Item kItem in CSVShop.Instance().m_kItems.Values)
        {
            if (kItem.nType == (int)eType && kItem.nSubType == nSubType)
                return kItem;
        }
        return null;
    }

    private List<CSVShop.Item> GetCSVShopItemsByIndex(int nIndex)
    {
        List<CSVShop.Item> kList = new List<CSVShop.Item>();
        foreach (CSVShop.Item kItem in CSVShop.Instance().m_kItems.Values)
        {
            if (kItem.nIndex == nIndex)
                kList.Add(kItem);
        }
        kList.Sort((a, b) => a.nSortID != b.nSortID ? a.nSortID.CompareTo(b.nSortID) : a.id.CompareTo(b.id));
        return kList;
    }

    /// <summary>
    /// The row of the next buy; after the last one the last row stays.
    /// </summary>
    public CSVShop.Item GetCSVShopItemByIndex(int nIndex)
    {
        List<CSVShop.Item> kList = GetCSVShopItemsByIndex(nIndex);
        if (kList.Count == 0)
            return null;
        return kList[Mathf.Min(GetCurCSVShopItemByIndex(nIndex), kList.Count - 1)];
    }

    public int GetCSVShopItemCountByIndex(int nIndex)
    {
        return GetCSVShopItemsByIndex(nIndex).Count;
    }

    public int GetCurCSVShopItemByIndex(int nIndex)
    {
        int nCount = 0;
        m_kBuyCount.TryGetValue(nIndex, out nCount);
        return nCount;
    }

    public bool GetGoodsStateByType(int nIndex)
    {
        return GetCurCSVShopItemByIndex(nIndex) < GetCSVShopItemCountByIndex(nIndex);
    }

    /// <summary>
    /// Buys left today of the good that gives the resource, as "left/all".
    /// </summary>
    public string GetGoodsLimitText(ERewardType eType)
    {
        CSVShop.Item kItem = GetShopCSVItemByRewardType(eType, 0);
        if (kItem == null)
            return string.Empty;
        int nAll = GetCSVShopItemCountByIndex(kItem.nIndex);
        return (nAll - GetCurCSVShopItemByIndex(kItem.nIndex)) + "/" + nAll;
    }

    public void OnReqCashGiftBagList()
    {
        Game.Instance().GetNetMsgSender().Send(new GameEvent(), ProtocolType.CS_CASH_GIFT_BAG_QUERY);
    }

    public SCCashGiftBagList GetSCGiftBagList()
    {
        return m_kGiftBagList;
    }

    public CashGiftBagItem GetGiftBagItemByIndex(int nId)
    {
        if (m_kGiftBagList == null || m_kGiftBagList.list == null)
            return null;
        return m_kGiftBagList.list.Find(k => k.id == nId);
    }

    public List<CashGiftBagItem> GetGroupBuyingGiftData()
    {
        if (m_kGiftBagList == null || m_kGiftBagList.list == null)
            return null;
        return m_kGiftBagList.list.FindAll(k =>
        {
            CSVCashGiftBag.Item kItem = CSVCashGiftBag.Instance().GetItem(k.id);
            return kItem != null && kItem.nGiftType == (int)ECashGiftBagType.ECGBT_GroupBuying;
        });
    }

    /// <summary>
    /// On the first login of the day, the first listed gift bag that has a reminder picture.
    /// </summary>
    public CSVCashGiftBag.Item GetFirstLoginCashGiftBagItem()
    {
        if (m_kGiftBagList == null || !m_kGiftBagList.isDayFirstLogin || m_kGiftBagList.list == null)
            return null;
        foreach (CashGiftBagItem kBag in m_kGiftBagList.list)
        {
            CSVCashGiftBag.Item kItem = CSVCashGiftBag.Instance().GetItem(kBag.id);
            if (kItem != null && !string.IsNullOrEmpty(kItem.sReminderPic))
                return kItem;
        }
        return null;
    }

    /// <summary>
    /// A gift bag is sold as the real-money row with the same goods name that carries gifts.
    /// </summary>
    public Dictionary<int, int> GetCashGiftBagIdToShopMoneyIdMap()
    {
        Dictionary<int, int> kMap = new Dictionary<int, int>();
        foreach (CSVCashGiftBag.Item kGift in CSVCashGiftBag.Instance().m_kItems.Values)
        {
            foreach (CSVShopMoney.Item kMoney in CSVShopMoney.Instance().m_kItems.Values)
            {
                if (kMoney.sGoodsName == kGift.sGiftName && !string.IsNullOrEmpty(kMoney.strGifts) && kMoney.strGifts != "NULL")
                {
                    kMap[kGift.id] = kMoney.id;
                    break;
                }
            }
        }
        return kMap;
    }

    /// <summary>
    /// The gifts of the bag's real-money row, "type|param|count" entries split by ';'.
    /// </summary>
    public List<ResData> GetGiftRewardList(CSVCashGiftBag.Item kItem)
    {
        List<ResData> kList = new List<ResData>();
        int nMoneyId;
        if (kItem == null || !GetCashGiftBagIdToShopMoneyIdMap().TryGetValue(kItem.id, out nMoneyId))
            return kList;
        foreach (string strGift in CSVShopMoney.Instance().GetItem(nMoneyId).strGifts.Split(';'))
        {
            if (strGift.Length > 0)
                kList.Add(SYSInfoSystem.Instance().FillResData(strGift));
        }
        return kList;
    }

    public string GetRealMoneyTex()
    {
        return SYSInfoSystem.Instance().GetResourceTextureName(ERewardType.RT_Money, 0, -1, 0);
    }

    public void OnReqGroupBuyingReward(int nParam, int nCSVId)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nCSVId);
        kEvent.intparam.Add(nParam);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_CASH_GIFT_GET_REWARD);
    }

    public void SendBuyCashGiftBagReq(int nGiftId, int nCount, string strTag)
    {
        int nMoneyId;
        if (GetCashGiftBagIdToShopMoneyIdMap().TryGetValue(nGiftId, out nMoneyId))
            SendBuyMoneyReq(nMoneyId, nCount, strTag);
    }

    /// <summary>
    /// Orders a real-money good from the channel SDK; the server credits it once the channel
    /// confirms the payment.
    /// </summary>
    public void SendBuyMoneyReq(int nGoodsId, int nCount, string strTag)
    {
        if (m_bShieldPay)
            return;
        CSVShopMoney.Item kItem = CSVShopMoney.Instance().GetItem(nGoodsId);
        if (kItem == null)
            return;
        string strPlayerId = PlayerData.Instance().GetPlayerID().ToString();
        string strOrder = strPlayerId + "_" + nGoodsId + "_" + Singleton<UT_TimeSystem>.Instance().GetServerTime();
        if (!Singleton<SdkInterface>.Instance().OrderGoods(strOrder, kItem.fActualPrice * nCount, nGoodsId.ToString(), nGoodsId, kItem.sGoodsName, strPlayerId))
            Debug.Log("OrderGoods failed: " + strTag + " " + nGoodsId);
    }

    /// <summary>
    /// One draw of the border lottery spends one siege token; false when there are too few.
    /// </summary>
    public bool SendLotteryBorder(int nTimes)
    {
        if (SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN) < nTimes)
            return false;
        CSVShop.Item kItem = GetShopCSVItemByRewardType(ERewardType.RG_REBEL_FATE_RESOUCE, (int)ERebelResource.RESOURCE_SIEGE_TOKEN);
        if (kItem == null)
            return false;
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(kItem.id);
        kEvent.intparam.Add(kItem.nType);
        kEvent.intparam.Add(nTimes);
        m_bBorderLottery = true;
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_REQ_SHOP_BUY);
        return true;
    }

    public List<ResData> GetBorderResData() { return m_kBorderResData; }
    public List<MagicWeapon> GetWeaponList() { return m_kWeaponList; }
    public List<ResData> GetResDataList() { return m_kResDataList; }

    public void ClearWeaponListAndResDataList()
    {
        m_kWeaponList.Clear();
        m_kResDataList.Clear();
    }
}
