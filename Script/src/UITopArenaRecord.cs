/*
 * Shows arena records ten per page, newest first, with arrow buttons to change page. Update
 * compares a data dirty flag against the value last seen and rebuilds when it changes. RefreshUI
 * clones the record list, reverses it and passes the current page's slice to the drag panel.
 */
using UnityEngine;
using System;
using sanguoprotocol;
using System.Collections.Generic;

public class UITopArenaRecord : MonoBehaviour {

    public GameObject m_kClosePanel;
    public UILabel m_kLabTitle;
    public GameObject m_kBtnArrowLeft;
    public GameObject m_kBtnArrowRight;
    public UILabel m_kLabPage;

    public UT_UIDragPanel m_kUIDragPanel;
    public UILabel m_kLabEmpty;

    private int m_nPlayerCount = 0;
    private int m_nCurPage = 1;
    private int m_nMaxPage = 1;
    /// <summary>
    /// Captured when the component is created, so a change made before the first Update still
    /// triggers a refresh.
    /// </summary>
    int nRecordDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TopArenaAesst);

    void Start()
    {
        UIEventListener.Get(m_kBtnArrowLeft).onClick += OnArrowLeft;
        UIEventListener.Get(m_kBtnArrowRight).onClick += OnArrowRight;
        UIEventListener.Get(m_kClosePanel).onClick += OnClosePanel;

        RefreshUI();
    }

    void Update()
    {
        if (nRecordDirty != PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TopArenaAesst))
        {
            RefreshUI();
            nRecordDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TopArenaAesst);
        }
    }

    void OnArrowRight(GameObject kGo)
    {
        // There is no wrap-around at either end.
        if (m_nCurPage + 1 > m_nMaxPage)
        {
            return;
        }
        ++m_nCurPage;
        RefreshUI();
    }

    void OnArrowLeft(GameObject kGo)
    {
        if (m_nCurPage - 1 <= 0)
        {
            m_nCurPage = 1;
            return;
        }
        --m_nCurPage;
        RefreshUI();
    }

    void RefreshUI()
    {
        SCTopArena kData = new SCTopArena();
        kData = Singleton<SYSTopArenaSystem>.Instance().GetSCTopArenaData();
        if (kData == null)
        {
            Debug.LogError("_SCTopArena == null");
            return;
        }
        // Works on a deep clone so that the Reverse below does not reorder the list the system
        // keeps.
        List<TopArenaRecord> kDataList = NetReciever.m_kSerializer.DeepClone(kData.kTopArenaRecord) as List<TopArenaRecord>;
        // With no records the empty label is shown and the drag panel keeps its previous contents.
        if (kDataList == null || kDataList.Count == 0)
        {
            kDataList = new List<TopArenaRecord>();
			m_kLabEmpty.gameObject.SetActive(true);
			m_kLabEmpty.text = ConstString.UI_TopArena05;
            m_kLabPage.text = string.Format(ConstString.UI_BattleArray_Text15, m_nCurPage, m_nMaxPage);
            return;
        }
		m_kLabEmpty.gameObject.SetActive(false);
        kDataList.Reverse();

        // Ceiling of the count over ten: 23 records give 3 pages and 20 give 2.
        m_nMaxPage = (kDataList.Count % 10) != 0 ? (kDataList.Count / 10) + 1 : (kDataList.Count / 10);
        if (m_nMaxPage < 1)
        {
            m_nMaxPage = 1;
        }
        m_nPlayerCount = kDataList.Count;
        m_kLabPage.text = string.Format(ConstString.UI_BattleArray_Text15, m_nCurPage, m_nMaxPage);

        // Page 3 of 23 records takes indices 20 to 22.
        int nBegin = (m_nCurPage - 1) * 10;
        if (nBegin < 0)
        {
            nBegin = 0;
        }
        int nEnd = Mathf.Min((nBegin + 10), m_nPlayerCount);

        List<System.Object> kListObject = new List<System.Object>();
        for (int i = nBegin; i < nEnd; i++ )
        {
            kListObject.Add(kDataList[i]);
        }
        m_kUIDragPanel.SetData(kListObject, false);
        m_kUIDragPanel.SetDefault(new Vector3(0, -37, -2));
        m_kUIDragPanel.SetSpring();
    }

    /// <summary>
    /// Hiding the panel also asks SYSTopArenaSystem to mark the records as read.
    /// </summary>
    void OnClosePanel(GameObject kGo)
    {
        gameObject.SetActive(false);
        Singleton<SYSTopArenaSystem>.Instance().ReqReadRecord();
    }
}
