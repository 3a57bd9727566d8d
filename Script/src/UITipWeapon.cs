/*
 * Fills a weapon tooltip panel: SetTipWeapon stores a MagicWeapon, InitUI rebuilds the panel from
 * it, and then the panel is shown. InitUI sets the icon, type texture, quality stars, the three
 * base attributes with their enhancement bonuses and up to three passive skill lines. It then
 * places the smelt block below the skills, and updateExclusive runs only when updateSmelt has
 * hidden that block. The background scales captured on the first refresh are restored on every
 * call before updateExclusive may shrink them, so repeated refreshes start from the same size.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using sanguoprotocol;

public class UITipWeapon : MonoBehaviour {

    /// <summary>
    /// Number of star objects toggled on each refresh, so m_kStarList must hold at least this many
    /// entries.
    /// </summary>
    private const int Max_Quality_Count = 5;
    public List<GameObject> m_kStarList = new List<GameObject>();
    private UIMagicWeapon m_kIconWeapon;

    public UITexture m_kTypeIcon;
    public UILabel m_kName;
    public UILabel m_kWuli;
    public UILabel m_kZhili;
    public UILabel m_kBingli;
    public List<UILabel> m_kSkillName = new List<UILabel>();
    public GameObject m_kSmeltObj;
    public UILabel m_kLabelSmelt;
    public UILabel m_kLabelkExclusive;
    public GameObject m_kExclusiveObj;
    public GameObject m_kBg;
    public GameObject m_kBgShadow;
    public GameObject m_kObjMainUI;

    private int m_nSkillCount = 0;
    /// <summary>
    /// Y positions for the smelt block, indexed by skill count minus one and clamped at zero: 0 or
    /// 1 skill uses -95, 2 skills use -120 and 3 skills use -150.
    /// </summary>
    private float[] m_kPosListY = new float[]{ -95f, -120f, -150f };
    private MagicWeapon m_kWeapon;
    /// <summary>
    /// Saved once so that each refresh can undo the height reduction applied by updateExclusive.
    /// </summary>
    private Vector3 m_kBgBaseScale;
    private Vector3 m_kBgShadowBaseScale;
    private bool m_bBgScaleSaved = false;

	/// <summary>
	/// The weapon must be stored before InitUI reads it, and the panel is activated afterwards even
	/// when InitUI returned early.
	/// </summary>
	public void SetTipWeapon(MagicWeapon kWeapon)
	{
		m_kWeapon = kWeapon;
		InitUI ();
		gameObject.SetActive (true);
	}

    private void InitUI()
    {
        // With no weapon the component removes itself instead of drawing, and Destroy takes effect
        // at the end of the frame.
        if (m_kWeapon == null)
        {
            UnityEngine.Object.Destroy(this);
            return;
        }
        // The icon is fetched once and reparented under the main UI at a fixed spot; later calls
        // only swap the weapon it shows.
        if (m_kIconWeapon == null) {
			m_kIconWeapon = SYSMagicWeapon.GetUIWeaponIcon ();
			m_kIconWeapon.transform.parent = m_kObjMainUI.transform;
			m_kIconWeapon.transform.localScale = new Vector3 (1, 1, 1);
			m_kIconWeapon.transform.localPosition = new Vector3 (-110, 208, -2);
		}
        m_kIconWeapon.SetWeapon(m_kWeapon);
		m_kIconWeapon.gameObject.SetActive (true);
        // Hidden up front so that a previous weapon's exclusive block does not linger; only the
        // path through updateExclusive can show it again.
        m_kExclusiveObj.SetActive(false);
        if (!m_bBgScaleSaved)
        {
            m_kBgBaseScale = m_kBg.transform.localScale;
            m_kBgShadowBaseScale = m_kBgShadow.transform.localScale;
            m_bBgScaleSaved = true;
        }
        m_kBg.transform.localScale = m_kBgBaseScale;
        m_kBgShadow.transform.localScale = m_kBgShadowBaseScale;
        refreshType(m_kWeapon.GetWeaponType());
        // Stars below the quality count are shown, so quality 3 shows stars 0 to 2 and hides stars
        // 3 and 4.
        for (int i = 0; i < Max_Quality_Count; i++)
        {
            if (i < m_kWeapon.GetQuality()){
                m_kStarList[i].gameObject.SetActive(true);
            }else{
                m_kStarList[i].gameObject.SetActive(false);
            }
        }
        // Finds the slot the weapon sits in, that slot's chief card and the card object; the card
        // may be null, and that is passed on below as csv id 0.
        int nPosIndex = Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponPosition(m_kWeapon.Guid, false);
        int nCardID = SYSBuduiSystem.GetChiefGUID(nPosIndex, EBattleType.EBT_None);
        Card card = Singleton<SYSCardSystem>.Instance().FindOneCard(nCardID);
        int nLevel = m_kWeapon.GetEnhanceLev();
        // Attribute ids 1, 2 and 3 stand for the three stats throughout: enhancement by level
        // here, plus passive skill additions in the next lines.
        int nWuliEnhance = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 1, nLevel);
        int nZhiliEnhance = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 2, nLevel);
        int nBinliEnhance = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 3, nLevel);
        nWuliEnhance += Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 1);
        nZhiliEnhance += Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 2);
        nBinliEnhance += Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 3);

        int nWuli = 0;
        int nZhili = 0;
        int nBinli = 0;
        // A missing table row stops the refresh before any label is written.
        CSVMagicWeapon.Item kItem = CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        if (kItem == null)
        {
            return;
        }
        // Fills the top possible base value of each stat from the loot table; it is used only to
        // decide the highlight colour below.
        Singleton<SYSMagicWeapon>.Instance().GetBaseAttrMax(kItem.nAttrLootID, out nWuli, out nZhili, out nBinli);
        string strColor = "[FF8C00]";     //英雄兴趣颜色

        //英雄兴趣的属性加成
		float fExtraRateOfCard = 0;
		int nExtraAttrOfCard = 0, nExtraPassiveAttrOfCard = 0;
		Singleton<SYSMagicWeapon>.Instance().GetAddAttrsWithOutEnhance(card != null ? card.GetCsvId() : 0, m_kWeapon.FormulaID, out fExtraRateOfCard, out nExtraAttrOfCard, out nExtraPassiveAttrOfCard);

		// The displayed base value adds the card bonus truncated to int, so a base of 50 with a
		// bonus rate of 3.7 shows 53.
		int[] baseAttrs = new int[3];
		for (int i = 0; i < 3; i++)
		    baseAttrs[i] = m_kWeapon.GetBaseAttr(i) + (int)fExtraRateOfCard;

		//name,属性
		m_kName.text = m_kWeapon.GetName();
		int nWuliValue = m_kWeapon.GetBaseAttr(0);
		// The highlight compares the raw base value, not the displayed one: a base of 50 against a
		// maximum of 50 is not below it, so 53 is shown in the highlight colour.
		m_kWuli.text = "[fedc6f]" + ConstString.Force + "[-]" + " + " + (nWuliValue < nWuli ? baseAttrs[0].ToString() : UT_UIHelper.AddColor(baseAttrs[0].ToString(), strColor));
		int nZhiliValue = m_kWeapon.GetBaseAttr(1);
		m_kZhili.text = "[fedc6f]" + ConstString.Intelligence + "[-]" + " + " + (nZhiliValue < nZhili ? baseAttrs[1].ToString() : UT_UIHelper.AddColor(baseAttrs[1].ToString(), strColor));
		int nBinliValue = m_kWeapon.GetBaseAttr(2);
		m_kBingli.text = "[fedc6f]" + ConstString.Strength + "[-]" + " + " + (nBinliValue < nBinli ? baseAttrs[2].ToString() : UT_UIHelper.AddColor(baseAttrs[2].ToString(), strColor));
		// The enhancement suffixes and the level title appear only when the summed bonus is
		// positive; a zero bonus leaves the plain text.
		if (nWuliEnhance + nZhiliEnhance + nBinliEnhance > 0)
		{
			m_kName.text += string.Format(ConstString.UI_Weapon_Title_Upgrade, nLevel);
			m_kWuli.text += "[00ff00]" + " ( +" + nWuliEnhance + " )" + "[-]"; ;
			m_kZhili.text += "[00ff00]" + " ( +" + nZhiliEnhance + " )" + "[-]"; ;
			m_kBingli.text += "[00ff00]" + " ( +" + nBinliEnhance + " )" + "[-]"; ;
		}
		m_nSkillCount = m_kWeapon.GetPassiveSkillCount();
        //进阶属性等级
        int[] attrLevs;
        // When the level calculation fails, the skill lines and the smelt and exclusive blocks
        // keep whatever state they had before.
        if (!Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(m_kWeapon, out attrLevs))
            return;
        //基本属性数据
        CSVMagicWeapon.Item kDataBaseItem = CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        if (kDataBaseItem == null)
        {
            return;
        }
        // All skill labels are hidden first, so a weapon with fewer skills than the previous one
        // shows no stale lines.
        for (int i = 0; i < m_kSkillName.Count; ++i)
            m_kSkillName[i].gameObject.SetActive(false);
        for (int i = 0; i < 3; i++)
        {
			// Same as i < m_nSkillCount; at most three slots are filled, and each uses the same i
			// to index attrLevs and the label list.
			if (i <= m_nSkillCount -1 )
			{
				CSVPassiveSkill.Item skill = Singleton<SYSMagicWeapon>.Instance().GetSkill(m_kWeapon.GetUltraAttr(i), attrLevs[i]);
				if (skill == null)
				{
					return;
				}
				m_kSkillName[i].text = "[fedc6f]" + skill.strName + "[-]";
				m_kSkillName[i].text += " Lv " + attrLevs[i];
				// Non-passive skills cap at the weapon's attribute max level and passive skills at
				// its passive max level; reaching the cap appends the Max tag.
				int nMaxLev = skill.nPassive == 0 ? kDataBaseItem.nAttrMaxLev : kDataBaseItem.nPassiveMaxLev;
				if (attrLevs[i] >= nMaxLev)
				{
					m_kSkillName[i].text += " [00ff00]Max[-]";
				}
                m_kSkillName[i].gameObject.SetActive(true);
            }
        }

        //强化
        m_kSmeltObj.transform.localPosition = new Vector3(0, m_kPosListY[Mathf.Max(m_nSkillCount-1, 0)], 0);
        updateSmelt();
        //专属
        if (!m_kSmeltObj.activeSelf)
        {
            m_kExclusiveObj.transform.localPosition = m_kSmeltObj.transform.localPosition;
            updateExclusive();
        }
    }

    private void refreshType(int type)
    {
        // Loads the icon file named for the weapon type into the type texture.
        string strFileName = Singleton<SYSMagicWeapon>.Instance().GetTypeIcon(type);
        RenderUtility.LoadUITexture(m_kTypeIcon, strFileName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    #region 强化
    /// <summary>
    /// Builds one line per smelt attribute pair, with a type label in front for types 1 and 2 only;
    /// each row's description is a format string whose first placeholder receives the coloured,
    /// formatted value.
    /// </summary>
    private void updateSmelt()
    {
        int nConut = 0;
        nConut = m_kWeapon.m_smeltAttrs.count();

        // With no smelt attributes the block is hidden, and InitUI then goes on to the exclusive
        // section.
        if (nConut == 0)
        {
            m_kSmeltObj.gameObject.SetActive(false);
            return;
        }
        else
        {
            m_kSmeltObj.gameObject.SetActive(true);
        }
        CSVMagicWeapon.Item kDataBaseItem = CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        if (kDataBaseItem == null)
        {
            return;
        }
        CSVMagicWeaponSmeltAttr.Item kData = null;
        string strDes = string.Empty;
        for (int i = 0; i < nConut; i++)
        {

            stValuePair kPair = m_kWeapon.m_smeltAttrs.find_pair_by_index(i);
            kData = CSVMagicWeaponSmeltAttr.Instance().GetItem(kPair.m_key);
            // An unknown key stops the loop, and the label is not written for this refresh.
            if (kData == null)
            {
                return;
            }
            switch (kData.nType)
            {
                case 1:
                    strDes += "[ffe07a]" + ConstString.UI_Weapon_SmeltType01 + ":" + "[-]";
                    break;
                case 2:
                    strDes += "[ffe07a]" + ConstString.UI_Weapon_SmeltType02 + ":" + "[-]";
                    break;
            }
            string strValue = "[ffe07a]" + Singleton<SYSMagicWeapon>.Instance().FormatAttrValue(kPair.m_key, kPair.m_value) + "[-]";
            strDes += string.Format(kData.strDesc, strValue) + "\n";
        }
        m_kLabelSmelt.text = strDes;
    }

    #endregion

    #region 专属装备
    /// <summary>
    /// Lists the formula's target cards with their attribute bonus and passive skill level; without
    /// a formula the block is hidden and the background is reduced in height.
    /// </summary>
    private void updateExclusive()
    {
        CSVMagicWeaponFormula.Item formulaItem = null;
        string strDes = string.Empty;
        if (m_kWeapon != null && m_kWeapon.FormulaID != 0)
        {
            formulaItem = CSVMagicWeaponFormula.Instance().GetItem(m_kWeapon.FormulaID);
        }
        if (formulaItem == null)
        {
            m_kExclusiveObj.gameObject.SetActive(false);
            // The background shrinks by 160 on every call that finds no formula; InitUI restores
            // the original scale before each refresh.
            m_kBg.transform.localScale -= new Vector3(0, 160, 0);
            m_kBgShadow.transform.localScale -= new Vector3(0, 160, 0);
            return;
        }
        else
        {
            m_kExclusiveObj.gameObject.SetActive(true);
        }
        int[] arrTargets = formulaItem.arrTargets;
        float[] arrBaseEnhance = formulaItem.arrBaseEnhance;
        int[] arrPassiveIDs = formulaItem.arrPassiveIDs;
        int[] arrPassiveLevs = formulaItem.arrPassiveLevs;
        // The bound is inclusive, so the formula arrays must hold Max_arrTargetsIndex + 1 entries.
        for (int i = 0; i <= CSVMagicWeaponFormula.Max_arrTargetsIndex; i++)
        {
            int nCardID = arrTargets[i];
            // Empty target slots are skipped, while a target missing from the card table ends the
            // list instead.
            if (nCardID == 0)
            {
                continue;
            }
            CSVCard.Item cardData = CSVCard.Instance().GetItem(nCardID);
            // The skill is looked up at level 1 only to get its name; the level shown comes from
            // arrPassiveLevs.
            CSVPassiveSkill.Item passiveSkillData = Singleton<SYSMagicWeapon>.Instance().GetSkill(arrPassiveIDs[i], 1);
            if (cardData == null)
            {
                break;
            }
            CSVCardSpecial.Item specialItem = CSVCardSpecial.Instance().GetItem(nCardID);
            // Cards for which IsSpecialCard returns 1 are left out of the list.
            if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(nCardID) == 1)
            {
                continue;
            }
            strDes += "[ffe07a]" + cardData.strName + ":" + "[-] " + ConstString.MilitaryProperty + " + " + arrBaseEnhance[i];
            // The skill part is left out when no skill row exists for the id.
            strDes += passiveSkillData != null ? ", " + passiveSkillData.strName + " + " + arrPassiveLevs[i] : string.Empty;
            strDes += "\n";
        }
        m_kLabelkExclusive.text = strDes;
    }
    #endregion
}
