/*
 * Drives the enhance panel of a magic weapon. It shows the current and next-level attributes, the
 * success rate as digit sprites, the card soul, blood and guarantee-ticket costs, and a switch
 * between normal and advanced mode. SetWeapon is the entry point and normally redraws through
 * RefreshUI. After OnDoUpgrade has set m_bFlag, SetWeapon instead plays a success or failure
 * notice by comparing the new enhance level with m_nPreLevel, which the last RefreshUI saved.
 * OnConfirm checks the level cap, the resources and a 1.5 second click cooldown, asks for
 * confirmation when the enhance row's nLevDown is above 0, and then OnDoUpgrade sends Enhance with
 * the chosen mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIWeaponUpgrade : MonoBehaviour
{
    private const int MAX_ATTR_COUNT = 3;

    public GameObject m_kCanUpgradeObj = null;
    public GameObject m_kMaxlevelObj = null;
    public GameObject m_kObjWeapon = null;

    public UILabel m_kLabCurLevel = null;
    public UILabel m_kLabCurWuli = null;
    public UILabel m_kLabCurZhili = null;
    public UILabel m_kLabCurBingli = null;

    public UILabel m_kLabNextLevel = null;
    public UILabel m_kLabNextWuli = null;
    public UILabel m_kLabNextZhili = null;
    public UILabel m_kLabNextBingli = null;

    public UILabel m_kMaxLevelDesc = null;

    public UILabel m_kNeedCardSoul = null;
    public UILabel m_kNeedBlood = null;

    public GameObject m_kBtnConfirm = null;
    public GameObject m_kBtnHelp = null;

    //强化成功，或者失败时播放动画
    public UIWeaponOperationNotice m_kOperationNotic = null;

    public List<UISprite> m_kSprNumList = new List<UISprite>();

    public UILabel m_kLabNeedBaodiQuan;
    public UITexture m_kTexNeedBaodiQuan;

    public GameObject m_kObjBaodiQuan;
    public GameObject m_kBtnNormal;
    public GameObject m_kBtnAdvance;

    public UISprite m_kSprNormal;
    public UISprite m_kSprAdvance;

    public GameObject m_kObjBaoDi;

    private int m_nNeedCardSoul = 0;
    private int m_nNeedBlood = 0;
    private UIMagicWeapon m_kUIWeapon = null;
    private MagicWeapon m_kWeapon = null;
    private int m_nMaxLevel = -1;
    /// <summary>
    /// Set by OnDoUpgrade so that the next SetWeapon shows the enhance result instead of redrawing.
    /// </summary>
    private bool m_bFlag = false;
    /// <summary>
    /// Success rate in whole percent, stored by updateRateSprite for use in the confirm message.
    /// </summary>
    private int m_nRate = 0;
    /// <summary>
    /// Time.time of the last accepted confirm or upgrade, used for the 1.5 second cooldown.
    /// </summary>
    private float m_nRecordTime = 0.0f;

    /// <summary>
    /// 0 for normal enhance, 1 for advanced enhance, which also spends guarantee tickets.
    /// </summary>
    private int m_nType = 0;
    private int m_nNeedBaodiQuan;
    /// <summary>
    /// Enhance level recorded by the last RefreshUI, compared with the new level once an enhance
    /// returns.
    /// </summary>
    private int m_nPreLevel = -1;

    void Start()
    {
        // Adds the confirm and help handlers, assigns the mode buttons, then selects normal mode
        // as the default.
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kBtnHelp).onClick += OnHelp;
        UIEventListener.Get(m_kBtnNormal).onClick = OnChangeType;
        UIEventListener.Get(m_kBtnAdvance).onClick = OnChangeType;

        OnChangeType(m_kBtnNormal);
    }

    void OnHelp(UnityEngine.GameObject kGo)
    {
        GameObject kHelp = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 23);

        if(kHelp != null)
        {
            kHelp.transform.localPosition += new Vector3(0.0f, 0.0f, -1.0f);
        }
    }

    public void SetWeapon(MagicWeapon kWeapon)
    {
        if(kWeapon == null)
        {
            return;
        }

        m_kWeapon = kWeapon;

        // Row 1 of the weapon config table supplies the enhance level cap.
        CSVMagicWeaponConf.Item kConfigItem = CSVMagicWeaponConf.Instance().GetItem(1);

        if (kConfigItem == null)
        {
            return;
        }

        m_nMaxLevel = kConfigItem.nEnhancemaxLev;

        if (m_bFlag == true)
        {
            // A level above m_nPreLevel counts as success; an equal or lower level plays the
            // failure notice (kind 1) and the failure sound. This branch does not redraw and does
            // not clear the flag; SetFlag is the only setter shown.
            int curLevel = m_kWeapon.GetEnhanceLev();

            if (curLevel > m_nPreLevel)
            {
                m_kOperationNotic.SetData(m_kWeapon, 0, m_nPreLevel, curLevel);

                AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Weapon, "UIAudio/Weapon/MWEnhanceSuccess", false, 1.0F);
            }
            else
            {
                m_kOperationNotic.SetData(m_kWeapon, 1, m_nPreLevel, curLevel);

                AudioPlayer.Instance().Play(AUDIO_TYPE.AT_Weapon, "UIAudio/Weapon/MWEnhanceFail", false, 1.0F);
            }

            m_bFlag = true;
        }
        else
        {
            RefreshUI();
        }
    }


    // 刷新界面;
    private void RefreshUI()
    {
        // The weapon preview is created and placed under m_kObjWeapon only once, then reused and
        // bound to the current weapon on every refresh.
        if(m_kUIWeapon == null)
        {
            m_kUIWeapon = SYSMagicWeapon.GetUIWeapon();
            UIManager.AddChild(m_kObjWeapon, m_kUIWeapon.gameObject);
            m_kUIWeapon.transform.localScale = new Vector3(0.95f, 0.95f, 1.0f);
            m_kUIWeapon.transform.localPosition = new Vector3(1.0f, 130.0f, -3.0f);
        }

        m_kUIWeapon.SetWeapon(m_kWeapon);
        m_kUIWeapon.gameObject.SetActive(true);

        int curLevel = m_kWeapon.GetEnhanceLev();

        // set current attr value;
        int curAttr0 = m_kWeapon.GetBaseAttr(0) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 1, curLevel);
        // Each attribute is the weapon's base value plus the enhance bonus at the current level.
        // The base index runs from 0 to 2, while the enhance index runs from 1 to 3.
        int curAttr1 = m_kWeapon.GetBaseAttr(1) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 2, curLevel);
        int curAttr2 = m_kWeapon.GetBaseAttr(2) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 3, curLevel);
		int CurZhandouli = (curAttr0 + curAttr1 + curAttr2) * 2;

        // At the cap, the panel shows a summary text, zero costs and a rate of 0 instead of the
        // upgrade controls, and hides the confirm and mode buttons.
        if(curLevel >= m_nMaxLevel) // max level;
        {
            m_kMaxlevelObj.SetActive(true);
            m_kCanUpgradeObj.SetActive(false);

            m_kMaxLevelDesc.text = string.Empty;
            m_kMaxLevelDesc.text += ConstString.BuduiUI_LevelColon + "   " + curLevel + "\n";
            m_kMaxLevelDesc.text += ConstString.ForceWithColon + "   " + curAttr0 + "\n";
            m_kMaxLevelDesc.text += ConstString.IntelligenceWithColon + "   " + curAttr1 + "\n";
            m_kMaxLevelDesc.text += ConstString.StrengthWithColon + "   " + curAttr2;

            updateRateSprite(0.0f);

            m_kNeedCardSoul.text = "0";
            m_kNeedBlood.text = "0";
            m_kLabNeedBaodiQuan.text = "0";

            m_kBtnConfirm.SetActive(false);

            m_kBtnNormal.SetActive(false);
            m_kBtnAdvance.SetActive(false);
        }
        else // can up grade;
        {
            m_kMaxlevelObj.SetActive(false);
            m_kCanUpgradeObj.SetActive(true);
            m_kBtnConfirm.SetActive(true);

            m_kBtnNormal.SetActive(true);
            m_kBtnAdvance.SetActive(true);

            m_kLabCurLevel.text = string.Format(ConstString.UI_Weapon_CurLevel, curLevel);

            m_kLabCurWuli.text = ConstString.ForceWithColon + curAttr0;
            m_kLabCurZhili.text = ConstString.IntelligenceWithColon + curAttr1;
            m_kLabCurBingli.text = ConstString.StrengthWithColon + curAttr2;

            // clone a new Weapon then upgrade attr info;
            MagicWeapon kTemp = m_kWeapon.Clone();

            // The clone is set one level higher so the next-level attributes can use the same
            // formula without changing m_kWeapon.
            int level = curLevel + 1;
            kTemp.SetEnhanceLev(level);

            int nextAttr0 = kTemp.GetBaseAttr(0) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(kTemp.GetWeaponType(), 1, level);
            int nextAttr1 = kTemp.GetBaseAttr(1) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(kTemp.GetWeaponType(), 2, level);
            int nextAttr2 = kTemp.GetBaseAttr(2) + Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(kTemp.GetWeaponType(), 3, level);

            m_kLabNextLevel.text = string.Format(ConstString.UI_Weapon_NextLevel, level);

            m_kLabNextWuli.text = nextAttr0.ToString();
            m_kLabNextZhili.text = nextAttr1.ToString();
            m_kLabNextBingli.text = nextAttr2.ToString();

            // set costs;
            CSVMagicWeaponEnhance.Item kItem = CSVMagicWeaponEnhance.Instance().GetItem(curLevel + 1);

            // The costs and the rate come from the enhance row of the target level, curLevel + 1.
            // Without that row, the cost labels keep their previous values.
            if (kItem == null)
            {
                return;
            }

            float rate = kItem.fRate;

            updateRateSprite(rate);

            m_nNeedCardSoul = kItem.nCostCardSoul;
            m_nNeedBlood = kItem.nCostBlood;
            m_nNeedBaodiQuan = kItem.nBaodiquan;
            
            m_kNeedCardSoul.text = m_nNeedCardSoul.ToString();

            // Each cost turns red when the player owns less than it requires.
            m_kNeedCardSoul.color = SYSInfoSystem.Instance().GetCardSoul() < m_nNeedCardSoul ? Color.red : Color.white;

            m_kNeedBlood.text = m_nNeedBlood.ToString();
            m_kNeedBlood.color = SYSInfoSystem.Instance().GetBlood() < m_nNeedBlood ? Color.red : Color.white;

            // The ticket label reads owned/needed, for example 2/3, with the owned count in red
            // when it falls short.
            string strHave = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_BaodiQuan).ToString();

            if(m_nNeedBaodiQuan > SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_BaodiQuan))
            {
                strHave = "[f64848]" + strHave + "[-]";
            }

            m_kLabNeedBaodiQuan.text = strHave + "/" + m_nNeedBaodiQuan;

            // Saved before any enhance so that SetWeapon can tell success from failure afterwards.
            m_nPreLevel = curLevel;

            m_kBtnConfirm.SetActive(true);
            // Advanced mode is offered only when the row needs tickets. Otherwise normal mode is
            // forced, so m_nType cannot stay 1 on a row that needs no tickets.
            m_kBtnAdvance.SetActive(m_nNeedBaodiQuan > 0);

            if(m_nNeedBaodiQuan <= 0)
            {
                OnChangeType(m_kBtnNormal);
            }
        }
    }

    void updateRateSprite(float rate)
    {
        // Shows the rate as digit sprites: index 0 is the ones digit, 1 the tens, 2 the hundreds.
        // With fewer than three sprites nothing changes, m_nRate included. The fraction is scaled
        // to percent and rounded by Convert.ToInt32: 0.45 gives 45, drawn as D5 and D4 with the
        // third sprite hidden; 0.07 shows only D7; any value of 100 or more is drawn as 100.
        if (m_kSprNumList.Count < 3)
        {
            return;
        }

        int nRate = System.Convert.ToInt32(rate * 100);
        m_nRate = nRate;

        if (nRate >= 100)
        {
            m_kSprNumList[0].spriteName = "D0";
            m_kSprNumList[1].spriteName = "D0";
            m_kSprNumList[2].spriteName = "D1";

            for (int i = 0; i < m_kSprNumList.Count; i++)
            {
                m_kSprNumList[i].gameObject.SetActive(true);
            }
        }
        else if (nRate >= 10)
        {
            int single = nRate % 10;
            int ten = nRate / 10;

            m_kSprNumList[0].spriteName = "D" + single;
            m_kSprNumList[1].spriteName = "D" + ten;

            m_kSprNumList[0].gameObject.SetActive(true);
            m_kSprNumList[1].gameObject.SetActive(true);
            m_kSprNumList[2].gameObject.SetActive(false);
        }
        else
        {
            m_kSprNumList[0].spriteName = "D" + nRate;

            m_kSprNumList[0].gameObject.SetActive(true);
            m_kSprNumList[1].gameObject.SetActive(false);
            m_kSprNumList[2].gameObject.SetActive(false);
        }
    }

    void OnConfirm(UnityEngine.GameObject kGo)
    {
        // Checks run in this order: level cap, card soul, blood, then tickets in advanced mode,
        // and each failure shows a notice. The cooldown is checked after all of them, so a click
        // rejected for resources does not restart it; a click that passes records the time.
        int curLevel = m_kWeapon.GetEnhanceLev();

        if(curLevel >= m_nMaxLevel)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Weapon_MaxLevel);
            return;
        }

        if(SYSInfoSystem.Instance().GetCardSoul() < m_nNeedCardSoul)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.CardSoulNotEnough);
            return;
        }

        if(SYSInfoSystem.Instance().GetBlood() < m_nNeedBlood)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.BloodNotEnough);
            return;
        }

        int nRate = m_nRate;

        CSVMagicWeaponEnhance.Item kItem = CSVMagicWeaponEnhance.Instance().GetItem(curLevel + 1);

        if (kItem == null)
        {
            return;
        }

        string strTip;

        if(m_nType == 1)
        {
            // CheckResource returns an empty string when enough tickets are owned, and otherwise
            // the message to show.
            strTip = SYSInfoSystem.Instance().CheckResource(m_nNeedBaodiQuan, ERewardType.RT_BaodiQuan);

            if(strTip != string.Empty)
            {
                SYSInfoSystem.Instance().AddUIMessageNotice(strTip);
                return;
            }
        }

        if (m_nRecordTime + 1.5f > Time.time)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CanNot_ClickFast);
            return;
        }
        else
        {
            m_nRecordTime = Time.time;
        }

        // A positive nLevDown means a failed enhance can lower the level. In that case the player
        // confirms first, with the rate in a message worded for the chosen mode; otherwise the
        // enhance is sent at once.
        int nLevdown = kItem.nLevDown;

        if(nLevdown > 0)
        {
            string strContent = string.Empty;

            if(m_nType == 1)
            {
                strContent = string.Format(ConstString.UI_Weapon_UpgradeNoticeEx, nRate);
            }
            else
            {
                strContent = string.Format(ConstString.UI_Weapon_UpgradeNotice, nRate);
            }

            GameObject kAsk = Singleton<UIManager>.Instance().ShowConfirmAskUI(strContent);
            kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoUpgrade;
            kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            OnDoUpgrade();
        }
    }

    void OnDoUpgrade()
    {
        // Restarts the cooldown so that time spent in the confirm box does not count, and sets
        // m_bFlag before sending Enhance so that a later SetWeapon call plays the result notice.
        m_nRecordTime = Time.time;

        SetFlag(true);

        Singleton<SYSMagicWeapon>.Instance().Enhance(m_kWeapon.Guid, m_nType);
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    public void SetFlag(bool flag)
    {
        m_bFlag = flag;
    }

    void OnChangeType(GameObject kGo)
    {
        // Any object other than the normal button selects advanced mode. The selected button gets
        // the ChooseButton01 sprite, and the ticket row is shown only in advanced mode.
        if (kGo == m_kBtnNormal)
        {
            m_nType = 0;
            m_kSprNormal.spriteName = "ChooseButton01_Atlas";
            m_kSprAdvance.spriteName = "ChooseButton02_Atlas";

            m_kObjBaodiQuan.SetActive(false);
        }
        else
        {
            m_nType = 1;
            m_kSprNormal.spriteName = "ChooseButton02_Atlas";
            m_kSprAdvance.spriteName = "ChooseButton01_Atlas";

            m_kObjBaodiQuan.SetActive(true);
        }
    }
}
