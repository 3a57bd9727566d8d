/*
 * Client side of the holiday activity. It keeps the last SCHolidayInfo and SCHolidayGiftBoxInfo
 * the server sent and sends the holiday requests. It combines that info with CSVHoliday row 1 and
 * the CSVPhaseReward rows to build the ComRewardPanelData lists the activity panels show. Init
 * must run first, since it registers every message and game-event handler. Each SC_HOLIDAY_INFO
 * reply replaces the stored info and rebroadcasts a freshly built panel list. Building that list
 * is also what reloads m_kConfigItem, which the shop, egg and reward helpers read afterwards.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using System.IO;
using ProtoBuf.Meta;
using ProtoBuf;
using UnityEngine;
public class SYSHoliday : Singleton<SYSHoliday>
{
    /// <summary>
    /// Null until the first SC_HOLIDAY_INFO arrives; panel building, counts and prompts all treat
    /// null as no data, and the reward claim requests wait on the reply that replaces it.
    /// </summary>
    private SCHolidayInfo m_kHolidayInfo;

    /// <summary>
    /// Replaced by each SC_GIFTBOX_INFO reply; null until one arrives.
    /// </summary>
    private SCHolidayGiftBoxInfo m_kGiftBoxInfo;

    /// <summary>
    /// Starts as an empty row and is reassigned from CSVHoliday row 1 on every
    /// GetHolidayPanelDataByType call, so it becomes null when that row is missing; the helpers
    /// that read it see whatever the last panel build loaded.
    /// </summary>
    private CSVHoliday.Item m_kConfigItem = new CSVHoliday.Item();
    public SYSHoliday()
    {
    }

    /// <summary>
    /// Until this runs no holiday event or reply is handled, since the handlers below are attached
    /// only here.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayNotOpen, OnRecHolidayNotOpenEvent);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayChallengeNotOpen, OnRecHolidayChallengeNotOpen);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayLevelNotOpen, OnRecHolidayLevelNotOpen);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayChallengeCountTooMany, OnRecHolidayChallengeCountTooMany);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayChallengeResNotEnough, OnRecHolidayChallengResNotEnough);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayGiftEvent, OnRecHolidayGiftBoxEvent);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.HolidayChallengeCountUpdate, OnRecHolidayChallengeCountUpdate);

        // Both replies arrive as raw streams and are deserialized inside their handlers.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_HOLIDAY_INFO, OnRecHolidayInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GIFTBOX_INFO, OnRecGiftBoxInfo);
    }

    /// <summary>
    /// Each event handler reads the single current GameEvent from PlayerData and returns unless its
    /// type is the one it was registered for, then shows one fixed notice text.
    /// </summary>
    private void OnRecHolidayNotOpenEvent()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayNotOpen)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Holiday12);
    }

    private void OnRecHolidayChallengeNotOpen()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayChallengeNotOpen)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Holiday13);
    }

    private void OnRecHolidayLevelNotOpen()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayLevelNotOpen)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Holiday14);
    }

    private void OnRecHolidayChallengeCountTooMany()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayChallengeCountTooMany)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Holiday15);
    }

    private void OnRecHolidayChallengResNotEnough()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayChallengeResNotEnough)
        {
            return;
        }
        SYSInfoSystem.Instance().AddUIMessageNotice( ConstString.UI_Holiday16);
    }

    public CSVHoliday.Item GetHolidayConfigItem()
    {
        return m_kConfigItem;
    }

    /// <summary>
    /// Builds the panel for each type value 0 through 5 in order. Types whose data or config is
    /// missing, or that the config turns off, come back null and are left out, so the list can hold
    /// anywhere from 0 to 6 panels.
    /// </summary>
    public List<ComRewardPanelData> GetHolidayPanelData()
    {
        List<ComRewardPanelData> kList = new List<ComRewardPanelData>();
        for (int i = 0; i < 6; ++i)
        {
            ComRewardPanelData kData = GetHolidayPanelDataByType((EHolidayActivityItemType)i);
            if (kData != null)
            {
                kList.Add(kData);
            }
        }
        return kList;
    }

    /// <summary>
    /// Returns null when CSVHoliday row 1, the holiday info, a holiday activity id or its
    /// CSVActivity row is missing. Otherwise each case fills the banner, panel type and one
    /// placeholder ComRewardData; the guild and server cases replace that placeholder list with the
    /// phase reward rows.
    /// </summary>
    public ComRewardPanelData GetHolidayPanelDataByType(EHolidayActivityItemType eType)
    {
        // The shared config row is reloaded here, before the checks below and before GetAllShop,
        // IsEasterEggOpen, GetRewardData and HasHolidayReward read it.
        m_kConfigItem = CSVHoliday.Instance().GetItem(1);
        if (m_kConfigItem == null)
        {
            return null;
        }
        if (m_kHolidayInfo == null)
        {
            return null;
        }

        int nActivityId = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_Holiday);
        if (nActivityId == 0)
        {
            return null;
        }
        CSVActivity.Item kConfigItem = CSVActivity.Instance().GetItem(nActivityId);
        if (kConfigItem == null)
        {
            return null;
        }

        ComRewardPanelData kPanelData = new ComRewardPanelData();
        kPanelData.kListReward = new List<ComRewardData>();
        ComRewardData kRewardData = new ComRewardData();
        kPanelData.kListReward.Add(kRewardData);

        // The banner text key is built from the numeric type value, so type 3 reads the key
        // UI_Holiday03.
        kPanelData.strBannerName = ConstString.Lan("UI_Holiday0" + (int)eType);
        switch (eType)
        {
            case EHolidayActivityItemType.EHAIT_Introduce:
                {
                    // The introduction uses the activity table's picture rather than the holiday
                    // row's, and has no button handler.
                    kPanelData.strTexBanner = "UI/Activity/" + kConfigItem.strGBBasePic;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_Advertising;
                    kRewardData.m_kEventClickButton = null;
                }
                break;
            case EHolidayActivityItemType.EHAIT_Level:
                {
                    // A challenge count of -1 in the config hides the level panel.
                    if(m_kConfigItem.nChallengeCount == -1)
                    {
                        return null;
                    }

                    //banner
                    kPanelData.strTexBanner = "UI/Activity/" + m_kConfigItem.strChallengeBg;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_Advertising;

                    //button
                    kRewardData.kListIntParams.Add(1);
                    kRewardData.kListIntParams.Add(2);

                    kRewardData.kListstrParams.Add("_Word/icon_Shop03_Tex");
                    // One button placed at this local position, paired with the single texture
                    // name added above.
                    Vector3 kPos = new Vector3(-14.0f, 0.0f, -5.0f);
                    kRewardData.kListBtnPos.Add(kPos);

                    kRewardData.m_kEventClickButton = ShowHolidayUI;
                    // The info is known to be non-null at this point, so this is the real
                    // remaining count and the prompt shows while at least one challenge is left.
                    int nMaxCount = GetHolidayChallengeCount();
                    kPanelData.bShowPormpt = nMaxCount > 0;
                }
                break;
            case EHolidayActivityItemType.EHAIT_Store:
                {
                    // With both market ids 0 the config has no holiday shop and the panel is
                    // dropped.
                    if (m_kConfigItem.nMarketId1 == 0 && m_kConfigItem.nMarketId2 == 0)
                    {
                        return null;
                    }

                    //banner
                    kPanelData.strTexBanner = "UI/Activity/" + m_kConfigItem.strBg;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_Advertising;
                    //btn

                    List<int> kShop = GetAllShop();
                    // Each shop adds one triple of ints (39, the market id, the shop type from the
                    // activity row's nParam1) and one icon name, so two shops give six ints and
                    // two names; every button uses ShowHolidayUI.
                    if (kShop != null && kShop.Count > 0)
                    {
                        int nShopType = kConfigItem.nParam1;

                        kRewardData.kListIntParams.Add(39); //要从哪个界面过去
                        kRewardData.kListIntParams.Add(kShop[0]);//具体商城
                        kRewardData.kListIntParams.Add(nShopType);//商城类型
                        kRewardData.kListstrParams.Add("_Word/icon_Shop01_Tex");
                        kRewardData.m_kEventClickButton = ShowHolidayUI;

                        if (kShop.Count > 1)
                        {
                            kRewardData.kListIntParams.Add(39); //要从哪个界面过去
                            kRewardData.kListIntParams.Add(kShop[1]);//具体商城
                            kRewardData.kListIntParams.Add(nShopType);//商城类型
                            kRewardData.kListstrParams.Add("_Word/icon_Shop02_Tex");
                            kRewardData.m_kEventClickButton = ShowHolidayUI;
                        }
                    }
                }
                break;
            case EHolidayActivityItemType.EHAIT_HotEvent:
                {
                    // IsEasterEggOpen reads the row just reloaded above, so the hot event panel
                    // follows the current config.
                    if (IsEasterEggOpen() == false)
                    {
                        return null;
                    }
                    kPanelData.strTexBanner = "UI/Activity/" + m_kConfigItem.strEggActivityBg;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_Advertising;
                }
                break;
            case EHolidayActivityItemType.EHAIT_GuildReward:
                {
                    // A minimum personal contribution of -1 turns the guild reward panel off; the
                    // server case below keeps the same rule with its own minimum.
                    if (m_kConfigItem.nMinValueGetGuildReward == -1)
                    {
                        return null;
                    }
                    kPanelData.strTexBanner = "UI/Activity/" + m_kConfigItem.strGuildRewardBg;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_PersonalScore;
                    // The int list holds the player's own value then the shared total; the string
                    // list has two empty slots followed by the two labels.
                    int nSelfValue = m_kHolidayInfo.self_guild_contribution;
                    int nCurValue = m_kHolidayInfo.guild_contribution;

                    kPanelData.kListIntParams.Add(nSelfValue);
                    kPanelData.kListIntParams.Add(nCurValue);
                    kPanelData.kListStringParams.Add(string.Empty);
                    kPanelData.kListStringParams.Add(string.Empty);
                    kPanelData.kListStringParams.Add(ConstString.UI_Holiday06);
                    kPanelData.kListStringParams.Add(ConstString.UI_Holiday07);
                    kPanelData.nConditionParam = m_kConfigItem.nMinValueGetGuildReward;

                    // The personal minimum gates every reward row: with an own value of 80 and a
                    // minimum of 100, no row becomes claimable whatever the total.
                    bool bMyEnough = (nSelfValue >= kPanelData.nConditionParam);
                    kPanelData.kListReward = GetRewardData(eType, nCurValue, bMyEnough);
                    kPanelData.bShowPormpt = HasHolidayReward(eType, nCurValue, bMyEnough);
                }
                break;
            case EHolidayActivityItemType.EHAIT_ServerReward:
                {
                    if (m_kConfigItem.nMinValueGetServerReward == -1)
                    {
                        return null;
                    }
                    kPanelData.strTexBanner = "UI/Activity/" + m_kConfigItem.strServerRewardBg;
                    kPanelData.ePanelType = ComRewardPanelType.ECRPT_GroupScore;
                    // Same layout as the guild case, but the own value is self_jifen and the total
                    // is server_contribution.
                    int nSelfValue = m_kHolidayInfo.self_jifen;
                    int nCurValue = m_kHolidayInfo.server_contribution;

                    kPanelData.kListIntParams.Add(nSelfValue);
                    kPanelData.kListIntParams.Add(nCurValue);
                    kPanelData.kListStringParams.Add(string.Empty);
                    kPanelData.kListStringParams.Add(string.Empty);
                    kPanelData.kListStringParams.Add(ConstString.UI_Holiday08);
                    kPanelData.kListStringParams.Add(ConstString.UI_Holiday09);
                    kPanelData.nConditionParam = m_kConfigItem.nMinValueGetServerReward;

                    bool bMyEnough = (nSelfValue >= kPanelData.nConditionParam);
                    kPanelData.kListReward = GetRewardData(eType, nCurValue, bMyEnough);
                    kPanelData.bShowPormpt = HasHolidayReward(eType, nCurValue, bMyEnough);
                }
                break;
        }
        return kPanelData;
    }

    /// <summary>
    /// Click handler for the level and shop buttons; it forwards the three parameters unchanged to
    /// UIManager.ShowUIByParams.
    /// </summary>
    void ShowHolidayUI(int nParam1, int nParam2, List<int> kParam3)
    {
        Singleton<UIManager>.Instance().ShowUIByParams(nParam1, nParam2, kParam3);
    }


    /// <summary>
    /// Makes one ComRewardData per CSVPhaseReward row of the matching kind, in the table's
    /// enumeration order. nPos counts only matching rows, so it is each row's bit index in the
    /// claimed mask.
    /// </summary>
    List<ComRewardData> GetRewardData(EHolidayActivityItemType eType, int nCurValue, bool bMyEnough)
    {
        if (m_kConfigItem == null)
        {
            return null;
        }

        List<ComRewardData> kList = new List<ComRewardData>();
        // Guild rows are those with nType 2, server rows those with nType 3.
        int nRewardType = eType == EHolidayActivityItemType.EHAIT_GuildReward ? 2 : 3;

        int nPos = -1;
        foreach (var kPair in CSVPhaseReward.Instance().m_kItems)
        {
            CSVPhaseReward.Item kConfigItem = kPair.Value;
            if (kConfigItem.nType != nRewardType)
            {
                continue;
            }
            ++nPos;
            ComRewardData kRewardData = new ComRewardData();
            int nRewardValue = eType == EHolidayActivityItemType.EHAIT_GuildReward ? m_kHolidayInfo.guild_rewarded : m_kHolidayInfo.server_rewarded;
            int nNeedValue = kConfigItem.nLimit;
            // The claimed mask is written in binary and reversed so that index i is bit i. With
            // guild_rewarded 5 the string is 101: rows 0 and 2 are claimed, row 1 is not, and rows
            // past the string's length count as unclaimed.
            string strState = System.Convert.ToString(nRewardValue, 2).ToString();
            char[] strArr = strState.ToCharArray();
            System.Array.Reverse(strArr);
            // Claimed wins over everything else. Otherwise a row is claimable only when the shared
            // total reaches its nLimit and the personal minimum was met, so limit 500 with total
            // 620 and the minimum met gives Enable.
            if (nPos < strArr.Length && strArr[nPos] == '1')
            {
                kRewardData.eState = EActivityrRewardState.EABT_Finish; //已经领取
            }
            else if (nCurValue >= nNeedValue && bMyEnough == true)
            {
                kRewardData.eState = EActivityrRewardState.EABT_Enable; //可以领取
            }
            else
            {
                kRewardData.eState = EActivityrRewardState.EABT_Disable;
            }

            string strTitleType = eType == EHolidayActivityItemType.EHAIT_GuildReward ? ConstString.UI_Holiday10 : ConstString.UI_Holiday11;
            // The title is filled with the type label, the row's required total and the current
            // total.
            kRewardData.strTitle = string.Format(ConstString.UI_Holiday22, strTitleType, nNeedValue, nCurValue);

            // Reward columns holding the literal text null are skipped, so a row can carry
            // anywhere from zero to three rewards.
            if (kConfigItem.sReward1 != "null")
            {
                kRewardData.kListData.Add(Singleton<SYSInfoSystem>.Instance().FillResData(kConfigItem.sReward1));
            }

            if (kConfigItem.sReward2 != "null")
            {
                kRewardData.kListData.Add(Singleton<SYSInfoSystem>.Instance().FillResData(kConfigItem.sReward2));
            }

            if (kConfigItem.sReward3 != "null")
            {
                kRewardData.kListData.Add(Singleton<SYSInfoSystem>.Instance().FillResData(kConfigItem.sReward3));
            }

            // The row id is the only int parameter; the claim handlers send their first argument
            // to the server as this id.
            kRewardData.kListIntParams.Add(kConfigItem.id);
            if (eType == EHolidayActivityItemType.EHAIT_GuildReward)
            {
                kRewardData.nNeedValue = nNeedValue;
                kRewardData.nMyValue = nCurValue;
                kRewardData.m_kEventClickButton = OnReqGuildReward;
            }
            else
            {
                kRewardData.nNeedValue = nNeedValue;
                kRewardData.nMyValue = nCurValue;
                kRewardData.m_kEventClickButton = OnReqServerReward;
            }
            kList.Add(kRewardData);
        }
        return kList;
    }

    /// <summary>
    /// Sends the row id and waits for the SC_HOLIDAY_INFO reply, whose rewarded mask then marks the
    /// row claimed. The server version below differs only in its protocol.
    /// </summary>
    private void OnReqGuildReward(int nCSVID, int nParam2, List<int> nParam3)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nCSVID);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_HOLIDAY_GET_GUILD_REWARD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_HOLIDAY_INFO, 0.1f, 5f);
    }

    private void OnReqServerReward(int nCSVID, int nParam2, List<int> nParam3)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nCSVID);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_HOLIDAY_GET_SERVER_REWARD);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_HOLIDAY_INFO, 0.1f, 5f);
    }

    void OnRecHolidayInfo(int iMsgType, MemoryStream kStream)
    {
        // The deserialized object replaces the stored info whole and becomes null if it is not an
        // SCHolidayInfo. The rebuilt panel list is then broadcast, which also reloads the config
        // row.
        m_kHolidayInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCHolidayInfo)) as SCHolidayInfo;
        //子分页刷新
        MessageHelper.Broadcast(MessageName.MN_Holiday_RefreshData, GetHolidayPanelData());
    }

    /// <summary>
    /// Asks for the full holiday info; OnRecHolidayInfo handles the reply, which ends the screen
    /// wait keyed to SC_HOLIDAY_INFO.
    /// </summary>
    public void OnReqHolidayInfo()
    {
        GameEvent kEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_GET_HOLIDAY_INFO);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_HOLIDAY_INFO, 0.1f, 5.0f);
    }

    public SCHolidayInfo GetHolidayInfo()
    {
        return m_kHolidayInfo;
    }

    /// <summary>
    /// Open means the activity system reports a nonzero activity id for the holiday type; the
    /// holiday info need not have arrived.
    /// </summary>
    public bool IsHolidayOpen()
    {
        int nActivityId = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_Holiday);
        return (nActivityId != 0);
    }

    public int GetHolidayMaxLevel()
    {
        if (m_kHolidayInfo == null)
        {
            return 0;
        }
        return m_kHolidayInfo.unlock_mapid;
    }

    /// <summary>
    /// -1 means no info yet, which callers comparing with &gt; 0 treat the same as no challenges
    /// left.
    /// </summary>
    public int GetHolidayChallengeCount()
    {
        if (m_kHolidayInfo == null)
        {
            return -1;
        }
        return m_kHolidayInfo.left_challenge_count;
    }

    /// <summary>
    /// Changes only the local copy and does nothing without info; the next SC_HOLIDAY_INFO
    /// overwrites it.
    /// </summary>
    public void SetHolidayChallengeCount(int nCount)
    {
        if (m_kHolidayInfo == null)
        {
            return;
        }
        m_kHolidayInfo.left_challenge_count = nCount;
    }

    /// <summary>
    /// Needs two int params: remaining challenges, then the buy count. Events with fewer are
    /// ignored; otherwise both values are stored and the panel list is rebroadcast.
    /// </summary>
    void OnRecHolidayChallengeCountUpdate()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayChallengeCountUpdate || kEvent.intparam.Count < 2)
        {
            return;
        }

        int nChallengeCount = kEvent.intparam[0];
        int nBuyCount = kEvent.intparam[1];

        SetHolidayChallengeCount(nChallengeCount);
        SetHolidayChallengeBuyCount(nBuyCount);
        MessageHelper.Broadcast(MessageName.MN_Holiday_RefreshData, GetHolidayPanelData());
    }

    /// <summary>
    /// Reads the cached config row, so it reflects the last panel build. Each '|' part of strEgg
    /// must parse as an integer, and the result is true as soon as one part is 1: 0|1|0 is open,
    /// 0|0 is not.
    /// </summary>
    public bool IsEasterEggOpen()
    {
        if (m_kConfigItem == null)
        {
            return false;
        }

        string[] kStr = m_kConfigItem.strEgg.Split('|');
        foreach (string kIsOpen in kStr)
        {
            if (int.Parse(kIsOpen) == 1)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Unlike the other requests, this waits for the HolidayChallengeCountUpdate game event, which
    /// carries the new counts.
    /// </summary>
    public void OnReqBuyChallengeCount()
    {
        GameEvent kEvent = new GameEvent();
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_BUY_CHALLENGE_COUNT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(GameEventType.HolidayChallengeCountUpdate, 0.1f, 5f, 0, 0);
    }

    /// <summary>
    /// Replaces the gift box info and tells listeners to reread it through GetGiftBoxInfo.
    /// </summary>
    void OnRecGiftBoxInfo(int iMsgType, MemoryStream kStream)
    {
        m_kGiftBoxInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCHolidayGiftBoxInfo)) as SCHolidayGiftBoxInfo;
        MessageHelper.Broadcast(MessageName.MN_Holiday_GiftInfo);
    }

    public SCHolidayGiftBoxInfo GetGiftBoxInfo()
    {
        return m_kGiftBoxInfo;
    }
    /// <summary>
    /// Sends the gift id with no screen wait; the outcome comes back as HolidayGiftEvent.
    /// </summary>
    public void OnReqGetGiftBox(int nGiftId)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nGiftId);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_GET_GIFTBOX_REWARD);
    }

    /// <summary>
    /// A first int of 0 means the gift was granted and shows the notice; any other value, or no
    /// value at all, shows nothing.
    /// </summary>
    void OnRecHolidayGiftBoxEvent()
    {
        GameEvent kEvent = PlayerData.Instance().GetGameEvent();
        if (kEvent.eventtype != GameEventType.HolidayGiftEvent || kEvent.intparam.Count < 1)
        {
            return;
        }

        int nSuccess = kEvent.intparam[0];
        if (nSuccess != 0)
        {
            return;
        }

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Holiday18);
    }

    /// <summary>
    /// When the info has a shop list, that same list object is returned, so changes to it change
    /// the stored info; otherwise a new empty list is returned.
    /// </summary>
    public List<int> GetOpenedShop()
    {
        List<int> kList = new List<int>();
        if (m_kHolidayInfo != null && m_kHolidayInfo.shop_ids != null)
        {
            kList = m_kHolidayInfo.shop_ids;
        }
        return kList;
    }

    /// <summary>
    /// Formats the opening text with the server label and the minimum server value from the cached
    /// row.
    /// </summary>
    public string GetOpendDesc()
    {
        return string.Format(ConstString.UI_Holiday19, ConstString.UI_Holiday09, m_kConfigItem.nMinServerValue);
    }

    /// <summary>
    /// Market ids in config order, 1 then 2, skipping zeros; empty when no row is cached.
    /// </summary>
    public List<int> GetAllShop()
    {
        List<int> kList = new List<int>();
        if (m_kConfigItem == null)
        {
            return kList;
        }

        if (m_kConfigItem.nMarketId1 != 0)
        {
            kList.Add(m_kConfigItem.nMarketId1);
        }
        if (m_kConfigItem.nMarketId2 != 0)
        {
            kList.Add(m_kConfigItem.nMarketId2);
        }
        return kList;
    }

    public int GetHolidayChallengeBuyCount()
    {
        if (m_kHolidayInfo == null)
        {
            return 0;
        }
        return m_kHolidayInfo.cur_challenge_buy_count;
    }
    private void SetHolidayChallengeBuyCount(int nCount)
    {
        if (m_kHolidayInfo == null)
        {
            return;
        }

        m_kHolidayInfo.cur_challenge_buy_count = nCount;
    }

    /// <summary>
    /// Walks the rows with the same claimed mask as GetRewardData, but stops at the first unclaimed
    /// row whose limit the total reaches while the personal minimum is met. With the minimum unmet
    /// it always ends false.
    /// </summary>
    bool HasHolidayReward(EHolidayActivityItemType eType, int nCurValue, bool bMyEnough)
    {
        if (m_kConfigItem == null)
        {
            return false;
        }

        int nRewardType = eType == EHolidayActivityItemType.EHAIT_GuildReward ? 2 : 3;
        int nPos = -1;
        foreach (var kPair in CSVPhaseReward.Instance().m_kItems)
        {
            CSVPhaseReward.Item kConfigItem = kPair.Value;
            if (kConfigItem.nType != nRewardType)
            {
                continue;
            }

            ++nPos;
            int nRewardValue = eType == EHolidayActivityItemType.EHAIT_GuildReward ? m_kHolidayInfo.guild_rewarded : m_kHolidayInfo.server_rewarded;
            int nNeedValue = kConfigItem.nLimit;
            string strState = System.Convert.ToString(nRewardValue, 2).ToString();
            char[] strArr = strState.ToCharArray();
            System.Array.Reverse(strArr);
            if (nPos < strArr.Length && strArr[nPos] == '1')
            {
                continue;
            }

            if (nCurValue >= nNeedValue)
            {
                if (bMyEnough)
                {
                    return true;
                }
            }

        }
        return false;
    }

    /// <summary>
    /// True when challenges remain, otherwise when any guild reward can be claimed, otherwise when
    /// any server reward can be, each judged as the panels judge it.
    /// </summary>
    public bool HasHolidayPormpt()
    {
        if (m_kHolidayInfo == null)
        {
            return false;
        }
        int nMaxCount = GetHolidayChallengeCount();
        if (nMaxCount > 0)
        {
            return true;
        }

        int nSelfValue = m_kHolidayInfo.self_guild_contribution;
        int nCurValue = m_kHolidayInfo.guild_contribution;
        int nMinValue = m_kConfigItem.nMinValueGetGuildReward;
        bool bMyEnough = (nSelfValue >= nMinValue);
        if (HasHolidayReward(EHolidayActivityItemType.EHAIT_GuildReward, nCurValue, bMyEnough))
        {
            return true;
        }

        nSelfValue = m_kHolidayInfo.self_jifen;
        nCurValue = m_kHolidayInfo.server_contribution;
        nMinValue = m_kConfigItem.nMinValueGetServerReward;
        bMyEnough = (nSelfValue >= nMinValue);
        if (HasHolidayReward(EHolidayActivityItemType.EHAIT_ServerReward, nCurValue, bMyEnough))
        {
            return true;
        }
        return false;
    }
}
