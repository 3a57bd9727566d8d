/*
 * Shows a reward list tip with a title, content text and a draggable grid of resource icons.
 * SetData stores the data, and IntiUI reuses pooled icons, creating only the missing ones. Each
 * created icon gets a UIDragPanelContents linked to m_kDraggablePanel, so dragging an icon scrolls
 * the panel. Shown icons receive the new data and an empty click handler, spare icons are hidden,
 * and the grid is told to reposition.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

public class TipRewardsData
{
    //标题
    public string strTitle;
    //描述
    public string strContent;
    // 匹配宿主和数量
    public List<ResData> kListData;
}

/// <summary>
/// Tip 框显示奖励
/// </summary>
public class UITipRewards : MonoBehaviour
{
    public UILabel m_kTitle;
    public UILabel m_kContent; 

    public UIGrid m_kGrid;              ///道具 Grid
    public UIDraggablePanel m_kDraggablePanel;

    private TipRewardsData m_kData;

    private static UIResIcon.OnConfirm m_eventOnConfirm;
    
    private List<UIResIcon> m_kListReward = new List<UIResIcon>();
    private List<UIRuneIcon> m_kListRune = new List<UIRuneIcon>();
    void Start()
    {
    }
   
    public void SetData(TipRewardsData data)
    {
        m_kData = data;
  
        if (null == m_kData)
            return;

        IntiUI();
        gameObject.SetActive(true);


    }

    private void IntiUI()
    {
        // Icons built by earlier data are reused; only missing ones are added.
        m_kTitle.text = m_kData.strTitle;
        m_kContent.text = m_kData.strContent;

        List<ResData> kListData = m_kData.kListData;

        // With 2 pooled icons and 4 rewards, indices 2 and 3 are created; a shorter list creates
        // nothing.
        for (int i = m_kListReward.Count; i < kListData.Count; ++i)
        {
            UIResIcon resIcon = SYSInfoSystem.Instance().GetResIcon();
            resIcon.transform.parent = m_kGrid.gameObject.transform;
            resIcon.transform.localPosition = new Vector3(0f, 0f, -5f);
            resIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
            // The drag component is added only when an icon is created, so each pooled icon
            // carries exactly one.
            resIcon.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = m_kDraggablePanel;

            m_kListReward.Add(resIcon);
        }

        //刷新道具
        for (int i = 0; i < m_kListReward.Count; ++i)
        {
            GameObject goParent = m_kListReward[i].transform.parent.gameObject;
            if (i < kListData.Count)
            {
                m_kListReward[i].SetResData(kListData[i]);
                // The empty lambda replaces any click handler a pooled icon had, so clicking a
                // reward here does nothing.
                m_kListReward[i].SetClickFunc((int nParam) => { }, 0);
                goParent.SetActive(true);
            }
            else
            {
                // Icons past the list are hidden rather than destroyed, and remain in the pool for
                // later data.
                m_kListReward[i].gameObject.SetActive(false);
            }
        }

        m_kGrid.repositionNow = true;

    }
}
