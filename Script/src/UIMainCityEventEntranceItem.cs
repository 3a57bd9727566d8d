/*
 * Fills one event-entrance row from the celebration table row for a sub-event id. It sets the left
 * icon, the title and the reward icons, one per non-empty reward column. It then parses the cost
 * string into a resource, shows its count and icon, and stores its type, subtype and count in the
 * public cost fields.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMainCityEventEntranceItem : MonoBehaviour
{
    public UITexture m_kTexLeftIcon;
    public UITexture m_kTexCost;
    public UILabel m_kLabTitle;
    public UILabel m_kLabCostCount;
    public UIGrid m_kGrid;
    private int m_nSubEventId;

    /// <summary>
    /// These three are written at the end of SetData from the parsed cost resource.
    /// </summary>
    public int m_nCostType;
    public int m_nCostSubType;
    public int m_nCostCount;

    /// <summary>
    /// Each SetData call adds its rewards to this list, and the icon loop below creates an icon for
    /// every entry in it.
    /// </summary>
    List<ResData> m_kListResData = new List<ResData>();

    public void SetData(int nSubEventId)
    {
        m_nSubEventId = nSubEventId;

        CSVCelebratList.Item celebratItem = CSVCelebratList.Instance().GetItem(m_nSubEventId);
        // Up to four reward columns are read in order; null or empty entries add nothing.
        if (celebratItem.strReward1 != null && celebratItem.strReward1 != string.Empty)
        {
            m_kListResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strReward1));
        }
        if (celebratItem.strReward2 != null && celebratItem.strReward2 != string.Empty)
        {
            m_kListResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strReward2));
        }
        if (celebratItem.strReward3 != null && celebratItem.strReward3 != string.Empty)
        {
            m_kListResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strReward3));
        }
        if (celebratItem.strReward4 != null && celebratItem.strReward4 != string.Empty)
        {
            m_kListResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strReward4));
        }

        RenderUtility.LoadUITexture(m_kTexLeftIcon, celebratItem.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        for(int k = 0; k < m_kListResData.Count; k++)
        {
            // Each icon is parented to the grid at half scale and at the grid origin.
            UIResIcon uiResIcon = SYSInfoSystem.Instance().GetResIcon();
            uiResIcon.transform.parent = m_kGrid.transform;
            uiResIcon.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
            uiResIcon.transform.localPosition = Vector3.zero;
            uiResIcon.SetResData(m_kListResData[k]);
        }

        m_kLabTitle.text = celebratItem.strName;

        ResData resData = new ResData();
        resData = SYSInfoSystem.Instance().FillResData(celebratItem.strCost);

        // Shows the count with an "X" prefix, for example 50 becomes "X50".
        m_kLabCostCount.text = "X" + resData.nCount;

        // The subtype is the first extra parameter of the cost, or 0 when there are none; it
        // chooses the cost icon texture together with the type.
        int subType = (resData.kParam == null || resData.kParam.Count <= 0) ? 0 : resData.kParam[0];
        resData.resIconData.strIcon = SYSInfoSystem.Instance().GetResourceTextureName(resData.eType, subType);
        RenderUtility.LoadUITexture(m_kTexCost, resData.resIconData.strIcon, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_nCostType = (int)resData.eType;
        m_nCostSubType = subType;
        m_nCostCount = resData.nCount;
    }


	void Start ()
    {
	}
	
	void Update ()
    {
	
	}
}
