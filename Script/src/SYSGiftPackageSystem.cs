/*
 * Builds the gift-package shop view from two sources: the CSVGiftPackage config table, and the
 * SCGiftPackgeAsset the server sends for message 90, which carries bought counts, condition
 * results and end times per package. SYSGiftPackageSystem.Init creates one GiftPackage wrapper per
 * config row and registers handlers for messages 90 and 92. OnReqGiftList asks for the list, and
 * the reply in OnRecGiftList opens the common reward window. GetGiftComRewardPanelData groups the
 * asset into banners by UI type, each holding reward entries with a title, countdown, price,
 * rewards and button state. A buy request is sent by package id, and its success message
 * rebroadcasts panel data.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using sanguoprotocol;

/// <summary>
/// Per-package view that joins a config row with the server asset entry; its state queries look up
/// the asset again on each call instead of caching it.
/// </summary>
public class GiftPackage
{
    private int m_nID = 0;
    private int m_nTypeID = 0;
    private bool m_bAvailableToBuy = false;

    private float m_fResetWaitBoughtCountTick = 0;

    private List<int> m_kRewardTypes = new List<int>();
    private List<int> m_kRewardCounts = new List<int>();
    private List<List<int>> m_kRewardParams = new List<List<int>>();
    private List<string> m_kRewardNames = new List<string>();

    // constructor
    public GiftPackage(int nID)
    {
        // Reads the config row without a null check; Init passes only keys taken from that same
        // table.
        m_nID = nID;

        // 基本属性
        CSVGiftPackage.Item item = CSVGiftPackage.Instance().GetItem(m_nID);

        m_nTypeID = item.nUIType;

        int nConditionID1 = item.nConditionID1;
    }

    public void Buy()
    {
    }

    public bool AllConditionSatisfy()
    {
        return true;
    }

    /// <summary>
    /// Finds this package's entry in the server asset by m_nID; returns null before the first list
    /// reply arrives.
    /// </summary>
    private SCGiftPackageItem findGiftPackageItem(int id)
    {
        SCGiftPackgeAsset asset = Singleton<SYSGiftPackageSystem>.Instance().GetGiftAsset();
        if (asset == null || asset.giftItems == null)
            return null;

        foreach (SCGiftPackageItem item in asset.giftItems)
        {
            if (item.nPackageID == m_nID)
                return item;
        }

        return null;
    }

    /// <summary>
    /// Gives 0 when the server has not reported the package.
    /// </summary>
    public int BoughtCount()
    {
        SCGiftPackageItem giftItem = findGiftPackageItem(m_nID);
        return giftItem == null ? 0 : (int)giftItem.BoughtCount;
    }

    public int BuyCountLimit()
    {
        CSVGiftPackage.Item item = CSVGiftPackage.Instance().GetItem(m_nID);
        return item.nBuyCountLimit;
    }

    // UI控制是否显示购买上限
    public bool DisplayBuyCount()
    {
        CSVGiftPackage.Item item = CSVGiftPackage.Instance().GetItem(m_nID);
        return item.nDisplayBuyCount == 1;
    }

    // 条件不满足，在ui中是否要完全自动隐藏起来
    public bool ShouldHide()
    {
        // A package the server has not listed is hidden, and a listed one whose condition passed
        // is shown. Otherwise the config bHide flag decides.
        SCGiftPackageItem giftItem = findGiftPackageItem(m_nID);
        if (giftItem == null)
            return true;
        if (giftItem.checkConditionOK)
            return false;

        CSVGiftPackage.Item item = CSVGiftPackage.Instance().GetItem(m_nID);
        return item != null ? item.bHide == 1 : false;
    }

    // 获取TypeID
    public int GetUITypeID()
    {
        return m_nTypeID;
    }

    // 刷新礼包状态
    public void RefreshDataState()
    {
        // For example, a package bought 2 times with a limit of 2 is not available, whatever its
        // other checks say.
        m_bAvailableToBuy = AllConditionSatisfy() &&
                            BoughtCount() < BuyCountLimit() &&
                            !ShouldHide();
    }
}

public class SYSGiftPackageSystem : Singleton<SYSGiftPackageSystem>
{
    /// <summary>
    /// Stays null until the first reply to message 90.
    /// </summary>
    private SCGiftPackgeAsset m_kGiftAsset = null;
 
	//service state
    private bool m_bWaitForUI = false;

    /// <summary>
    /// Keyed by config id.
    /// </summary>
    private Dictionary<int, GiftPackage> m_kGiftPackages = new Dictionary<int, GiftPackage>();

    /// <summary>
    /// Dictionary.Add throws if Init runs a second time, since the keys are already present.
    /// </summary>
    public void Init()
    {
        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            m_kGiftPackages.Add(element.Key, new GiftPackage(element.Key));
        }

        MessageDispatcher.Instance().RegeditMsgFunc(90/*GPPT_GET_GIFTLIST*/, OnRecGiftList);
        MessageDispatcher.Instance().RegeditMsgFunc(92/*GPPT_BUY_SUCCESS*/, onBuySuccess);
    }

    public void Update()
    {
    }

    public GiftPackage GetGiftPackage(int nID)
    {
        // The indexer throws KeyNotFoundException for an id that Init did not create.
        return m_kGiftPackages[nID];
    }

    // 此种类型的礼包是否要显示给玩家(除开条件限制的)
    public bool AnyGiftPackageDisplay(int nTypeID)
    {
        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            GiftPackage giftPackage = GetGiftPackage(element.Value.id);
            if (giftPackage != null && element.Value.nUIType == nTypeID && giftPackage.ShouldHide() == false)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Sends the query with eventtype 0 and leaves m_bWaitForUI unset, so the reply only refreshes
    /// listeners.
    /// </summary>
    public void QueryGiftPackageInfo()
    {
        GameEvent kEvent = new GameEvent();
        kEvent.eventtype = 0;
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_GIFT_PACKAGE_QUERY);
    }

    private void onAssets(int iMsgType, MemoryStream kStream)
    {
    }

    /// <summary>
    /// Does not query again; it rebuilds panel data from the cached asset, so bought counts reflect
    /// the last list reply.
    /// </summary>
    private void onBuySuccess(int iMsgType, MemoryStream kStream)
    {
        Singleton<UIManager>.Instance().ShowMessageUI(ConstString.BuySuccess);

        MessageHelper.Broadcast<List<ComRewardPanelData>>(MessageName.MN_Gift_Refresh, GetGiftComRewardPanelData());
    }

    /// <summary>
    /// True if any package whose UI type has prompts enabled is visible, below its buy limit and
    /// passes AllConditionSatisfy.
    /// </summary>
    public bool ShouldShowMainGiftPrompt()
    {
        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            GiftPackage giftPackage = GetGiftPackage(element.Value.id);
            if (giftPackage != null &&
                ShouldShowOneGiftPrompt(element.Value.nUIType) &&
                giftPackage.ShouldHide() == false &&
                giftPackage.BoughtCount() < giftPackage.BuyCountLimit() &&
                giftPackage.AllConditionSatisfy())
                return true;
        }

        return false;
    }

    public bool ShouldShowOneGiftPrompt(int nUITypeID)
    {
        CSVGiftPackageUIType.Item uiTypeItem = CSVGiftPackageUIType.Instance().GetItem(nUITypeID);
        if (uiTypeItem != null && uiTypeItem.showPrompt == 1)
            return true;

        return false;
    }

    /// <summary>
    /// Checks the same things as ShouldShowMainGiftPrompt except ShouldHide, then binds or clears
    /// the prompt on go and moves the prompt object by hand.
    /// </summary>
    public void ShowBuyPrompt(GameObject go, int nUITypeID)
    {
        bool bShouldShowPrompt = false;
        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            GiftPackage giftPackage = GetGiftPackage(element.Value.id);
            if (giftPackage != null &&
                giftPackage.GetUITypeID() == nUITypeID &&
                giftPackage.BoughtCount() < giftPackage.BuyCountLimit() &&
                giftPackage.AllConditionSatisfy() &&
                ShouldShowOneGiftPrompt(nUITypeID)
                )
            {
                bShouldShowPrompt = true;
                break;
            }

        }

        UIPromptManager.BindPrompt(go, bShouldShowPrompt, false, 0f);

        // 需要手动调整
        GameObject promptGameObj = go.transform.Find("UI_Prompt_Prefab(Clone)").gameObject;
        if (promptGameObj != null)
        {
            promptGameObj.transform.localPosition = new Vector3(38.0f, 40.0f, -10.0f);
        }
    }

    // 刷新礼包状态
    public void RefreshAllGiftState()
    {
        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            GiftPackage giftPackage = GetGiftPackage(element.Value.id);
            if (giftPackage != null)
            {
                giftPackage.RefreshDataState();
            }
        }
    }

    /// <summary>
    /// Sends the query, then arms m_bWaitForUI and asks the wait system to block the screen until
    /// message 90 arrives.
    /// </summary>
    public void OnReqGiftList()
    {
        GameEvent kEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_GIFT_PACKAGE_QUERY);

        m_bWaitForUI = true;

        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg(90/*GPPT_GET_GIFTLIST*/, 0.1f, 5f);
    }

    /// <summary>
    /// Replaces the asset on every reply, and broadcasts before the window logic so open panels
    /// refresh each time. Only a reply armed by OnReqGiftList clears the flag, then shows either a
    /// notice (no items) or the reward window.
    /// </summary>
    public void OnRecGiftList(int iMsgType, MemoryStream kStream)
    {
        m_kGiftAsset = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGiftPackgeAsset)) as SCGiftPackgeAsset;

        MessageHelper.Broadcast<List<ComRewardPanelData>>(MessageName.MN_Gift_Refresh, GetGiftComRewardPanelData());

        if (m_bWaitForUI == true)
		{
			m_bWaitForUI = false;

			if( null == m_kGiftAsset || null == m_kGiftAsset.giftItems )
			{
				SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UT_Gift_Notice01);
			}
            else
            {
                Singleton<UIManager>.Instance().ShowCommonRewardUI(GetGiftComRewardPanelData(), ConstString.UI_System_Title04, 0, MessageName.MN_Gift_Refresh, ECommonWindowSize.EWS_Big_Three);
            }
		}
    }

    public SCGiftPackgeAsset GetGiftAsset()
    {
        return m_kGiftAsset;
    }

    /// <summary>
    /// Works in two passes. The first collects distinct package ids from the asset, skipping a
    /// failed-condition package whose config row is missing or has bHide set. The second maps those
    /// ids to distinct UI types in first-seen order. For example, entries with ids 5, 5 and 7, both
    /// of type 2, give ids [5, 7] and then types [2].
    /// </summary>
    public List<int> GetGiftBannerTypeList()
    {
        List<int> kListID = new List<int>();
        if (null == m_kGiftAsset || null == m_kGiftAsset.giftItems)
            return kListID;

        for (int i = 0; i < m_kGiftAsset.giftItems.Count; i++)
        {
            int nTempID = m_kGiftAsset.giftItems[i].nPackageID;
            if (kListID.Contains(nTempID))
                continue;

            if (false == m_kGiftAsset.giftItems[i].checkConditionOK)
            {
                CSVGiftPackage.Item item = CSVGiftPackage.Instance().GetItem(nTempID);
                if (null == item)
                    continue;

                if (item.bHide == 1)
                    continue;
            }

            kListID.Add(nTempID);
        }

        List<int> kListType = new List<int>();
        for (int k = 0; k < kListID.Count; k++)
        {
            CSVGiftPackage.Item kItem = CSVGiftPackage.Instance().GetItem(kListID[k]);
            if (null == kItem)
                continue;

            if (!kListType.Contains(kItem.nUIType))
            {
                kListType.Add(kItem.nUIType);
            }
        }

        return kListType;
    } 

    /// <summary>
    /// Returns every config row of the type, whether or not the server listed it;
    /// GetGiftComRewardPanelData later skips unlisted ones.
    /// </summary>
    public List<CSVGiftPackage.Item> GetGiftByType(int nType)
    {
        List<CSVGiftPackage.Item> kListReturn = new List<CSVGiftPackage.Item>();

        foreach (var element in CSVGiftPackage.Instance().m_kItems)
        {
            CSVGiftPackage.Item kItem = element.Value;
            if (kItem.nUIType == nType)
            {
                kListReturn.Add(kItem);
            }

        }

        return kListReturn;
    }

    /// <summary>
    /// With nDisplayBuyCount set to 1, the [max_buy_count] token is replaced by the limit (a limit
    /// of 3 becomes "3"); otherwise the title comes from GetGiftTitle.
    /// </summary>
    public string GetGiftUITitle(CSVGiftPackage.Item kItem)
    {
        string kString = string.Empty;
        if (null == kItem)
            return kString;

        //UIType 是否需要替换内容
        if (kItem.nDisplayBuyCount == 1)
        {
            kString = kItem.strUITitle.Replace("[max_buy_count]", kItem.nBuyCountLimit.ToString());
        }
        else
        {
            kString = GetGiftTitle(kItem);
        }

        return kString;
    }

    /// <summary>
    /// Keeps scanning after a match, so the last entry with that id wins.
    /// </summary>
    public SCGiftPackageItem GetGiftItemById(int nId)
    {
        SCGiftPackageItem kItem = null;
        if (null == m_kGiftAsset || null == m_kGiftAsset.giftItems)
            return kItem;

        for (int i = 0; i < m_kGiftAsset.giftItems.Count; i++)
        {
            if (m_kGiftAsset.giftItems[i].nPackageID == nId)
            {
                kItem = m_kGiftAsset.giftItems[i];
            }
        }

        return kItem;
    }

    /// <summary>
    /// Collects up to six reward strings, skipping any slot that holds the literal text "null".
    /// </summary>
    public List<string> GetGiftRewardList(int nId)
    {
        List<string> kList = new List<string>();

        CSVGiftPackage.Item kItem = CSVGiftPackage.Instance().GetItem(nId);
        if (kItem.strRewardType1 != "null")
        {
            kList.Add(kItem.strRewardType1);
        }

        if (kItem.strRewardType2 != "null")
        {
            kList.Add(kItem.strRewardType2);
        }

        if (kItem.strRewardType3 != "null")
        {
            kList.Add(kItem.strRewardType3);
        }

        if (kItem.strRewardType4 != "null")
        {
            kList.Add(kItem.strRewardType4);
        }

        if (kItem.strRewardType5 != "null")
        {
            kList.Add(kItem.strRewardType5);
        }

        if (kItem.strRewardType6 != "null")
        {
            kList.Add(kItem.strRewardType6);
        }

        return kList;
    }

    public void OnReqBuyGift(int nId)
    {
        GiftPackageReq kMsg = new GiftPackageReq();
        kMsg.nPackageID = nId;

        Game.Instance().GetNetMsgSender().Send(kMsg, ProtocolType.SC_GIFT_PACKAGE_REQ);
    }

    //data
    public List<ComRewardPanelData> GetGiftComRewardPanelData()
    {
        // For each banner type there is one ComRewardPanelData built from the UI-type config,
        // holding one ComRewardData per config package of that type that the server listed.
        List<ComRewardPanelData> kListReturn = new List<ComRewardPanelData>();

        SCGiftPackgeAsset kAsset = GetGiftAsset();

        List<int> kListType = GetGiftBannerTypeList();

        for (int i = 0; i < kListType.Count; i++)
        {
            ComRewardPanelData kData = new ComRewardPanelData();

            int nType = kListType[i];
            CSVGiftPackageUIType.Item kUIItem = CSVGiftPackageUIType.Instance().GetItem(nType);

            kData.strBannerName = kUIItem.name;
            kData.strTexBanner = kUIItem.bigImg;
            kData.ePanelType = (ComRewardPanelType)kUIItem.nItemType;

            List<CSVGiftPackage.Item> kListGiftPackage = GetGiftByType(nType);
            kData.kListReward = new List<ComRewardData>();
            for (int j = 0; j < kListGiftPackage.Count; j++)
            {
                ComRewardData kTemp = new ComRewardData();

                int nItemId = kListGiftPackage[j].id;

                SCGiftPackageItem kItem = GetGiftItemById(nItemId);
                if (null == kItem)
                    continue;

                string strTitle = GetGiftUITitle(kListGiftPackage[j]);

                uint unEndTtime = kItem.endTime;

                string countDown = string.Empty;
                // An end time of 0 uses the description unchanged, and a past end time gives an
                // empty string. Otherwise [countdown] becomes the remaining seconds formatted; for
                // example, end 1000 and now 940 formats 60.
                if (unEndTtime > 0)
                {
                    uint unCurrentServerTime = (uint)Singleton<UT_TimeSystem>.Instance().GetServerTime();
                    if (unCurrentServerTime > unEndTtime)
                    {
                        countDown = string.Empty;
                    }
                    else
                    {
                        if (kUIItem != null)
                        {
                            countDown = kUIItem.strCountdownDesc.Replace("[countdown]", Singleton<UT_TimeSystem>.Instance().FormatCountdown((int)(unEndTtime - unCurrentServerTime), true));
                        }
                    }
                }
                else if (kUIItem != null)
                {
                    countDown = kUIItem.strCountdownDesc;
                }
                // This is overwritten for each package, so the last listed package of the type
                // sets the banner text.
                kData.strBannerContent = countDown;

                if (kListGiftPackage[j].nDisplayBuyCount == 1)
                {
                    strTitle = strTitle.Replace("[buy_count]", kItem.BoughtCount.ToString());
                }

                kTemp.strTitle = strTitle;
                kTemp.ePriceType = ERewardType.RT_Money;
                kTemp.nPriceNum = kListGiftPackage[j].nPrice;

                List<string> kListRewardType = GetGiftRewardList(nItemId);
                kTemp.kListData = new List<ResData>();
				bool bLimit = false;
                for (int k = 0; k < kListRewardType.Count; k++)
                {
					// Each reward string begins with a type number before '|', and int.Parse
					// throws if that part is not a number. A type of 1 sets bLimit, which disables
					// buying while the card count is at or above MAX_CARD_COUNT.
					string[] saDatas = kListRewardType[k].Split('|');
					int nType1 = int.Parse(saDatas[0]);
					if(nType1 == 1)
					{
						bLimit = true;
					}

					ResData kData1 = SYSInfoSystem.Instance().FillResData(kListRewardType[k]);
                    kTemp.kListData.Add(kData1);
                }

                // The state is chosen in this order: sold out, then not enough money, then full
                // cards for bLimit packages, then the config condition.
                if(kItem.BoughtCount >= kListGiftPackage[j].nBuyCountLimit)
                {
                    kTemp.eState = EActivityrRewardState.EABT_Finish;
                }
                else if(SYSInfoSystem.Instance().GetMoney() < kListGiftPackage[j].nPrice) //money 不足
                {
                    kTemp.eState = EActivityrRewardState.EABT_Disable;
                }
				else if(bLimit == true && Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count >= SYSCardSystem.MAX_CARD_COUNT)
				{
					kTemp.eState = EActivityrRewardState.EABT_Disable;
				}
                else if(CheckGiftCondition(kListGiftPackage[j]))  //条件是否满足
                {
                    kTemp.eState = EActivityrRewardState.EABT_Enable;
                }
                else
                {
                    kTemp.eState = EActivityrRewardState.EABT_Disable;
                }

                // Limits above 90000 are shown as EGRT_Infinity, and all others as EGRT_Once.
                kTemp.eCanChoose = kListGiftPackage[j].nBuyCountLimit > 90000 ? EGetRewardType.EGRT_Infinity : EGetRewardType.EGRT_Once;

                // OnBuyGiftConfirm receives these back: index 0 is the package id, index 1 the
                // banner index, index 2 always 0.
                kTemp.kListIntParams.Add(nItemId);
                kTemp.kListIntParams.Add(i);
                kTemp.kListIntParams.Add(0); 

                //根据物品来决定调用方法是否一样
                kTemp.m_kEventClickButton = OnBuyGiftConfirm;

                kData.kListReward.Add(kTemp);
            }

            kListReturn.Add(kData);
        }

        return kListReturn;
    }

    /// <summary>
    /// Only the Zhanli condition changes the title: the current max value, coloured red when below
    /// nParam1 and green otherwise, goes into UT_Gift_Notice07 with the requirement. Every other
    /// case returns the config title.
    /// </summary>
    public string GetGiftTitle(CSVGiftPackage.Item kItem)
    {
        string kReturn = kItem.strUITitle;
        int nConditionIndex = kItem.nConditionID1;
        if (nConditionIndex <= 0)
            return kReturn;

        CSVGiftPackageCondition.Item kCondition = CSVGiftPackageCondition.Instance().GetItem(nConditionIndex);
        if (null == kCondition)
            return kReturn;

        switch ((EGiftConditionType)kCondition.nType)
        {
            case EGiftConditionType.EGCT_Free:
                break;
            case EGiftConditionType.EGCT_Zhanli:
            {
                int nZhanli = SYSInfoSystem.Instance().GetMaxZhanli();

                string kText = nZhanli < kCondition.nParam1 ?
                    SYSInfoSystem.Instance().SetColor(nZhanli.ToString(), ETextColor.ETC_Red) :
                    SYSInfoSystem.Instance().SetColor(nZhanli.ToString(), ETextColor.ETC_Green);

                kReturn = string.Format(ConstString.UT_Gift_Notice07, kText, kCondition.nParam1);
            }
                break;
            case EGiftConditionType.EGCT_Recharge:
                break;
            case EGiftConditionType.EGCT_Card:
                break;
            case EGiftConditionType.EGCT_LoginTimes:
                break;
            case EGiftConditionType.EGCT_TimeLimit:
                break;
        }

        return kReturn;
    }

    /// <summary>
    /// No condition id gives true, and a missing condition row gives false. Zhanli needs the max
    /// value to be at least nParam1, and every other type passes.
    /// </summary>
    public bool CheckGiftCondition(CSVGiftPackage.Item kItem)
    {
        int nConditionIndex = kItem.nConditionID1;
        if (nConditionIndex <= 0)
            return true;

        CSVGiftPackageCondition.Item kCondition = CSVGiftPackageCondition.Instance().GetItem(nConditionIndex);
        if (null == kCondition)
            return false;

        switch ((EGiftConditionType)kCondition.nType)
        {
            case EGiftConditionType.EGCT_Free:
                break;
            case EGiftConditionType.EGCT_Zhanli:
                {
                    int nZhanli = SYSInfoSystem.Instance().GetMaxZhanli();
                    return nZhanli >= kCondition.nParam1;
                }
            case EGiftConditionType.EGCT_Recharge:
                break;
            case EGiftConditionType.EGCT_Card:
                break;
            case EGiftConditionType.EGCT_LoginTimes:
                break;
            case EGiftConditionType.EGCT_TimeLimit:
                break;
        }

        return true;
    }

    /// <summary>
    /// Only the package id in nParam1 is used.
    /// </summary>
    private void OnBuyGiftConfirm(int nParam1, int nParam2, List<int> nParam3)
    {
        OnReqBuyGift(nParam1);
    }
}
