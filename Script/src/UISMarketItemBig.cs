/*
 * Lays out one row of up to four small shop slots from a list of MarketItemData. The template item
 * is hidden and cloned into the grid until four slots exist. Each slot then receives the entry at
 * its index, slots past the end of the list are hidden, and the grid is repositioned.
 */
using System.Collections.Generic;
using UnityEngine;


public class UISMarketItemBig : UIDragBaseItem
{
    public class MarketItemData
    {
        public UISMarketItemBig.EPanelType panelType;
        public int iMarketID;
        public int iPos;
        public int iCsvID;
        public int iBuyCount;
        public double fDiscount;
        public int nParam2 = 0;
    };
    public enum EPanelType
    {
        EPT_NORMAL = 0,
        EPT_SHOW_LIST = 1,
    };

    const int Max_Item_Count_EachLine = 4;

    public UIGrid m_kGrid = null;
    public UISMarketItemSmall m_kItem = null;

    private List<MarketItemData> m_kData = new List<MarketItemData>();
    private List<UISMarketItemSmall> m_kListItem = new List<UISMarketItemSmall>();

    public void Awake()
    {
        
    }

    protected override void RefreshData()
    {
        // Data that is not such a list leaves the row untouched.
        m_kData = Data as List<MarketItemData>;
        if (null == m_kData)
        {
            return;
        }

        // Clones are made only until the row holds four; later refreshes reuse them.
        if (m_kListItem.Count < Max_Item_Count_EachLine)
        {
            m_kItem.gameObject.SetActive(false);

            for (int i=0, n=Max_Item_Count_EachLine-m_kListItem.Count; i<n; i++)
            {
                GameObject obj = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);

                UISMarketItemSmall si = obj.GetComponent<UISMarketItemSmall>();
                m_kListItem.Add(si);
            }
        }
        for (int i = 0; i < m_kListItem.Count; i++) // set data
        {
            if (i < m_kData.Count)
                m_kListItem[i].SetData(m_kData[i]);
            else
                m_kListItem[i].gameObject.SetActive(false);
        }
        m_kGrid.repositionNow = true;
    }
}
