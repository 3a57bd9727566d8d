/*
 * Drives the resource-production main screen. Start adds the money/Junling/CardSoul title, shows
 * guide 6 if unfinished, wires the buttons and subscribes two messages, which OnDestroy removes.
 * Init then applies activity and guild modifiers and calls refreshUI. Update rebuilds through
 * refreshUI whenever the dirty flag of the resource data or base assets changes, and every frame
 * it updates the protection timer and hides the city list while the task panel is active. Manager,
 * fight, defend and task panels are each created on first use, parented under m_kAnchor at z -25,
 * and reused afterwards.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;


/// <summary>
/// 资源系统主界面
/// </summary>
public class UIResProduce : MonoBehaviour
{
    /// <summary>
    /// One slot per city. The slot at index i shows arrUnit[i] from the resource data.
    /// </summary>
    public List<UIResProduceUnitItem> m_kCityItems = new List<UIResProduceUnitItem>();

    // 步骤锚点
    public GameObject m_kAnchor;

    // 帮助
    public GameObject m_kBtnHelp;

    // 攻击
    public GameObject m_kBtnAttack;

    // 防守
    public GameObject m_kBtnDefend;
    
    // 占领保护
    public GameObject m_kObjProtect;

    // 占领计时
    public UILabel m_kLabProtectTime;

    // 技能描述
    public UILabel m_kLabTechDesc;
    public UILabel m_kLabTechDesc2;

    // 产出速度
    public UILabel m_kLabProduceSpeed;

    public UILabel m_kLabNeedCardSoul;
    public GameObject m_kObjNeedCardSoul;

    // 任务
    public GameObject m_kBtnTask;
    public UITexture m_kTexBtnTaskBg;
    
    public GameObject m_kFxTask;

    // 城池列表
    public GameObject m_kObjCity;

    /// <summary>
    /// Last seen dirty flag of the resource data. Update compares against it to detect changes.
    /// </summary>
    int m_nDataDirtyflag = 0;
    /// <summary>
    /// False when any city unit has level 0 or below. It blocks the task button and greys its
    /// background.
    /// </summary>
    bool m_bTaskOpenFlag = true;

    private UIResProduceManager m_kPanelManager;
    private UIResProduceFight m_kPanelFight;
    private UIResProduceDefend m_kPanelDefend;
    private UIResProduceTask m_kPanelTask;

    private SCResourceProduceAsset m_kData;
    private UITitle m_kAnchorPanelTitle;

    private float m_fPlunderParam1 = 1.0f;
    private float m_fPlunderParam2 = 2.0f;
    private ulong m_uiLastProtectSpan = 0;
    /// <summary>
    /// Last seen dirty flag of the base assets. Starting at -1 makes the first Update rebuild
    /// unless the flag happens to be -1.
    /// </summary>
    private int m_nBaseDataDirtyflag = -1;

    // 是否关闭当前页面
    private bool m_bClose = true;

    private void Start()
    {
        m_kAnchorPanelTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        m_kAnchorPanelTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul, 2, false, false, 0,0,0);
        
        if (!PlayerData.Instance().IsGuideFinish(6))
        {
            Game.Instance().GetGuide().Show(6, gameObject);
        }

        UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;
        UIEventListener.Get(m_kBtnAttack).onClick = OnShowAttackUI;
        UIEventListener.Get(m_kBtnDefend).onClick = OnShowDefendUI;
        UIEventListener.Get(m_kBtnTask).onClick = OnShowTaskUI;

        MessageHelper.AddListener(MessageName.MN_ResProduceFindTarget, RefreshFightUI);
        MessageHelper.AddListener(MessageName.MN_ResState_Update, refreshUI);

        Init();
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_ResProduceFindTarget, RefreshFightUI);
        MessageHelper.RemoveListener(MessageName.MN_ResState_Update, refreshUI);
    }

    /// <summary>
    /// Scans the activity table and uses the first open activity of type 19. Its plunder parameter
    /// scales m_fPlunderParam1.
    /// </summary>
    private void Init()
    {
        SYSActivityResProduce kActivity = null;
        foreach (KeyValuePair<int, CSVActivity.Item> item in CSVActivity.Instance().m_kItems)
        {
            CSVActivity.Item kTmpItem = item.Value;
            SYSAcivityBase kAcBase = Singleton<SYSActivitySystem>.Instance().GetAcivity(kTmpItem.id);
            if(kAcBase == null) continue;
            if(kTmpItem.nType == 19 && kAcBase.IsOpen())
            {
                kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(kTmpItem.id) as SYSActivityResProduce;
                break;
            }
        }

        if (kActivity != null)
        {
            m_fPlunderParam1 *= kActivity.GetActivityPlunderParam();
        }

        int iResTalent = 0;
        int iPlunderResTalent = 0;

        SCGuildBaseInfo kGuild = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        // Like refreshUI, this checks kGuild and guild_info for null before reading the
        // id.
        if (kGuild == null || kGuild.guild_info == null || kGuild.guild_info.id == 0)
        {
            iResTalent = 0;
            iPlunderResTalent = 0;
            m_kLabTechDesc.text = string.Empty;
            m_kLabTechDesc2.text = string.Empty;
        }
        else
        {
            int iGuildTechLevel = (int)kGuild.guild_info.level;
            CSVGuildTech.Item kCSVItem = CSVGuildTech.Instance().GetItem(iGuildTechLevel);

            iResTalent = kCSVItem.nResourcePercentCount;
            iPlunderResTalent = kCSVItem.nPlunderPercentCount;

            // Guild level 3 with 10% gives "... Lv 3( + 10%)"; the second label shows the plunder
            // percent with a minus.
            m_kLabTechDesc.text = ConstString.UI_GuildTechName01 + " Lv " + iGuildTechLevel + "( + "+iResTalent + "%)";
            m_kLabTechDesc2.text = ConstString.UI_GuildTechName02 + " Lv " + iGuildTechLevel + "( - " + iPlunderResTalent +"%)";
        }

        refreshUI();
    }

    private void Update()
    {
        // Either flag changing triggers the full rebuild once, and both stored flags are brought
        // up to date together.
        if (m_nDataDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Res) || m_nBaseDataDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
        {
            m_nDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Res);
            m_nBaseDataDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
            refreshUI();
        }

        OnUpdateProtectTime();
        UpdateTaskUIState();
    }

	private void OnTitleReturn()
	{
        if (m_bClose)
        {
            CloseUI();
        }

        m_bClose = true;
	}

    /// <summary>
    /// Closing this screen also reopens the daily play screen if it is not already open.
    /// </summary>
    private void CloseUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_RES_PRODUCE);

        if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Daily))
        {
            Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Play_Daily);
        }
    }

    /// <summary>
    /// Rebuilds all displayed state from the current resource data: speed, city slots, cost layout,
    /// defend prompt and task-button state.
    /// </summary>
    private void refreshUI()
    {
        m_kData = PlayerData.Instance().GetDataObject<SCResourceProduceAsset>(DataTypeIndex.DTI_Res);

        // 刷新产出速度
        int iSpeed = Singleton<SysResProduce>.Instance().GetResProduceRate(-1, true) * 60;

        int ResTalent = 0;
        SCGuildBaseInfo kGuild = Singleton<SYSGuild>.Instance().OnGetGuildBaseInfo();
        if (kGuild == null || kGuild.guild_info == null || kGuild.guild_info.id == 0)
        {
            ResTalent = 0;
        }
        else
        {
            int iGuildTechLevel = (int)kGuild.guild_info.level;
            CSVGuildTech.Item kCSVItem = CSVGuildTech.Instance().GetItem(iGuildTechLevel);
            
            ResTalent = kCSVItem.nResourcePercentCount;
        }

        // Integer arithmetic: a rate of 7 gives 420 per display unit, and a guild bonus of 7% adds
        // 420*7/100 = 29, not 29.4, for a total of 449.
        iSpeed = iSpeed + iSpeed * ResTalent / 100;
        m_kLabProduceSpeed.text = iSpeed.ToString() + ConstString.UI_RES_PRODUCE_Time;
        
        for (int i = 0; i < m_kCityItems.Count; i++)
        {
            // Slots beyond the unit count, or every slot when there is no data, are hidden.
            if (m_kData == null || i >= m_kData.arrUnit.Count)
            {
                m_kCityItems[i].gameObject.SetActive(false);
            }
            else
            {
                m_kCityItems[i].SetData(m_kData.arrUnit[i],i);
            }
        }

        m_kLabNeedCardSoul.text = Singleton<SysResProduce>.Instance().GetFightPayRes().ToString();
        
        // Offset is half the rendered label width plus 25. A 40-wide label at scale 1 gives 45, so
        // the CardSoul icon sits 45 left of the label centre and 4 higher. The second tech label
        // follows 30 further left.
        float fOffset = m_kLabNeedCardSoul.relativeSize.x * m_kLabNeedCardSoul.transform.localScale.x / 2 + 25;
        m_kObjNeedCardSoul.transform.localPosition = new Vector3(m_kLabNeedCardSoul.transform.localPosition.x - fOffset, m_kLabNeedCardSoul.transform.localPosition.y + 4, -5);
        m_kLabTechDesc2.transform.localPosition = new Vector3(m_kObjNeedCardSoul.transform.localPosition.x - 30, m_kLabTechDesc2.transform.localPosition.y, -9);
        
        // 防守提示
        UIPromptManager.BindPrompt(m_kBtnDefend, Singleton<SysResProduce>.Instance().HasDefendNotice());

        m_bTaskOpenFlag = true;
        // With no resource data, no unit is checked and the task button stays enabled.
        for (int i = 0; i < m_kCityItems.Count; i++)
        {
            if (m_kData != null && i < m_kData.arrUnit.Count && m_kData.arrUnit[i].iLevel<=0)
            {
                m_bTaskOpenFlag = false;
                break;
            }
        }

        if (m_bTaskOpenFlag == false)
        {
            m_kFxTask.SetActive(false);
            m_kTexBtnTaskBg.color = new Color(0.7f,0.7f,0.7f,1);
        }
        else
        {
            m_kTexBtnTaskBg.color = new Color(1, 1, 1, 1);
            List<ResTask> kTaskList = Singleton<SysResProduce>.Instance().GetResTaskByType(ETaskShowType.ETST_Process);
            // The task effect shows when fewer than 3 tasks are in progress or the player's task
            // is finished.
            if (kTaskList.Count < 3 || Singleton<SysResProduce>.Instance().IsMyTaskFinished())
            {
                m_kFxTask.SetActive(true);
            }
            else
            {
                m_kFxTask.SetActive(false);
            }
        }
    }


    /// <summary>
    /// 显示管理界面
    /// </summary>
    public void ShowManageUI(int nIndex)
    {
        // Created only once; later calls only pass the new index to SetData.
        if (m_kPanelManager == null)
        {
            GameObject kPanel = Singleton<UIManager>.Instance().ShowResProduceMangerUI(nIndex);

            kPanel.transform.parent = m_kAnchor.transform;
            kPanel.transform.localPosition = new Vector3(0, 0, -25);
            m_kPanelManager = kPanel.GetComponent<UIResProduceManager>();
        }

        m_kPanelManager.SetData(nIndex);
    }

    /// <summary>
    /// 显示进攻界面
    /// </summary>
    private void RefreshFightUI()
    {
        if (m_kPanelManager != null)
        {
            m_kPanelManager.gameObject.SetActive(false);
        }

        if (m_kPanelDefend != null)
        {
            m_kPanelDefend.gameObject.SetActive(false);
        }
        
        if (m_kPanelFight == null)
        {
            m_kPanelFight = Singleton<UIManager>.Instance().ShowResProduceFightUI();
            
            m_kPanelFight.transform.parent = m_kAnchor.transform;
            m_kPanelFight.transform.localPosition = new Vector3(0, 0, -25);
        }

        m_kPanelFight.SetData();
    }

    /// <summary>
    /// 请求攻占目标
    /// </summary>
    /// <param name="go"></param>
    private void OnShowAttackUI(GameObject go)
    {
        // The attack cost is checked against CardSoul. A non-empty message from CheckResource is
        // shown, and the confirm box never opens.
        int iResNum = Singleton<SysResProduce>.Instance().GetFightPayRes();
        string strCheck = SYSInfoSystem.Instance().CheckResource(iResNum, ERewardType.RT_CardSoul, 0);
        if (strCheck != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strCheck);
            return;
        }

        string strText = string.Format(ConstString.UT_ResProduce11,Singleton<SysResProduce>.Instance().GetFightPayRes());
        strText += "\n" + ConstString.UT_ResProduce13;
        GameObject go1 = Singleton<UIManager>.Instance().ShowConfirmAskUI(strText);
        // The confirm box is shifted -1 on z relative to its placed position.
        go1.gameObject.transform.localPosition += new Vector3(0,0,-1);
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += DoAttack;
        go1.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    /// <summary>
    /// Confirm handler; it sends the find-target request.
    /// </summary>
    private void DoAttack()
    {
        Singleton<SysResProduce>.Instance().OnReqFindTarget();
    }

    /// <summary>
    /// The panel is created before the enemy check. When enemy data or its list is null, a notice
    /// is shown and the panel is not refreshed.
    /// </summary>
    private void OnShowDefendUI(GameObject go)
    {
        if (m_kPanelDefend == null)
        {
            m_kPanelDefend = Singleton<UIManager>.Instance().ShowResProduceDefendUI();

            m_kPanelDefend.transform.parent = m_kAnchor.transform;
            m_kPanelDefend.transform.localPosition = new Vector3(0, 0, -25);
        }

        EnemyAsset kEnemy = PlayerData.Instance().GetDataObject<EnemyAsset>(DataTypeIndex.DTI_Enemy);
        if (kEnemy == null || kEnemy.arrEnemyItem == null)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UT_ResProduce15);
            return;
        }

        m_kPanelDefend.SetData();
    }

    private void DoPlunder()
    {
    }

    private void OnHelp(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 2, 0);
    }

    private void OnGERevengePlunder()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();

        // The first integer parameter is the result; 0 leaves the screen unchanged, and any other
        // value shows the protected notice.
        int iResult = kGameEvent.intparam[0];

        if (iResult == 0)//成功
        {
            
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.ProtectedCanNotRevenge);
        }
    }

    /// <summary>
    /// Protection applies only when the last loss is more recent than or as recent as the last
    /// plunder, and not older than 28800. With a loss span of 1000 and a plunder span of 2000, the
    /// remaining span is 27800. A span of 0 or less, a more recent plunder, or a span over 28800
    /// hides the indicator.
    /// </summary>
    private void OnUpdateProtectTime()
    {
        SCResourceProduceAsset kData = PlayerData.Instance().GetDataObject<SCResourceProduceAsset>(DataTypeIndex.DTI_Res);

        if(kData == null)
        {
            m_kObjProtect.SetActive(false);
            return;
        }
        
        // 距离上次防御时间
        int nCostTime = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan((ulong)kData.lastlosttime);

        // 距离上次攻击时间
        int nLastPlunderSpan = Singleton<UT_TimeSystem>.Instance().GetServerTimeSpan((ulong)kData.lastplundertime);

        // 最近没有被攻击过,没有被保护
        if (nCostTime <= 0 || nLastPlunderSpan < nCostTime)
        {
            m_kObjProtect.SetActive(false);
            return;
        }

        // 时间到 没有被保护
        if (nCostTime > 28800)
        {
            m_kObjProtect.SetActive(false);
            return;
        }

        ulong uiSpan =(ulong)(28800 - nCostTime);

        // 保护中
        if (uiSpan == m_uiLastProtectSpan)
            return;

        m_uiLastProtectSpan = uiSpan;

        if (m_kObjProtect.activeSelf == false)
        {
            m_kObjProtect.SetActive(true);
        }

        m_kLabProtectTime.text = UT_TimeSystem.GetFormatTime(m_uiLastProtectSpan);
    }

    // 返回
    private void OnReturn()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_RES_PRODUCE);

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_SCENE_BGM, "cityBG/city01", true, 1);
    }


    /// <summary>
    /// 任务
    /// </summary>
    /// <param name="kGo"></param>
    private void OnShowTaskUI(GameObject kGo)
    {
        // Blocked while any city has level 0 or below; see refreshUI.
        if (m_bTaskOpenFlag == false)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_ResProduceNotice03);
            return;
        }

        if (m_kPanelTask == null)
        {
            m_kPanelTask = Singleton<UIManager>.Instance().ShowResProduceTaskUI();

            m_kPanelTask.transform.parent = m_kAnchor.transform;
            m_kPanelTask.transform.localPosition = new Vector3(0, 0, -25);
        }

        m_kPanelTask.SetData();
    }

    /// <summary>
    /// Runs every frame so the city list reappears as soon as the task panel is hidden.
    /// </summary>
    private void UpdateTaskUIState()
    {
        if(m_kPanelTask != null && m_kPanelTask.gameObject.activeSelf == true)
        {
            m_kObjCity.SetActive(false);
        }
        else
        {
            m_kObjCity.SetActive(true);
        }
    }

}
