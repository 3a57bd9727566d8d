/*
 * Builds a vertical tab list from int-keyed TabData. Items are reusable clones under a grid. One
 * item is selected by key as the default, and clicks are reported through an int callback.
 * SetLeftTabData stores the data and callback, then rebuilds. The Lua variant first builds that
 * dictionary from tab names, with keys 0..n-1, using UIManager.GetTabData. SetChoiceType refuses
 * closed tabs with a notice; otherwise it highlights the clicked item, reports its key and plays a
 * sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class UIAnchorLeft : MonoBehaviour 
{
    private List<UIAnchorLeftItem> m_kListItems = new List<UIAnchorLeftItem>();
    public delegate void OnClickItem(int nIndex);
    public event OnClickItem m_eventOnConfirm;
    public GameObject m_kPanelMain;
    public GameObject m_kTabItem;
    public UIGrid m_kGrid;
    public UITexture m_kTexTitleName;
    public GameObject m_kObjNpc;
    public GameObject m_kAniObj;
    private int m_nDefaultIndex;
    private bool m_bShowWordOnly;
    private int m_iType;

	private Dictionary<int, TabData > m_kData = null;

    public void SetLeftTabData(Dictionary<int, TabData> data, OnClickItem kFunClick, int nDefaultIndex=0)
    {
        m_kData = data;
		// Assigning the event replaces any earlier subscriber instead of adding to it.
		m_eventOnConfirm = kFunClick;
        m_nDefaultIndex = nDefaultIndex;
        InitBtnTypeItems();
    }

    public void SetLeftTabDataForLua(List<string> kTabName, OnClickItem kFunClick, int nDefaultIndex = 0, string strTitleTex="")
    {
        Dictionary<int, TabData> kData = new Dictionary<int, TabData>();
        for (int i = 0; i < kTabName.Count; i++)
        {
            kData.Add(i, UIManager.Instance().GetTabData(kTabName[i]));
        }
        SetLeftTabData(kData, kFunClick, nDefaultIndex);
        // An empty title name keeps the current title texture.
        if (strTitleTex != string.Empty)
        {
            SetTitleName(strTitleTex);
        }
    }

    IEnumerator ShowNpc()
    {
        yield return new WaitForSeconds(1.0f);
        m_kObjNpc.SetActive(true);
        yield return new WaitForSeconds(4.0f);
        m_kObjNpc.SetActive(false);
    }

    public void SetTitleName(string strName, bool bShowWordOnly=false)
    {
        m_bShowWordOnly = bShowWordOnly;
        // The animated object is shown only when the title is not words-only.
        m_kAniObj.SetActive(!m_bShowWordOnly);
        RenderUtility.LoadUITexture(m_kTexTitleName, strName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
        m_kTexTitleName.MakePixelPerfect();
    }

    private void InitBtnTypeItems()
    {
        m_kTabItem.SetActive(false);
        // The pool only grows: with 3 existing items and 5 tabs, 2 clones are added, and none are
        // ever removed.
        if (m_kData.Count > m_kListItems.Count)
        {
            int nCount = m_kData.Count - m_kListItems.Count;
            for (int i = 0; i < nCount; i++)
            {
                GameObject kLeftItem = NGUITools.AddChild(m_kGrid.gameObject, m_kTabItem);
                UIAnchorLeftItem item = kLeftItem.GetComponent<UIAnchorLeftItem>();
                m_kListItems.Add(item);
            }
        }

        // Every item is hidden first; SetItemData reactivates those that receive data, so extra
        // items from a larger earlier set stay hidden.
        for (int i = 0; i < m_kListItems.Count; i++)
        {
            m_kListItems[i].gameObject.SetActive(false);
        }

        int j = 0;
        // Items are filled in dictionary enumeration order; the key, not the position, identifies
        // the tab in callbacks.
        foreach (KeyValuePair<int,TabData> data in m_kData)
        {
            if (j >= m_kListItems.Count )
                break;
            m_kListItems[j].SetItemData(data.Key, data.Value);
            UIEventListener.Get(m_kListItems[j].gameObject).onClick = SetChoiceType;
            // The default is matched by key and selected during the build, so the callback can
            // fire from inside SetLeftTabData.
            if (data.Key == m_nDefaultIndex)
            {
                SetChoiceType(m_kListItems[j].gameObject);
            }
            j++;
        }
        m_kGrid.cellHeight = 54.7f;
        // Cell height depends only on the entry with key 0: icon tabs use 110, text tabs 54.7.
        if (m_kData != null && !string.IsNullOrEmpty(m_kData[0].strBaseIcon))
        {
            m_kGrid.cellHeight = 110.0f;
        }
        m_kGrid.repositionNow = true;
    }

    public void SetChoiceType(GameObject kGo)
    {
        int nResult = -1;
        TabData data = kGo.GetComponent<UIAnchorLeftItem>().GetTabData();
        // A closed tab shows a notice and returns, so neither the highlight nor the callback
        // changes; null data falls through as open.
        if (data != null && !data.m_bOpen)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UT_ResProduce6);
            return;
        }

        for (int i=0; i<m_kListItems.Count; i++)
        {
            // nResult takes the key of the first matching item; every item's highlight is set by
            // whether it is the clicked object.
            if (kGo == m_kListItems[i].gameObject && nResult < 0)
            {
                nResult = m_kListItems[i].GetKey();
            }
            m_kListItems[i].SelectBtn(kGo == m_kListItems[i].gameObject);
        }

        // No callback when the clicked object is not in the list or no callback is set.
        if (m_eventOnConfirm != null && nResult >= 0)
        {
            m_eventOnConfirm(nResult);
        }

        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_OPEN_UI, "charCreateScene/cardFlyIn");
    }

    public void ShowBtnTypeFormIndex(int index)
    {
        // Here index is a list position, not a tab key.
        GameObject kObj = m_kListItems[index].gameObject;
        SetChoiceType(kObj);
    }

    public void SetExtraTipActive(int index, bool show)
    {
        // Matches by key, so every item carrying that key is updated.
        for(int i =0;i<m_kListItems.Count;i++)
        {
            if (index == m_kListItems[i].GetKey())
                m_kListItems[i].ShowExtra(show);
        }
        
    }

	void Start()
	{
        // Horizontal position is the common offset plus 465; y and z are kept.
        float x = SYSInfoSystem.Instance().GetCommOffset(true) + 465;
        m_kPanelMain.transform.localPosition = new Vector3(x, m_kPanelMain.transform.localPosition.y, m_kPanelMain.transform.localPosition.z);
	}
}
