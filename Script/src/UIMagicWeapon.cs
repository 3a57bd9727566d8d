/*
 * Displays one magic weapon as a draggable list cell: icon, quality background, type badge, star
 * row, enhance effects, equip marker, lock and decompose markers, up to three passive skills and a
 * combat-power label. Data arrives through SetWeaponByGuid, SetWeapon, SetWeaponCsvID or the base
 * class calling RefreshData. Each path stores the weapon and its CSV ID before calling refreshUI,
 * which rebuilds the widgets from those two fields. Formula weapons are drawn through SetFormula
 * instead of the weapon tables. A long press on the cell while the weapon screen is open sends a
 * lock request, and asks for confirmation first when the weapon is already locked.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMagicWeapon : UIDragBaseItem
{
    /// <summary>
    /// One star object per quality step; refreshUI indexes it from 0 to Max_Quality_Count - 1, so
    /// the inspector array needs at least five entries.
    /// </summary>
    public UnityEngine.GameObject[] m_kStar = new UnityEngine.GameObject[Max_Quality_Count];

    public UILabel m_kZhanli;
    public UnityEngine.GameObject m_kEquipIcon;

    public UITexture m_kIcon;
    public UITexture m_kQualityBG;
    public UILabel m_kName;
    public UITexture m_kTypeBG;
    /// <summary>
    /// Three skill rows; refreshUI reads attrLev with the same index, so the level array from
    /// CalcWeaponAttrLev must be at least this long. Each label's parent object is what gets hidden
    /// when its skill is missing.
    /// </summary>
    public UILabel[] m_kUltraAttrs = new UILabel[3];
    public UnityEngine.GameObject m_kHighlight;
    public UnityEngine.GameObject m_kEmptyObj;
    public UnityEngine.GameObject m_kShowObj;
    public UIPrompt m_kPrompt;
    public UnityEngine.GameObject m_kUpgradeFx1;
    public UnityEngine.GameObject m_kUpgradeFx2;

    public TweenScale m_kTweenObj;
    public UITexture m_kTexLock;

    public UnityEngine.GameObject m_kTexDecompose;

    private MagicWeapon m_kMagicWeapon = null;
    /// <summary>
    /// Zero means nothing to show: refreshUI then turns on m_kEmptyObj, when it is assigned, and
    /// stops.
    /// </summary>
    private int m_iCsvID = 0;            // 神兵ID值 | 重铸神兵公式不为零
    private float m_fCurZhanli = 0;

    public int m_nFormulaCsvID = 0;       //神兵公式ID

    /// <summary>
    /// Passed to GetMagicWeaponPosition when finding where the weapon is equipped; RefreshData sets
    /// it to the inverse of showAllEquip.
    /// </summary>
    private bool m_bChangeRole = true;       // 共享神兵为false

    private float m_nZhanli = 0;          // 神兵战力

    private bool bInitFLag = true;

    private const int Max_Quality_Count = 5;

    /// <summary>
    /// Holds the text of each visible skill label from the last refreshUI that reached the skill
    /// loop; GetSkillDesc hands out this list.
    /// </summary>
    private List<string> m_kListPassiveSkillDes = new List<string>();
    private void Awake()
    {
        // The long press is the only input this cell handles; OnDoPress acts only when its bool
        // argument is true.
        UIEventListener.Get(this.gameObject).onLongPress += OnDoPress;
    }

    //设置神兵信息 by guid
    public void SetWeaponByGuid(int iGuid)
    {
        // If the lookup fails, m_kMagicWeapon becomes null and m_iCsvID keeps its previous value,
        // so refreshUI stops after the empty check.
        m_kMagicWeapon = Singleton<SYSMagicWeapon>.Instance().GetMagicWeapon(iGuid);
        if (m_kMagicWeapon != null)
        {
            m_iCsvID = m_kMagicWeapon.CsvID;
        }

        refreshUI();
    }

    //设置神兵信息
    public void SetWeapon(MagicWeapon weapon)
    {
        m_kMagicWeapon = weapon;
        if (m_kMagicWeapon != null)
        {
            m_iCsvID = m_kMagicWeapon.CsvID;
        }

        refreshUI();
    }

    //设置神兵csvid
    public void SetWeaponCsvID(int iCsvID)
    {
        m_iCsvID = iCsvID;
        // Builds a preview weapon with guid 0 from the table ID alone; OnDoPress ignores guid 0,
        // so such cells cannot be locked.
        m_kMagicWeapon = new MagicWeapon(0, iCsvID, 0, false, false, false);
        refreshUI();
    }

    public MagicWeapon GetWeapon()
    {
        return m_kMagicWeapon;
    }

    public void SetSelected(bool bValue)
    {
        OnDragSelect(bValue);
    }

    public void SetName(string name)
    {
        // A null name restores the weapon's own name, without the enhance suffix that refreshUI
        // adds.
        if (name != null)
        {
            m_kName.text = name;
        }
        else if (m_kMagicWeapon != null)
        {
            m_kName.text = m_kMagicWeapon.GetName();
        }
    }

    //设置神兵公式ID
    public void SetFormula(int formulaID)
    {
        // Stored before the lookup, so the ID is kept even when the formula table has no row and
        // nothing is drawn.
        m_nFormulaCsvID = formulaID;
        CSVMagicWeaponFormula.Item item = CSVMagicWeaponFormula.Instance().GetItem(formulaID);
        if (item == null)
        {
            return;
        }

        RenderUtility.LoadUITexture(m_kIcon, "UI/Weapon/" + item.strSprite, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // A zero target shows the formula's own quality; otherwise the quality comes from the
        // target weapon's row, and a missing row leaves the quality background unchanged.
        if (item.nTarCsvID == 0)
        {
            refreshQuality(item.nQuality);
        }
        else
        {
            CSVMagicWeapon.Item SetCSVMagicWeaponData = CSVMagicWeapon.Instance().GetItem(item.nTarCsvID);
            if (SetCSVMagicWeaponData == null)
            {
                return;
            }
            refreshQuality(SetCSVMagicWeaponData.nQuality);
        }
    }

    private void refreshQuality(int quality)
    {
        string bgIcon = SYSMagicWeapon.Instance().GetQualityIcon(quality);
        RenderUtility.LoadUITexture(m_kQualityBG, bgIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        // Marks the icon widget changed after the background texture loads, so the icon is redrawn
        // as well.
        m_kIcon.MarkAsChanged();
    }

    private void refreshType(int type)
    {
        string typeIcon = SYSMagicWeapon.Instance().GetTypeIcon(type);
        RenderUtility.LoadUITexture(m_kTypeBG, typeIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }

    /// <summary>
    /// Runs top to bottom and returns early on an empty CSV ID, a null weapon, a missing table row,
    /// a missing name label or a failed skill-level calculation; widgets after the exit keep
    /// whatever the previous call set.
    /// </summary>
    private void refreshUI()
    {
        // Enhance level 12 and above shows the first effect, 7 to 11 the second, lower levels or
        // no weapon neither; level 9, for example, turns on only m_kUpgradeFx2.
        MagicWeapon rMagicWeapon = m_kMagicWeapon;

        // 强化特效

        if (rMagicWeapon != null && rMagicWeapon.GetEnhanceLev() >= 12)
        {
            m_kUpgradeFx1.SetActive(true);
            m_kUpgradeFx2.SetActive(false);
        }

        else if (rMagicWeapon != null && rMagicWeapon.GetEnhanceLev() >= 7)
        {
            m_kUpgradeFx1.SetActive(false);
            m_kUpgradeFx2.SetActive(true);
        }
        else
        {
            m_kUpgradeFx1.SetActive(false);
            m_kUpgradeFx2.SetActive(false);
        }

        // The cell is activated even when it ends up showing the empty placeholder.
        this.gameObject.SetActive(true);


        if(m_kEmptyObj != null)
        {
            // The empty and filled states only switch when m_kEmptyObj is assigned; without it a
            // zero CSV ID falls through to the null-weapon check.
            if(m_iCsvID == 0)
            {
                m_kEmptyObj.gameObject.SetActive(true);
                m_kShowObj.gameObject.SetActive(false);
                return;
            }
            else
            {
                m_kEmptyObj.gameObject.SetActive(false);
                m_kShowObj.gameObject.SetActive(true);
            }
        }

        if (rMagicWeapon == null)
            return;

        if (m_kTexLock != null)
        {
            m_kTexLock.gameObject.SetActive(rMagicWeapon.GetLockState());
        }


        if (m_kTexDecompose != null)
        {
            m_kTexDecompose.SetActive(rMagicWeapon.GetDescomposeState());
        }
 
        //设置其他数据
        if (0 == rMagicWeapon.FormulaID)
        {
            if (rMagicWeapon.GetKungfu())
            {
                CSVKungfuWeaponCard.Item item = CSVKungfuWeaponCard.Instance().GetItem(rMagicWeapon.CsvID);
                if (item == null)
                {
                    return;
                }
                RenderUtility.LoadUITexture(m_kIcon, "UI/Weapon/" + item.strSprite, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }
            else
            {
                CSVMagicWeapon.Item item = CSVMagicWeapon.Instance().GetItem(rMagicWeapon.CsvID);
                if (item == null)
                {
                    return;
                }
                RenderUtility.LoadUITexture(m_kIcon, "UI/Weapon/" + item.strSprite, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            }


            refreshQuality(rMagicWeapon.GetQuality());
        }
        else
        {
            // 神兵公式
            SetFormula(rMagicWeapon.FormulaID);
        }

        if (m_kName == null)
            return;

        int enhanceLev = rMagicWeapon.GetEnhanceLev();
        if (enhanceLev <= 0)
        {
            m_kName.text = rMagicWeapon.GetName();
        }
        else
        {
            // [ffd700] and [-] are label color markup; enhance level 3 on a weapon named Blade
            // renders as "Blade + 3" with the suffix in gold.
            m_kName.text = rMagicWeapon.GetName() + " [ffd700]+ " + enhanceLev + "[-]";
        }

        refreshType(rMagicWeapon.GetWeaponType());

        // Shows one star per quality point: quality 3 lights stars 0 to 2 and hides 3 and 4.
        for (int i = 0; i < Max_Quality_Count; ++i)
        {
            if (i < rMagicWeapon.GetQuality())
            {
                m_kStar[i].gameObject.SetActive(true);
            }
            else
            {
                m_kStar[i].gameObject.SetActive(false);
            }
        }


        // -1 means not equipped. Kungfu weapons skip the lookup and count as unequipped; the
        // position also feeds GetWeaponZhanli below.
        int position = -1;
        if (rMagicWeapon.GetKungfu() == false)
        {
            position = SYSMagicWeapon.Instance().GetMagicWeaponPosition(rMagicWeapon.Guid, m_bChangeRole);
        }

        if (position != -1)
        {
            m_kEquipIcon.SetActive(true);
        }
        else
        {
            m_kEquipIcon.SetActive(false);
        }


        int[] attrLev;
        // On failure the method returns before the skill labels and the combat-power label are
        // updated, so GetZhanli keeps the previous value.
        if (!SYSMagicWeapon.Instance().CalcWeaponAttrLev(rMagicWeapon, out attrLev))
        {
            return;
        }

        // A new list each time, so a list returned earlier by GetSkillDesc is not changed by later
        // refreshes.
        m_kListPassiveSkillDes = new List<string>();
        for (int i = 0; i < m_kUltraAttrs.Length; ++i)
        {
            CSVPassiveSkill.Item skill = SYSMagicWeapon.Instance().GetSkill(rMagicWeapon.GetUltraAttr(i), attrLev[i]);
            if (skill != null)
            {
                m_kUltraAttrs[i].text = skill.strName + "  Lv" + attrLev[i];

                m_kListPassiveSkillDes.Add(m_kUltraAttrs[i].text);

                // Visibility is toggled on the label's parent so the whole skill row hides when
                // there is no skill for that attribute and level.
                m_kUltraAttrs[i].transform.parent.gameObject.SetActive(true);
            }
            else
            {
                m_kUltraAttrs[i].transform.parent.gameObject.SetActive(false);
            }
        }

        float zhanli = SYSMagicWeapon.Instance().GetWeaponZhanli(position, rMagicWeapon);
        m_nZhanli = zhanli;
        m_kZhanli.text = ConstString.UI_Weapon_Zhanli + "[ffd700]" + zhanli + "[-]";
        m_fCurZhanli = zhanli;


    }

    private string GetBaseAttrString(int nIndex)
    {
        string strResult = string.Empty;
        switch (nIndex)
        {
            case 0:
                strResult = ConstString.Force;
                break;
            case 1:
                strResult = ConstString.Intelligence;
                break;
            case 2:
                strResult = ConstString.Strength;
                break;
        }

        strResult += " + ";
        return strResult;
    }

    public void SetPrompt(int num)
    {
        if (m_kPrompt != null)
        {
            m_kPrompt.gameObject.SetActive(true);
            m_kPrompt.SetData(num);
        }
    }

    public void SetPrompt(bool bFlag)
    {
        m_kPrompt.gameObject.SetActive(bFlag);
    }

    #region 重写父类方法

    /// <summary>
    /// Data must be a UIMagicWeapnonData; its fields replace the weapon, the CSV ID and the
    /// equip-lookup flag before the full refresh.
    /// </summary>
    protected override void RefreshData()
    {
        UIMagicWeapnonData rData = Data as UIMagicWeapnonData;
        m_kMagicWeapon = rData.mg;
        m_iCsvID = rData.csvid;
        m_bChangeRole = !rData.showAllEquip;
        refreshUI();
    }

    protected override void OnDragSelect(bool bSelected)
    {
        if (m_kHighlight != null)
        {
            m_kHighlight.gameObject.SetActive(bSelected);
        }
    }
    #endregion

    public float GetZhanli()
    {
        return m_nZhanli;
    }
    public List<string> GetSkillDesc()
    {
        return m_kListPassiveSkillDes;
    }
    private void OnDoPress(GameObject go, bool bPress)
    {
        // Only owned weapons respond: a null weapon or guid 0, such as the preview made by
        // SetWeaponCsvID, is ignored, as is any press while the UI_Weapon screen is not open.
        if(m_kMagicWeapon == null || m_kMagicWeapon.Guid == 0)
        {
            return;
        }

        if(!UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_Weapon, true))
        {
            return;
        }

        if (bPress)
        {
            // A locked weapon asks for confirmation first; confirming calls OnDoLockWeapon and
            // cancelling closes the dialog. An unlocked weapon sends the request at once.
            if(m_kMagicWeapon.GetLockState())
            {
                GameObject confirmUI = UIManager.Instance().ShowConfirmAskUI(ConstString.UI_MagicWeapoon03);
                confirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnDoLockWeapon;
                confirmUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += this.OnCloseAskUI;
            }
            else
            {
                OnDoLockWeapon();
            }
            
        }
    }

    private void OnCloseAskUI()
    {
        UIManager.Instance().OnCloseConfirmAskUI();
    }

    private void OnDoLockWeapon()
    {
        // Reads m_kMagicWeapon when the request is sent, which after a confirmation is when the
        // dialog is accepted, not when the press happened.
        SYSMagicWeapon.Instance().OnReqLockWeapon(m_kMagicWeapon.Guid);
    }

    //传递给重铸UI的数据
    public class UIMagicWeapnonData
    {
        /// <summary>
        /// Payload that RefreshData reads from the base class's Data; showAllEquip is inverted into
        /// m_bChangeRole.
        /// </summary>
        public MagicWeapon mg;
        public int csvid;
        public bool showAllEquip;    // 是否显示所有装备
    }
}
