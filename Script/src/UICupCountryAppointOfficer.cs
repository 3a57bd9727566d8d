/*
 * Lists candidates for a faction office appointment. SetData stores the office type and rebuilds
 * the list, and so does each MN_CC_TopDataUpdate message; Start registers that listener and
 * OnDestroy removes it. RefreshUI reads the faction info and the top list from SYSCupCountrySystem
 * and skips the king, minister and commander. It writes the office type into param2 of each
 * remaining entry and passes at most ten of them to the drag panel, whose item rows read param2
 * back.
 */
using System.Collections.Generic;
using UnityEngine;
using sanguoprotocol;

public class UICupCountryAppointOfficer : MonoBehaviour
{
    public GameObject m_kClosePanel;
    public UILabel m_kLabTitle;
    public UILabel m_kLabBottom;
    public UT_UIDragPanel m_kUIDragPanel;
    public UILabel m_kLabEmpty;

    /// <summary>
    /// Defaults to association, so a refresh from the update message before any SetData call still
    /// has a valid office type.
    /// </summary>
    int m_nAppointType = (int)CSDefine.EFaction.EFaction_Association;
    /// <summary>
    /// Kept between refreshes: if the type matches neither office, the title from the previous
    /// refresh (or empty) is reused.
    /// </summary>
    string m_strOfficer = string.Empty;

    // Use this for initialization
    void Start () {
        UIEventListener.Get(m_kClosePanel).onClick += OnClosePanel;
        MessageHelper.AddListener(MessageName.MN_CC_TopDataUpdate, UpdateDataTop);

        m_kLabBottom.text = ConstString.UI_CupCountry_Notice108;
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_TopDataUpdate, UpdateDataTop);
    }

    /// <summary>
    /// 更新Top10数据
    /// </summary>
    void UpdateDataTop()
    {
        RefreshUI();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Public entry point, called with a CSDefine.EFaction value cast to int.
    /// </summary>
    public void SetData(int nType)
    {
        m_nAppointType = nType;

        RefreshUI();
    }

    /// <summary>
    /// 刷新界面
    /// </summary>
    void RefreshUI()
    {
        CCFactionInfo kCCFactionInfo = SYSCupCountrySystem.Instance().GetCountryInfo();
        // Without faction info the method returns before touching the title, list or empty label,
        // so they keep their previous contents.
        if (null == kCCFactionInfo)
        {
            Debug.Log("kCCFactionInfo == null");
            return;
        }

        // 任命的官职标题
        if (m_nAppointType == (int)CSDefine.EFaction.EFaction_Association)
        {
            m_strOfficer = CSVCupCountryOffice.Instance().GetItem((int)CSDefine.EFaction.EFaction_Association).strOfficeTitle;      
        }
        else if (m_nAppointType == (int)CSDefine.EFaction.EFaction_General)
        {
            m_strOfficer = CSVCupCountryOffice.Instance().GetItem((int)CSDefine.EFaction.EFaction_General).strOfficeTitle; 
        }

        // 标题
        m_kLabTitle.text = m_strOfficer + ConstString.UI_CupCountry_Notice84;


        SCTopList kTopList = new SCTopList();
        kTopList = SYSCupCountrySystem.Instance().GetToplist();
        if (null == kTopList)
        {
            return;
        }

        // 我方玩家列表
        List<SCTopItem> kList = kTopList.topItems;
        // A null or empty list is replaced by an empty one so the filter loop below simply runs
        // zero times.
        if (null == kList || 0 == kList.Count)
        {
            kList = new List<SCTopItem>();

            // 提示
            m_kLabEmpty.gameObject.SetActive(true);
            m_kLabEmpty.text = ConstString.EmptyRank;  
        }
        else
        {
            m_kLabEmpty.gameObject.SetActive(false);
        }

        // Blank players stand in for vacant offices, so the playerID comparisons in the loop never
        // dereference a null officer.
        CCPlayer kCCPlayerKing = new CCPlayer();
        CCPlayer kCCPlayerMinister = new CCPlayer();
        CCPlayer kCCPlayerGeneral = new CCPlayer();
        if (null != kCCFactionInfo.king)
        {
            kCCPlayerKing = kCCFactionInfo.king;
        }
        if (null != kCCFactionInfo.minister)
        {
            kCCPlayerMinister = kCCFactionInfo.minister;
        }
        if (null != kCCFactionInfo.commander)
        {
            kCCPlayerGeneral = kCCFactionInfo.commander;
        }


        // 过滤掉皇军和丞相和将军。拿前10个
        List<object> kListObject = new List<object>();
        int num = 0;
        for (int i = 0; i < kList.Count; ++i)
        {
            if (kList[i].playerID == kCCPlayerKing.playerID)
            {
                continue;
            }
            else if (kList[i].playerID == kCCPlayerMinister.playerID)
            {
                continue;
            }
            else if (kList[i].playerID == kCCPlayerGeneral.playerID)
            {
                continue;
            }
                     
            // This changes the shared top list entries themselves; each row item reads param2 to
            // pick its confirm text and the office it sends.
            kList[i].param2 = m_nAppointType;
            kListObject.Add(kList[i]);
            ++num;

            // For example, with 13 entries and the king at index 0, index 0 is skipped, indexes 1
            // to 10 are taken, and the loop stops at ten.
            if (num >= 10)
            {
                break;
            }
        }

        // 没人了
        if (kListObject.Count == 0)
        {
             m_kLabEmpty.gameObject.SetActive(true);
             m_kLabEmpty.text = ConstString.EmptyRank;    
        }
        else
        {
            m_kLabEmpty.gameObject.SetActive(false);
        }

        m_kUIDragPanel.SetData(kListObject, false);
        m_kUIDragPanel.SetDefault(new Vector3(0, -37, -2));
        m_kUIDragPanel.SetSpring();
    }

    void OnClosePanel(GameObject kGo)
    {
        // Only hides the panel, so the update listener stays registered and keeps refreshing it
        // while hidden.
        gameObject.SetActive(false);
    }
}
