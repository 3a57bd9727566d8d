/*
 * Shows the local player's troop commanders as portraits. Update polls the troops dirty flag, and
 * RefreshTroop builds five portrait items once at fixed x positions, hides them all, then shows
 * one for each troop whose commander guid is valid and found, packed from the left. The help
 * button opens the character-info help page.
 */
using System;
using sanguoprotocol;
using UnityEngine;

public class UICharacterInfoSkillPanel : MonoBehaviour 
{
    private const int ms_nMaxWarrior = 5;
    private const int ms_nMaxLevelSelect = 6;

    public GameObject m_kWgtBase;
    public GameObject m_kWgtAttrInfo;
    public GameObject m_kWgtTechInfo;

    UIPortraitByGuid[] m_kWujianItems = new UIPortraitByGuid[5];
	
    public GameObject[] m_kBtnWujiang = new GameObject[5];
    public GameObject m_kBtnAutoFight;
    public GameObject m_kBtnHelp;

    /// <summary>
    /// Slot x positions are -230 plus 115 times the index: -230, -115, 0, 115 and 230.
    /// </summary>
    float fStartPos = -230f;
    float fOffsetPos = 115f;

    /// <summary>
    /// Starts at -1 so the first Update refreshes, unless the current flag is also -1.
    /// </summary>
    int m_iTroopsDirtyFlag = -1;

	// Use this for initialization
	void Start () 
    {
        for (int i = 0; i < 5; ++i)
        {
            // Each of the five buttons gets OnClickSelect.
            UIEventListener.Get(m_kBtnWujiang[i]).onClick += OnClickSelect;
        }
        UIEventListener.Get(m_kBtnHelp).onClick += OnClickHelp;
	}

  
    void Update()
    {
        int iTroopsDirtyFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_Troops);
        if (m_iTroopsDirtyFlag != iTroopsDirtyFlag)
        {
            m_iTroopsDirtyFlag = iTroopsDirtyFlag;

            RefreshTroop();
        }
    }

    void RefreshTroop()
    {
        // The items are created once, using slot 0 to tell whether that has happened.
        if (m_kWujianItems[0] == null)
        {
            for (int i = 0; i < 5; ++i )
            {
                m_kWujianItems[i] = UICardFactory.GetUIPortraitByGuid();
                UIManager.AddChild(m_kWgtBase, m_kWujianItems[i].gameObject);
                m_kWujianItems[i].gameObject.transform.localPosition = new Vector3(fStartPos + fOffsetPos * i, -140, -7);
                m_kWujianItems[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < 5; ++i )
        {
            // Everything is hidden first, so slots for removed commanders disappear.
            m_kWujianItems[i].gameObject.SetActive(false);
        }

        SCDataTroops kData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        if (kData == null)
            return;

        // iIndex packs the shown items. For troops with guids [valid, invalid, valid], items 0 and
        // 1 are shown.
        int iIndex = 0;
        for (int i = 0; i < kData.troops.Count; i++)
        {
            if (kData.troops[i].commandercardguid == SanguoDef.INVALID_CARD_GUID)
                continue;
            Card sCard = SYSCardSystem.Instance().FindOneCard(kData.troops[i].commandercardguid);
            if (sCard == null)
                continue;

            m_kWujianItems[iIndex].gameObject.SetActive(true);
            m_kWujianItems[iIndex].SetGuid(kData.troops[i].commandercardguid);
            iIndex++;
        }
    }

    void OnClickHelp(GameObject go)
    {
        Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, (int)UIHelp.HelpItem.HI_CharInfo);
    }

    void OnDefaultFight(GameObject go)
    {
        // Sends one CSTroopsSetSkillPriority for each troop with a valid commander whose priority
        // differs from its index plus one. For example, troop 2 with priority 1 gets a request for
        // priority 3, and troops that already match are skipped.
        SCDataTroops kData = PlayerData.Instance().GetDataObject<SCDataTroops>(DataTypeIndex.DTI_Troops);
        if (kData == null)
            return;

        for (int i = 0; i < kData.troops.Count; ++i)
        {
            if (kData.troops[i].commandercardguid == SanguoDef.INVALID_CARD_GUID)
                continue;
            if(i >= kData.troops.Count)
                return;
            int nPriority = kData.troops[i].SkillPriority;
            if (nPriority == i + 1)
                continue;

            CSTroopsSetSkillPriority cs = new CSTroopsSetSkillPriority();
            cs.troopindex = i;
            cs.Priority = i + 1;

            Game.Instance().GetNetMsgSender().Send(cs, ProtocolType.CS_REQ_SET_SKILL_PRIORITY);
        }
    }

    void OnClickSelect(GameObject go)
    {
    }

    /// <summary>
    /// Maps levels 0 to 5 to "n0" through "n5"; any other value gives "n0".
    /// </summary>
    string GetSkillLevelSprText(int iLevel)
    {
        switch (iLevel)
        {
            case 1:
            return "n1";
            case 2:
            return "n2";
            case 3:
            return "n3";
            case 4:
            return "n4";
            case 5:
            return "n5";
            case 0:
            return "n0";
        }
        return "n0";
    }
}
