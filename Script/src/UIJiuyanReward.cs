/*
 * Shows a reward popup for one numbered entry. SetData stores the index and the reward list, then
 * sets the title, the tip text and the icon grid in that order. Icons are fetched from
 * SYSInfoSystem, kept in m_kListResIcon and reused on later SetData calls, with surplus icons
 * hidden. The close button destroys the whole popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIJiuyanReward : MonoBehaviour
{
    public UILabel m_kLabTitle;
    public UILabel m_kLabContent;
    public UIGrid m_kGrid;
    public GameObject m_kAnchor;
    public GameObject m_kItem;
    public UIDraggablePanel m_kDraggablePanel;
    public GameObject m_kBtnClose;

    private List<ResData> m_kListResData;
    private int m_nIndex;

    List<UIResIcon> m_kListResIcon = new List<UIResIcon>();

    public void SetData(int nIndex,List<ResData> listResData)
    {
        m_nIndex = nIndex;
        m_kListResData = listResData;

        InitLabTitle();
        InitLabContent();
        RefeshUI();
    }

    void InitLabTitle()
    {
        // The localisation key is built from the 1-based index: index 0 reads
        // "UI_Jiuyan_Reward_Title1".
        m_kLabTitle.text = ConstString.Lan("UI_Jiuyan_Reward_Title"+(m_nIndex+1));
    }

    void InitLabContent()
    {
        m_kLabContent.text = string.Format(ConstString.UI_Jiuyan_Reward_Tip, ConstString.Lan("UI_Jiuyan_Reward_Title" + (m_nIndex+1)));
    }

    void Start()
    {
        UIEventListener.Get(m_kBtnClose.gameObject).onClick = OnClose;
    }

    void Update()
    {
    }

    void RefeshUI()
    {
        // nCount is how many extra icons are needed. With 5 rewards and 3 existing icons, 2 are
        // created; when the list shrinks, nCount is zero or negative and none are created.
        int nCount = m_kListResData.Count - m_kListResIcon.Count;

        if(nCount>0)
        {
            for (int i = 0; i < nCount;++i )
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();

                kResIcon.transform.parent = m_kGrid.transform;
                kResIcon.transform.localScale = new Vector3(0.8f,0.8f,0.8f);
                kResIcon.transform.localPosition = Vector3.zero;

                // Links the icon to the draggable panel so dragging an icon scrolls the list.
                kResIcon.gameObject.AddComponent<UIDragPanelContents>().draggablePanel = m_kDraggablePanel;

                m_kListResIcon.Add(kResIcon);
            }
        }

        for (int i = 0; i < m_kListResIcon.Count; ++i )
        {
            // Icons past the end of the data list are deactivated rather than destroyed.
            if(i<m_kListResData.Count)
            {
                m_kListResIcon[i].SetResData(m_kListResData[i]);
                m_kListResIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
            {
                m_kListResIcon[i].gameObject.SetActive(false);
            }

        }
    }

    void OnClose(GameObject kGo)
    {
        // Destroys the popup object, and with it every icon parented under the grid.
        Destroy(this.gameObject);
    }
}
