/*
 * Shows one tactic slot of a troop-layout screen, either as an empty equipment slot with a delete
 * marker or as a tactic looked up from soldier-tech and tactic tables. SetData decides visibility,
 * name, icon and whether the slot is the troop's currently chosen tactic. Items listen for a
 * broadcast slot index and restyle themselves through SetSelected, so all live items react to one
 * message.
 */
using System;
using UnityEngine;
using sanguoprotocol;

public class UIBuzhenZhanfaItem : MonoBehaviour
{
    public UILabel m_kLabName;
    public UITexture m_kTexZhanfaIcon;
    public UITexture m_kTexBtnBg;
    public GameObject m_kObjDelete;

    /// <summary>
    /// m_nType keeps the soldier-tech id passed to SetData; m_nIndex is the slot position that
    /// SetSelected compares against each broadcast.
    /// </summary>
    private int m_nType;
    private int m_nIndex;
    private EquipmentManager.Equip m_kEquipData = null;

    /// <summary>
    /// Subscribes here and unsubscribes in OnDestroy, so a destroyed item stops getting selection
    /// broadcasts.
    /// </summary>
    void Awake()
    {
        MessageHelper.AddListener<int>(MessageName.MN_ZhanfaSelect, SetSelected);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_ZhanfaSelect, SetSelected);
    }

    #region 普通，逐鹿建鹿,山寨赋值
    /// <summary>
    /// Resets m_nIndex to 0, so a later selection broadcast of 0 restyles this slot as highlighted.
    /// </summary>
    public void SetEquipData(EquipmentManager.Equip kEquip, EBattleType eBattleType = EBattleType.EBT_None, int nGroupIndex = 0)
    {  
        gameObject.SetActive(false);

        m_kEquipData = kEquip;
        m_nIndex = 0;
        m_kLabName.text = ConstString.UI_Buzhen_Notice02;
        m_kTexZhanfaIcon.gameObject.SetActive(false);

        RenderUtility.LoadUITexture(m_kTexBtnBg, "UI/Buzhen/bg_battle03_tex",
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        m_kObjDelete.SetActive(true);
        gameObject.SetActive(true);
    }

    public void SetData(int nSoldireId, int nIndex, int nTroopIndex, EBattleType eBattleType = EBattleType.EBT_None, int nGroupIndex = 0)
    {
        m_nType = nSoldireId;
        m_nIndex = nIndex;
        CSVSoldireTech.Item kCSVItem = CSVSoldireTech.Instance().GetItem(m_nType);

        if (kCSVItem == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // The tactic list is pipe-separated: "a|b|c" yields three slots, so index 3 or above hides
        // the item.
        string[] str = kCSVItem.strZhanFa.Split('|');

        if (m_nIndex >= str.Length)
        {
            gameObject.SetActive(false);
            return;
        }

        m_kTexZhanfaIcon.gameObject.SetActive(true);

        int nZhanfaID = TechSystem.GetZhanfaID(nSoldireId, nIndex);

        //玄兵堂
        int nType = eBattleType == EBattleType.EBT_Kungfu ? 5 : -1;
        // nType is 5 for Kungfu battles and -1 for every other battle type before the unlock
        // check.
        bool bOpen = TechSystem.IsOperationOpen(kCSVItem.id, nZhanfaID, nType);
        if (!bOpen)
        {
            gameObject.SetActive(false);
            return;
        }

        CSVZhanfa.Item kZhanfaItem = CSVZhanfa.Instance().GetItem(nZhanfaID);
        // A missing tactic row returns before the item is shown or hidden, leaving its visibility
        // as it was.
        if (kZhanfaItem == null)
            return;

        m_kLabName.text = kZhanfaItem.strOpName;
        RenderUtility.LoadUITexture(m_kTexZhanfaIcon, kZhanfaItem.strTexName,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        int nSelectedZhanfa = 0;

        // Special battles read the chosen tactic from the group's warrior description; others read
        // it from the player's troop at nTroopIndex.
        if (SYSBuduiSystem.IsSpecialBattle(eBattleType))
        {
            sanguoprotocol.WarriorDesc rkWarDescAssistant = SYSBuduiSystem.GetTroopWarrior(nTroopIndex, eBattleType, nGroupIndex);
            nSelectedZhanfa = rkWarDescAssistant.nZhanfa;
        }
        else
        {
            SCDataTroops KData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
            SCDataTroops.OneTroop kTroop = KData.troops[nTroopIndex];
            nSelectedZhanfa = kTroop.zhanfa;
        }

        string szBtnPath = "UI/Buzhen/bg_battle03_tex"; 
        // Matches by tactic id: selected gets the bright background and gold (255,232,103) tint,
        // others get white text and a dark (53,50,45) icon.
        if (nZhanfaID == nSelectedZhanfa)
        {
            szBtnPath = "UI/Buzhen/bg_battle04_tex";
            m_kLabName.color = new Color(255f / 255f, 232f / 255f, 103f / 255f);
            m_kTexZhanfaIcon.color = new Color(255f / 255f, 232f / 255f, 103f / 255f);
        }
        else
        {
            m_kLabName.color = Color.white;
            m_kTexZhanfaIcon.color = new Color(53f / 255f, 50f / 255f, 45f / 255f);
        }

        m_kObjDelete.SetActive(false);
        RenderUtility.LoadUITexture(m_kTexBtnBg, szBtnPath,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        gameObject.SetActive(true);
    }
    #endregion

    /// <summary>
    /// Same styling as SetData, but compares slot index instead of tactic id and leaves visibility
    /// and the delete marker untouched.
    /// </summary>
    public void SetSelected(int nIndex)
    {
        string szBtnPath = "UI/Buzhen/bg_battle03_tex";
        if (nIndex == m_nIndex) 
        {
            szBtnPath = "UI/Buzhen/bg_battle04_tex";
            m_kLabName.color = new Color(255f / 255f, 232f / 255f, 103f / 255f);
            m_kTexZhanfaIcon.color = new Color(255f / 255f, 232f / 255f, 103f / 255f);
        }
        else
        {
            m_kLabName.color = Color.white;
            m_kTexZhanfaIcon.color = new Color(53f / 255f, 50f / 255f, 45f / 255f);
        }

        RenderUtility.LoadUITexture(m_kTexBtnBg,szBtnPath,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
    }
}
