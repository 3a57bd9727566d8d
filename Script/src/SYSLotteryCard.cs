/*
 * Runs the client side of the card lottery: it validates and sends draw requests, turns draw
 * responses into broadcasts, and queues new-card notices. Init registers every listener and Exit
 * removes the same set, so the two must be called as a pair. Draws run in order: the type and
 * times messages store m_nLotType and m_nTimes, and mixer or sheet draws also need SetLotMixerList
 * or SetLotSheetId first; the dispatcher delegate then calls SendLotRequest. Response handlers
 * fill m_ShowCards and bump m_nDirty, and Update later drains m_ShowCards into notices. Other
 * regions resolve preview card lists from CSV tables and open activities, and handle sheet cell
 * tracking and treasure lottery responses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProtoBuf;
using ProtoBuf.Meta;
using System.IO;
using sanguoprotocol;

public class SYSLotteryCard : Singleton<SYSLotteryCard>
{
    /// <summary>
    /// Draw result for one card that is waiting for a new-card notice; Update drains these and UI
    /// code can read them through GetShowCards.
    /// </summary>
    public class CardStatus
    {
        public int cardId;
        public int cardLevel;
        public int cardAdv;
        /// <summary>
        /// Holds the value of SYSCardSystem.Collected for the card at the time the response
        /// arrived.
        /// </summary>
        public bool newCard;
    }

    public enum Type
    {
        /// <summary>
        /// Shares its numeric value with ECardLotteryType.CLT_Sheet, so a cast between the two
        /// enums keeps the same number.
        /// </summary>
        SHEET = ECardLotteryType.CLT_Sheet,
    }

	public const int Max_FreeLottery_Count = 5;
    /// <summary>
    /// Static so the instance field initializer of m_nLotTypeState can use it to size the array; C#
    /// field initializers cannot read instance fields. Valid indexes are 0 to 6.
    /// </summary>
    static int m_MaxTypeCount = 7;
    /// <summary>
    /// Highest cell index on a sheet; the last-draw branch of OnRecieve_SCSheetLotteryCard walks
    /// cells 1 to 9.
    /// </summary>
    const int Max_Cell_Index = 9;
    /// <summary>
    /// Both stay at -1 until the type and times messages arrive through SetLotType and SetLotTimes.
    /// </summary>
    int m_nLotType = -1;
    int m_nTimes = -1;
    int[] m_nLotTypeState =  new int[m_MaxTypeCount];           // 0 关闭    1 免费  2 普通  3 两个都可用

    Dictionary<int, bool> m_kShowCards = new Dictionary<int, bool>();
    
    List<CardStatus> m_ShowCards = new List<CardStatus>();

	/// <summary>
	/// Starts at -1 and each draw response adds one, so the first response makes it 0; readers can
	/// compare GetDirty values to spot a new result.
	/// </summary>
	int m_nDirty = -1;

	/// <summary>
	/// Request objects that SendLotRequest sends as they are for mixer and sheet draws;
	/// OnRequesGetSheetInfo also sends m_ReqSheet.
	/// </summary>
	CSReqMixerLottery m_ReqMixer;
    CSReqSheetLottery m_ReqSheet;
    SCTreasureLottery m_kTreasureData;

    /// <summary>
    /// Current sheet id; 0 means none has been received yet, and RefreshSheetId only adds a change
    /// tip when it moves away from a nonzero id.
    /// </summary>
    int m_SheetIdCur = 0;
    /// <summary>
    /// Cell indexes rewarded before the last draw (Pre), after it (Cur), and the difference drawn
    /// this time (Obtain).
    /// </summary>
    List<int> m_SheetObtainPre = new List<int>();
    List<int> m_SheetObtainCur = new List<int>();
    List<int> m_SheetObtain = new List<int>();
    /// <summary>
    /// Sheet tip texts collected by AddSheetLotteryTip and RefreshSheetId; they are not cleared
    /// here, and callers read them through GetSheetLotteryTipList.
    /// </summary>
    List<string> m_lSheetLotteryTip = new List<string>();

    /// <summary>
    /// Activity types that IsShopTypeInActivity checks when it asks whether a shop has an open
    /// lottery activity.
    /// </summary>
    public List<EActivityType> m_lActivityType = new List<EActivityType> { EActivityType.EAT_ExtraReward, EActivityType.EAT_Accumulation, EActivityType.EAT_MagicWeaponLottery};
    public void Init()
    {
        MessageHelper.AddListener<int>(MessageName.MN_LotteryTypeChange, SetLotType);
        MessageHelper.AddListener<int>(MessageName.MN_LotteryTimesChange, SetLotTimes);

        MessageDispatcher.Instance().m_SendLotteryRequest += SendLotRequest;

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_LOTTERY_CARD, OnRecieve_SCLotteryCard);
        // Mixer responses use the same parse and broadcast path as normal draws.
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_LOTTERY_MIXER_RSP, OnRecieve_SCLotteryCard);                // 八卦牌抽卡回包复用右侧代码

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SHEET_INFO, OnRecieve_SCSheetInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_SHEET_LOTTERY_CARD, OnRecieve_SCSheetLotteryCard);

        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_TREASURE_LOTTERY_RSP, OnRecTreasureLotteryData);

        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.GET_LOTTERY_TARGET_LOST, OnLotteryUnfinish);        // 圣诞扭蛋未完成

		// Shop-not-open and sheet-not-open share one handler, and the mixer and sheet resource
		// shortages share another, so each pair shows the same notice.
		MessageDispatcher.Instance().RegeditEventFunc(GameEventType.LotteryShopNotOpen, OnEventNotOpen);            // 活动未开启
        MessageDispatcher.Instance().RegeditEventFunc((int)EGameEvent.GE_MIXER_LOTTERY_NOT_ENOUGH_RES, OnEventResNotEnough);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.BuyWeaponLotteryCardNotAchieve, OnCardNotMatch); ;     // 兵法商店未达购买条件

        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.SheetLotteryNotOpen, OnEventNotOpen);
        MessageDispatcher.Instance().RegeditEventFunc(GameEventType.SheetLotteryResNotEnough, OnEventResNotEnough);
    }
    public void Exit()
    {
        // Must remove exactly the handlers Init added; a handler left registered would keep firing
        // after exit.
        MessageHelper.RemoveListener<int>(MessageName.MN_LotteryTypeChange, SetLotType);
        MessageHelper.RemoveListener<int>(MessageName.MN_LotteryTimesChange, SetLotTimes);

        MessageDispatcher.Instance().m_SendLotteryRequest -= SendLotRequest;

        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_LOTTERY_CARD, OnRecieve_SCLotteryCard);
        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_LOTTERY_MIXER_RSP, OnRecieve_SCLotteryCard);

        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_SHEET_INFO, OnRecieve_SCSheetInfo);
        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_SHEET_LOTTERY_CARD, OnRecieve_SCSheetLotteryCard);

        MessageDispatcher.Instance().UnRegeditMsgFunc((int)ProtocolType.SC_TREASURE_LOTTERY_RSP, OnRecTreasureLotteryData);

        MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.GET_LOTTERY_TARGET_LOST, OnLotteryUnfinish);        // 圣诞扭蛋未完成
		MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.LotteryShopNotOpen, OnEventNotOpen);            // 活动未开启
        MessageDispatcher.Instance().UnRegeditEventFunc((int)EGameEvent.GE_MIXER_LOTTERY_NOT_ENOUGH_RES, OnEventResNotEnough);
        MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.BuyWeaponLotteryCardNotAchieve, OnCardNotMatch);     // 兵法商店未达购买条件

        MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.SheetLotteryNotOpen, OnEventNotOpen);
        MessageDispatcher.Instance().UnRegeditEventFunc(GameEventType.SheetLotteryResNotEnough, OnEventResNotEnough);
    }

    void OnEventNotOpen()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.out_of_buy_period);
    }
    void OnEventResNotEnough()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CupCountry_ZhuChengResourceNotEnough);
    }
    void OnCardNotMatch()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CardShop_CardNotMatch);
    }

    public void Update()
    {
        // Notices wait until cards are queued, the main UI is open, no scene is loading and no
        // dialog is open; any failed check keeps the queue for a later call.
        if (m_ShowCards.Count == 0)
            return;

        if (!Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_MAIN))
            return;

        if (Game.Instance().IsLoadingScene())
            return;

        if (Singleton<UIManager>.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog))
            return;

        // 发送新卡信息
        for(int i = 0; i < m_ShowCards.Count; ++i)
            SYSInfoSystem.Instance().AddNotice(1, 1, (int)ENoticeType.ENT_NewCard, m_ShowCards[i].cardId);

        // Clears the queue and tells the server the display is done, so each batch is announced
        // once.
        ShowCardsComplete();
        return;
    }

    // 检查抽卡条件是否满足
    string CheckLotteryValue()
    {
        // Returns null when the draw may proceed, or a message to show. The capacity check uses
        // the draw count: with 10 draws it fails once the owned card count is greater than
        // MAX_CARD_COUNT minus 10.
        bool bEnough = true;

        if(Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count > SYSCardSystem.MAX_CARD_COUNT - m_nTimes)
        {
            return ConstString.CardCopiesFull;            //卡牌数量满了
        }

		CSVLotteryType.Item csvItem = CSVLotteryType.Instance().GetItem(m_nLotType);
		// Mixer and sheet draws need no CSVLotteryType row; every other type must have one.
		if (m_nLotType != (int)ECardLotteryType.CLT_Mixer && m_nLotType != (int)ECardLotteryType.CLT_Sheet && csvItem == null)
		{
            DebugHelper.Assert(false, "CSV Error");			//配置表错误
            return "CSV Error";
		}

		string strError = string.Empty;
        // When this flag is set, resource checks are skipped, but the capacity and table checks
        // above have already run.
        if (SYSInfoSystem.Instance().bBuyWithoutCheckOfClient)
        {
            return null;
        }

        // Each case sets the error text first and then compares the balance. For example, a god
        // draw of 10 needs at least 1000 of its value, while silver and gold draws need at least
        // one unit per draw. Types with no case pass with no resource check.
        switch(m_nLotType)
        {
            case (int)ECardLotteryType.CLT_Normal:
                strError = ConstString.FreeTimesOut;
                if(SYSInfoSystem.Instance().GetFreeLotteryCount() < m_nTimes)
                {
                    bEnough = false;
                }
                break;
            case (int)ECardLotteryType.CLT_RMB:
                strError = string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_SilverCoin));
                if(SYSInfoSystem.Instance().GetSilverCoin() < m_nTimes)
                {
                    bEnough = false;
                }
                break;
            case (int)ECardLotteryType.CLT_GOD:
                strError = string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_GodValue));
                if(SYSInfoSystem.Instance().GetGodLotteryValue() < 100*m_nTimes)
                {
                    bEnough = false;
                }
                break;
            case (int)ECardLotteryType.CLT_GodTicket:
                strError = string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_GodTicket));
                if(SYSInfoSystem.Instance().GetGodTicketValue() < 100 * m_nTimes)
                {
                    bEnough = false;
                }
                break;
            case (int)ECardLotteryType.CLT_Wei:
            case (int)ECardLotteryType.CLT_Shu:
            case (int)ECardLotteryType.CLT_Wu:
            case (int)ECardLotteryType.CLT_Qun:
                strError = string.Format(ConstString.UI_ResourceNotEnough, SYSInfoSystem.Instance().GetResourceName(ERewardType.RT_GoldCoin));
                if(SYSInfoSystem.Instance().GetGoldCoin() < m_nTimes)
                {
                    bEnough = false;
                }
                break;
        }

        if (!bEnough)
        {
            DebugHelper.Assert(false, ConstString.OUT_MONEY);       // 没钱了
            return strError;
        }

        return null;
    }

    // 发送抽卡信息
    string SendLotRequest()
    {
        // 发送前检查值
        string strErr = CheckLotteryValue();
        // The error string goes back through the dispatcher delegate, so the caller shows it and
        // nothing is sent.
        if(strErr != null)
        {
            return strErr;
        }

		// Each branch registers the response it expects with the wait system before sending. Mixer
		// and sheet send the stored request objects, while other types build a CSLotteryCard from
		// the stored type and count.
		switch (m_nLotType) {
		case (int)ECardLotteryType.CLT_Mixer://神卡兑换
			Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg ((int)ProtocolType.SC_LOTTERY_MIXER_RSP);
			Game.Instance().GetNetMsgSender().Send (m_ReqMixer, ProtocolType.CS_REQ_MIXER_LOTTERY);
			break;
		case (int)ECardLotteryType.CLT_Sheet://抽走马灯
			Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg ((int)ProtocolType.SC_SHEET_LOTTERY_CARD);
			Game.Instance ().GetNetMsgSender ().Send (m_ReqSheet, ProtocolType.CS_REQ_SHEET_LOTTERY);
			break;
		default:
			Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_LOTTERY_CARD);
			// 发送抽卡
			CSLotteryCard rr = new CSLotteryCard ();
			rr.prototype = (int)ProtocolType.CS_LOTTERY_CARD;
			rr.lotteryType = m_nLotType;
			rr.times = m_nTimes;
			Game.Instance().GetNetMsgSender().Send(rr, ProtocolType.CS_LOTTERY_CARD);
			break;
		}
        return null;
    }

    // 设置抽卡类型
    void SetLotType(int nType)
    {
        // Stores the type sent with MN_LotteryTypeChange, which CheckLotteryValue and
        // SendLotRequest later read.
        if(nType >0 || nType < (int)ECardLotteryType.ECLT_EndLimit)
        {
            m_nLotType = nType;
        }
        else
        {
            m_nLotType = -1;
        }
    }

    // 设置抽卡次数
    void SetLotTimes(int times)
    {
        // Stores the draw count sent with MN_LotteryTimesChange; it drives the capacity and
        // resource checks and the times field of the request.
        if (m_nLotType > 0 || m_nLotType < (int)ECardLotteryType.ECLT_EndLimit)
        {
            m_nTimes = times;
        }
        else
        {
            m_nTimes = -1;
        }
    }
	/// <summary>
	/// The object is kept by reference and sent later by SendLotRequest when the type is CLT_Mixer.
	/// </summary>
	public void SetLotMixerList(CSReqMixerLottery reqMixer)
	{
		m_ReqMixer = reqMixer;
	}
    /// <summary>
    /// Kept for sheet draws and sheet info or refresh requests.
    /// </summary>
    public void SetLotSheetId(CSReqSheetLottery reqSheet)
    {
        m_ReqSheet = reqSheet;
    }

    // ---------------------------------------------------抽卡请求---------------------------------------------------
    // 抽卡回包处理
    void OnRecieve_SCLotteryCard(int iMsgType, MemoryStream kStream)
    {
        // A null result after deserializing ends handling with no broadcast and no change to
        // m_nDirty.
        SCLotteryCard kSimpleInstanceRes = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCLotteryCard)) as SCLotteryCard;
        if (kSimpleInstanceRes == null)
            return;

		//发送抽卡回包
		int nID = kSimpleInstanceRes.lieCard[0].cardID;
		// Entry 0 is broadcast as the single headline card, and entries from index 1 form the
		// list.
		int nLevel = kSimpleInstanceRes.lieCard[0].caredLevel;
		int nAdv = kSimpleInstanceRes.lieCard[0].cardAdvLevel;
		Card cardItem = new Card (nID, nLevel, nAdv);
		List<Card> cardList = new List<Card>();

        // Cleared for each response, so queued notices from an earlier draw that Update has not
        // yet drained are dropped.
        m_ShowCards.Clear();

		for(int i = 1; i < kSimpleInstanceRes.lieCard.Count; ++i)
		{
			nID = kSimpleInstanceRes.lieCard[i].cardID;
			nLevel = kSimpleInstanceRes.lieCard[i].caredLevel;
			nAdv = kSimpleInstanceRes.lieCard[i].cardAdvLevel;
			cardList.Add(new Card (nID, nLevel, nAdv));

			// Notice records are built only when entry 0 carries guid 0; otherwise the list is
			// still broadcast but nothing is queued for Update.
			if (kSimpleInstanceRes.lieCard[0].guid == 0)
			{
                CardStatus cs = new CardStatus();
                cs.cardId = nID;
                cs.cardLevel = nLevel;
                cs.cardAdv = nAdv;
                cs.newCard = Singleton<SYSCardSystem>.Instance().Collected(nID);
                m_ShowCards.Add(cs);
			}
		}
		MessageHelper.Broadcast<Card, List<Card>>(MessageName.MN_LotteryCardRsp, cardItem, cardList);
        // Incremented after the broadcast, whether or not any cards were queued.
        m_nDirty++;
    }

    // 圣诞扭蛋未完成
    void OnLotteryUnfinish()
    {
		// Acts only when the player's game event has exactly five int params, and posts a new-card
		// notice for each of them.
		sanguoprotocol.GameEvent kGameEvt = PlayerData.Instance().GetGameEvent();
        if (kGameEvt.intparam.Count != 5)
            return;
        for (int i = 0; i < kGameEvt.intparam.Count; ++i)
            SYSInfoSystem.Instance().AddNotice(1, 1, (int)ENoticeType.ENT_NewCard, kGameEvt.intparam[i]);
    }
    
    // 设置类型额外奖状态
    public void SetLotTypeExtraReward(int index, int type)
    {
        // Indexes outside 0 to 6 are ignored, so the array is never written out of range.
        if( index < 0 || index > m_MaxTypeCount - 1)
        {
            return;
        }
		m_nLotTypeState[index] = type;
    }
    //获取当前额外奖励状态
    public int GetLotTypeExtraReward(int index)
    {
       // Returns the state stored by SetLotTypeExtraReward for that slot.
       return m_nLotTypeState[index];
    }
    // 获取抽奖类型 获取抽奖次数
    public int GetLotType() { return m_nLotType; }
    /// <summary>
    /// Returns the shared show-card list itself, so changes made by the caller affect what Update
    /// will announce.
    /// </summary>
    public int GetLotTimes() { return m_nTimes; }
    public int GetDirty() { return m_nDirty; }
    public List<CardStatus> GetShowCards() { return m_ShowCards; }
    public void ShowCardsComplete()
    {
        // Clears before sending, so the queue is empty again even before the server replies.
        m_ShowCards.Clear();
        Game.Instance().GetNetMsgSender().Send(string.Empty, ProtocolType.CS_LOTTERY_COMPLETE);
    }

    int GetLotteryIdByType(ECardLotteryType eType, List<EActivityType> lActivityType)
    {
        // Takes the first id from OpenActivityIdsFilter; when no open activity yields one, the
        // lottery type number itself is used as the rate table id.
        List<int> result = OpenActivityIdsFilter(eType, lActivityType);
        if(result != null && result.Count > 0)
        {
            return result[0];
        }
        else
        {
            return (int)eType;
        }
    }

    List<int> GetLotteryGroupId(ECardLotteryType eType)
    {
        List<EActivityType> lActivityType = new List<EActivityType> { EActivityType.EAT_LotteryCard };
        int nLotteryId = GetLotteryIdByType(eType, lActivityType);
        // This lookup is the default. The mixer and sheet branches below replace it with rows
        // named by activity parameters.
        CSVLotteryRateNew.Item csvItem = CSVLotteryRateNew.Instance().GetItem(nLotteryId);
        
        if (eType == ECardLotteryType.CLT_Mixer)
        {
            int nActivityId = SYSActivitySystem.Instance().GetActivityIDByType(EActivityType.EAT_LotteryMixer);
            CSVActivity.Item csvAct = CSVActivity.Instance().GetItem(nActivityId);
            // Mixer goes through two more tables: the open mixer activity's nParam1 gives a
            // CSVMixerLottery row, whose nLotteryType names the rate row.
            CSVMixerLottery.Item csvMixer = CSVMixerLottery.Instance().GetItem(csvAct.nParam1);

            csvItem = CSVLotteryRateNew.Instance().GetItem(csvMixer.nLotteryType);
        }
        else if(eType == ECardLotteryType.CLT_Sheet || eType == ECardLotteryType.CLT_SheetSpecial)
        {
            int nActivityId = SYSActivitySystem.Instance().GetActivityIDByType(EActivityType.EAT_LotterySheet);
            CSVActivity.Item csvAct = CSVActivity.Instance().GetItem(nActivityId);
            // If no sheet activity row is found, csvItem stays the default lookup. With a row,
            // nParam1 picks the normal sheet rate row and nParam2 the special one.
            if (csvAct != null)
            {
                if (eType == ECardLotteryType.CLT_Sheet)
                {
                    csvItem = CSVLotteryRateNew.Instance().GetItem(csvAct.nParam1);
                }
                else if (eType == ECardLotteryType.CLT_SheetSpecial)
                {
                    csvItem = CSVLotteryRateNew.Instance().GetItem(csvAct.nParam2);
                }
            }
        }

        // Always returns ten group ids in column order, zeros included; callers skip the zero ids.
        List<int> result = new List<int>();
        result.Add(csvItem.nGroupID_1);
        result.Add(csvItem.nGroupID_2);
        result.Add(csvItem.nGroupID_3);
        result.Add(csvItem.nGroupID_4);
        result.Add(csvItem.nGroupID_5);
        result.Add(csvItem.nGroupID_6);
        result.Add(csvItem.nGroupID_7);
        result.Add(csvItem.nGroupID_8);
        result.Add(csvItem.nGroupID_9);
        result.Add(csvItem.nGroupID_10);

        return result;
    }

    public int GetLotteryCardnAdvLevel(int eType, int nCardId)
    {
        // Only CLT_SuperCard draws look up an advance level; every other type returns 0.
        if(eType != (int)ECardLotteryType.CLT_SuperCard)            //神卡抽取才需要判断承阶
        {
            return 0;
        }

        List<int> lGroupNewIdList = GetLotteryGroupNewCsvIdList((ECardLotteryType)eType);
        // Returns the nAdvLevel of the first group row whose card matches, or 0 when the card is
        // in no group of this type.
        foreach (int id in lGroupNewIdList)
        {
            CSVLotteryGroupNew.Item csvLcc = CSVLotteryGroupNew.Instance().GetItem(id);
            if (csvLcc.nCardID == nCardId)
            {
                return csvLcc.nAdvLevel;
            }
        }

        return 0;
    }

    /// <summary>
    /// Collects CSVLotteryGroupNew row ids (not card ids) for every nonzero group of the type.
    /// Contains keeps each row once even if two groups list the same id.
    /// </summary>
    List<int> GetLotteryGroupNewCsvIdList(ECardLotteryType eType)
    {
        List<int> cards = new List<int>();
        List<int> groupIdList = GetLotteryGroupId(eType);
        foreach (int id in groupIdList)
        {
            if (id == 0)
                continue;

            foreach (KeyValuePair<int, CSVLotteryGroupNew.Item> kvp in CSVLotteryGroupNew.Instance().m_kItems)
            {
                CSVLotteryGroupNew.Item item = kvp.Value;
                if (item.nGroupType == id && !cards.Contains(item.id))        //去掉重复
                {
                    cards.Add(item.id);
                }
            }
        }
        return cards;
    }

    /// <summary>
    /// Same walk as GetLotteryGroupNewCsvIdList, but it collects distinct card ids. A card found in
    /// two groups is listed once, at its first position.
    /// </summary>
    List<int> GetLotteryCardList(ECardLotteryType eType)
    {
        List<int> cards = new List<int>();
        List<int> groupIdList = GetLotteryGroupId(eType);
        foreach (int id in groupIdList)
        {
            if (id == 0)
                continue;

            foreach (KeyValuePair<int, CSVLotteryGroupNew.Item> kvp in CSVLotteryGroupNew.Instance().m_kItems)
            {
                CSVLotteryGroupNew.Item item = kvp.Value;
                if (item.nGroupType == id && !cards.Contains(item.nCardID))
                {
                    cards.Add(item.nCardID);
                }
            }
        }
        return cards;
    }

    public List <ResData> GetLotteryBorderResDataList()
    {
        List<int> weaponIdList = new List<int>();
        Dictionary<int, int> dicWeaponType = new Dictionary<int, int>();

        // Config row 1 gives the bag entry whose weapon items make up the border list.
        int nRFLotyType = CSVDisanxiConfig.Instance().GetItem(1).nRFLotyType;
        foreach (KeyValuePair<int,CSVMagicWeaponBag.Item> kvp in CSVMagicWeaponBag.Instance().m_kItems)
        {
            if(kvp.Value.nEntry== nRFLotyType)
            {
                weaponIdList.Add(kvp.Value.nItemID);
            }
        }

        List<ResData> resDatas = new List<ResData>();
        ResData resData = new ResData();
        for (int i = 0; i < weaponIdList.Count; ++i )
        {
            int nItemId = weaponIdList[i];
            CSVResourceItem.Item csvResItem = CSVResourceItem.Instance().GetItem(nItemId);
            if (csvResItem == null)
                continue;

            // Each item is formatted as a reward of count 1, and kParam[0] of the result is the
            // key used to drop duplicates.
            resData = SYSInfoSystem.Instance().FormatReward(csvResItem.nItemClass, csvResItem.nItemType, 1);

            if (resData == null)
                continue;

            // Only the first item per kParam[0] value is kept, so the result lists each kind once,
            // in table order.
            if (!dicWeaponType.ContainsKey(resData.kParam[0]))
            {
                dicWeaponType.Add(resData.kParam[0], 1);
                resDatas.Add(resData);
            }
        }

        return resDatas;
    }

    /// <summary>
    /// Builds the preview list for a lottery type: it finds the card pool, filters it through
    /// SYSCardSystem, and then orders it.
    /// </summary>
    public List<int> GetLotteryCardPhotoList(int eType, List<int> kDiamondSubQualityFilter = null, List<int> kQualityFilter = null, List<int> kMilitypeFilter = null, List<int> kGenderFilter = null, List<int> kCountryFilter = null)
    {
        //筛选对应tab的所有卡片，历史G版没有做抽卡预览功能，所以没有参考代码，简单方式实现
        // 添加配卡与配卡组的支持
        // 根据活动表筛选出对应tab的卡
        CSVActivity.Item csvActivity = null;
		// The first open EAT_AdvancedLottery activity decides the pool. Its strParam2 holds pairs
		// "type rateId" split by '|'; with "1 20|2 21" and eType 2, nLotRateID becomes 21. The
		// outer loop stops at that activity even when no pair matches.
		int nLotRateID = 0;
		foreach (KeyValuePair<int, CSVActivity.Item> kvp in CSVActivity.Instance().m_kItems)
		{
			CSVActivity.Item item = kvp.Value;

            SYSAcivityBase actBase = SYSActivitySystem.Instance().GetAcivity(item.id);
            if (actBase == null || !actBase.IsOpen())       // 增加判空以及活动是否开启
                continue;

            if (item.nType == (int)EActivityType.EAT_AdvancedLottery)
			{
				csvActivity = item;
				string[] strings = csvActivity.strParam2.Split(new char[] { '|' });
				foreach (string str in strings)
				{
					string[] paramStrs = str.Split(new char[] { ' ' });
					if (paramStrs.Length >= 2 && int.Parse(paramStrs[0])== eType)
					{
						nLotRateID = int.Parse(paramStrs[1]);
						break;
					}
				}
				break;
			}
		}

		List<int> lCards = new List<int>();
		// With no rate id the normal group lookup is used; otherwise the card pool comes straight
		// from the groups of that rate row.
		if(nLotRateID == 0)
		{
			lCards = GetLotteryCardList((ECardLotteryType)eType);
		}
		else
		{
			CSVLotteryRateNew.Item csvItem = CSVLotteryRateNew.Instance().GetItem(nLotRateID);

			List<int> result = new List<int>();
			result.Add(csvItem.nGroupID_1);
			result.Add(csvItem.nGroupID_2);
			result.Add(csvItem.nGroupID_3);
			result.Add(csvItem.nGroupID_4);
			result.Add(csvItem.nGroupID_5);
			result.Add(csvItem.nGroupID_6);
			result.Add(csvItem.nGroupID_7);
			result.Add(csvItem.nGroupID_8);
			result.Add(csvItem.nGroupID_9);
			result.Add(csvItem.nGroupID_10);

			foreach (int id in result)
			{
				if (id == 0)
					continue;

				foreach (KeyValuePair<int, CSVLotteryGroupNew.Item> kvp in CSVLotteryGroupNew.Instance().m_kItems)
				{
					CSVLotteryGroupNew.Item item = kvp.Value;
					if (item.nGroupType == id && !lCards.Contains(item.nCardID))        //去掉重复
					{
						lCards.Add(item.nCardID);
					}
				}
			}
		}

		// The optional filters are passed on with the candidate pool; a null filter is handed over
		// as it is.
		List<int> lCardsNoTransform = Singleton<SYSCardSystem>.Instance().GetCardPhotoList(kDiamondSubQualityFilter, kQualityFilter, kMilitypeFilter, kGenderFilter, kCountryFilter, lCards);
		List<int> result_ = new List<int>();
        List<int> lTransCardByLevel = new List<int>();
        List<int> lTransCardLow = new List<int>();
        for (int i = 0; i < lCardsNoTransform.Count; ++i)
        {
            CSVCard.Item csvCard = CSVCard.Instance().GetItem(lCardsNoTransform[i]);
            if (csvCard == null)
                continue;

            // Grouping: quality 5 cards with nUncommon 0 go first, then cards whose index from
            // GetCardnIndexByCSVId is 0, then the rest. The joined list is then given to
            // SortListByQualityAndZhanli before it is returned.
            if(csvCard.nQuality == 5 && csvCard.nUncommon == 0)
            {
                result_.Add(lCardsNoTransform[i]);
            }
            else if (Singleton<SYSCardSystem>.Instance().GetCardnIndexByCSVId(lCardsNoTransform[i]) == 0)
            {
                lTransCardLow.Add(lCardsNoTransform[i]);
            }
            else
            {
                lTransCardByLevel.Add(lCardsNoTransform[i]);
            }
        }

		result_.AddRange(lTransCardLow);
		result_.AddRange(lTransCardByLevel);
        Singleton<SYSCardSystem>.Instance().SortListByQualityAndZhanli(result_);
		return result_;
    }
    #region 十人同行
    public bool CheckCard(bool isSingleLottery = true)
    {
        // Fails when the owned card count is greater than 500 minus the need: a single draw fails
        // at 500 cards, and a multi draw needs room for 5, so it fails above 495.
        int needCapacity = isSingleLottery ? 1 : 5;
        if (Singleton<SYSCardSystem>.Instance().GetAllCardGuid().Count > 500 - needCapacity)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.CardCopiesFull);
            return false;
        }
        return true;
    }

    public bool CheckWeapon(bool isSingleLottery)
    {
        // Same rule with a cap of 200: a multi draw needs room for 10, so it fails above 190, and
        // the notice shows that 190.
        int needCapacity = isSingleLottery ? 1 : 10;
        int nCurWeaponCount = Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponList().Count;
        if (nCurWeaponCount > 200 - needCapacity)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(string.Format(ConstString.WeaponFull, 200 - needCapacity));
            return false;
        }
        return true;
    }
    #endregion

    /// <summary>
    /// 返回累计抽奖活动中，对应抽牌类型的活动类型
    /// 目前活动类型有:
    ///   6: 元宝抽奖次数记录
    ///   7: 银币抽卡次数记录        0: 魏国 1: 蜀国 2: 吴国 3: 群雄
    ///   8: 兵法抽卡次数记录
    /// </summary>
    /// <param name="eType"></param>
    /// <returns></returns>
    public int GetAccunmuActConcernType(ECardLotteryType eType)
    {
        // Unlisted types give -1. Types from 300 to 350 are lucky bag types (see
        // GetCardLotteryTypes) and give 15; for example bag 12 becomes type 312, which maps to 15.
        int nActInt = -1;
        switch (eType)
        {
            case ECardLotteryType.CLT_RMB:
                nActInt = 6;
                break;
            case ECardLotteryType.CLT_Weapon:
                nActInt = 8;
                break;
            case ECardLotteryType.CLT_Wei:
            case ECardLotteryType.CLT_Shu:
            case ECardLotteryType.CLT_Wu:
            case ECardLotteryType.CLT_Qun:
                nActInt = 7;
                break;
            default:
                if ((int)eType >= 300 && (int)eType <= 350)
                    nActInt = 15;
                break;
        }
        return nActInt;
    }

    public bool IsShopTypeInActivity(ECardShopType eShopType)
    {
        // True as soon as any lottery type sold by the shop has an open activity of a type in
        // m_lActivityType.
        List<ECardLotteryType> cardlotteryTypes = Singleton<SYSLotteryCard>.Instance().GetCardLotteryTypes(eShopType);
        foreach(var eType in cardlotteryTypes)
        {
            List<int> openActIds = OpenActivityIdsFilter(eType, m_lActivityType);
            if (openActIds.Count > 0)
                return true;
        }

        return false;
    }

    public List<int> OpenActivityIdsFilter(ECardLotteryType eLotType, List<EActivityType> lActivityKeepType)
    {
        // Walks the open activities, keeps only the types in lActivityKeepType, and applies a
        // match rule per activity type. The returned ids are not all activity ids.
        List<int> lActivityIds = new List<int>();

        List<int> lOpenAct = SYSActivitySystem.Instance().GetOpenActivity();
        foreach (var nActId in lOpenAct)
        {
            SYSAcivityBase actBase = SYSActivitySystem.Instance().GetAcivity(nActId);
            if (!lActivityKeepType.Contains((EActivityType)actBase.m_iAcivityType))
                continue;
            //抽卡额外奖励活动
            if ((EActivityType)actBase.m_iAcivityType == EActivityType.EAT_ExtraReward)
            {
                // An extra reward activity counts when its state for this lottery type is 1.
                SYSActivityExtraReward OBJ = actBase as SYSActivityExtraReward;
                if (OBJ.GetLotTypeState((int)eLotType) == 1)
                {
                    lActivityIds.Add(actBase.m_iAcivityID);
                }
            }
            //抽卡累计奖励活动
            else if ((EActivityType)actBase.m_iAcivityType == EActivityType.EAT_Accumulation)
            {
                // An accumulation activity counts when its concern type equals the value from
                // GetAccunmuActConcernType for this lottery type.
                SYSActivityAccumulation OBJ = actBase as SYSActivityAccumulation;
                if ((int)OBJ.GetActivityConcenrnType(actBase.m_iAcivityID) == Singleton<SYSLotteryCard>.Instance().GetAccunmuActConcernType(eLotType))
                {
                    lActivityIds.Add(actBase.m_iAcivityID);
                }
            }
            //抽卡概率提升活动
            else if ((EActivityType)actBase.m_iAcivityType == EActivityType.EAT_AdvancedLottery)
            {
                // For an advanced lottery activity, the second number of each matching "type
                // rateId" pair is added, so the list gets rate table ids here instead of the
                // activity id. GetLotteryIdByType relies on this when it takes the first entry.
                CSVActivity.Item csvItem = CSVActivity.Instance().GetItem(nActId);
                string[] strings = csvItem.strParam2.Split(new char[] { '|' });
                foreach (string str in strings)
                {
                    string[] paramStrs = str.Split(new char[] { ' ' });
                    if (paramStrs.Length > 1 && int.Parse(paramStrs[0]) == (int)eLotType)
                    {
                        lActivityIds.Add(int.Parse(paramStrs[1]));
                    }
                }
            }
            else if (actBase.m_iAcivityType == (int)EActivityType.EAT_MagicWeaponLottery)
            {
                // A magic weapon lottery activity only counts for CLT_Weapon, and its own id is
                // added.
                if (eLotType == ECardLotteryType.CLT_Weapon)
                {
                    CSVActivity.Item csvItem = CSVActivity.Instance().GetItem(nActId);
                    if (csvItem != null)
                    {
                        lActivityIds.Add(csvItem.id);
                    }
                }
            }
        }
        return lActivityIds;
    }

    public List<ECardLotteryType> GetCardLotteryTypes(ECardShopType eType)
    {
        List<ECardLotteryType> result = new List<ECardLotteryType>();
        switch (eType)
        {
            case ECardShopType.EST_NormalCard:
                {
                    result.Add(ECardLotteryType.CLT_Normal);
                    result.Add(ECardLotteryType.CLT_RMB);
                }
                break;
            case ECardShopType.EST_ValuableCard:
                {
                    result.Add(ECardLotteryType.CLT_Wei);
                    result.Add(ECardLotteryType.CLT_Shu);
                    result.Add(ECardLotteryType.CLT_Wu);
                    result.Add(ECardLotteryType.CLT_Qun);
                }
                break;
            case ECardShopType.EST_Weapon:
                {
                    result.Add(ECardLotteryType.CLT_Weapon);
                }
                break;
            case ECardShopType.EST_LuckyBag:
                {
                    // Lucky bag types are 300 plus the bag id. Bags above id 50 are skipped with a
                    // debug message so types stay within 300 to 350, and closed bags are left out.
                    if (!Singleton<SYSLuckyBag>.Instance().IsAnyLuckyBagOpen())
                        break;
                    foreach (KeyValuePair<int, SYSLuckyBag.LuckyBagInfo> kvp in Singleton<SYSLuckyBag>.Instance().GetDicLuckyBagInfo())
                    {
                        SYSLuckyBag.LuckyBagInfo info = kvp.Value;
                        int nLuckyId = info.m_nId;
                        if (300 + nLuckyId > 350)
                        {
                            SYSInfoSystem.Instance().ShowDebugInfo("nLuckyId " + nLuckyId + "should less than " + 50);
                            continue;
                        }
                        if (info.isOpen)              // 活动开启
                            result.Add((ECardLotteryType)(300 + nLuckyId));
                    }
                }
                break;
        }

        return result;
    }
    #region 走马灯抽卡

    public int GetCurSheetId()
    {
        return m_SheetIdCur;
    }
    public List<int> SheetGetObtainPos()
    {
        return m_SheetObtain;
    }
    /// <summary>
    /// Copies the elements so that Pre becomes a separate list matching Cur; the next draw response
    /// then compares against it.
    /// </summary>
    public void SheetObtainListUpdate()
    {
        m_SheetObtainPre.Clear();
        foreach (int id in m_SheetObtainCur)
        {
            m_SheetObtainPre.Add(id);
        }
    }
    public List<int> SheetGetObtainCurList()
    {
        return m_SheetObtainCur;
    }
    public List<int> SheetGetObtainPreList()
    {
        return m_SheetObtainPre;
    }
    public void OnRequesGetSheetInfo(bool isRefresh)
    {
        // The wait for SC_SHEET_INFO is registered for both the refresh and the plain info
        // requests, since both answer with that message.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_SHEET_INFO);
        if (isRefresh)
        {
            Game.Instance().GetNetMsgSender().Send(m_ReqSheet, ProtocolType.CS_REQ_SHEET_REFRESH);
        }
        else
        {
            Game.Instance().GetNetMsgSender().Send(m_ReqSheet, ProtocolType.CS_REQ_SHEET_LOTTERY_INFO);
        }
    }

    void RefreshSheetId(int serverSheetId)
    {
        // Tip03 is queued only when an existing sheet is replaced. The first id after 0, or a
        // repeat of the same id, adds no tip.
        if(m_SheetIdCur == serverSheetId)
        {
            return;
        }
        if(m_SheetIdCur != 0)
        {
            m_lSheetLotteryTip.Add(ConstString.UI_CardSheetShop_Tip03);
        }
        m_SheetIdCur = serverSheetId;
    }

    void OnRecieve_SCSheetInfo(int iMsgType, MemoryStream kStream)
    {
        SCSheetLottery kSimpleInstanceRes = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCSheetLottery)) as SCSheetLottery;
        if (kSimpleInstanceRes == null)
            return;
        
        RefreshSheetId(kSimpleInstanceRes.sheet_id);
        // Server-side rewarded cells become the baseline that the next draw response is compared
        // against; null becomes an empty list.
        m_SheetObtainPre = kSimpleInstanceRes.rewarded_cell_idxs;
        if (m_SheetObtainPre == null)
            m_SheetObtainPre = new List<int>();

        MessageHelper.Broadcast(MessageName.MN_LotterySheetGetSheetInfo, m_SheetIdCur, m_SheetObtainPre, kSimpleInstanceRes.lucy_count);
    }

    public List<string> GetSheetLotteryTipList()
    {
        return m_lSheetLotteryTip;
    }
    /// <summary>
    /// Distinct nonzero cell indexes of a sheet, in table order.
    /// </summary>
    List<int> GetAllCellIdxBySheetId(int sheetId)
    {
        List<int> ids = new List<int>();
        foreach(CSVSheetLottery.Item _item in CSVSheetLottery.Instance().m_kItems.Values)
        {
            if (_item.nSheetId == sheetId && _item.nCellIdx != 0 && !ids.Contains(_item.nCellIdx))
            {
                ids.Add(_item.nCellIdx);
            }
        }
        return ids;
    }
    public void AddSheetLotteryTip(int sheetId, List<int> preIds, List<int> curIds, List<int> rewarded_bingo_idxs)
    {
        // If some earlier cell is missing from the current list, the sheet has reset, so the whole
        // sheet's cells stand in as current. For example, with eight cells earlier and none now,
        // only the ninth cell counts as newly won.
        if(preIds.Except(curIds).ToList().Count > 0)
        {
            curIds = GetAllCellIdxBySheetId(sheetId);
        }
        // Newly won cells are those in the current list and not in the earlier one: earlier {1,5}
        // and current {1,5,9} give {9}.
        List<int> ids = curIds.Except(preIds).ToList();
        List<CSVSheetLottery.Item> cells = new List<CSVSheetLottery.Item>();
        foreach (int index in ids)
        {
            foreach (CSVSheetLottery.Item _item in CSVSheetLottery.Instance().m_kItems.Values)
            {
                if (_item.nSheetId == sheetId && _item.nCellIdx == index)
                {
                    cells.Add(_item);
                }
            }
        }

        // Bingo entries are row ids for CSVSheetLottery, not cell indexes; unknown ids are
        // skipped.
        if (rewarded_bingo_idxs != null)
        {
            for (int i = 0; i < rewarded_bingo_idxs.Count; i++)
            {
                CSVSheetLottery.Item _item = CSVSheetLottery.Instance().GetItem(rewarded_bingo_idxs[i]);
                if (_item != null)
                {
                    cells.Add(_item);
                }
            }
        }
        
        for (int i = 0; i < cells.Count; i++)
        {
            ResData resData = SYSInfoSystem.Instance().FillResData(cells[i].strReward);
            // Reward type 0 gives a cell tip with the index, item name and short count. Any other
            // type gives two Tip02 lines: the reward itself, and then the special count of 1.
            if (cells[i].nRewardType == 0)
            {
                m_lSheetLotteryTip.Add(string.Format(ConstString.UI_CardSheetShop_Tip01, cells[i].nCellIdx, SYSInfoSystem.Instance().GetResourceName(resData.eType, resData.kParam[0]), StringHelper.NumberShorthand(resData.nCount)));
            }
            else
            {
                m_lSheetLotteryTip.Add(string.Format(ConstString.UI_CardSheetShop_Tip02, SYSInfoSystem.Instance().GetResourceName(resData.eType, resData.kParam[0]), StringHelper.NumberShorthand(resData.nCount)));
                m_lSheetLotteryTip.Add(string.Format(ConstString.UI_CardSheetShop_Tip02, ConstString.UI_CardSheetShop_SpecialCount, 1));
            }
        }
    }

    // 走马灯抽卡回包处理
    void OnRecieve_SCSheetLotteryCard(int iMsgType, MemoryStream kStream)
    {
        // Order matters here. Cur is replaced from the response, tips are built against Pre, and
        // only then can the sheet id change. This way reward tips for the finished sheet come
        // before the sheet-change tip in the list.
        SCSheetLottery sheet = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCSheetLottery)) as SCSheetLottery;
        if (sheet == null)
            return;

        m_SheetObtainCur = sheet.rewarded_cell_idxs;
        if (m_SheetObtainCur == null)
            m_SheetObtainCur = new List<int>();
        AddSheetLotteryTip(sheet.sheet_id, m_SheetObtainPre, m_SheetObtainCur, sheet.rewarded_bingo_idxs);
        RefreshSheetId(sheet.sheet_id);
        //计算本次抽到的位置
        m_SheetObtain = new List<int>();
        // An empty Cur means the sheet was completed by this draw, so every cell from 1 to 9 not
        // in Pre counts as drawn. Pre {1..7,9} gives {8}.
        if (m_SheetObtainCur.Count == 0)
        {
            //砸蛋走马灯是抽的最后一次，该次抽得的号码需要特殊处理
            for (int i = 1; i <= Max_Cell_Index; ++i)
            {
                if (!m_SheetObtainPre.Contains(i))
                    m_SheetObtain.Add(i);
            }
        }
        else
        {
            foreach (int id in m_SheetObtainCur)
            {
                if (!m_SheetObtainPre.Contains(id))
                    m_SheetObtain.Add(id);
            }
        }

        // The card part is handled like OnRecieve_SCLotteryCard: entry 0 is the headline, entries
        // from 1 form the list, and notices are queued only when entry 0 has guid 0.
        SCLotteryCard scLotteryCard = sheet.card;
        //发送抽卡回包
        int nID = scLotteryCard.lieCard[0].cardID;
        int nLevel = scLotteryCard.lieCard[0].caredLevel;
        int nAdv = scLotteryCard.lieCard[0].cardAdvLevel;
        Card cardItem = new Card(nID, nLevel, nAdv);
        List<Card> cardList = new List<Card>();

        m_ShowCards.Clear();

        for (int i = 1; i < scLotteryCard.lieCard.Count; ++i)
        {
            nID = scLotteryCard.lieCard[i].cardID;
            nLevel = scLotteryCard.lieCard[i].caredLevel;
            nAdv = scLotteryCard.lieCard[i].cardAdvLevel;
            cardList.Add(new Card(nID, nLevel, nAdv));

            if (scLotteryCard.lieCard[0].guid == 0)
            {
                CardStatus cs = new CardStatus();
                cs.cardId = nID;
                cs.cardLevel = nLevel;
                cs.cardAdv = nAdv;
                cs.newCard = Singleton<SYSCardSystem>.Instance().Collected(nID);
                m_ShowCards.Add(cs);
            }
        }
        // The broadcast also carries lucy_count, and m_nDirty advances as it does for normal
        // draws.
        MessageHelper.Broadcast(MessageName.MN_LotterySheetRsp, cardItem, cardList, sheet.lucy_count);
        m_nDirty++;
    }
    public int GetLotteryCost(ECardLotteryType eType)
    {
        int costCount = 0;
        // Linear scan for the row whose id equals the type number; returns 0 when none matches.
        foreach (KeyValuePair<int, CSVLotteryType.Item> kvp in CSVLotteryType.Instance().m_kItems)
        {
            CSVLotteryType.Item item = kvp.Value;
            if (item.id == (int)eType)
            {
                costCount = item.nResCount;
                break;
            }
        }
        return costCount;
    }

    public List<int> GetGodCardList()
    {
        List<int> result = new List<int>();
        string cardDesc = string.Empty;
        // Card ids come from row 3's strCardDesc, split on '|' and parsed in order.
        foreach (KeyValuePair<int, CSVLotteryType.Item> kvp in CSVLotteryType.Instance().m_kItems)
        {
            CSVLotteryType.Item item = kvp.Value;
            if (item.id == 3)
            {
                cardDesc = item.strCardDesc;
                break;
            }
        }
        string[] csvCard = cardDesc.Split(new char[] { '|' });
        for (int i = 0; i < csvCard.Length; ++i)
        {
            result.Add(int.Parse(csvCard[i]));
        }
        return result;
    }

    public int GetSheetFxIndex(int nIndex)
    {
        int nfx = -1;             // 从左到右， 从上到下
        int[] specialIndex = new int[] { 1, 3, 7, 9, 5 };
        // Only cells 1, 3, 7, 9 and 5 map to 0 to 4; any other index gives -1 from Array.IndexOf.
        nfx = Array.IndexOf(specialIndex, nIndex);
        // 左 上 右 下 中         0 1 2 3 4
        return nfx;
    }

    public void GetSheetLotteryLineReward(ref ERewardType eType, ref int nCount)
    {
        // Fills the ref outputs from the first reward-type-1 row of the current sheet and leaves
        // them unchanged when there is none.
        foreach(var _item in CSVSheetLottery.Instance().m_kItems)
        {
            CSVSheetLottery.Item item = _item.Value;
            if (item.nSheetId == m_SheetIdCur && item.nRewardType == 1)
            {
                string strReward = item.strReward;
                ResData resData = SYSInfoSystem.Instance().FillResData(strReward);
                eType = resData.eType;
                nCount = resData.nCount;
                break;
            }
        }
    }
    #endregion

    #region 宝物筛选
    public void OnReqTreasureLottery(int nEventType, int nParam = 0)
    {
        // The request is a GameEvent with the event type and a single int param, which defaults to
        // 0.
        sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
        gameEvent.eventtype = nEventType;
        gameEvent.intparam = new List<int>();
        gameEvent.intparam.Add(nParam);

        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_TREASURE_LOTTERY_REQ);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_TREASURE_LOTTERY_RSP);

    }
    void OnRecTreasureLotteryData(int iMsgType,MemoryStream kStream)
    {
        // The parsed message is kept so GetTreasureData can return it, even when the op type
        // matches no case.
        m_kTreasureData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCTreasureLottery)) as SCTreasureLottery;
        if (m_kTreasureData == null)
            return;

        int nOpType = m_kTreasureData.iOpType;
        // Op types 0 and 2 both broadcast a refresh, and 2 also shows a success notice. Type 1
        // broadcasts the reward positions joined by '|', so [3,7,8] becomes "3|7|8".
        switch(nOpType)
        {
            case 0:
                {
                    MessageHelper.Broadcast(MessageName.MN_TreasureLotteryRefresh);
                }
                break;
            case 2:
                {
                    MessageHelper.Broadcast(MessageName.MN_TreasureLotteryRefresh);
                    SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.Refresh_Success);
                }
                break;
            case 1:
                {
                    if(m_kTreasureData.iItemPos == null)
                    {
                        SYSInfoSystem.Instance().ShowDebugInfo("Reward pos is null");
                        return;
                    }

                    string strPos = string.Empty;
                    for(int i = 0; i < m_kTreasureData.iItemPos.Count; ++i)
                    {
                        if(i == 0)
                        {
                            strPos += m_kTreasureData.iItemPos[i];
                        }
                        else
                        {
                            strPos += "|" + m_kTreasureData.iItemPos[i];
                        }
                    }

                    MessageHelper.Broadcast<string>(MessageName.MN_TreasureLotteryReward, strPos);
                }
                break;
        }
    }

    public SCTreasureLottery GetTreasureData()
    {
        return m_kTreasureData;
    }

    public CSVTreasureLotteryConf.Item GetTreasureConfig()
    {
        // Config row 1 is the only treasure config row read; null is returned when it is absent.
        CSVTreasureLotteryConf.Item item = CSVTreasureLotteryConf.Instance().GetItem(1);
        if(item != null)
        {
            return item;
        }
        return null;
    }

    public int GetTreasureMaxLuckPoint()
    {
        CSVTreasureLotteryConf.Item item = CSVTreasureLotteryConf.Instance().GetItem(1);
        // Falls back to 0 when config row 1 is absent.
        int nType = 0;
        if(item != null)
        {
            nType = item.nMaxLuck;
        }

        return nType;
    }
    #endregion
}
