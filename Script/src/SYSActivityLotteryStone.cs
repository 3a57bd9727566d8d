/// <summary>
/// @brief 招财神活动
/// </summary>
using System.Collections.Generic;

public class SYSActivityLotteryStone : SYSAcivityBase
{
    /// <summary>
    /// Six-entry tables filled by InitEx from consume rows 0 to 5: draw counts, ticket cost from
    /// nParam3 and money cost from nParam1.
    /// </summary>
    public int[] m_iLotTimes = new int[MAX_LOT_PARAMS];
    public int[] m_iConsumeTicket = new int[MAX_LOT_PARAMS];
    public int[] m_iConsumeMoney = new int[MAX_LOT_PARAMS];
    public int m_nRewardIndex;
    public int m_nPanelNum;
    public string m_nRewardName;
    public int m_nRewardNum = 0;
    public bool m_bHarmonized = false;
    public int m_nMaxLuckPoint = 0;

    private ResData m_kRecordData = new ResData();

    public const int DALIY_LOT_TIMES = 500;
    public const int HALFPRICE_LOT_COUNT = 20;
    public const int MAX_LOT_PARAMS = 6;

    public override bool InitEx(CSVActivity.Item rItem)
    {
        // Repeats the id and type that the base Init has already copied before calling this hook;
        // nParam1 of the activity row becomes the luck cap.
        m_iAcivityID = rItem.id;
        m_iAcivityType = rItem.nType;
        m_nMaxLuckPoint = rItem.nParam1;

        for (int i = 0; i < MAX_LOT_PARAMS; i++)
        {
            CSVActivityLotStoneConsume.Item consumeItem = CSVActivityLotStoneConsume.Instance().GetItem(i);
            m_iLotTimes[i] = consumeItem.nNum;

            m_iConsumeMoney[i] = consumeItem.nParam1;
            m_iConsumeTicket[i] = consumeItem.nParam3;
        }

        // Read once at init, so a later change to that limit is not picked up here.
        m_bHarmonized = SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_Harmonious, false);

        return true;
    }

    public void Exit()
    {
    }

    public void SendLotRequest(int msgType, int multi)
    {
        // Sends [activity id, msgType, multi] as one activity event.
        sanguoprotocol.GameEvent ev = new sanguoprotocol.GameEvent();
        ev.intparam = new System.Collections.Generic.List<int>();
        ev.intparam.Add(m_iAcivityID);
        ev.intparam.Add(msgType);
        ev.intparam.Add(multi);

        Game.Instance().GetNetMsgSender().Send(ev, ProtocolType.CS_ACTIVITY_EVENT);
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForGameEvent(15, 0, 5.0f, 1, 1);
    }

    public override void OnAcivityEvent(sanguoprotocol.GameEvent kGameEvent)
    {
        // Replies need six parameters: id, type, panel, reward index, reward type and reward
        // count.
        if (kGameEvent.intparam.Count < 6)
        {
            UnityEngine.Debug.LogError("Activity LotStone GameEvent param not enough. server error");
            return;
        }

        int type = kGameEvent.intparam[1];

        // Type 2 replies return before any field is set.
        if (type == 2)
        {
            // take luck time award
            return;
        }

        m_nPanelNum = kGameEvent.intparam[2];
        m_nRewardIndex = kGameEvent.intparam[3];

        // Listeners run before m_kRecordData is replaced, so a listener that calls
        // GetRecordResData during the broadcast still sees the previous reward.
        MessageHelper.Broadcast(MessageName.MN_LotStoneResult, m_nPanelNum, m_nRewardIndex);
        m_kRecordData = new ResData();
        m_kRecordData.eType = (ERewardType)kGameEvent.intparam[4];
        m_kRecordData.nCount = kGameEvent.intparam[5];
    }

    public ResData GetRecordResData()
    {
        return m_kRecordData;
    }

    public override bool JoinIn()
    {
        // Opens the lottery screen and passes it this activity's id.
        UnityEngine.GameObject uiObj = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_LOTTERY_STONE, 0, 0);
        UILotteryStone lotterystone = uiObj.GetComponent<UILotteryStone>();
        lotterystone.SetActivityID(m_iAcivityID);

        return true;
    }

    public int GetMaxLuckPoint()
    {
        return m_nMaxLuckPoint;
    }
}
