/********************************************************************
	created:	2013/08/26
	
	purpose:	选择奖励界面
*********************************************************************/
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Lets the player pick one reward from a list and confirm it. SetData stores the rewards and a
/// callback, then builds one entry per reward by cloning the m_kItem template into the grid,
/// reusing earlier clones. SelectItem records the chosen index and redraws the highlight.
/// Confirming with a valid index opens a yes/no box, and only its yes path passes the index to the
/// callback and destroys this panel; the close button destroys it without calling back.
/// </summary>
public class UIChooseReward : MonoBehaviour
{
    public GameObject m_kBtnClose;        // 关闭
    public GameObject m_kBtnConfirm;      // 确定按钮
    public SpringPanel m_kSpring;         // 面板弹簧
    public UIChooseRewardItem m_kItem;
    public UIGrid m_kGrid;

    List<UIChooseRewardItem> m_kList = new List<UIChooseRewardItem>();
    List<ResData> m_kListRewardData = new List<ResData>();
    /// <summary>
    /// -1 means nothing is chosen, so confirming does nothing until SelectItem sets an index inside
    /// the list.
    /// </summary>
    int m_nIndex = -1;

    public delegate void OnConfirm(int nIndex);                             // 选择按钮声明  回调
    public event OnConfirm m_eventOnConfirm = null;

    void Start()
    {
        UIEventListener.Get(m_kBtnConfirm).onClick = OnClickConfirm;
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
    }

    public void SetData(List<ResData> list, OnConfirm fun)
    {
        m_kListRewardData = list;
        m_eventOnConfirm = fun;
        RefreshUI();
    }

    void RefreshUI()
    {
        // The pool only grows. Clones are added for the shortfall, so 5 rewards and 3 entries add
        // 2, and surplus entries are deactivated rather than destroyed.
        if (m_kListRewardData.Count > m_kList.Count)
        {
            int nDeta = m_kListRewardData.Count - m_kList.Count;
            // The template itself is hidden so it never shows as an entry.
            m_kItem.gameObject.SetActive(false);
            for (int i = 0; i < nDeta; ++i)
            {
                GameObject go = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
                UIChooseRewardItem item = go.GetComponent<UIChooseRewardItem>();
                m_kList.Add(item);
            }
        }

        for (int i = 0; i < m_kList.Count; ++i)
        {
            if (i < m_kListRewardData.Count)
            {
                m_kList[i].SetData(m_kListRewardData[i], i);
                m_kList[i].SetSelected(i == m_nIndex);
            }
            else
            {
                m_kList[i].gameObject.SetActive(false);
            }
        }
        m_kGrid.repositionNow = true;
    }

    #region 按钮回调
    void OnClickConfirm(GameObject go)
    {
        if (m_nIndex < 0 || m_nIndex >= m_kListRewardData.Count)
        {
            return;
        }

        GameObject obj = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Activity_Text02);
        obj.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(OnConfim);
        obj.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(OnCloseAskUI);
    }

    private void OnConfim()
    {
        // Passes the stored index to the callback, then destroys this panel.
        m_eventOnConfirm(m_nIndex);
        GameObject.Destroy(gameObject);
    }

    private void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    public void SelectItem(int nIndex)
    {
        m_nIndex = nIndex;
        RefreshUI();
    }

    void OnClose(GameObject kGo)
    {
        GameObject.Destroy(gameObject);
    }
    #endregion
}
