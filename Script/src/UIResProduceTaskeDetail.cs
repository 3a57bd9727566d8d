/*
 * Drives the detail panel for one selected resource task, from choosing cards through dispatch to
 * collecting rewards. SetData stores the task and clears the selection, then RefreshUI rebuilds
 * the view. RefreshTaskDetail derives the state (free, in process, finished) from the start and
 * remaining times, and fills the pooled reward and condition widgets, the card slots and the
 * button looks. RefreshNPC then animates one figure per selected card using that state.
 * m_kListCard is the shared state: auto pick, the card selection callbacks and SetData all rewrite
 * it and call RefreshUI again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UIResProduceTaskeDetail : MonoBehaviour
{
    public UILabel m_kLabTitle;
    public UILabel m_kLabDesc;

    public List<GameObject> m_kListBtnCard = new List<GameObject>();
    public List<GameObject> m_kListEmptyCard = new List<GameObject>();
    public GameObject m_kBtnAuto;
    public GameObject m_kBtnStart;

    public GameObject m_kBtnReward;
    public GameObject m_kFxReward;
    public UITexture m_kTexBtnStart;
    public UITexture m_kTexBtnReward;

    public List<Animation> m_kListNpcAni = new List<Animation>();

    public UIGrid m_kGridReward;
    public UIGrid m_kGridConditon;

    public UILabel m_kLabFreeTaskNotice;
    public UILabel m_kLabResetTime;

    public UIResProduceTaskeDetailItem m_kItemCondition;

    public UISprite m_kSprLineBg;
    public UISprite m_kSprLineCur;

    public UILabel m_kLabTaskConditionNum;

    public GameObject m_kBtnNpcTalk;
    public UIResProduceTaskeDetailRewardItem m_kItemReward;

    private ResTask m_kTaskData;
    private SCResourceProduceAsset m_kResData;

    /// <summary>
    /// Guards the single refresh that runs when the countdown reaches zero. It is reset on enable
    /// and for each new task, so the finished state is applied once per binding.
    /// </summary>
    private bool bFinishTaskFlag = false;

    private List<UIResProduceTaskeDetailItem> m_kListCondition = new List<UIResProduceTaskeDetailItem>();
    private List<UIResProduceTaskeDetailRewardItem> m_kListRewardItem = new List<UIResProduceTaskeDetailRewardItem>();
    /// <summary>
    /// Indices into the task's condition list that the current card selection satisfies. Its count
    /// decides which reward tiers unlock and whether the task can start.
    /// </summary>
    private List<int> m_kTaskConditionIndex = new List<int>();

    private List<UIPortraitByGuid> m_kListHead = new List<UIPortraitByGuid>();

    /// <summary>
    /// Card guids for the task. While the task is free this is the player's pick; once started it
    /// is rebuilt from the task's arrResCard.
    /// </summary>
    private List<int> m_kListCard = new List<int>();

    private ETaskShowType m_eShowType = ETaskShowType.ETST_Free;
    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < m_kListBtnCard.Count; i++)
        {
            UIEventListener.Get(m_kListBtnCard[i]).onClick = OnSelectCard;
        }
        UIEventListener.Get(m_kBtnAuto).onClick = OnAutoSelect;
        UIEventListener.Get(m_kBtnStart).onClick = OnStartTask;
        UIEventListener.Get(m_kBtnReward).onClick = OnGetReward;

        UIEventListener.Get(m_kBtnNpcTalk).onClick = OnTalk;
    }

    // Update is called once per frame
    void Update()
    {
        // A free task has no countdown, so the timer only ticks for tasks in process or finished.
        if (m_eShowType != ETaskShowType.ETST_Free)
        {
            UpdateResetTime();
        }
    }

    void OnEnable()
    {
        bFinishTaskFlag = false;
    }

    public void SetData(ResTask data)
    {
        m_kTaskData = data;
        bFinishTaskFlag = false;
        m_kListCard.Clear();
        
        m_kResData = PlayerData.Instance().GetDataObject<SCResourceProduceAsset>(DataTypeIndex.DTI_Res);

        RefreshUI();
    }

    /// <summary>
    /// Order matters: RefreshTaskDetail sets m_eShowType, which RefreshNPC and UpdateResetTime then
    /// read.
    /// </summary>
    private void RefreshUI()
    {
        if (m_kTaskData == null)
        {
            return;
        }
        RefreshTaskDetail();
        RefreshNPC();
        UpdateResetTime();
    }

    private void RefreshTaskDetail()
    {
        CSVResProductTask.Item m_kItem = CSVResProductTask.Instance().GetItem(m_kTaskData.iCsvTaskId);
        if (m_kItem == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice("Task Error!");
            return;
        }

        m_kLabTitle.text = m_kItem.strTitle;
        if (m_kItem.nQuality == 5)
        {
            m_kLabTitle.text += ConstString.UI_ResProduceNotice13;
        }
        
        m_kLabDesc.text = m_kItem.strDesc;

        List<ResData> reward = Singleton<SysResProduce>.Instance().GetTaskRewardById(m_kTaskData.iCsvTaskId, 1);
        // Reward widgets are cloned from the m_kItemReward template, which is hidden so only the
        // clones show. The pool only grows, and surplus entries are hidden.
        if (m_kListRewardItem.Count < reward.Count)
        {
            int nIndex = reward.Count - m_kListRewardItem.Count;
            m_kItemReward.gameObject.SetActive(false);
            for (int i = 0; i < nIndex; i++)
            {
                GameObject item = NGUITools.AddChild(m_kGridReward.gameObject, m_kItemReward.gameObject);
                UIResProduceTaskeDetailRewardItem comp = item.GetComponent<UIResProduceTaskeDetailRewardItem>();
                m_kListRewardItem.Add(comp);
            }
        }

        for (int i = 0; i < m_kListRewardItem.Count; i++)
        {
            if (i < reward.Count)
            {
                // Each reward is labelled with how many met conditions it needs, looked up at the
                // same index.
                m_kListRewardItem[i].SetData(reward[i],
                    Singleton<SysResProduce>.Instance().GetTaskNeedConditonByIndex(m_kTaskData.iCsvTaskId, i));
            }
            else
            {
                m_kListRewardItem[i].gameObject.SetActive(false);   
            }
        }

        Vector3 pos = Vector3.zero;
        float intervel = 0;
        // Two rewards are spaced 140 apart and any other count 68, from the same start position.
        // The spacing is reused below for the progress line lengths.
        switch (reward.Count)
        { 
            case 2:
                pos = new Vector3(-350,112, 0);
                intervel = 140;
                break;
            default:
                pos = new Vector3(-350, 112, 0);
                intervel = 68;
                break;
        }
        m_kGridReward.transform.localPosition = pos;
        m_kGridReward.cellWidth = intervel;
        m_kGridReward.repositionNow = true;

        List<int> conditionList = Singleton<SysResProduce>.Instance().GetTaskConditonList(m_kTaskData.iCsvTaskId);
        if (m_kListCondition.Count < conditionList.Count)
        {
            m_kItemCondition.gameObject.SetActive(false);
            int nIndex = conditionList.Count - m_kListCondition.Count;
            for (int i = 0; i < nIndex; i++)
            {
                GameObject item = NGUITools.AddChild(m_kGridConditon.gameObject, m_kItemCondition.gameObject);
                item.transform.localScale = new Vector3(0.95f, 0.95f, 1);
                UIResProduceTaskeDetailItem comp = item.GetComponent<UIResProduceTaskeDetailItem>();
                m_kListCondition.Add(comp);
            }
        }
        m_kGridConditon.repositionNow = true;

        // A start time of 0 means free. Otherwise a positive remaining time means in process, and
        // 0 or less means finished.
        if (m_kTaskData.iStartTime == 0)
        {
            m_eShowType = ETaskShowType.ETST_Free;
        }
        else
        {
            long dwSurplusTime = Singleton<SysResProduce>.Instance().GetTaskResetTime(m_kTaskData.iCsvTaskId, m_kTaskData.iStartTime);
            if (dwSurplusTime > 0)
            {
                 m_eShowType = ETaskShowType.ETST_Process;
            }
            else
            {
                m_eShowType = ETaskShowType.ETST_Finish;
            }
        }

        if (m_eShowType == ETaskShowType.ETST_Free)
        {
            m_kBtnAuto.SetActive(true);
            m_kBtnStart.SetActive(true);
            m_kBtnReward.SetActive(false);
            m_kFxReward.SetActive(false);
            m_kLabFreeTaskNotice.gameObject.SetActive(m_kListCard.Count == 0);
        }
        else if (m_eShowType == ETaskShowType.ETST_Process)
        {
            // Once started, the slots show the cards recorded on the task rather than the local
            // pick.
            m_kListCard.Clear();
            for (int i = 0; i < m_kTaskData.arrResCard.Count; i++)
            {
                m_kListCard.Add(m_kTaskData.arrResCard[i].iGuid);
            }

            m_kBtnAuto.SetActive(false);
            m_kBtnStart.SetActive(false);
            m_kBtnReward.SetActive(true);
            m_kFxReward.SetActive(false);
            m_kLabFreeTaskNotice.gameObject.SetActive(false);
            // While the task runs, the reward button keeps the EBS_Finish look. Only the finished
            // branch below sets EBS_Nomral and shows m_kFxReward.
            Singleton<UIManager>.Instance().SetButtonState(m_kTexBtnReward, EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
        }
        else
        {
            m_kListCard.Clear();
            for (int i = 0; i < m_kTaskData.arrResCard.Count; i++)
            {
                m_kListCard.Add(m_kTaskData.arrResCard[i].iGuid);
            }

            m_kBtnAuto.SetActive(false);
            m_kBtnStart.SetActive(false);
            m_kBtnReward.SetActive(true);
            m_kFxReward.SetActive(true);
            m_kLabFreeTaskNotice.gameObject.SetActive(false);
            Singleton<UIManager>.Instance().SetButtonState(m_kTexBtnReward, EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
        }

        // Portraits are created once per card slot and parented under the slot buttons.
        if (m_kListHead.Count < m_kListBtnCard.Count)
        {
            int nIndex = m_kListBtnCard.Count - m_kListHead.Count;
            for (int i = 0; i < nIndex; i++)
            {
                UIPortraitByGuid icon = UICardFactory.GetUIPortraitByGuid();
                icon.transform.parent = m_kListBtnCard[i].transform;
                icon.gameObject.transform.localScale = new Vector3(0.75f, 0.75f, 1);
                icon.gameObject.transform.localPosition = new Vector3(0, 0, -5);
                m_kListHead.Add(icon);
            }
        }

        // A slot shows the portrait when a card is selected there and SYSCardSystem still finds
        // it. A missing card or an unfilled slot shows the empty sprite instead. Whenever the task
        // is not free, portraits are grayed and empty sprites are tinted 0.7 grey.
        for (int i = 0; i < m_kListBtnCard.Count; i++)
        {
            if (i < m_kListCard.Count)
            {
                Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(m_kListCard[i]);
                if (card != null)
                {
                    m_kListHead[i].SetGuid(m_kListCard[i]);
                    m_kListHead[i].SetGray(!(m_eShowType == ETaskShowType.ETST_Free));
                    m_kListEmptyCard[i].gameObject.SetActive(false);
                }
                else
                {
                    m_kListHead[i].gameObject.SetActive(false);
                    m_kListEmptyCard[i].gameObject.SetActive(true);
                    m_kListEmptyCard[i].GetComponent<UISprite>().color =
                        m_eShowType == ETaskShowType.ETST_Free ? new Color(1, 1, 1, 1) : new Color(0.7f, 0.7f, 0.7f, 1);
                }
            }
            else
            {
                m_kListEmptyCard[i].gameObject.SetActive(true);
                m_kListEmptyCard[i].GetComponent<UISprite>().color =
                    m_eShowType == ETaskShowType.ETST_Free ? new Color(1, 1, 1, 1) : new Color(0.7f, 0.7f, 0.7f, 1);
                m_kListHead[i].gameObject.SetActive(false);
            }
            
        }
        
        // Met conditions are recomputed from the current selection, and the label is formatted
        // with the met count and then the total, e.g. 2 and 3.
        m_kTaskConditionIndex = Singleton<SysResProduce>.Instance().GetCardFillConditionsIndex(m_kListCard, m_kTaskData.iCsvTaskId);
        m_kLabTaskConditionNum.text = string.Format(ConstString.UI_ResProduceNotice17, m_kTaskConditionIndex.Count, conditionList.Count);
        for (int i = 0; i < m_kListCondition.Count; i++)
        {
            if (i < conditionList.Count)
            {
                m_kListCondition[i].SetData(conditionList[i], m_kTaskConditionIndex.Contains(i));
            }
            else
            { 
                m_kListCondition[i].gameObject.SetActive(false);
            }
        }

        // uiLen ends as the x offset of the last unlocked reward. Example: three rewards at
        // interval 68 needing 1, 2 and 3 conditions with 2 met gives SetType(1) to the first two
        // and uiLen = 68 * 1 = 68, while the background line is 68 * (3 - 1) = 136. With nothing
        // unlocked, uiLen stays 1.
        float uiLen = 1f; 
        for (int i = 0; i < m_kListRewardItem.Count; i++)
        {
            if (i < reward.Count)
            {
                if (Singleton<SysResProduce>.Instance().GetTaskNeedConditonByIndex(m_kTaskData.iCsvTaskId, i) <= m_kTaskConditionIndex.Count)
                {
                    m_kListRewardItem[i].SetType(1);
                    uiLen = intervel * i;
                }
                else
                {
                    m_kListRewardItem[i].SetType(0);
                }

                // For a finished task, iPlunderedLevel holds 1-based levels, so reward i is marked
                // lost when the list contains i + 1. This overrides the locked or unlocked look
                // set just above.
                if (m_eShowType == ETaskShowType.ETST_Finish && m_kTaskData.iPlunderedLevel != null && m_kTaskData.iPlunderedLevel.Contains(i + 1))
                {
                    m_kListRewardItem[i].SetType(2);
                }
            }
            else
            {
                m_kListRewardItem[i].gameObject.SetActive(false);   
            }
        }
        m_kSprLineCur.gameObject.transform.localScale = new Vector3(uiLen, m_kSprLineCur.gameObject.transform.localScale.y, m_kSprLineCur.gameObject.transform.localScale.z);
        m_kSprLineBg.gameObject.transform.localScale = new Vector3(intervel * (reward.Count - 1), m_kSprLineBg.gameObject.transform.localScale.y, m_kSprLineBg.gameObject.transform.localScale.z);

        // The first reward's requirement is the minimum needed to start. The start button also
        // takes the EBS_Finish look when 3 or more tasks are already in process, matching the
        // checks in OnStartTask.
        int taskComplete = Singleton<SysResProduce>.Instance().GetTaskNeedConditonByIndex(m_kTaskData.iCsvTaskId, 0);
        int curTaskCount = Singleton<SysResProduce>.Instance().GetResTaskByType(ETaskShowType.ETST_Process).Count;
        if (m_kTaskConditionIndex.Count < taskComplete || curTaskCount >= 3)
        {
            Singleton<UIManager>.Instance().SetButtonState(m_kTexBtnStart, EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Finish);
        }
        else
        {
            Singleton<UIManager>.Instance().SetButtonState(m_kTexBtnStart, EButtonBgType.EBBT_NormalYellow, EButtonState.EBS_Nomral);
        }
        
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Plays one animation per slot, shown only when that slot has a valid guid; the clip follows
    /// the state set by RefreshTaskDetail.
    /// </summary>
    private void RefreshNPC()
    {
        if (m_kListCard == null)
        {
            return;
        }
        for (int i = 0; i < m_kListNpcAni.Count; i++)
        {
            if (i < m_kListCard.Count && m_kListCard[i] != SYSCardSystem.INVALID_GUID)
            {
                m_kListNpcAni[i].gameObject.SetActive(true);
                switch (m_eShowType)
                {
                    case ETaskShowType.ETST_Free:
                    // 休息
                        m_kListNpcAni[i].Play("idle");
                        break;
                    case ETaskShowType.ETST_Process:
                    // 跑步
                        m_kListNpcAni[i].Play("run");
                        break;
                    case ETaskShowType.ETST_Finish:
                        m_kListNpcAni[i].Play("idle02");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                m_kListNpcAni[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs every frame for non-free tasks and once from RefreshUI. The first time the remaining
    /// time is 0, the flag is set before RefreshUI, so the nested call back into here sees it and
    /// does not recurse.
    /// </summary>
    private void UpdateResetTime()
    {
        if (m_kTaskData == null)
        {
            m_kLabResetTime.text = string.Empty;
            return;
        }
        ulong dwSurplusTime = (ulong)Singleton<SysResProduce>.Instance().GetTaskResetTime(m_kTaskData.iCsvTaskId, m_kTaskData.iStartTime);
        m_kLabResetTime.text = UT_TimeSystem.GetFormatTime(dwSurplusTime);

        if (dwSurplusTime == 0 && !bFinishTaskFlag)
        {
            bFinishTaskFlag = true;
            RefreshUI();
        }
    }

    /// <summary>
    /// Replaces the selection with the recommended cards, keeping at most the first 5. An empty
    /// recommendation leaves the selection cleared and shows a notice without refreshing.
    /// </summary>
    private void OnAutoSelect(GameObject kGo)
    {
        List<int> cardList = new List<int>();
        int nCsvId = 0;
        Singleton<SysResProduce>.Instance().ResTaskGetRcommendCards(m_kTaskData.iCsvTaskId, ref nCsvId, ref cardList);
        m_kListCard.Clear();
        if (cardList.Count == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ResProduceNotice39);
            return;
        }
        for (int i = 0; i < cardList.Count; i++)
        {
            if (m_kListCard.Count < 5)
            {
                m_kListCard.Add(cardList[i]);
            }
            else
            { 
                break;
            }
        }
        RefreshUI();
    }

    private void OnSelectCard(GameObject kGo)
    {
        // Cards can only be changed while the task is free.
        if (m_eShowType != ETaskShowType.ETST_Free)
        {
            return;
        }
        GameObject cardSelectUI = Singleton<UIManager>.Instance().ShowSelectCardUI(true);
        if (cardSelectUI == null)
            return;
        UICardSelect uiCardSelect = cardSelectUI.GetComponent<UICardSelect>();
        uiCardSelect.m_eventOnCardSelect += OnCardSelectUIOK;
        uiCardSelect.m_eventOnCardSelectCancel += OnCardSelectUICancel;

        // 过滤器使用资源任务过滤器
        CardFilterController filter = new CardFilterController();
        // Cards are listed through the resource-task filter in remove mode and sorted by CA_Zhanli
        // with larger values first.
        CardResTaskFilter resTaskFilter = new CardResTaskFilter(CardResTaskFilter.RESTASK_FILTER_TYPE.SFT_REMOVE);
        filter.AddFilter(resTaskFilter);

        CardSorter sorter = new CardSorter();
        CardAbilityComparer kAbilityComparer = new CardAbilityComparer(ECardAbility.CA_Zhanli,CardAbilityComparer.ABILITY_SORT_TYPE.ZST_BIG_IN_FRONT, 0);
        sorter.AddComparer(kAbilityComparer);

        CardListGenerator listGenerator = new CardListGenerator();
        listGenerator.SetFitlerController(filter);
        listGenerator.SetSorter(sorter);
        
        // Multi-select of up to 5 cards, preselected with the current selection.
        uiCardSelect.SetParams(listGenerator, ESelectMode.SM_Multi, ESelectSortType.SST_None, 5, ConstString.AdvancedOfferingEnough, m_kListCard, false,false);
    }

    private void OnCardSelectUIOK(List<int> kList)
    {
        m_kListCard.Clear();
        for (int i = 0; i < kList.Count; i++)
        {
            m_kListCard.Add(kList[i]);
        }
        RefreshUI();
    }

    /// <summary>
    /// Cancel also adopts the list the select UI hands back, so both callbacks end with the
    /// selection it reports.
    /// </summary>
    private void OnCardSelectUICancel(List<int> kList)
    {
        m_kListCard.Clear();
        for (int i = 0; i < kList.Count; i++)
        {
            m_kListCard.Add(kList[i]);
        }
        RefreshUI();
    }

    private void OnStartTask(GameObject kGo)
    {
        if (m_kTaskData == null)
        {
            return;
        }
        List<ResTask> resTask = Singleton<SysResProduce>.Instance().GetResTaskByType(ETaskShowType.ETST_Process);
        // Checked in order: fewer than 3 tasks running, at least one card, then enough met
        // conditions for the first reward. Each failed check shows its own notice.
        if (resTask.Count >= 3)
        { 
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ResProduceNotice14);
            return;
        }
        if (m_kListCard.Count < 1)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ResProduceNotice10);
            return;
        }

        int taskComplete = Singleton<SysResProduce>.Instance().GetTaskNeedConditonByIndex(m_kTaskData.iCsvTaskId, 0);
        if (m_kTaskConditionIndex.Count < taskComplete)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ResProduceNotice11);
            return;
        }

        // Dispatch is only requested once the player confirms; cancel just closes the dialog.
        GameObject confirmAskObj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Dispatch_SelectedConfirm);
        confirmAskObj.gameObject.transform.localPosition += new Vector3(0, 0, -1);
        confirmAskObj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnConfirmStart;
        confirmAskObj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    private void OnConfirmStart()
    {
        // Sends the current selection with the task instance id iTaskId, not the table id.
        Singleton<SysResProduce>.Instance().OnReqStartTask(m_kListCard,m_kTaskData.iTaskId);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Only drops the selection. RefreshUI is not called, so the slots keep their look until the
    /// next refresh.
    /// </summary>
    public void CloseDetail()
    {
        m_kListCard.Clear();
    }

    private void OnGetReward(GameObject kGo)
    {
        if (m_kTaskData == null)
        {
            return;
        }
        if (m_eShowType != ETaskShowType.ETST_Finish)
        {
            return;
        }
        Singleton<SysResProduce>.Instance().OnReqTaskReward(m_kTaskData.iTaskId);
    }

    private void OnTalk(GameObject kGo)
    {
        // Talk tips need at least one selected card.
        if (m_kListCard == null || m_kListCard.Count < 1)
        {
            return;
        }
        GameObject tipObj = Singleton<UIManager>.Instance().ShowTip();
        UITip tip = tipObj.GetComponent<UITip>();
        tip.SetCommonText(SYSInfoSystem.Instance().GetNormalTextData(ConstString.UI_ResProduceNotice41, Singleton<SysResProduce>.Instance().GetRandomTalk(m_eShowType)));
    }
}
