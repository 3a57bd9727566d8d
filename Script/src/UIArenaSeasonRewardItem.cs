/*
 * Shows one season reward row: a title plus a grid of reward icons, each with an "x count" label.
 * SetData stores the data, hides the m_kItem template, builds the cells through InitUI and then
 * activates the row. Cells are built only on the first call that has data.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIArenaSeasonRewardItem : MonoBehaviour {

    public UIGrid m_kRewardGrid;

    public GameObject m_kItem;

    public UILabel m_kLabRewardTitle;

    ArenaSeasonRewardData m_kData;
    
    List<UIResIcon> m_kListReward = new List<UIResIcon>();
    List<UILabel> m_kListRewardCount = new List<UILabel>();
	
	// Use this for initialization
	void Start () {
	
	}

    public void SetData(ArenaSeasonRewardData data)
    {
        // Hiding the template first makes each cell cloned from it start inactive until InitUI's
        // second loop activates it.
        m_kItem.SetActive(false);
        m_kData = data;

        // With null data or no reward list, the row is left in its current active state.
        if (m_kData == null || m_kData.kListData == null)
        {
            return;
        }
        
        InitUI();

        gameObject.SetActive(true);
    }

    void InitUI()
    {
        // Once cells exist, later calls keep the first title and icons unchanged.
        if (m_kListReward.Count > 0)
        {
            return;
        }

        m_kLabRewardTitle.text = m_kData.strTitle;

        List<ResData> kListData = m_kData.kListData;

        for (int i = 0; i < kListData.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(m_kRewardGrid.gameObject, m_kItem);
            // Each clone must contain a child named "LableCount" that has a UILabel; that label
            // shows the reward count.
            UILabel kCount = obj.transform.FindChild("LableCount").gameObject.GetComponent<UILabel>();
            m_kListRewardCount.Add(kCount);

            // The icon comes from SYSInfoSystem. It is placed under the cell at half size and
            // offset to z -5.
            UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();
            kResIcon.transform.parent = obj.gameObject.transform;
            kResIcon.transform.localPosition = new Vector3(0, 0, -5f);
            kResIcon.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            m_kListReward.Add(kResIcon);
        }

        for (int i = 0; i < m_kListReward.Count; i++)
        {
            GameObject kParent = m_kListReward[i].transform.parent.gameObject;

            if (i < kListData.Count)
            {
                // Uses only the type and the first parameter of each reward. The count goes to the
                // label; for example, nCount 20 shows "x 20".
                m_kListReward[i].SetResData(SYSInfoSystem.Instance().SetNewResData(kListData[i].eType, kListData[i].kParam[0], 0, 0));
                m_kListRewardCount[i].text = "x " + kListData[i].nCount;
                kParent.SetActive(true);
            }
            else
            {
                kParent.SetActive(false);
            }
        }

        m_kRewardGrid.repositionNow = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
