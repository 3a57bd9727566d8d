/*
 * Serves the resource-production screens from two cached server snapshots, which the OnRec*Update
 * handlers refresh, along with the CSVResProduct* tables. Task state is not stored separately. It
 * is worked out from each task's start time, its table duration and the server time. The OnReq*
 * methods send requests, and their results return only when the server pushes new assets. Card
 * suggestions and condition checks combine the task tables with the card system's cards.
 */
using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// Resource production: the fields (units) and their output, the production tasks that cards go
/// on and the plunder fights, from the resource, PvP and enemy assets PlayerData stores and the
/// CSVResProduct* tables. Requests go as game events.
/// </summary>
public class SysResProduce : Singleton<SysResProduce>
{
    /// <summary>
    /// Null until the first task-list update. Every reader of this snapshot then returns 0 or an
    /// empty list.
    /// </summary>
    private SCResourceProduceAsset m_kAsset = null;
    private EnemyAsset m_kEnemy = null;

    /// <summary>
    /// Only re-reads PlayerData. It must run after PlayerData has stored the new resource asset.
    /// </summary>
    public void OnRecTaskListUpdate()
    {
        m_kAsset = PlayerData.Instance().GetDataObject<SCResourceProduceAsset>(DataTypeIndex.DTI_Res);
    }

    public void OnRecEnemyAssetUpdate()
    {
        m_kEnemy = PlayerData.Instance().GetDataObject<EnemyAsset>(DataTypeIndex.DTI_Enemy);
    }

    /// <summary>
    /// The target a plunder search found opens the fight screen, unless it is already open and
    /// reads the new target itself.
    /// </summary>
    public void OnRecFindTargetMsg()
    {
        if (Object.FindObjectOfType<UIResProduceFight>() == null)
            Singleton<UIManager>.Instance().ShowResProduceFightUI();
    }

    private void Send(ProtocolType eType, params int[] arrParam)
    {
        GameEvent kEvent = new GameEvent();
        // The integers go out in the order given. OnReqStartTask relies on this to put the task id
        // first.
        kEvent.intparam = new List<int>(arrParam);
        Game.Instance().GetNetMsgSender().Send(kEvent, eType);
    }

    public void OnReqFindTarget()
    {
        Send(ProtocolType.CS_PVP_FIND_RES_TARGET);
    }

    public void OnReqUpgradeCity(int nIndex, int nType) { Send(ProtocolType.CS_RES_PRODUCE_OPEN_UNIT, nIndex, nType); }
    public void SendReqHarvest(int nIndex) { Send(ProtocolType.CS_RES_PRODUCE_GET_RES, nIndex); }
    public void OnReqRefreshTaskList() { Send(ProtocolType.CS_RES_PRODUCE_REFRESH_TASK); }
    public void OnReqTaskReward(int nTaskId) { Send(ProtocolType.CS_RES_PRODUCE_FINISH_TASK, nTaskId); }

    public void OnReqStartTask(List<int> kCards, int nTaskId)
    {
        List<int> kParam = new List<int>();
        kParam.Add(nTaskId);
        kParam.AddRange(kCards);
        Send(ProtocolType.CS_RES_PRODUCE_START_TASK, kParam.ToArray());
    }

    public CSVResProductUnit.Item GetResProductCSVItem(int nIndex, int nLevel)
    {
        // Linear scan over all rows. Returns null when no row matches both the field index and the
        // level.
        foreach (CSVResProductUnit.Item kItem in CSVResProductUnit.Instance().m_kItems.Values)
        {
            if (kItem.nIndex == nIndex && kItem.nLevel == nLevel)
                return kItem;
        }
        return null;
    }

    public string GetCityName(int nIndex)
    {
        // The name is taken from the field's level-1 row.
        CSVResProductUnit.Item kItem = GetResProductCSVItem(nIndex, 1);
        return kItem == null ? string.Empty : kItem.strName;
    }

    /// <summary>
    /// Output a second of one field at its level, or of all fields for index -1.
    /// </summary>
    public int GetResProduceRate(int nIndex, bool bAll)
    {
        if (m_kAsset == null || m_kAsset.arrUnit == null)
            return 0;
        int nRate = 0;
        for (int i = 0; i < m_kAsset.arrUnit.Count; ++i)
        {
            // A field's position in arrUnit serves as its table index. Unopened fields at level 0
            // are skipped. For example, with levels [2,0,1], nIndex 0 sums row (0,2), while nIndex
            // -1 sums rows (0,2) and (2,1). Levels with no table row add nothing.
            if ((bAll || nIndex < 0 || i == nIndex) && m_kAsset.arrUnit[i].iLevel > 0)
            {
                CSVResProductUnit.Item kItem = GetResProductCSVItem(i, m_kAsset.arrUnit[i].iLevel);
                if (kItem != null)
                    nRate += kItem.nRate;
            }
        }
        return nRate;
    }

    /// <summary>
    /// Card soul a plunder costs: the fight row of the player's fighting power level.
    /// </summary>
    public int GetFightPayRes()
    {
        CSVResProductFight.Item kItem = CSVResProductFight.Instance().GetItem(SYSInfoSystem.Instance().GetZhanliLevel());
        // The int cast truncates any fraction in fParam.
        return kItem == null ? 0 : (int)kItem.fParam;
    }

    public int GetCurRefreshCount()
    {
        return m_kAsset == null ? 0 : m_kAsset.iRefreshCount;
    }

    public long GetTaskResetTime(int nCsvTaskId, long nStartTime)
    {
        CSVResProductTask.Item kItem = CSVResProductTask.Instance().GetItem(nCsvTaskId);
        if (kItem == null)
            return 0;
        // Returns the seconds left: start + duration − now. For example, a start of 1000, a
        // duration of 3600 and a current time of 4000 give 600. The result goes to 0 or below once
        // the time is up, and a task with no table row also gives 0.
        return nStartTime + kItem.nLastTime - (long)Singleton<UT_TimeSystem>.Instance().GetServerTime();
    }

    /// <summary>
    /// Free tasks have not started, running ones have time left, finished ones none.
    /// </summary>
    public List<ResTask> GetResTaskByType(ETaskShowType eType)
    {
        List<ResTask> kList = new List<ResTask>();
        if (m_kAsset == null || m_kAsset.arrTask == null)
            return kList;
        foreach (ResTask kTask in m_kAsset.arrTask)
        {
            // A start time of 0 means the task has not started. Otherwise, time left decides
            // between running and finished, so a task with no table row counts as finished.
            ETaskShowType eTaskType = kTask.iStartTime == 0 ? ETaskShowType.ETST_Free
                : (GetTaskResetTime(kTask.iCsvTaskId, kTask.iStartTime) > 0 ? ETaskShowType.ETST_Process : ETaskShowType.ETST_Finish);
            if (eTaskType == eType)
                kList.Add(kTask);
        }
        return kList;
    }

    public bool IsMyTaskFinished()
    {
        return GetResTaskByType(ETaskShowType.ETST_Finish).Count > 0;
    }

    public bool HasTaskRewardNotice()
    {
        return IsMyTaskFinished();
    }

    public bool HasDefendNotice()
    {
        // A defence notice shows while defence rewards are waiting.
        return m_kEnemy != null && m_kEnemy.defenceRewardCount > 0;
    }

    public bool HasNotice()
    {
        return HasTaskRewardNotice() || HasDefendNotice();
    }

    /// <summary>
    /// The cards on running and finished tasks.
    /// </summary>
    public List<int> GetCurTaskCard()
    {
        List<int> kList = new List<int>();
        if (m_kAsset == null || m_kAsset.arrTask == null)
            return kList;
        foreach (ResTask kTask in m_kAsset.arrTask)
        {
            // Any started task still holds its cards, including finished tasks whose reward has
            // not been taken, so those cards stay busy.
            if (kTask.iStartTime != 0 && kTask.arrResCard != null)
                kList.AddRange(kTask.arrResCard.ConvertAll(c => c.iGuid));
        }
        return kList;
    }

    public List<int> GetTaskConditonList(int nCsvTaskId)
    {
        List<int> kList = new List<int>();
        CSVResProductTask.Item kItem = CSVResProductTask.Instance().GetItem(nCsvTaskId);
        if (kItem == null)
            return kList;
        // Reads the task's twenty condition columns in order. Zero or negative entries mark unused
        // slots.
        foreach (int nCond in new int[] { kItem.nCond1, kItem.nCond2, kItem.nCond3, kItem.nCond4, kItem.nCond5, kItem.nCond6, kItem.nCond7, kItem.nCond8, kItem.nCond9, kItem.nCond10,
            kItem.nCond11, kItem.nCond12, kItem.nCond13, kItem.nCond14, kItem.nCond15, kItem.nCond16, kItem.nCond17, kItem.nCond18, kItem.nCond19, kItem.nCond20 })
        {
            if (nCond > 0)
                kList.Add(nCond);
        }
        return kList;
    }

    private bool IsCardFitCondition(Card kCard, CSVResProductTaskCondition.Item kCond)
    {
        int nValue;
        // A condition whose value does not parse as an integer, or whose type is unknown, matches
        // no card.
        if (kCard == null || kCond == null || !int.TryParse(kCond.strValue, out nValue))
            return false;
        switch ((EResTaskConditionType)kCond.nType)
        {
            case EResTaskConditionType.ERTCT_Id: return kCard.GetCsvId() == nValue;
            case EResTaskConditionType.ERTCT_Gender: return kCard.Gender() == nValue;
            // Quality is a minimum. Every other condition type needs an exact match.
            case EResTaskConditionType.ERTCT_Quality: return kCard.Quality() >= nValue;
            case EResTaskConditionType.ERTCT_Nation: return kCard.Country() == nValue;
            case EResTaskConditionType.ERTCT_Militype: return (int)kCard.Militype() == nValue;
        }
        return false;
    }

    /// <summary>
    /// The conditions of the task that at least one of the cards meets.
    /// </summary>
    public List<int> GetCardFillConditionsIndex(List<int> kCards, int nCsvTaskId)
    {
        List<int> kList = new List<int>();
        foreach (int nCond in GetTaskConditonList(nCsvTaskId))
        {
            CSVResProductTaskCondition.Item kCond = CSVResProductTaskCondition.Instance().GetItem(nCond);
            // A card guid that the card system cannot find fails the condition rather than
            // throwing.
            if (kCards.Exists(n => IsCardFitCondition(Singleton<SYSCardSystem>.Instance().FindOneCard(n), kCond)))
                kList.Add(nCond);
        }
        return kList;
    }

    /// <summary>
    /// Up to five free cards that meet most of the task's conditions; nCsvId gets the first one's
    /// card id.
    /// </summary>
    public void ResTaskGetRcommendCards(int nCsvTaskId, ref int nCsvId, ref List<int> kCardList)
    {
        // Cards already on a started task are never suggested.
        List<int> kBusy = GetCurTaskCard();
        List<int> kConds = GetTaskConditonList(nCsvTaskId);
        foreach (int nGuid in Singleton<SYSCardSystem>.Instance().GetAllNormalCardGuid())
        {
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
            // kCardList is appended to, not cleared, so entries already in it count toward the
            // five. Once five are held, the loop keeps going but adds nothing.
            if (kBusy.Contains(nGuid) || kCardList.Count >= 5)
                continue;
            if (kConds.Exists(c => IsCardFitCondition(kCard, CSVResProductTaskCondition.Instance().GetItem(c))))
            {
                // nCsvId is set only by the card that goes into an empty list. If the list arrives
                // non-empty or no card fits, nCsvId stays as it was.
                if (kCardList.Count == 0)
                    nCsvId = kCard.GetCsvId();
                kCardList.Add(nGuid);
            }
        }
    }

    /// <summary>
    /// Conditions met needed for the reward tier.
    /// </summary>
    public int GetTaskNeedConditonByIndex(int nCsvTaskId, int nIndex)
    {
        CSVResProductTaskReward.Item kItem = CSVResProductTaskReward.Instance().GetItem(nCsvTaskId);
        if (kItem == null)
            return 0;
        int[] arrCond = { kItem.nRewardCond1, kItem.nRewardCond2, kItem.nRewardCond3, kItem.nRewardCond4, kItem.nRewardCond5 };
        // An index past the five reward tiers gives 0.
        return nIndex < arrCond.Length ? arrCond[nIndex] : 0;
    }

    /// <summary>
    /// Type 1: one reward a tier; type 2: the whole first tier.
    /// </summary>
    public List<ResData> GetTaskRewardById(int nCsvTaskId, int nType)
    {
        List<ResData> kList = new List<ResData>();
        CSVResProductTaskReward.Item kItem = CSVResProductTaskReward.Instance().GetItem(nCsvTaskId);
        if (kItem == null)
            return kList;
        string[] arrReward = { kItem.strReward1, kItem.strReward2, kItem.strReward3, kItem.strReward4, kItem.strReward5 };
        // With type 2, each ';' part of the first tier is one reward, so "A;B" gives two. With any
        // other type, only the part before the first ';' of each tier is taken, so "A;B" gives A.
        // Empty and "NULL" entries are skipped.
        foreach (string strReward in (nType == 2 ? arrReward[0].Split(';') : arrReward))
        {
            if (!string.IsNullOrEmpty(strReward) && strReward != "NULL")
                kList.Add(SYSInfoSystem.Instance().FillResData(nType == 2 ? strReward : strReward.Split(';')[0]));
        }
        return kList;
    }

    /// <summary>
    /// 1 for the condition's icon, 2 for its description.
    /// </summary>
    public string GetConditionIcon(int nConditionId, int nType)
    {
        CSVResProductTaskCondition.Item kItem = CSVResProductTaskCondition.Instance().GetItem(nConditionId);
        if (kItem == null)
            return string.Empty;
        // The icon path embeds the condition's type number.
        return nType == 1 ? "UI/ResProduce/icon_Condition0" + kItem.nType + "_Tex" : kItem.StrDesc;
    }

    public string GetTaskNeedTimeDesc(int nSeconds)
    {
        // Splits seconds into hours, minutes and seconds. For example, 3725 becomes 1, 2 and 5.
        return SYSInfoSystem.Instance().FormatFullTime(nSeconds / 3600, nSeconds / 60 % 60, nSeconds % 60);
    }

    public string GetTexNameByTaskQuality(int nQuality)
    {
        return "UI/ResProduce/Bg_Task_Quality0" + nQuality + "_Tex";
    }

    public string GetRandomTalk(ETaskShowType eType)
    {
        string[] arrTalk = { ConstString.UI_ResProduceNotice42, ConstString.UI_ResProduceNotice43, ConstString.UI_ResProduceNotice44 };
        // UnityEngine's integer Random.Range excludes its upper bound, so one of the three lines
        // is picked.
        return arrTalk[Random.Range(0, arrTalk.Length)];
    }
}
