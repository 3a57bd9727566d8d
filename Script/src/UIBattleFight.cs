/*
 * Runs the main battle HUD. Start builds the twelve-cell morale bar and the soul-gauge state from
 * the red side's warriors. SetData fills in the two side names. Each frame, Update polls the logic
 * layer for morale, soul percent and the morale-speed round count. When speed-up rounds are
 * active, it places and stretches a fatigue effect over the bar. It also starts a one-time guide
 * step once morale can pay for the cheapest skill, and in team battles it shows the round timer
 * and a toggle for teammate HP.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UIBattleFight : MonoBehaviour
{
    public GameObject m_kObjTitle;

    public UILabel m_kLabTime;

    public UILabel m_kLabMyName;
    public UILabel m_kLabEnemyName;

    public UIGrid m_kGridRed;
    public UIGrid m_kGridBlue;

    public UILabel m_kLabMorale;
    public UISprite m_kItemMorale;
    public UIGrid m_kGridMorale;
    public UIGrid m_kGridFx;
    /// <summary>
    /// Last morale polled from side 0, kept between frames to notice changes.
    /// </summary>
    float m_fMorale = 0.0f;

    public GameObject m_kItemFx;

    private List<UISprite> m_kListMorale = new List<UISprite>();
    private List<GameObject> m_kListFx = new List<GameObject>();

    /// <summary>
    /// The morale bar has twelve cells, and each partly filled cell shows a quarter-step sprite
    /// chosen by the thresholds below.
    /// </summary>
    private const int Max_Morale_Count = 12;
    private const int ms_nCells = 12;
    private const float ms_f25Percent = 0.25f;
    private const float ms_f50Percent = 0.5f;
    private const float ms_f75Pervent = 0.75f;
    private const int Max_Buff_Count = 7;

    public GameObject m_kObjVS;

    public MeshRenderer m_kMatJianghuFx;
    public GameObject m_kObjJiangHun;
    public GameObject m_kObjLock;
    public UITexture m_kTexJianghunHead;
    public UILabel m_kLabJianghunProcess;

    bool m_bIsGuide = false;
    BattleInfo m_kData = null;

    private bool m_bChangeMoraleSpeed = false;
    /// <summary>
    /// Holds a round count, not a flag. It is the morale-speed round count captured by
    /// ResetFxState, and 0 when no speed-up is running.
    /// </summary>
    private int m_bTiredRound = 0;
    //疲劳区特效
    public GameObject m_kFxTired;
    public GameObject m_kFxTiredFlag;
    public GameObject m_kObjFxShow;
    private float m_fMoralIncreaseSpeed = 0f;
    private bool m_bShowJianghun = false;
    private bool m_bLan;
    public UILabel m_kLabRoundTime;

    public GameObject m_kObjShowTeammatesHP;
    public UISprite m_kSprSelect;

    //疲劳区特效初始坐标
    private Vector3 m_vDefaultTiredPos = Vector3.zero;
    private Vector3 m_vDefaultTiredFlagPos = Vector3.zero;
    /// <summary>
    /// Width of the fatigue effect per point of morale gained.
    /// </summary>
    private float m_fFxTiredEachMorale = 14f;
    //疲劳区特效长度
    private float fTiredLength = 0;
    private bool bChangeFlag = false;
    private int nLastRefreshRound = 0;
    private float m_fRecordMorale = 0;
    void Start()
    {
        InitUI();
    }

    /// <summary>
    /// Every frame this reads side 0's morale, updates the text and cells, and opens the guide when
    /// morale reaches the cheapest red skill cost plus a quarter. If no skill was found, the
    /// minimum stays 100, so the guide never fires.
    /// </summary>
    void UpdateMorale()
    {
		int nMorale = LogicDllInterface.GetMorale(0);
        m_fMorale = nMorale;
        m_kLabMorale.text = ((int) m_fMorale).ToString() + "/" + Max_Morale_Count;
        SetMorale(m_kListMorale, m_fMorale, 1);
        if (m_fMorale >= m_nCurWarrirMinMorale + ms_f25Percent && !PlayerData.Instance().IsGuideFinish(5) && !m_bIsGuide)
        {
            Guide();
        }
    }

    void OnGuideFinish()
    {
        Game.Instance().GetGuide().m_kFinishGuide -= OnGuideFinish;
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, false);
    }

    /// <summary>
    /// Fills cells from a fractional morale value capped at 12. For example, 5.6 gives cells 0 to 4
    /// "full", cell 5 "50%" and the rest "empty". A value like 5.9995 is within 0.001 of the next
    /// whole number, so it is rounded up to 6 full cells. Every cell is re-enabled and rescaled to
    /// 50x25 on each call.
    /// </summary>
    public void SetMorale(List<UISprite> kList, float fMoral, int nSide)
	{
        int nMoralIndex = 0;
        float fProcess = 0f;
        fMoral = Mathf.Min(fMoral, 12f);
        nMoralIndex = Mathf.FloorToInt(fMoral);
        if (nMoralIndex < 0)
            nMoralIndex = 0;
        fProcess = fMoral - nMoralIndex;
        if (fProcess > 0 && 1 - fProcess < 0.001f)
        {
            nMoralIndex++;
            fProcess = 0;
        }
        for (int i = 0; i < kList.Count; ++i)
        {
            if (i < nMoralIndex && nMoralIndex <= kList.Count)
            {
                kList[i].spriteName = "full";
            }
            else if (i == nMoralIndex)
            {
                if (fProcess < ms_f25Percent)
                {
                    kList[i].spriteName = "empty";
                }
                else if (fProcess < ms_f50Percent)
                {
                    kList[i].spriteName = "25%";
                }
                else if (fProcess < ms_f75Pervent)
                {
                    kList[i].spriteName = "50%";
                }
                else
                {
                    kList[i].spriteName = "75%";
                }
            }
            else
            {
                kList[i].spriteName = "empty";
            }
            kList[i].gameObject.SetActive(true);
            kList[i].transform.localScale = new Vector3(50f, 25f, 1);
        }
    }

    /// <summary>
    /// Tops the morale list up to twelve clones of the hidden template, so running it again does
    /// not add duplicates. It then reads the morale gain per round from damage-formula row 0 and
    /// scans the red warriors.
    /// </summary>
    void InitUI()
    {
        int nID = Singleton<SYSBuduiSystem>.Instance().GetJianghunCard(EBattleType.EBT_None, 0);
        if (m_kObjJiangHun != null)
        {
            UIEventListener.Get(m_kObjJiangHun).onClick = OnShowJiangHun;
            // During replays the soul lock is always hidden. Otherwise it shows only when no soul
            // card is assigned.
            if (Singleton<SYSBattleSystem>.Instance().GetModeRunning(EDllRunMode.RM_REPLAY))
            {
                m_kObjLock.SetActive(false);
            }
            else
            {
                m_kObjLock.SetActive(nID == SYSCardSystem.INVALID_GUID);
            }
        }
        m_kMatJianghuFx.material.SetFloat("_Progress", 0.0f);

        m_kItemMorale.gameObject.SetActive(false);
        if (m_kListMorale.Count < Max_Morale_Count)
        {
            int nCount = Max_Morale_Count - m_kListMorale.Count;
            for (int i = 0; i < nCount; ++i)
            {
                GameObject kChild = NGUITools.AddChild(m_kGridMorale.gameObject, m_kItemMorale.gameObject);
                UISprite kSprite = kChild.GetComponent<UISprite>();
                m_kListMorale.Add(kSprite);
            }
        }
        m_kGridMorale.repositionNow = true;

        var kMorale = CSVDamageFormula.Instance().GetItem(0);
        m_fMoralIncreaseSpeed = kMorale.fMoralIncrease;

        {
            List<sanguoprotocol.WarriorDesc> kRedWarroirs = Singleton<SYSBattleSystem>.Instance().GetInitBattleWarrior(ESide.SIDE_Red, null);
            // With no red warrior list this returns early, which also skips the round-time, VS and
            // team-battle setup below.
            if (kRedWarroirs == null)
            {
                return;
            }
            for (int i = 0; i < kRedWarroirs.Count; i++)
            {
                sanguoprotocol.WarriorDesc kDesc = kRedWarroirs[i];
                CSVSkill.Item kSkillItem = CSVSkill.Instance().GetItem(kDesc.nSkillID);
                if (kSkillItem == null)
                {
                    continue;
                }
                int nNeedMoral = (int)kSkillItem.fNeedMoral;
                // Tracks the lowest skill morale cost among red warriors. UpdateMorale uses it as
                // the guide trigger.
                if (nNeedMoral < m_nCurWarrirMinMorale)
                {
                    m_nCurWarrirMinMorale = nNeedMoral;
                }

                if (m_bShowJianghun == false)
                {
                    // Once any warrior has soul passive skills, the flag stays true, which turns
                    // on UpdateJianghun.
                    m_bShowJianghun = kDesc.jianghun_passiveskills != null && kDesc.jianghun_passiveskills.Count > 0;
                }
            }
            Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nID);
            if (kCard == null)
            {
                m_kTexJianghunHead.gameObject.SetActive(false);
            }
            else
            {
                m_kTexJianghunHead.gameObject.SetActive(true);
                string strHeadPortrait = CSVUtility.GetWarriorBitIconPortrait(kCard.GetCsvId());
                if (strHeadPortrait != "none")
                {
                    RenderUtility.LoadUITexture(m_kTexJianghunHead, strHeadPortrait, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED_ALHPA_CLIP, "Common/Bg/Transparent");
                }
            }
        }
        m_kLabRoundTime.text = string.Empty;
        m_kObjVS.SetActive(true);
        m_kObjShowTeammatesHP.SetActive(Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1));
        // In team battles the title and VS are hidden. Setting the guide flag here keeps the
        // morale guide from opening.
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            m_kObjTitle.SetActive(false);
            m_kObjVS.SetActive(false);
            m_bIsGuide = true;
            Game.Instance().GetBattlefield().GetUIHPMgr().ShowTeammatesHP(Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP);
            UIEventListener.Get(m_kObjShowTeammatesHP).onClick += OnChangeHP;
            m_kSprSelect.spriteName = Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP == false ? "ButtonNot_Tex" : "ButtonChoose_Tex";
        }
    }

    /// <summary>
    /// Called from outside to fill in the two names and show the HUD. Nothing happens if no battle
    /// data is present.
    /// </summary>
    public void SetData()
    {
        m_kData = Singleton<SYSBattleSystem>.Instance().GetBattleData();
        if (m_kData == null || m_kData.battledata == null)
        {
            return;
        }
        string strName = string.Empty;
        if (m_kData.battledata.attack != null)
        {
            strName = m_kData.battledata.attack.pname;
        }
        m_kLabMyName.text = strName;

        string strEnemy = string.Empty;
        if (m_kData.battledata.defence != null)
        {
            // A defender with pid 0 is named after the current level's chapter and section, or a
            // generic label when no level ID is set. A rune-level battle then replaces the name
            // either way.
            if (m_kData.battledata.defence.pid != 0)
            {
                strEnemy = m_kData.battledata.defence.pname;
            }
            else
            {
                int nLevelID = Singleton<SYSBattleSystem>.Instance().GetCurLevelID();
                if (nLevelID > 0)
                {
                    CSVLevel.Item kLevelItem = CSVLevel.Instance().GetItem(nLevelID);
                    if (kLevelItem != null)
                    {
                        strEnemy = kLevelItem.strChaperName + " - " + kLevelItem.strSectionName;
                    }
                }
                else
                {
                    strEnemy = ConstString.UI_BattleInfo08;
                }
            }
        }
        else
        {
            strEnemy = ConstString.UI_BattleInfo08;
        }
        if (m_kData.type == (int)EBattleType.EBT_RuneLevel)
        {
            strEnemy = string.Format(ConstString.UI_Rune_Level23, Singleton<SYSRuneLevel>.Instance().GetCurLevelId());
        }
        m_kLabEnemyName.text = strEnemy;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Per-frame refresh. The time label is cleared, then the soul gauge and morale are updated
    /// before the fatigue effect, since the effect reads m_fMorale.
    /// </summary>
    void Update()
    {
        m_kLabTime.text = string.Empty;
        UpdateJianghun();
        UpdateMorale();
        int nSpeedTime = LogicDllInterface.GetMoraleSpeedTime(0);
        if (nSpeedTime > 0)
        {
            // The fatigue effect is rebuilt when the speed-round count reaches the stored count,
            // or when morale has changed since the last rebuild.
            if (bChangeFlag == false && nSpeedTime >= m_bTiredRound)
            {
                bChangeFlag = true;
                ResetFxState();
                bChangeFlag = false;
            }
            if (m_fMorale != m_fRecordMorale)
            {
                m_fRecordMorale = m_fMorale;
                ResetFxState();
                Debug.LogWarning("Change");
            }
        }
        // When no speed-up rounds remain, the effect and its flag are hidden and the stored round
        // count resets to 0.
        if (nSpeedTime == 0)
        {
            m_kFxTired.gameObject.SetActive(false);
            m_kFxTiredFlag.gameObject.SetActive(false);
            m_bTiredRound = 0;
        }
        // The width is recomputed only while the effect is visible, the fight is not paused, and
        // the round count matches the stored count modulo 4.
        if (m_kFxTired.activeSelf
            && !Game.Instance().GetBattlefield().m_bFightingIsPausing
            && LogicDllInterface.GetMoraleSpeedTime(0) % 4 == m_bTiredRound % 4)
        {
            nLastRefreshRound = LogicDllInterface.GetMoraleSpeedTime(0);
            float fDiff = nSpeedTime * m_fMoralIncreaseSpeed;
            // The remaining gain is clamped so the effect does not run past morale 12. For
            // example, with speed 0.5, 4 stored rounds, 4 current rounds and morale 11, fDiff is
            // 1, fTiredLength is 14*2=28, and the width is 28*(1/0.5)/4=14.
            if (fDiff + m_fMorale > 12f)
            {
                fDiff = 12 - m_fMorale;
            }
            float fMorale = fTiredLength * (fDiff / m_fMoralIncreaseSpeed) / m_bTiredRound;
            m_kFxTired.transform.localScale = new Vector3(fMorale, m_kFxTired.transform.localScale.y, m_kFxTired.transform.localScale.z);
        }
        m_kObjFxShow.gameObject.SetActive(!Game.Instance().GetBattlefield().m_bFightingIsPausing);
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
        {
            UpdateRoundTime();
        }
    }

    /// <summary>
    /// Puts the fatigue effect at the end of the filled part of the bar and sizes it for the stored
    /// rounds. The quarter offset follows SetMorale's thresholds: morale 3.6 gives -293.3 +
    /// 3*cellWidth + 26.
    /// </summary>
    private void ResetFxState()
    {
        m_bTiredRound = LogicDllInterface.GetMoraleSpeedTime(0);	// 回合数
        nLastRefreshRound = m_bTiredRound;
        float fMoral = Mathf.Min(m_fMorale, 12f);
        int nMoralIndex = Mathf.FloorToInt(fMoral);
        if (nMoralIndex < 0)
            nMoralIndex = 0;
        float fProcess = fMoral - nMoralIndex;
        if (fProcess > 0 && 1 - fProcess < 0.001f)
        {
            nMoralIndex++;
            fProcess = 0;
        }
        float MoraleBarOffset = 0f;
        if (fProcess < ms_f25Percent)
        {
            MoraleBarOffset = 0;
        }
        else if (fProcess < ms_f50Percent)
        {
            MoraleBarOffset = 13f;
        }
        else if (fProcess < ms_f75Pervent)
        {
            MoraleBarOffset = 26f;
        }
        else
        {
            MoraleBarOffset = 39f;
        }
        float m_fEmptyX = 0f;
        m_fEmptyX = -293.3f + nMoralIndex * m_kGridMorale.cellWidth + MoraleBarOffset;
        m_vDefaultTiredPos = new Vector3(m_fEmptyX, 25.4f, -3);
        m_vDefaultTiredFlagPos = new Vector3(m_fEmptyX, 25.4f, -5);
        m_kFxTired.gameObject.SetActive(true);
        // Full length equals the morale that all stored rounds would add, times the width per
        // morale point.
        float fDiff = m_bTiredRound * m_fMoralIncreaseSpeed;
        fTiredLength = m_fFxTiredEachMorale * fDiff;
        m_kFxTiredFlag.gameObject.SetActive(true);
        m_kFxTired.transform.localPosition = m_vDefaultTiredPos;
        m_kFxTiredFlag.transform.localPosition = m_vDefaultTiredFlagPos;
        // Morale is re-read here so the change check in Update does not call this again on the
        // next frame.
        m_fRecordMorale = LogicDllInterface.GetMorale(0);
    }

    /// <summary>
    /// Sends the soul percent to the gauge shader and label. For example, 0.4567 shows as "45.67%".
    /// </summary>
    void UpdateJianghun()
    {
        if (m_bShowJianghun == false)
        {
            return;
        }
        float fPercent = LogicDllInterface.GetJianghunPercent(0);
        m_kMatJianghuFx.material.SetFloat("_Progress", fPercent);
        m_kLabJianghunProcess.text = (fPercent*100f).ToString("0.00") + "%";
    }

    /// <summary>
    /// Pauses the battle and shows guide step 5. OnGuideFinish removes itself and resumes, so the
    /// handler runs once.
    /// </summary>
    void Guide()
    {
        MessageHelper.Broadcast<bool>(MessageName.MN_BattlePause, true);
        Game.Instance().GetGuide().Show(5, gameObject);
        Game.Instance().GetGuide().m_kFinishGuide += OnGuideFinish;
        m_bIsGuide = true;
    }

    void OnDestroy()
    {
        
    }
    private int m_nCurWarrirMinMorale = 100;
    private List<BattleBuff> m_kListBuffDataRed = new List<BattleBuff>();
    private List<BattleBuff> m_kListBuffDataBlue = new List<BattleBuff>();
    private List<BattleBuff> m_kListConstBuffDataRed = new List<BattleBuff>();
    private List<BattleBuff> m_kListConstBuffDataBlue = new List<BattleBuff>();

    /// <summary>
    /// Shows a notice if the awakening feature is closed or no soul card is assigned. When both
    /// apply, the missing-card text replaces the feature text.
    /// </summary>
    void OnShowJiangHun(GameObject kGo)
    {
        string strReason = string.Empty;
        if(SYSInfoSystem.Instance().IsOpened((int)ELimitIndex.LI_JueXing, false) == false)
        {
            strReason = SYSInfoSystem.Instance().GetSystemOpenDesc((int)ELimitIndex.LI_JueXing);
        }
        if (Singleton<SYSBuduiSystem>.Instance().GetJianghunCard(EBattleType.EBT_None, 0) == SYSCardSystem.INVALID_GUID)
        {
            strReason = ConstString.UT_GeneralSoul31;
        }
        if(strReason != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strReason);
            return;
        }
    }

   #region 如果处于3V3和4V4阵法增益状态下，则在战斗主界面上增加剩余时间显示
    /// <summary>
    /// Shows the remaining round time, formatted by the time utility. Update calls it only in team
    /// battles.
    /// </summary>
    void UpdateRoundTime()
    {
        m_kLabRoundTime.text = UT_TimeSystem.GetFormatTimeByMinPlus
            (Singleton<SYSBattleSystem>.Instance().GetRoundTime());
    }
    #endregion

    /// <summary>
    /// Flips the shared teammate-HP setting, then updates the checkbox sprite and the HP display to
    /// match it.
    /// </summary>
    void OnChangeHP(GameObject kGo)
    {
        Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP = (
            Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP == false);
        m_kSprSelect.spriteName = (Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP == false) ? "ButtonNot_Tex" : "ButtonChoose_Tex";
        Game.Instance().GetBattlefield().GetUIHPMgr().ShowTeammatesHP(Singleton<SYSBattleSystem>.Instance().m_bShowTeammatesHP);
    }
}
