/*
 * Shows one ultra attribute slot of a magic weapon: its passive skill name, its level, its
 * progress toward the next level and the essence cost to finish that level, and lets the player
 * spend that essence to upgrade the slot. SetData takes a weapon and a slot index. It derives the
 * level and the experience within that level from SYSMagicWeapon and the level tables, then stores
 * the cost and the essence kind in fields. Update makes the level label and progress bar blink and
 * calls refreshResource again whenever the player's base-asset dirty flag changes. The upgrade
 * button opens a confirm box, and its confirm handler sends Upgrade for the stored weapon and
 * slot.
 */
using System;
using UnityEngine;

public class UIWeaponUltarArrItem : MonoBehaviour
{
    public UIWeaponFuse m_kWeaponFuse;
    public UIWeaponSelectDetail m_kWeaponSelect;

    public UILabel m_kSkillName;
    public UILabel m_kSkillDec;
    public UILabel m_kLevel;
    public UILabel m_kCurExp;
    public UILabel m_kMaxExp;
    public UISprite m_kSprExp;
    public UnityEngine.GameObject m_kBtnSkill;
    public UICardPassiveSkillItem m_kPassiveSkillItem;
    public UnityEngine.GameObject m_kUpGrade;
    public UILabel m_kLabJingHua;
    public UILabel m_kLabCost;
    public UnityEngine.GameObject m_kTexLight;

    private MagicWeapon m_kWeapon;
    /// <summary>
    /// Slot index into the weapon's ultra attributes; it stays -1 until SetData runs.
    /// </summary>
    private int m_nIndex = -1;
    /// <summary>
    /// Essence still needed to reach the next level; -1 until SetData reaches its cost step, and
    /// refreshResource treats -1 as nothing to show.
    /// </summary>
    private int m_nCost = -1;
    /// <summary>
    /// Essence kind passed with RG_PSKILL_EXP: the skill's own nType when it is below 1000,
    /// otherwise 1000 for the shared kind.
    /// </summary>
    private int m_nPSkillType;
    /// <summary>
    /// Fade direction shared by both ChangeAlpha overloads; only the sprite overload reverses it.
    /// </summary>
    private bool m_bDownFlag = true;
    private bool m_bExpFlag = false;
    private bool m_bLevelFlag = false;
    /// <summary>
    /// Dirty flag of the base-asset data as last seen; a change means the amount of essence owned
    /// may have changed.
    /// </summary>
    private int m_nMyAssetDirtyflag = 0;

    void Awake()
    {
        if(m_kBtnSkill != null)
        {
            UIEventListener.Get(m_kBtnSkill).onClick = OnShowSkillDesc;
        }

        if(m_kUpGrade != null)
        {
            UIEventListener.Get(m_kUpGrade).onClick = OnClickUpgrade;
        }
    }

    /// <summary>
    /// Both blink effects step their targets in the same shared direction. The cost label is
    /// redrawn only when the asset dirty flag has moved, so resources are not looked up every
    /// frame.
    /// </summary>
    void Update()
    {
        if(m_bExpFlag == true)
        {
            ChangeAlpha(m_kSprExp);
        }

        if(m_bLevelFlag == true)
        {
            ChangeAlpha(m_kLevel);
        }

        if(m_nMyAssetDirtyflag != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets))
        {
            m_nMyAssetDirtyflag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Base_Assets);
            refreshResource();
        }
    }

    /// <summary>
    /// Formats the cost label from m_nCost and the owned amount of this essence kind, and turns
    /// m_kTexLight on only when the owned amount covers the cost.
    /// </summary>
    void refreshResource()
    {
        if (m_nCost != -1)
        {
            m_kLabCost.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(m_nCost, ERewardType.RG_PSKILL_EXP, m_nPSkillType);
            int have = SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_PSKILL_EXP, m_nPSkillType);
            m_kTexLight.SetActive(have >= m_nCost);
        }
    }

    /// <summary>
    /// Moves the label alpha by 0.02 in the direction held in m_bDownFlag; the turn-around happens
    /// only in the sprite overload.
    /// </summary>
    void ChangeAlpha(UILabel kLabel)
    {
        if(m_bDownFlag == true)
        {
            kLabel.alpha -= 0.02f;
        }
        else
        {
            kLabel.alpha += 0.02f;
        }
    }

    /// <summary>
    /// Pulses the sprite between alpha 0.3 and 1.0 in steps of 0.02 per frame, which is about 35
    /// frames per half cycle, and reverses at either bound.
    /// </summary>
    void ChangeAlpha(UISprite kSprite)
    {
        if(m_bDownFlag == true)
        {
            kSprite.alpha -= 0.02f;

            if(kSprite.alpha <= 0.3f)
            {
                m_bDownFlag = false;
            }
        }
        else
        {
            kSprite.alpha += 0.02f;

            if(kSprite.alpha >= 1.0f)
            {
                m_bDownFlag = true;
            }
        }
    }

    /// <summary>
    /// Returns the cumulative experience threshold of a level row: the passive column when the
    /// skill's nPassive is nonzero, the attribute column otherwise, and 0 when either row is
    /// missing.
    /// </summary>
    int getSkillExp(CSVMagicWeaponLevel.Item level, CSVPassiveSkill.Item skill)
    {
        if(level == null || skill == null)
        {
            return 0;
        }

        if(skill.nPassive != 0)
        {
            return level.nPassiveSkillExp;
        }

        return level.nAttrExp;
    }

    /// <summary>
    /// A null weapon hides the item. Otherwise a failed level calculation or a missing table row
    /// ends the method silently and leaves the labels that were already set.
    /// </summary>
    public void SetData(MagicWeapon kWeapon, int nIndex)
    {
        if (kWeapon == null)
        {
            gameObject.SetActive(false);
            return;
        }
        else
        {
            gameObject.SetActive(true);
        }

        m_kWeapon = kWeapon;
        m_nIndex = nIndex;

        int[] aLevel;

        if(!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(kWeapon, out aLevel))
        {
            return;
        }

        CSVPassiveSkill.Item kSkillItem = Singleton<SYSMagicWeapon>.Instance().GetSkill(kWeapon.GetUltraAttr(m_nIndex), aLevel[m_nIndex]);

        if(kSkillItem == null)
        {
            return;
        }

        CSVMagicWeapon.Item kWeaponItem = CSVMagicWeapon.Instance().GetItem(kWeapon.CsvID);

        if(kWeaponItem == null)
        {
            return;
        }

        string strName = kSkillItem.strName;

        int level = aLevel[m_nIndex];
        // Passive skills and attribute skills have separate level caps in the weapon row.
        int maxlevel = kSkillItem.nPassive != 0 ? kWeaponItem.nPassiveMaxLev : kWeaponItem.nAttrMaxLev;

        int exp = 0;
        int maxExp = 0;

        CSVMagicWeaponLevel.Item temp = CSVMagicWeaponLevel.Instance().GetItem(level);

        if(temp != null)
        {
            // Experience within the current level is the slot's total experience minus this
            // level's threshold. Example: a threshold of 200 and a total of 260 give 60.
            exp = kWeapon.GetUltraExp(m_nIndex) - getSkillExp(temp, kSkillItem);
        }

        CSVMagicWeaponLevel.Item temp2 = CSVMagicWeaponLevel.Instance().GetItem(level + 1);

        // The level's span is the next threshold minus the current one, so 350 and 200 give 150.
        // When there is no next row, the bar counts as full.
        if (temp2 != null)
        {
            maxExp = kSkillItem.nPassive != 0 ? temp2.nPassiveSkillExp - temp.nPassiveSkillExp : temp2.nAttrExp - temp.nAttrExp;
        }
        else
        {
            maxExp = exp;
        }

        if (m_kSkillName != null)
        {
            m_kSkillName.text = "[ffd700]" + strName + "[-]";
        }

        if(m_kPassiveSkillItem != null)
        {
            m_kPassiveSkillItem.SetSkillID(kSkillItem.id);
        }

        string sLvelTemp = "Lv.";

        // At the cap, exp and maxExp are both set to 1, so the cost computed below comes out as 0.
        if(level >= maxlevel)
        {
            exp = 1;
            maxExp = 1;

            sLvelTemp += level.ToString() + "( Max )";
        }
        else
        {
            sLvelTemp += level.ToString();
        }

        m_kLevel.text = sLvelTemp;

        if(m_kWeaponFuse == null) return;

        // With no progress or at the cap, the description takes the place of the bar; otherwise
        // the bar takes the place of the description.
        if (exp == 0 || level >= maxlevel)
        {
            ShowSkillExp(false);

            if (m_kSkillDec != null)
            {
                m_kSkillDec.text = kSkillItem.strDesc;
                m_kSkillDec.gameObject.SetActive(true);
            }
        }
        else
        {
            ShowSkillExp(true, exp, maxExp);
            m_kSkillDec.gameObject.SetActive(false);
        }

        // Remaining essence for the level: 150 - 60 = 90 in the example; with no progress it is
        // the whole span.
        m_nCost = exp <= 0 ? maxExp : maxExp - exp;
        string specialJH = " [c97bff]" + string.Format(ConstString.UI_Weapon_Fuse_SpecialJH, kSkillItem.strName) + "[-]";
        // Skill types below 1000 use a named essence specific to that type; types of 1000 and
        // above share the normal essence.
        m_kLabJingHua.text = kSkillItem.nType < 1000 ? specialJH : ConstString.UI_Weapon_Fuse_NormalJH;

        m_nPSkillType = kSkillItem.nType < 1000 ? kSkillItem.nType : 1000;

        refreshResource();
        m_kUpGrade.SetActive(level < maxlevel);

        // The level is recalculated on a clone and compared with aLevel. A difference turns the
        // level label green and starts its blink; otherwise the label is white and fully opaque.
        MagicWeapon kTempWeapon = m_kWeapon.Clone();

        if(kTempWeapon == null)
        {
            return;
        }

        int[] aNewLevel;

        if (!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(kTempWeapon, out aNewLevel))
        {
            return;
        }

        if (aNewLevel[m_nIndex] != aLevel[m_nIndex])
        {
            m_bLevelFlag = true;
            m_kLevel.text = UT_UIHelper.AddColor(sLvelTemp, "[7cfc00]");
        }
        else
        {
            m_bLevelFlag = false;
            m_kLevel.text = UT_UIHelper.AddColor(sLvelTemp, "[FFFFFF]");
            m_kLevel.alpha = 1.0f;
        }
    }

    /// <summary>
    /// Shows or hides the numbers and the bar's parent object together. When shown, the fill is exp
    /// / maxExp, for example 60 / 150 = 0.4. The bar blinks only when the fuse view's weapon has a
    /// different experience in this slot than m_kWeapon.
    /// </summary>
    void ShowSkillExp(bool IsShow, int exp = 0, int maxExp = 0)
    {
        m_kCurExp.gameObject.SetActive(IsShow);
        m_kMaxExp.gameObject.SetActive(IsShow);
        m_kSprExp.gameObject.transform.parent.gameObject.SetActive(IsShow);

        if (IsShow)
        {
            m_kCurExp.text = exp.ToString();
            m_kMaxExp.text = "/ " + maxExp.ToString();
            float value = (float)exp / maxExp;
            m_kSprExp.fillAmount = value;

            MagicWeapon kWeapon = m_kWeaponFuse.GetWeapon();

            if(kWeapon == null)
            {
                return;
            }

            if (kWeapon.GetUltraExp(m_nIndex) != m_kWeapon.GetUltraExp(m_nIndex))
            {
                m_bExpFlag = true;
                m_kSprExp.spriteName = "ProgressBarFg11";
            }
            else
            {
                m_bExpFlag = false;
                m_kSprExp.spriteName = "ProgressBarFg11";
                m_kSprExp.alpha = 1.0f;
            }
        }
    }


    string SetDesc(string title, string name, int level, string desc)
    {
        return title + " " + name + "  Lv. [ffd700]" + level + "[-]\n\n" + desc;
    }

    /// <summary>
    /// Recomputes the level and skill from m_kWeapon at click time instead of reusing SetData's
    /// results, then puts the skill's description text into the tip.
    /// </summary>
    void OnShowSkillDesc(GameObject kGo)
    {
        GameObject kTip = Singleton<UIManager>.Instance().ShowTip();

        if (kTip == null)
        {
            return;
        }

        UITip kTipView = kTip.GetComponent<UITip>();

        int[] aLevel;

        if (!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(m_kWeapon, out aLevel))
        {
            return;
        }

        CSVMagicWeapon.Item kWeaponItem = CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);

        if (kWeaponItem == null)
        {
            return;
        }

        CSVPassiveSkill.Item skillItem = Singleton<SYSMagicWeapon>.Instance().GetSkill(m_kWeapon.GetUltraAttr(m_nIndex), aLevel[m_nIndex]);

        if (skillItem == null)
        {
            return;
        }

        kTipView.SetCommonText(SYSInfoSystem.Instance().GetPassiveSkillDesc(skillItem.id));
    }

    void OnClickUpgrade(GameObject kGo)
    {
        int exp = m_nCost;
        // Card soul to be received is the configured rate times the cost, truncated; a rate of 0.5
        // and a cost of 90 give 45. The confirm box opens only when enough essence of this kind is
        // owned, otherwise the click does nothing.
        int addExp = (int)(Singleton<SYSMagicWeapon>.Instance().m_mwConfig.fUpgradeCardsoulExpRate * m_nCost);

        if (SYSInfoSystem.Instance().IsEnoughResourceCount(m_nCost, ERewardType.RG_PSKILL_EXP, m_nPSkillType))
        {
            string strContent = string.Format(ConstString.UI_Weapon_Fuse_Tip01, addExp, exp);
            GameObject kAsk = Singleton<UIManager>.Instance().ShowConfirmAskUI(strContent);
            kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnSendUpgradeRequest;
            kAsk.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
        }
        else
        {
            return;
        }
    }

    void OnSendUpgradeRequest()
    {
        // Computes the same product again from m_nCost and sends Upgrade for the stored weapon and
        // slot only when that much card soul is available.
        int exp = (int)(Singleton<SYSMagicWeapon>.Instance().m_mwConfig.fUpgradeCardsoulExpRate * m_nCost);

        if (SYSInfoSystem.Instance().IsEnoughResourceCount(exp, ERewardType.RT_CardSoul, 0))
        {
            Singleton<SYSMagicWeapon>.Instance().Upgrade(m_kWeapon.Guid, m_nIndex);
        }
        else
        {
            return;
        }
    }

    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
