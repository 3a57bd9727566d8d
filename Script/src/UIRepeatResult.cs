/*
 * Holds repeated-battle results and shows them in a draggable list that scrolls itself. SetData
 * numbers each entry from 1, passes the list to the drag panel and starts ShowResult, which
 * schedules PlayAniation calls. Each call moves the spring target one step further, using a
 * counter that ShowResult resets to 0.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RepeatResultResource
{
    public int m_nResourceType;
    public int m_nResourceSubType1;
    public int m_nResourceSubType2;
    public int m_nResourceSubType3;
    public int m_nResourceNum;
}

public class RepeatResultData
{
    public int m_nIndex;
    public List<RepeatResultResource> m_kListResource = new List<RepeatResultResource>();
    public List<Card> m_kListCard = new List<Card>();
    public List<MagicWeapon> m_kListWeapon = new List<MagicWeapon>();
}

public class UIRepeatResult : MonoBehaviour {

    private List<RepeatResultData> m_kData = new List<RepeatResultData>();
    public UIRepeatResultInfo m_kRepeatInfoItem;
    public GameObject m_kBtnClose;
    private SpringPanel m_kSpring;

    // Use this for initialization
	void Start () {
        UIEventListener.Get(m_kBtnClose).onClick += this.OnClose;
	}

    public UT_UIDragPanel m_kUIDragPanel;
	
    public void SetData(List<RepeatResultData> data)
    {
        this.gameObject.SetActive(true);
        m_kData = data;
        m_kRepeatInfoItem.gameObject.SetActive(false);
        List<object> showList = new List<object>();
        int index = 0;
        foreach (var item in m_kData)
        {
            // Numbers are written into the caller's own entries, so the rows read 1, 2, 3 in list
            // order.
            item.m_nIndex = index + 1;
            showList.Add(item);
            ++index;
        }
        m_kUIDragPanel.SetData(showList, false);
        m_kUIDragPanel.SetSpring();
        ShowResult();
    }

    int m_nIndex;
    private void ShowResult()
    {
        m_nIndex = 0;
        // Fewer than two entries scroll once at once; exactly two schedule nothing; n entries
        // schedule n-2 calls.
        if (m_kData.Count - 2 < 0)
        {
            PlayAniation();
        }
        for (int i = 0; i < m_kData.Count - 2; ++i)
        {
            float fValue = 1.0f;
            if (i == 0)
            {
                fValue = 0.0f;
            }
            else if (i < 3)
            {
                fValue = 0.3f;
            }
            else if (i < 11)
            {
                fValue = 0.2f;
            }
            else
            {
                fValue = 0.1f;
            }
            // The delay is (i+1) times the step: i=0 fires at 0, i=2 at 0.9 s, i=3 at 0.8 s and
            // i=11 at 1.2 s. Because PlayAniation counts its own calls, firing order sets the
            // positions, not i.
            this.Invoke("PlayAniation", (i + 1) * fValue);
        }
    }

    private void PlayAniation()
    {
        float fValue = 0f;
        if (m_nIndex == 0)
        {
            fValue = 0;
        }
        else
        {
            // Each step is 176 units: call 0 targets -22, call 1 targets 176+176-22 = 330, call 2
            // targets 506.
            fValue = 44 * 4 + m_nIndex * 44 * 4;
        }

        if(m_kSpring == null)
        {
           m_kSpring = m_kUIDragPanel.GetComponent<SpringPanel>();
        }
        if(m_kSpring == null)
        {
            // Without a spring the counter does not advance, so the next call retries the same
            // step.
            return;
        }
        m_kSpring.target.y = fValue - 22;
        m_kSpring.enabled = true;
        ++m_nIndex;
    }

    private void OnClose(GameObject kGo)
    {
        // The manager is told before this object is destroyed.
        Singleton<UIManager>.Instance().CloseRepeatResult();
        UnityEngine.Object.Destroy(this.gameObject);
    }
}
