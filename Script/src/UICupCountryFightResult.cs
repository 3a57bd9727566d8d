/*
 * Shows up to ten of the player's own battle records. SetData asks SYSCupCountrySystem for the
 * records and shows the panel. The reply is announced by the MN_CC_GetFightReport message, which
 * calls RefreshUI to fill the rows from the system's stored record list.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class UICupCountryFightResult : MonoBehaviour
{
    /// <summary>
    /// Fixed number of rows cloned from the template; records beyond this count are not shown.
    /// </summary>
    private const int Max_Count = 10;

    public UIGrid m_kGrid;
    public UICupCountryFightResultItem m_kItem;
   
    private CCSelfBRecordList m_kBattleRecord;
    private List<UICupCountryFightResultItem> m_kListItem = new List<UICupCountryFightResultItem>();

    void Awake()
    {
        MessageHelper.AddListener(MessageName.MN_CC_GetFightReport, RefreshUI);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_GetFightReport, RefreshUI);
    }

	void Start () 
    {
	    
	}

    public void SetData()
    {
        Singleton<SYSCupCountrySystem>.Instance().OnReqBattleRecord();
        
        m_kItem.gameObject.SetActive(false);
        this.gameObject.SetActive(true);
    }
	
    //刷新界面
    void RefreshUI()
    {
        // Rows are cloned from the template only on the first refresh and reused afterwards. A
        // failed clone or a missing item component ends the refresh early.
        if (m_kListItem.Count == 0)
        {
            m_kItem.gameObject.SetActive(false);
            for (int i = 0; i < Max_Count; i++)
            {
                GameObject tempItem = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                if (tempItem == null)
                    return;
                UICupCountryFightResultItem tempCupCountryFightResultItem = tempItem.GetComponent<UICupCountryFightResultItem>();
                if (tempCupCountryFightResultItem == null)
                    return;
                m_kListItem.Add(tempCupCountryFightResultItem);
            }
        }

        m_kBattleRecord = Singleton<SYSCupCountrySystem>.Instance().GetBattleRecord();
        for (int i = 0; i < m_kListItem.Count; i++)
        {
            // Rows without a record are hidden, and so are all rows when the record or its list is
            // null. Filled rows activate themselves in their own SetData.
            if (m_kBattleRecord == null || m_kBattleRecord.battleList == null || i >= m_kBattleRecord.battleList.Count)
            {
                m_kListItem[i].gameObject.SetActive(false);
            }
            else
            {
                 m_kListItem[i].SetData(m_kBattleRecord.battleList[i]);
            }
        }
        // Asks the grid to lay out again, since row visibility may have changed.
        m_kGrid.repositionNow = true;
        
    }
}
