/*
 * Shows the detail panel for one magic weapon. SetData stores the weapon and its Guid, activates
 * the object and calls RefreshUI, which rewrites the attribute labels, the three passive-skill
 * rows, the smelt rows, the exclusive section and the description, then stacks those sections
 * vertically by their measured sizes. Update polls the magic-weapon dirty flag and re-fetches the
 * weapon by the stored guid, so the panel follows data changes. Layout reads the active state that
 * the update steps set, so it must run last. SetUpgradeExp narrows an experience map to the
 * weapon's ultra attributes, and GetUpgradeExp sums that map.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

//--------------本脚本作用---------------
/*
 *  当点击左侧法宝列表项时，执行显示的详细信息界面，
 *  也用 作法宝界面的法宝详细信息界面。
 */
//--------------------------------------



public class UIWeaponSelectDetail : MonoBehaviour
{
    // 法宝图标
    private UIMagicWeapon kWeaponIcon = null;

    // 法宝图标背景
    public GameObject m_kWeaponBg = null;

    // 名称
    public UILabel m_kName = null;

    // 类型
    public UILabel m_kType = null;

    // 品质
    public UILabel m_kQuality = null;

    // 武力基础值
    public UILabel m_kWuli = null;

    // 智力基础值
    public UILabel m_kZhili = null;

    // 兵力基础值
    public UILabel m_kBingli = null;

    // 强化属性列表
    public List<UILabel> m_kLabEnhanceAttrs = null;

    // 锻造属性列表
    public List<UILabel> m_kLabSmeltAttrs = null;

    // 祭炼属性列表
    public List<UILabel> m_kLabRecastAttrs = null;

    // 专属部分
    public GameObject m_kExclusiveObj = null;
    public UILabel m_kLabExclusive = null;

    // 法宝描述
    public GameObject m_kDetailObj = null;
    public UILabel m_kLabDetail = null;

    // 技能部分
    public GameObject m_kSkillObj = null;
    private List<string>    m_kSkillDescList   = new List<string>();

    /// <summary>
    /// updateSkill indexes entries 0 to 2 unconditionally, so this list needs at least three items.
    /// </summary>
    public List<UIWeaponUltarArrItem> m_kUltraAttrItemList = new List<UIWeaponUltarArrItem>();

    // 碰撞框
    public BoxCollider m_kCollider = null;

    public SpringPanel m_kSpring = null;

    // 锻造部分
    public GameObject m_kSmeltObj = null;

    /// <summary>
    /// Null until SetData runs; Update can also set it to null when the stored guid no longer
    /// resolves, and GetSelectedWeapon then returns null.
    /// </summary>
    private MagicWeapon m_kWeapon = null;

    private int m_nAttrCount = 0;
    private int m_nSmeltAttrCount = 0;

    private bool m_bTip = false;

    /// <summary>
    /// Stays 0 until SetData runs, so any dirty-flag change before that looks up guid 0.
    /// </summary>
    private int m_nGuid;
    /// <summary>
    /// Seeded with the current flag at construction, so Update refreshes only on a later change and
    /// not on the first frame.
    /// </summary>
    private int m_nDecFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);

    private Dictionary<int, int> nUpgradeExpDictionary = new Dictionary<int, int>();
    /// <summary>
    /// Parallel to m_kSmeltItemContent by index: row i shows label i. Both lists must cover every
    /// smelt attribute, because updateSmelt and updatePosition index them by the same position.
    /// </summary>
    public List<GameObject> m_kSmeltItemList = new List<GameObject>();
    public List<UILabel> m_kSmeltItemContent = new List<UILabel>();

    private void Update()
    {
        // Polling the dirty flag each frame re-reads the weapon by guid, so a stale reference is
        // replaced after any magic-weapon data change; a guid that no longer resolves leaves
        // m_kWeapon null and the panel is not refreshed.
        int dwKeyDataType = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_MagicWeapon);
        if (m_nDecFlag != dwKeyDataType)
        {
            m_nDecFlag = dwKeyDataType;
            m_kWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(m_nGuid);
            if (m_kWeapon != null)
            {
                RefreshUI();
            }
        }
    }

    // 设置设置要显示的详细信息
    //--------------------------------------------------
    public void SetData(MagicWeapon kWeapon, bool tip = false)
    {
        // A null weapon is ignored, so the panel keeps its previous weapon, text and visibility.
        if (kWeapon == null)
        {
            return;
        }

        m_bTip = tip;

        m_kWeapon = kWeapon;
        m_nGuid = m_kWeapon.Guid;
        // 显示
        this.gameObject.SetActive(true);
        RefreshUI();
    }
    //--------------------------------------------------


    // 取得选择的法宝
    //--------------------------------------------------
    public MagicWeapon GetSelectedWeapon()
    {
        return m_kWeapon;
    }
    //--------------------------------------------------


    // 刷新详细信息内容
    // 为了方便更新界面，将现有的界面拆成几个部分分别进行更新
    //--------------------------------------------------
    private void RefreshUI()
    {
        // Descriptions added through SetSkillDesc last only until the next refresh.
        ResetSkillDesc();
        // 更新属性部分
        updateAttr();
        // 更新技能部分
        updateSkill();
        // 更新锻造部分
        updateSmelt();

        // 更新专属部分
        updateExclusive();

        // 更新法宝描述部分
        updateDetial();

        //刷新自身坐标
        updatePosition();
    }
    //--------------------------------------------------

    // 更新属性部分
    //-----------------------------
    private void updateAttr()
    {
        // The icon is created once and reused for every later weapon. It is placed 60 right and 51
        // below the background's local position, at z -3.
        if (kWeaponIcon == null)
        {
            kWeaponIcon = SYSMagicWeapon.GetUIWeaponIcon();
            kWeaponIcon.transform.parent        = this.gameObject.transform;
            kWeaponIcon.transform.localScale    = new Vector3(1.0f, 1.0f, 1.0f);
            kWeaponIcon.transform.localPosition = new Vector3(m_kWeaponBg.gameObject.transform.localPosition.x + 60, m_kWeaponBg.gameObject.transform.localPosition.y - 51, -3);
        }
        kWeaponIcon.SetWeapon(m_kWeapon);
        kWeaponIcon.gameObject.SetActive(true);
        this.gameObject.SetActive(true);

        // 基础信息
        int nWeaponPos = 0;

        // 等级
        int nWeaponLev = m_kWeapon.GetEnhanceLev();

        
        // 类型
        int nWeaponType = m_kWeapon.GetWeaponType();
        m_kType.text = ConstString.UI_Weapon_Type + Singleton<SYSMagicWeapon>.Instance().GetWeaponTypeName(nWeaponType);
        
        // 品质
        int nWeaponQuality = m_kWeapon.GetQuality();
        m_kQuality.text = ConstString.Qualtiy + ": " + Singleton<SYSMagicWeapon>.Instance().GetWeaponQualityName(nWeaponQuality);
        
        // 强化的属性
        int nEnhanceAttr0 = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 1, nWeaponLev);
        // Attribute indices 1 to 3 select the three enhance values for this weapon type at its
        // current enhance level.
        int nEnhanceAttr1 = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 2, nWeaponLev);
        int nEnhanceAttr2 = Singleton<SYSMagicWeapon>.Instance().GetEnhanceSingleAttr(m_kWeapon.GetWeaponType(), 3, nWeaponLev);

        // 锻造属性
        int nSmeltAddAttr1 = Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 1);
        int nSmeltAddAttr2 = Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 2);
        int nSmeltAddAttr3 = Singleton<SYSMagicWeapon>.Instance().GetAddAttrsByPassiveSkill(m_kWeapon.Guid, 3);

        int nMaxWuli;
        int nMaxZhili;
        int nMaxBingli;
        CSVMagicWeapon.Item kMagicWeaponItem =
            CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        // Returning here skips every label write, so a weapon with no CSV row leaves the previous
        // weapon's name and attributes on screen.
        if (null == kMagicWeaponItem)
        {
            return;
        }
        // A base attribute at or above its maximum gets AttrColor. For example, with nMaxWuli 100,
        // a base of 100 is colored and a base of 99 is shown plain.
        Singleton<SYSMagicWeapon>.Instance().GetBaseAttrMax(
            kMagicWeaponItem.nAttrLootID, 
            out nMaxWuli, out nMaxZhili, out nMaxBingli);

        string AttrColor = "[FF8C00]";

        // 祭炼的属性相同
        nWeaponPos          = Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponPosition(m_kWeapon.Guid);
        // The chief of the troop slot holding the weapon is the master. When no card is found, csv
        // id 0 goes to GetAddAttrsWithOutEnhance.
        int nMasterGuid     = SYSBuduiSystem.GetChiefGUID(nWeaponPos, EBattleType.EBT_None);
        Card pkMaster       = Singleton<SYSCardSystem>.Instance().FindOneCard(nMasterGuid);
        float recastAttr    = 0.0f;
        int recastMaster    = 0;
        int recastStable = 0;
        Singleton<SYSMagicWeapon>.Instance().GetAddAttrsWithOutEnhance(
            pkMaster != null ? pkMaster.GetCsvId() : 0, m_kWeapon.FormulaID,
            out recastAttr, out recastMaster, out recastStable);

        int[] anAttrs = new int[3];
        for (int i = 0; i < 3; ++i)
        {
            anAttrs[i] = m_kWeapon.GetBaseAttr(i);
        }

        m_kName.text = m_kWeapon.GetName();

        m_kWuli.text = "[ffd700]" + ConstString.Force + "[-]     ";
        int temp1 = m_kWeapon.GetBaseAttr(0);
        m_kWuli.text += temp1 < nMaxWuli ? anAttrs[0].ToString() : UT_UIHelper.AddColor(anAttrs[0].ToString(), AttrColor);

        m_kZhili.text = "[ffd700]" + ConstString.Intelligence + "[-]     ";
        int temp2 = m_kWeapon.GetBaseAttr(1);
        m_kZhili.text += temp2 < nMaxZhili ? anAttrs[1].ToString() : UT_UIHelper.AddColor(anAttrs[1].ToString(), AttrColor);

        m_kBingli.text = "[ffd700]" + ConstString.Strength + "[-]     ";
        int temp3 = m_kWeapon.GetBaseAttr(2);
        m_kBingli.text += temp3 < nMaxBingli ? anAttrs[2].ToString() : UT_UIHelper.AddColor(anAttrs[2].ToString(), AttrColor);

        // Appends the enhance level to the name through the format string.
        m_kName.text += string.Format(ConstString.UI_Weapon_Title_Upgrade, nWeaponLev);

        // 强化属性
        m_kLabEnhanceAttrs[0].text = "[00ff00]" + nEnhanceAttr0 + "[-]";
        m_kLabEnhanceAttrs[1].text = "[00ff00]" + nEnhanceAttr1 + "[-]";
        m_kLabEnhanceAttrs[2].text = "[00ff00]" + nEnhanceAttr2 + "[-]";

        // 锻造属性
        m_kLabSmeltAttrs[0].text = "[00ff00]" + nSmeltAddAttr1 + "[-]";
        m_kLabSmeltAttrs[1].text = "[00ff00]" + nSmeltAddAttr2 + "[-]";
        m_kLabSmeltAttrs[2].text = "[00ff00]" + nSmeltAddAttr3 + "[-]";

        // 祭炼属性
        m_kLabRecastAttrs[0].text = "[00ff00]" + (int)recastAttr + "[-]";
        m_kLabRecastAttrs[1].text = "[00ff00]" + (int)recastAttr + "[-]";
        m_kLabRecastAttrs[2].text = "[00ff00]" + (int)recastAttr + "[-]";
    }
    //-----------------------------

    // 更新技能
    //-----------------------------
    private void updateSkill()
    {
        // 获取技能数量
        int nAttrCount = 0;
        // The passive skill count decides how many of the three ultra rows receive the weapon.
        nAttrCount = m_kWeapon.GetPassiveSkillCount();
        
        m_nAttrCount = nAttrCount;
        if (m_nAttrCount < 0)
        {
            return;
        }

        // 计算每条附魔属性的等级
        int[] pnUltarAttrLev;
        // When the level calculation fails, the rows are not touched and keep their previous
        // content.
        if (false == Singleton<SYSMagicWeapon>.Instance().CalcWeaponAttrLev(
            m_kWeapon, out pnUltarAttrLev))
        {
            return;
        }

        // 读取武器原始数据
        CSVMagicWeapon.Item kMagicWeaponItem = 
            CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        if (null == kMagicWeaponItem)
        {
            return;
        }

        // 设置附魔属性
        for (int nIndex = 0; nIndex < 3; ++nIndex)
        {
            // With a count of 2, rows 0 and 1 get the weapon and row 2 gets null. Counts above 3
            // still fill only three rows.
            if (nIndex <= m_nAttrCount - 1)
            {
                m_kUltraAttrItemList[nIndex].SetData(m_kWeapon, nIndex);
            }
            else
            {
                m_kUltraAttrItemList[nIndex].SetData(null, nIndex);
            }
        }
    }
    //-----------------------------

    // 更新锻造
    //-----------------------------
    private void updateSmelt()
    {
        //// 解析数据
        int nSmeltAttrCount = 0;
        // With zero smelt attributes the section is hidden. updatePosition then treats its height
        // as 0.
        nSmeltAttrCount = m_kWeapon.m_smeltAttrs.count();
        
        m_nSmeltAttrCount = nSmeltAttrCount;
        if (m_nSmeltAttrCount == 0)
        {
            m_kSmeltObj.gameObject.SetActive(false);
            return;
        }
        else
        {
            m_kSmeltObj.gameObject.SetActive(true);
        }

        CSVMagicWeapon.Item kMagicWeaponItem =
            CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
        if (null == kMagicWeaponItem)
        {
            return;
        }

        // 显示属性使用的变量
        CSVMagicWeaponSmeltAttr.Item kSmeltAttrItem = null;
        string szContent = string.Empty;

        // 设置锻造属性
        for (int nIndex = 0; nIndex < m_kSmeltItemList.Count; ++nIndex)
        {
            // Rows beyond the attribute count are hidden. For example, with 4 rows and 2
            // attributes, rows 0 and 1 are filled and rows 2 and 3 are hidden.
            if (nIndex <= m_nSmeltAttrCount - 1)
            {
                stValuePair kSmeltAttr = m_kWeapon.m_smeltAttrs.find_pair_by_index(nIndex);

                kSmeltAttrItem = CSVMagicWeaponSmeltAttr.Instance().GetItem(kSmeltAttr.m_key);
                if (null == kSmeltAttrItem)
                {
                    // This return exits the whole method, leaving this row and every later row in
                    // their previous state.
                    return;
                }

                switch (kSmeltAttrItem.nType)
                {
                    case 1:
                        {
                            szContent = "[ffd700]" + ConstString.UI_Weapon_SmeltType01 + "[-]";                            
                        }
                        break;
                    case 2:
                        {
                            szContent = "[ffd700]" + ConstString.UI_Weapon_SmeltType02 + "[-]";
                        }
                        break;
                    default:
                        {
                        }
                        break;
                }

                // Each row's text is built from the type header, the power tip from
                // GetSmeltCitiaoZhanli, and then the CSV description. The formatted value is
                // inserted at the description's first placeholder inside an NGUI color tag.
                szContent += string.Format(ConstString.UI_Weapon_Smelt_Tip02, 
                    Singleton<SYSMagicWeapon>.Instance().GetSmeltCitiaoZhanli(m_kWeapon, nIndex));

                string szTemp = "[ffd700]" + Singleton<SYSMagicWeapon>.Instance().FormatAttrValue(kSmeltAttr.m_key, kSmeltAttr.m_value) + "[-]";
                szContent += string.Format(kSmeltAttrItem.strDesc, szTemp);

                m_kSmeltItemList[nIndex].SetActive(true);
                m_kSmeltItemContent[nIndex].text = szContent;                
            }
            else
            {
                m_kSmeltItemList[nIndex].SetActive(false);
            }
        }
    }
    //-----------------------------

    //-----------------------------
    // 更新专属部分
    //-----------------------------
    private void updateExclusive()
    {
        CSVMagicWeaponFormula.Item kMagicWeaponFormulaItem = null;
        string szText = string.Empty;
        // FormulaID 0 means no formula, so the lookup is skipped and the section is hidden.
        if (m_kWeapon != null && m_kWeapon.FormulaID != 0)
        {
            kMagicWeaponFormulaItem =
                    CSVMagicWeaponFormula.Instance().GetItem(m_kWeapon.FormulaID);
        }

        if (null != kMagicWeaponFormulaItem)
        {
            m_kExclusiveObj.gameObject.SetActive(true);

            //// 显示祭炼属性
            //// 解析数据
            int[] anTargets = kMagicWeaponFormulaItem.arrTargets;
            float[] anBaseEnhances = kMagicWeaponFormulaItem.arrBaseEnhance;
            int[] anPassiveIDs = kMagicWeaponFormulaItem.arrPassiveIDs;
            int[] anPassiveLevs = kMagicWeaponFormulaItem.arrPassiveLevs;

            // Position -1 means the weapon is in no troop slot. nCurMasterCsvID then stays 0 for
            // the comparison below.
            int nPosition = Singleton<SYSMagicWeapon>.Instance().GetMagicWeaponPosition(m_kWeapon.Guid);

            int nMasterGuid = 0;
            int nCurMasterCsvID = 0;
            if (nPosition != -1)
            {
                nMasterGuid = SYSBuduiSystem.GetChiefGUID(nPosition, EBattleType.EBT_None);
                Card kMaster = Singleton<SYSCardSystem>.Instance().FindOneCard(nMasterGuid);
                if (null == kMaster)
                {
                    // These returns leave the section active but keep the previous exclusive text.
                    return;
                }

                CSVCard.Item kCurMasterItem = CSVCard.Instance().GetItem(kMaster.GetCsvId());
                if (null == kCurMasterItem)
                {
                    return;
                }

                CSVCardSpecial.Item kCardSpecialItem = CSVCardSpecial.Instance().GetItem(kMaster.GetCsvId());
                // For a special card, the master is matched through its source card id, so the
                // formula target listed as the source card counts as the current master.
                if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(kMaster.GetCsvId()) == 1)
                {
                    nCurMasterCsvID = kCardSpecialItem.nSrcCardID;
                }
                else
                {
                    nCurMasterCsvID = kCurMasterItem.id;
                }
            }

            // Goes up to and including the max index. Targets of 0 and special targets are
            // skipped, and the first target without a card row ends the loop.
            for (int i = 0; i <= CSVMagicWeaponFormula.Max_arrTargetsIndex; i++)
            {
                if (anTargets[i] == 0)
                {
                    continue;
                }

                CSVCard.Item kCardItem =
                        CSVCard.Instance().GetItem(anTargets[i]);

                CSVPassiveSkill.Item kSkillItem =
                Singleton<SYSMagicWeapon>.Instance().GetSkill(anPassiveIDs[i], 1);

                if (null == kCardItem)
                {
                    break;
                }

                if (Singleton<SYSCardSystem>.Instance().IsSpecialCard(anTargets[i]) == 1)
                {
                    continue;
                }

                // The current master's entry gets its own color tag and every other target a
                // different one. Each entry adds one line to szText.
                if (kCardItem.id == nCurMasterCsvID)
                {
                    string temp_color = string.Empty;
                    if (kCardItem.nQuality == 5)
                    {
                        temp_color = "[ffd700]";
                    }
                    else
                    {
                        temp_color = "[ffd700]";
                    }
                    szText += temp_color;
                    szText += kCardItem.strName + ": " + ConstString.UI_Weapon_All + anBaseEnhances[i];
                    szText += (kSkillItem != null) ? ", " + kSkillItem.strName + " + " + anPassiveLevs[i] : string.Empty;
                    szText += "\n";
                    szText += "[-]";
                    // The label is rewritten with the accumulated text on each entry, so it ends
                    // up showing every listed target. If no entry passes the filters, it keeps its
                    // previous text.
                    m_kLabExclusive.text = szText;
                }
                else
                {
                    szText += "[999999]";
                    szText += kCardItem.strName + ": " + ConstString.UI_Weapon_All + anBaseEnhances[i];
                    szText += (kSkillItem != null) ? ", " + kSkillItem.strName + " + " + anPassiveLevs[i] : string.Empty;
                    szText += "\n";
                    szText += "[-]";
                    m_kLabExclusive.text = szText;
                }
                m_kLabExclusive.gameObject.SetActive(true);
            }
        }
        else
        {
            m_kExclusiveObj.gameObject.SetActive(false);
        }
    }
    //-----------------------------

    // 法宝描述
    //-----------------------------
    private void updateDetial()
    {
        // The formula description takes precedence over the base weapon description. A missing row
        // leaves an empty string.
        string szDesc = string.Empty;
        if (null == m_kWeapon)
        {
            szDesc = ConstString.UI_Weapon_NoExclusive;
        }
        else
        {
            if (m_kWeapon.FormulaID != 0)
            {
                CSVMagicWeaponFormula.Item kItem =
                    CSVMagicWeaponFormula.Instance().GetItem(m_kWeapon.FormulaID);
                if (null != kItem)
                {
                    szDesc = kItem.strDesc11;
                }
            }
            else
            {
                CSVMagicWeapon.Item kItem =
                    CSVMagicWeapon.Instance().GetItem(m_kWeapon.CsvID);
                if (null != kItem)
                {
                    szDesc = kItem.strDesc;
                }
            }
        }
        m_kLabDetail.text = szDesc;
        m_kDetailObj.SetActive(true);
    }
    //-----------------------------

    // 刷新自身坐标
    //-----------------------------
    private void updatePosition()
    {
        // 强化属性与技能属性相等
        float fSkillSize = (float)(35.0f * m_kWeapon.GetPassiveSkillCount()) + 45.0f;

        // 锻造部分
        m_kSmeltObj.transform.localPosition = m_kSkillObj.transform.localPosition
            - new Vector3(0, fSkillSize, 0);

        float fSmeltAttrSize;
        if (!(m_kSmeltObj.activeSelf))
        {
            fSmeltAttrSize = 0.0f;

            m_kExclusiveObj.transform.localPosition = m_kSmeltObj.transform.localPosition;
        }
        else
        {
            fSmeltAttrSize = 0;
            // Each row sits below the summed heights of earlier labels plus 10 per row. With label
            // heights 30 and 40, row 0 is at 0 and row 1 at -(30 + 10) = -40.
            for (int i = 0; i < m_kWeapon.m_smeltAttrs.count(); ++i)
            {
                m_kSmeltItemList[i].transform.localPosition = 
                    new Vector3(0.0f, -fSmeltAttrSize - 10 * i, 0.0f);

                fSmeltAttrSize += m_kSmeltItemContent[i].relativeSize.y * 
                    m_kSmeltItemContent[i].transform.localScale.y;
            }

            // The exclusive section goes below the skills, the smelt rows, their gaps and a 45
            // margin. For example, 115 + 70 + 2 * 10 + 45 = 250.
            float temp = fSkillSize + fSmeltAttrSize + m_kWeapon.m_smeltAttrs.count() * 10f + 45.0f;
            m_kExclusiveObj.transform.localPosition =
                m_kSkillObj.transform.localPosition
                - new Vector3(0, temp, 0);
        }

        // 专属部分
        float fExclusiveSize;
        if (!(m_kExclusiveObj.activeSelf))
        {
            m_kDetailObj.transform.localPosition = m_kExclusiveObj.transform.localPosition;
            fExclusiveSize = 0.0f;
        }
        else
        {
            // The label height in local units (relative size times scale) plus a 45 margin sets
            // how far the description is pushed down.
            fExclusiveSize = m_kLabExclusive.relativeSize.y * m_kLabExclusive.transform.localScale.y + 45.0f;

            m_kDetailObj.transform.localPosition =
                m_kExclusiveObj.transform.localPosition
                - new Vector3(0, fExclusiveSize, 0);
        }

        // Re-enabling the NGUI SpringPanel with target y 0 scrolls the panel back to its top after
        // the layout changes.
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;
    }
    //-----------------------------


    // 设置强化等级
    //--------------------------------------------------
    public void SetUpgradeExp(Dictionary<int, int> dExpDictionary)
    {
        if (m_kWeapon == null)
            return;

        // The argument is stored before the null check, so passing null clears the map and
        // GetUpgradeExp then returns 0.
        nUpgradeExpDictionary = dExpDictionary;
        if (nUpgradeExpDictionary == null)
            return;

        Dictionary<int, int> nExpList = new Dictionary<int, int>();
        // Walks the weapon's ultra attributes until the invalid marker. Each gets its input value
        // or 0, and keys the weapon lacks are dropped. For example, input {5:10, 9:3} with
        // attributes 5 and 7 gives {5:10, 7:0}.
        for (int i = 0; i < MagicWeapon.MW_ATTR_MAX; ++i)
        {
            if (m_kWeapon.GetUltraAttr(i) == MagicWeapon.MW_INVALID_ATTR_TYPE)
                break;
            nExpList[m_kWeapon.GetUltraAttr(i)] = 0;
            int nExp = 0;
            if (dExpDictionary.TryGetValue(m_kWeapon.GetUltraAttr(i), out nExp))
                nExpList[m_kWeapon.GetUltraAttr(i)] = dExpDictionary[m_kWeapon.GetUltraAttr(i)];
        }
        nUpgradeExpDictionary = nExpList;

        RefreshUI();
    }
    //--------------------------------------------------
    // 取得强化等级
    //--------------------------------------------------
    public int GetUpgradeExp()
    {
        if (nUpgradeExpDictionary == null)
            return 0;
        int nSumExp = 0;
        // Sums every stored value. The initial empty map gives 0.
        foreach (int i in nUpgradeExpDictionary.Values)
        {
            nSumExp += i;
        }
        return nSumExp;
    }
    //--------------------------------------------------

    private void OnClick()
    {
        // Only in tip mode does a click on this object's collider hide the panel; SetCollider
        // controls whether clicks register.
        if (m_bTip)
            this.gameObject.SetActive(false);
    }

    public void SetSkillDesc(string desc)
    {
        m_kSkillDescList.Add(desc);
    }
    private void ResetSkillDesc()
    {
        m_kSkillDescList.Clear();
    }
    public void SetCollider(bool flag)
    {
        m_kCollider.enabled = flag;
    }
}
