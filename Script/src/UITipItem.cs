/*
 * Shows a tip for one resource, identified by its reward class and id, with an icon, name, consume
 * description, held count and a list of sources. SetItem fills the header through SYSInfoSystem.
 * RefreshUI then builds one UITipItemChild per source by cloning the hidden m_kItem template into
 * the grid, and reuses those clones on later calls. The close button, hooked up in Start, closes
 * through m_kTip.
 */
using UnityEngine;
using ProtoBuf;
using System.Collections.Generic;

/// <summary>
/// 点击道具 Tip 提示框
/// </summary>
public class UITipItem : MonoBehaviour
{
    public GameObject m_kBtnClose;      ///关闭按钮
    public UIGrid m_kGrid;              ///道具 Grid
    public UITip m_kTip;
    private UIResIcon resIcon;          ///道具图标
    public UILabel m_kLabName;          ///道具名字
    public UILabel m_kLabDetail;        ///道具描述
    public UILabel m_kLabCount;         ///道具数量
    public UITipItemChild m_kItem;      ///道具运营活动道具的item
    private ERewardType m_eType;
    private int m_nItemCsvID;

    /// <summary>
    /// 挂资源Icon的位置
    /// </summary>
    public GameObject m_kIconPos;       
 

    private List<UITipItemChild> m_kListItem = new List<UITipItemChild>();

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
    }

    /// <summary>
    /// 设置道具资源Id
    /// </summary>
    public void SetItem(int iResClass, int iResType)
    {
        m_eType = (ERewardType)iResClass;
        m_nItemCsvID = iResType;

        gameObject.SetActive(true);
        if (null == resIcon)
        {
            resIcon = SYSInfoSystem.Instance().GetResIcon();
        }
        // The icon is reparented under m_kIconPos on every call, not only when it is first
        // created.
        UIManager.AddChild(m_kIconPos, resIcon.gameObject);
        resIcon.gameObject.SetActive(true);
        resIcon.SetResData(SYSInfoSystem.Instance().SetNewResData((ERewardType)iResClass, iResType, 0, 0));

        m_kLabName.text = SYSInfoSystem.Instance().GetResourceName((ERewardType)iResClass, iResType, 0, 0);
        m_kLabDetail.text = SYSInfoSystem.Instance().GetCommonResConsumeDesc(iResClass, iResType);
        // A description measuring more than one relative line switches the pivot to Left; shorter
        // text keeps the pivot it already has.
        if (m_kLabDetail.relativeSize.y > 1f)
        {
            m_kLabDetail.pivot = UIWidget.Pivot.Left;
        }
        m_kLabCount.text = "x" + StringHelper.NumberSpilt(SYSInfoSystem.Instance().GetResourceNum((ERewardType)iResClass, iResType));
       
        RefreshUI();
    }

    private void RefreshUI()
    {
        List<TipData> kListTipData = SYSInfoSystem.Instance().GetResSourceList(m_eType, m_nItemCsvID);

        // The template stays hidden and only clones are shown. With 2 clones and 5 sources, 3 new
        // clones are added; when there are more clones than sources, none are created.
        if (m_kListItem.Count <= kListTipData.Count)
        {
            m_kItem.gameObject.SetActive(false);

            int nCount = kListTipData.Count - m_kListItem.Count;
            for (int i = 0; i < nCount; ++i)
	        {
                GameObject kObj = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UITipItemChild item = kObj.GetComponent<UITipItemChild>();

                // A clone without UITipItemChild ends RefreshUI here, so existing entries are not
                // refreshed and the grid is not repositioned.
                if (null == item)
                    return;

                m_kListItem.Add(item);
	        }
        }

        // Clones past the source count are hidden so they can be reused by a later, longer list.
        for (int i = 0; i < m_kListItem.Count; ++i)
        {
            if (i < kListTipData.Count)
                m_kListItem[i].SetData(kListTipData[i]);
            else
                m_kListItem[i].gameObject.SetActive(false); 
        }

        m_kGrid.repositionNow = true;
    }

    private void OnClose(GameObject kGo)
    {      
        m_kTip.CloseTip();
    }
}
