/*
 * Runs the training book bag window. InitUI creates one list item per CSVTrainingBookInfo row from
 * the hidden template, then applies the first filter and the upgrade mode. RefreshUI fills items
 * with the rows whose level is in the current filter, hides the rest, and reselects the remembered
 * book or the first item, passing it with the operation type to m_kPanelOpeartion. Filter and mode
 * buttons rerun RefreshUI, and Update reruns it whenever the training book dirty flag changes.
 * Items report clicks back through SelectBook.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBookBagList : MonoBehaviour
{
    public UIBookBagListItem m_kItem;
    public GameObject m_kBtnUpgrade;
    public UITexture m_kTexUpgrade;
    public GameObject m_kBtnDecompose;
    public UITexture m_kTexDecompose;
    public UIGrid m_kGrid;
    public UIBookBagOperation m_kPanelOpeartion;
    public GameObject m_kBtnClose;

    public SpringPanel m_kSpring;
    public List<GameObject> m_kBtnFilterList = new List<GameObject>();
    public List<UITexture> m_kBtnBgTexList = new List<UITexture>();
    CSVTrainingBookInfo.Item m_kBookInfoItem = null;
    #region Private
    List<UIBookBagListItem> m_kBookItemlist = new List<UIBookBagListItem>();
    List<int> m_kLevelFilterList = new List<int>();
    EOperationType eType = EOperationType.EOT_Upgrade;
    /// <summary>
    /// Captured when the component is created, so Update refreshes only on later flag changes.
    /// </summary>
    int m_nUpdateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingBookUpdate);
    #endregion
    #region
    void Start()
    {
        for (int i = 0; i < m_kBtnFilterList.Count;++i)
        {
            UIEventListener.Get(m_kBtnFilterList[i]).onClick += OnFilter;
        }
        UIEventListener.Get(m_kBtnUpgrade).onClick += OnUpgrade;
        UIEventListener.Get(m_kBtnDecompose).onClick += OnDescompose;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
        InitUI();
        RefreshUI();
    }
    /// <summary>
    /// If the remembered book sits on a hidden item, the operation panel is cleared, and if no item
    /// holds it, nothing changes. Without a remembered book, the first item is used, so at least
    /// one item must exist.
    /// </summary>
    void SelectDefault()
    {
        if(m_kBookInfoItem != null)
        {
            for(int i = 0; i < m_kBookItemlist.Count;++i)
            {
                if(m_kBookItemlist[i].GetBookItem() == m_kBookInfoItem)
                {
                    if (m_kBookItemlist[i].gameObject.activeSelf)
                    {
                        m_kBookItemlist[i].OnClick();
                        break;
                    }
                    else
                    {
                        m_kPanelOpeartion.SetData(null,eType);
                    }
                }
            }
        }
        else
        {
            if (m_kBookItemlist[0].gameObject.activeSelf)
            {
                m_kBookItemlist[0].OnClick();
            }
            else
            {
                m_kPanelOpeartion.SetData(null,eType);
            }
        }
    }
    void RefreshUI()
    {
        RefreshBook();
        SelectDefault();
    }
    void Update()
    {
        // Any change of the dirty flag, in either direction, triggers a full refresh.
        int nUpdateFlag = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_TrainingBookUpdate);
        if (nUpdateFlag != m_nUpdateFlag)
        {
            RefreshUI();
            m_nUpdateFlag = nUpdateFlag;
        }
    }
    void InitUI()
    {
        m_kItem.gameObject.SetActive(false);
        // The pool holds one item per CSV row regardless of filter, so every filtered subset fits.
        // A failed instantiation returns early and leaves later rows without items.
        foreach (var item in CSVTrainingBookInfo.Instance().m_kItems)
        {
            CSVTrainingBookInfo.Item kItem = item.Value;
            GameObject kItemObj = NGUITools.AddChild(m_kGrid.gameObject, m_kItem.gameObject);
            if (kItemObj == null)
            {
                return;
            }
            UIBookBagListItem kItemBtn = kItemObj.GetComponent<UIBookBagListItem>();
            if (kItemBtn == null)
            {
                return;
            }
            m_kBookItemlist.Add(kItemBtn);
        }

        if (m_kBtnFilterList.Count > 0 && m_kBtnFilterList[0] != null)
        {
            OnFilter(m_kBtnFilterList[0]);
        }

        OnUpgrade(null);
    }

    /// <summary>
    /// The clicked button's index is turned into levels. A button not in the list leaves the filter
    /// unchanged, but the selection is still reset below.
    /// </summary>
    void OnFilter(GameObject kGo)
    {
        for(int i = 0; i < m_kBtnFilterList.Count;++i)
        {
            if(kGo == m_kBtnFilterList[i])
            {
                GetBtnFilterValue(m_kLevelFilterList,i);
            }
        }
        // More than one level only comes from button 0 (all levels), so button 0 gets the
        // icon_button02 texture and the rest icon_button01. Otherwise the background whose index
        // equals the single level is highlighted, e.g. button 3 gives levels {3}, and background 3
        // gets icon_button02.
        if (m_kLevelFilterList.Count > 1)
        {
            for (int i = 0; i < m_kBtnBgTexList.Count; ++i)
            {
                if (i == 0)
                {
                    RenderUtility.LoadUITexture(m_kBtnBgTexList[i], "Common/Button/icon_button02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
                else
                {
                    RenderUtility.LoadUITexture(m_kBtnBgTexList[i], "Common/Button/icon_button01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
            }
        } else
        {
            for (int i = 0; i < m_kBtnBgTexList.Count; ++i)
            {
                if (m_kLevelFilterList.Contains(i))
                {
                    RenderUtility.LoadUITexture(m_kBtnBgTexList[i], "Common/Button/icon_button02_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
                else
                {
                    RenderUtility.LoadUITexture(m_kBtnBgTexList[i], "Common/Button/icon_button01_tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
                }
            }
        }
        // Forgetting the book makes SelectDefault fall back to the first item under the new
        // filter.
        m_kBookInfoItem = null;
        RefreshUI();
    }

    void GetBtnFilterValue(List<int> list,int nIndex)
    {
        list.Clear();
        switch(nIndex)
        {
            case 0:
                // Index 0 means levels 1 through 5; any other index means just that level.
                for(int i = 1 ; i < 6 ; ++i)
                {
                    list.Add(i);
                }
                break;
            default:
                list.Add(nIndex);
                break;
        }
    }
    void RefreshBook()
    {
        List<CSVTrainingBookInfo.Item> kShowItem = new List<CSVTrainingBookInfo.Item>();
        // Rows are taken in the dictionary's enumeration order, and that order decides their grid
        // slots.
        foreach (var item in CSVTrainingBookInfo.Instance().m_kItems)
        {
            CSVTrainingBookInfo.Item kInfoItem = item.Value;
            if (m_kLevelFilterList.Contains(kInfoItem.nLevel))
            {
                kShowItem.Add(kInfoItem);
            }
        }
        bool blFlag = false;
        for (int i = 0; i < m_kBookItemlist.Count; ++i)
        {
            // Shown items are always a prefix of the pool; SelectBook depends on this when it
            // stops at the first hidden item.
            if (i < kShowItem.Count)
            {
                m_kBookItemlist[i].SetData(kShowItem[i]);
                blFlag = true;
            }
            else
            {
                m_kBookItemlist[i].gameObject.SetActive(false);
            }
            
        }
        // Each level button i shows a prompt when books of level i can be obtained. Button 0 has
        // no prompt.
        for (int i = 0; i < m_kBtnFilterList.Count;++i )
        {
            switch (i)
            {
                case 0:
                    continue;
                default:
                    int nValue = Singleton<SysTrainingWarrior>.Instance().GetCanGetBookCountByLevel(i);
                    UIPromptManager.BindPromptForButton(m_kBtnFilterList[i], nValue > 0, true);
                    break;
            }
        }

        // An empty filter result drops the remembered book.
        if(blFlag == false)
        {
            m_kBookInfoItem = null;
        }

        // Springs the scroll panel back to y 0 after each refresh.
        m_kSpring.target.y = 0;
        m_kSpring.enabled = true;
    }

    void OnUpgrade(GameObject kGo)
    {
        // The active mode's button gets Button02_Tex and the other gets Button03_Tex, then the
        // list and the operation panel refresh with the new type.
        eType = EOperationType.EOT_Upgrade;
        RenderUtility.LoadUITexture(m_kTexUpgrade, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RenderUtility.LoadUITexture(m_kTexDecompose, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RefreshUI();
    }

    void OnDescompose(GameObject kGo)
    {
        eType = EOperationType.EOT_Descompose;
        RenderUtility.LoadUITexture(m_kTexUpgrade, "Common/Button/Button03_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RenderUtility.LoadUITexture(m_kTexDecompose, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        RefreshUI();
    }

    /// <summary>
    /// Only the leading active items are visited, and exactly those whose row matches are marked
    /// selected. The operation panel gets the row even if no shown item matched it.
    /// </summary>
    public void SelectBook(CSVTrainingBookInfo.Item kItem)
    {
        m_kBookInfoItem = kItem;
        for (int i = 0; i < m_kBookItemlist.Count;++i )
        {
            if(!m_kBookItemlist[i].gameObject.activeSelf)
            {
                break;
            }
            if (m_kBookItemlist[i].GetBookItem() == m_kBookInfoItem)
            {
                m_kBookItemlist[i].SetSelect(true);
            } 
            else
            {
                m_kBookItemlist[i].SetSelect(false);
            }
        }
        m_kPanelOpeartion.SetData(m_kBookInfoItem,eType);
    }
    public void OnClose(GameObject kGo)
    {
        // Destroys the whole window object, not just this component.
        UnityEngine.Object.Destroy(this.gameObject);
    }
    #endregion
}
