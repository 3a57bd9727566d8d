/*
 * Keeps a battle-array progress panel in step with player data and lets the player request an
 * upgrade. Update polls the battle-array dirty flag and calls refBattleArrayUI when it changes.
 * That method works out level and experience from the level table and the system singleton's info,
 * then chooses between the level-0 view, a level-change animation or a plain refresh. Timed Invoke
 * calls and ChangeToNewLevelLabel fill in the labels. OnBattleArrayUpgradeClick throttles clicks,
 * asks for confirmation at level 0, and sends the upgrade request with the current level's cost.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBattleArray : MonoBehaviour
{
    public Animator m_kAnimator;

    public GameObject m_kLeftLabelRoot;
    public UILabel m_kLabLevel1;
    public UILabel m_kLabExp;
    public UILabel m_kRankName;

    public GameObject m_kRightLabelRoot;
    public UILabel m_kLabSanwei1;
    public UILabel m_kLabBingli1;
    public UILabel m_kLabPrestige;
    public UILabel m_kLabCost;

    public GameObject m_kIconOld;
    public UITexture m_kTexIconOld;
    public GameObject m_kIconNew;
    public UITexture m_kTexIconNew;
    public GameObject m_kNoFire;
    public GameObject m_kFire;
    public GameObject m_kEffStar;
    public GameObject m_kCloud;

    public GameObject m_kButton;
    public UITexture m_kTexButton;
    public UILabel m_kLabButton;
    public GameObject m_kRankingList;

    public GameObject m_kLevelUp;
    public UITexture m_kTexIconNew2;
    public UILabel m_kLabLevel2;
    public UILabel m_kLabSanwei2;
    public UILabel m_kLabBingli2;

    public GameObject m_kEnhaceRate;
    public GameObject m_kEnhanceRateAnimation;
    public UITexture m_kTexEnhaceRate;

    public GameObject m_kFxUIZhanzhen01;
    public GameObject m_kFxUIZhanzhen02;
    public GameObject m_kFxUIZhanzhen03;

    /// <summary>
    /// Read once when the component is created and read again on every refresh, so the refresh
    /// value is the one the labels use.
    /// </summary>
    private int m_nTotalBattleArrayExp = Singleton<SYSBattleArraySystem>.Instance().GetBattleArrayExp();
    /// <summary>
    /// Last dirty flag seen for battle-array data; Update compares the live flag against it to
    /// decide when to redraw.
    /// </summary>
    private int m_nBattleArrayFlag;
    private int m_nCurLevelBattleArrayExp;
    private int m_nCurLevelNeedBattleArrayExp;
    private int m_nCurBattleArrayLevel;
    /// <summary>
    /// Time.time of the last accepted upgrade click or request, used by the click throttle.
    /// </summary>
    private float m_nRecordTime;

    private void Awake()
    {
        // The upgrade button handler is added with +=, but the ranking handler replaces any
        // earlier one.
        UIEventListener.Get(m_kButton).onClick += OnBattleArrayUpgradeClick;
        UIEventListener.Get(m_kRankingList).onClick = OnRankingList;
    }

    void Start()
    {
        // With -1 here, the first Update sees a different flag and draws the panel at once, unless
        // the live flag is itself -1.
        m_nBattleArrayFlag = -1;
    }

    void Update()
    {
        if (m_nBattleArrayFlag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_BattleArray))
        {
            m_nBattleArrayFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_BattleArray);
            refBattleArrayUI();
        }
    }

    /// <summary>
    /// Rebuilds the panel from scratch. All effects and the animator are turned off first, so every
    /// branch below switches on only what its state needs.
    /// </summary>
    void refBattleArrayUI()
    {
        m_kEnhaceRate.SetActive(false);
        m_kFxUIZhanzhen01.SetActive(false);
        m_kFxUIZhanzhen02.SetActive(false);
        m_kFxUIZhanzhen03.SetActive(false);
        m_kAnimator.enabled = false;
        m_nTotalBattleArrayExp = Singleton<SYSBattleArraySystem>.Instance().GetBattleArrayExp();
        // Holds each level row's nNeedBattleGroove in the table's enumeration order, and index i
        // is read as level i's cumulative threshold. For example, with thresholds [0,100,300] and
        // 150 total exp at level 1, need is 300-100=200 and current is 150-100=50.
        List<int> alLLevelExpStop = new List<int>(); 
        foreach ( var kv in CSVBattleArrayLevel.Instance().m_kItems )
        {
            alLLevelExpStop.Add(kv.Value.nNeedBattleGroove); 
        }

        m_nCurBattleArrayLevel = Singleton<SYSBattleArraySystem>.Instance().GetCurBattleArrayLevel(m_nTotalBattleArrayExp);
        // At the last level there is no next threshold, so the total exp is shown as the
        // requirement.
        if (m_nCurBattleArrayLevel != alLLevelExpStop.Count-1)
        {
            m_nCurLevelNeedBattleArrayExp = alLLevelExpStop[m_nCurBattleArrayLevel + 1] - alLLevelExpStop[m_nCurBattleArrayLevel];
        }
        else
            m_nCurLevelNeedBattleArrayExp = m_nTotalBattleArrayExp;

        m_nCurLevelBattleArrayExp = m_nTotalBattleArrayExp - alLLevelExpStop[m_nCurBattleArrayLevel];

        sanguoprotocol.SCBattleArrayInfo kInfo = Singleton<SYSBattleArraySystem>.Instance().GetSCBattleArrayInfo();
        CSVBattleArrayLevel.Item kItem = CSVBattleArrayLevel.Instance().GetItem(m_nCurBattleArrayLevel);
        // Level 0 shows the unlit state. The old icon is scaled to 187, the labels and ranking
        // button are hidden, and the button shows the activation text and gift texture.
        if (m_nCurBattleArrayLevel == 0)
        {
            m_kNoFire.SetActive(true);
            m_kFire.SetActive(false);
            m_kEffStar.SetActive(false);
            m_kCloud.SetActive(true);
            m_kLeftLabelRoot.SetActive(false);
            m_kRightLabelRoot.SetActive(false);
            m_kRankingList.SetActive(false);
            RenderUtility.LoadUITexture(m_kTexIconOld, kItem.sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexIconOld.transform.localScale = new Vector3(187f, 187f, 187f);
            m_kLabButton.text = ConstString.UI_BattleArray_Text07;
            RenderUtility.LoadUITexture(m_kTexButton, "Common/Button/Button_Gift01_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kLabCost.text = ConstString.UI_BattleArray_Text08;
        }
        else
        {
            m_kNoFire.SetActive(false);
            m_kFire.SetActive(true);
            m_kEffStar.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexIconNew, kItem.sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTexIconNew.MakePixelPerfect();
            m_kLabButton.text = ConstString.UI_BattleArray_Text12;
            m_kLabButton.effectStyle = UILabel.Effect.None;
            m_kLabButton.color = new Color(1, 1, 1);
            RenderUtility.LoadUITexture(m_kTexButton, "Common/Button/Button_Gift02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            // The multiplier badge appears only for multipliers above 1. ShowEnhanceRate picks its
            // icon.
            if(kInfo.enhanceMultiPower > 1)
            {
                m_kEnhanceRateAnimation.SetActive(true);
                m_kEnhaceRate.SetActive(true);
                ShowEnhanceRate(kInfo.enhanceMultiPower);
            }
            if (kInfo.levelChanged && m_nCurBattleArrayLevel >= 1)         //等级有变化
            {
                // Turning the GameObject off and on again resets the Animator before the open clip
                // is played.
                m_kAnimator.gameObject.SetActive(false);
                m_kAnimator.gameObject.SetActive(true);
                m_kAnimator.enabled = true;
                CSVBattleArrayLevel.Item kItem1 = CSVBattleArrayLevel.Instance().GetItem(m_nCurBattleArrayLevel - 1);
                RenderUtility.LoadUITexture(m_kTexIconOld, kItem1.sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                // Going from 0 to 1 plays the first open clip and writes the new labels at once,
                // with no delayed effects.
                if (m_nCurBattleArrayLevel == 1)
                {
                    m_kAnimator.Play("UI_TECH_BattleArray_Panel_Open01");
                    m_kTexIconOld.transform.localScale = new Vector3(187f, 187f, 187f);
                    ChangeToNewLevelLabel();
                }
                else
                {
                    // For later levels, the labels are written at 2.5 s and the second effect
                    // starts at 3 s, while the level-up panel is filled at once with the new
                    // level's icon, attribute and troop values. Invoke resolves the methods by
                    // name, so renaming them would break these calls.
                    m_kCloud.SetActive(false);
                    m_kLeftLabelRoot.SetActive(true);
                    m_kRightLabelRoot.SetActive(true);
                    m_kTexIconOld.transform.localScale = new Vector3(148f, 148f, 148f);
                    m_kAnimator.Play("UI_TECH_BattleArray_Panel_Open02");
                    m_kFxUIZhanzhen01.SetActive(true);
                    this.Invoke("PlayFxUIZhanzhen02", 3.0f);
                    this.Invoke("ChangeToNewLevelLabel", 2.5f);
                    m_kLabLevel2.text = kItem.sLevel;
                    RenderUtility.LoadUITexture(m_kTexIconNew2, kItem.sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                    // nAttr is divided as an integer, so 1250 shows as 12.
                    m_kLabSanwei2.text = string.Format(ConstString.UI_BattleArray_Text10, kItem.nAttr / 100);
                    m_kLabBingli2.text = string.Format(ConstString.UI_BattleArray_Text11, kItem.nBingli);
                }
            }
            else
            {
                m_kCloud.SetActive(false);
                m_kLeftLabelRoot.SetActive(true);
                m_kRightLabelRoot.SetActive(true);
                // With no level change, any positive multiplier plays the third effect once on
                // this refresh.
                if (kInfo.enhanceMultiPower > 0) //UI升级播放一次这个特效
                {
                    m_kFxUIZhanzhen03.SetActive(true);
                }
                RenderUtility.LoadUITexture(m_kTexIconOld, kItem.sPic, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                m_kTexIconOld.transform.localScale = new Vector3(148f, 148f, 148f);
                ChangeToNewLevelLabel();
            }
        }
    }

    /// <summary>
    /// Clicks that come too soon are dropped. While the server info reports a level change, the gap
    /// is 6 seconds from the last recorded time, which lets the animation finish; otherwise it is
    /// 0.5 seconds.
    /// </summary>
    void OnBattleArrayUpgradeClick(GameObject kGo)
    {
        sanguoprotocol.SCBattleArrayInfo kInfo = Singleton<SYSBattleArraySystem>.Instance().GetSCBattleArrayInfo();
        if (kInfo.levelChanged)
        {
            if (m_nCurBattleArrayLevel == 1 && m_nRecordTime + 3f > Time.time)
            {
                return;
            }
            if (m_nRecordTime + 6f > Time.time)
            {
                return;
            }
        }
        else
        {
            if (m_nRecordTime + 0.5f > Time.time)
            {
                return;
            }
        }
        m_nRecordTime = Time.time;
        // At level 0 the request is sent only after the player confirms. Any open confirm dialog
        // is closed first, so the handlers attach to a fresh one.
        if (m_nCurBattleArrayLevel == 0)
        {
            Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
            GameObject dlg = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_BattleArray_Text06);
            dlg.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnBattleArrayUpgrade;
            dlg.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            OnBattleArrayUpgrade();
        }
    }
    /// <summary>
    /// The time is recorded again here, so a confirmed request restarts the throttle window from
    /// the moment of confirmation.
    /// </summary>
    void OnBattleArrayUpgrade()
    {
        m_nRecordTime = Time.time; 
        CSVBattleArrayLevel.Item kItem = CSVBattleArrayLevel.Instance().GetItem(m_nCurBattleArrayLevel);
        // The cost comes from the current level's row, the same value ChangeToNewLevelLabel shows.
        Singleton<SYSBattleArraySystem>.Instance().SendBattleArrayUpgradeReq(kItem.nCostZhangongQuan);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnRankingList(GameObject kGo)
    {
        GameObject dlg = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_Ranking, false, 0, 4, null, null);
        dlg.transform.localPosition = new Vector3(0, 0, -1);
    }

    /// <summary>
    /// Switches off the animator and every effect, so a panel that is hidden partway through a
    /// level-up does not reopen with them still active.
    /// </summary>
    void OnDisable()
    {
        m_kAnimator.enabled = false;
        m_kFxUIZhanzhen01.SetActive(false);
        m_kFxUIZhanzhen02.SetActive(false);
        m_kFxUIZhanzhen03.SetActive(false);
        m_kEnhaceRate.SetActive(false);
        m_kEnhanceRateAnimation.SetActive(false);
    }

    void PlayFxUIZhanzhen02()
    {
        m_kFxUIZhanzhen02.SetActive(true);
    }

    /// <summary>
    /// Writes the left and right labels for the current level. A rank above 0 takes the bonus
    /// values and title from the ranking table, and otherwise they come from the level row and
    /// prestige stays blank. The rank name label is only written when ranked.
    /// </summary>
    void ChangeToNewLevelLabel()
    {
        sanguoprotocol.SCBattleArrayInfo kInfo = Singleton<SYSBattleArraySystem>.Instance().GetSCBattleArrayInfo();
        CSVBattleArrayTopList.Item kTop = CSVBattleArrayTopList.Instance().GetItem(kInfo.battleArrayRank);
        CSVBattleArrayLevel.Item kLevel = CSVBattleArrayLevel.Instance().GetItem(m_nCurBattleArrayLevel);
        m_kLabLevel1.text = kLevel.sLevel;
        // Level 10 shows total exp alone and enables the ranking list button. Other levels show
        // progress within the level.
        if(m_nCurBattleArrayLevel == 10)
        {
            m_kRankingList.SetActive(true);
            m_kLabExp.text = ConstString.UI_BattleArray_Text09 + m_nTotalBattleArrayExp;
        }
        else
        {
            m_kRankingList.SetActive(false);
            m_kLabExp.text = ConstString.UI_BattleArray_Text09 + string.Format(ConstString.UI_BattleArray_Text15, m_nCurLevelBattleArrayExp , m_nCurLevelNeedBattleArrayExp);
        }
        if (kInfo.battleArrayRank > 0)
        {
            m_kRankName.text = string.Format(ConstString.UI_BattleArray_Text14, kTop.sTitle);
            m_kLabSanwei1.text = string.Format(ConstString.UI_BattleArray_Text10, kTop.nAttr / 100);
            m_kLabBingli1.text = string.Format(ConstString.UI_BattleArray_Text11, kTop.nBingli);
            m_kLabPrestige.text = string.Format(ConstString.UI_BattleArray_Text16, kTop.nPrestige);
        }
        else
        {
            m_kLabSanwei1.text = string.Format(ConstString.UI_BattleArray_Text10, kLevel.nAttr / 100);
            m_kLabBingli1.text = string.Format(ConstString.UI_BattleArray_Text11, kLevel.nBingli);
            m_kLabPrestige.text = string.Empty;
        }
        m_kLabCost.text = ConstString.UI_BattleArray_Text13 + kLevel.nCostZhangongQuan;
    }

    /// <summary>
    /// Maps a multiplier to its icon texture, sizes it to native pixels and replays the badge
    /// animation. A rate not in the list leaves the name empty, so only the folder path is passed.
    /// </summary>
    void ShowEnhanceRate(int nRate)
    {
        string strIconName = string.Empty;
        switch (nRate)
        {
            case 2:
                strIconName = "icon_x2_Tex";
                break;
            case 5:
                strIconName = "icon_x5_Tex";
                break;
            case 9:
                strIconName = "icon_x9_Tex";
                break;
            case 16:
                strIconName = "icon_x16_Tex";
                break;
            case 32:
                strIconName = "icon_x32_Tex";
                break;
            case 64:
                strIconName = "icon_x64_Tex";
                break;
            case 90:
                strIconName = "icon_x90_Tex";
                break;
            case 160:
                strIconName = "icon_x160_Tex";
                break;
            case 300:
                strIconName = "icon_x300_Tex";
                break;
            default:
                strIconName = string.Empty;
                break;
        }
        RenderUtility.LoadUITexture(m_kTexEnhaceRate, "Common/Icon/" + strIconName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kTexEnhaceRate.MakePixelPerfect();
        ResourceMgr.ReplayAnimation(m_kEnhanceRateAnimation);
    }
}
