/*
 * Reward popup that lays out one pooled resource icon per reward in a grid. It can only be closed
 * once some server time has passed since it was last enabled. SetData resizes the icon pool to the
 * reward count, fills each icon and picks a grid layout. It then flags LateUpdate to reposition
 * the grid.
 */
using UnityEngine;
using System.Collections.Generic;
public class UIRewardBox : MonoBehaviour {

    public UIGrid m_kGrid;
    public GameObject m_kBtnClose;

    private bool bReposition = false;

    private List<UIResIcon> m_kListResIcon = new List<UIResIcon>();
    private List<ResData> m_kListResData = new List<ResData>();

    private const int Min_Exist_Time = 1;
    public ulong m_lOpenedTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();

    private void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick = OnClose;
    }
    private void OnEnable()
    {
        // Reset on every enable, so the close delay counts from each showing and not from
        // creation.
        m_lOpenedTime = Singleton<UT_TimeSystem>.Instance().GetServerTime();
    }

    void OnClose(GameObject kGo)
    {
        // With Min_Exist_Time at 1, a close click in the same server-time unit that the popup
        // opened in is ignored.
        if (Singleton<UT_TimeSystem>.Instance().GetServerTime() - m_lOpenedTime >= Min_Exist_Time)
        {
            gameObject.SetActive(false);
        }
    }
    void LateUpdate()
    {
        if (bReposition)
        {
            bReposition = false;
            m_kGrid.repositionNow = true;
        }
    }

    public void SetData(List<ResData> kList)
    {
        m_kListResData = kList;
        // Icons are reused. Missing ones are fetched from SYSInfoSystem and parented under the
        // grid at 0.7 scale, and surplus ones are destroyed from the end. After this step both
        // lists have the same length.
        if (m_kListResData.Count > m_kListResIcon.Count)
        {
            int nCount = m_kListResData.Count - m_kListResIcon.Count;
            for (int i = 0; i < nCount; ++i)
            {
                UIResIcon kResIcon = SYSInfoSystem.Instance().GetResIcon();
                kResIcon.transform.parent = m_kGrid.transform;
                kResIcon.transform.localScale = new Vector3(0.7f, 0.7f, 1f);
                kResIcon.transform.localPosition = new Vector3(0, 0, 0);
                m_kListResIcon.Add(kResIcon);
            }
        }
        else if (m_kListResData.Count < m_kListResIcon.Count)
        {
            int nCount = m_kListResData.Count;
            for (int i = m_kListResIcon.Count - 1; i >= nCount; --i)
            {
                GameObject.Destroy(m_kListResIcon[i].gameObject);
                m_kListResIcon.RemoveAt(i);
            }
        }

       

        for (int i = 0; i < m_kListResIcon.Count; ++i)
        {
            if (i < m_kListResData.Count)
            {
                m_kListResIcon[i].SetResData(m_kListResData[i]);
                m_kListResIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
            else
            {
                m_kListResIcon[i].gameObject.SetActive(false);
            }
        }

        //路牌图标位置
        if (m_kListResData.Count > m_kGrid.maxPerLine)
        {
            m_kGrid.arrangement = UIGrid.Arrangement.Horizontal;
            m_kGrid.transform.localPosition = new Vector3(-360, 38, -5);
        }
        else
        {
            m_kGrid.arrangement = UIGrid.Arrangement.CellSnap;
            m_kGrid.transform.localPosition = new Vector3(0, 0, -5);
        }

        // Repositioning waits until LateUpdate so that the grid sees this frame's new children and
        // layout.
        bReposition = true;
        gameObject.SetActive(true);
    }
}
