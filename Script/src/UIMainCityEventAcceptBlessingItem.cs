/*
 * Shows one received blessing as a row with the sender's name, the message text and reward icons.
 * The rewards come from the celebration table row for the blessing's sub-event type. A pool of
 * icons under the grid is reused across SetData calls. The accept button forwards the row's id and
 * the sender's details to the owning UIMainCityEvent. The button is then disabled when an
 * MN_MainCityEventData message carries the same id, or at once if the data is already flagged.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIMainCityEventAcceptBlessingItem : MonoBehaviour
{
    public UILabel m_kLabContent;
    public UILabel m_kLabPlayerName;
    public UIGrid m_kGrid;
    public GameObject m_kBtnAcceptBlessing;
    public UIMainCityEvent m_kMainCityEvent;
    public UITexture m_kTexBtn;

    /// <summary>
    /// Pool of reward icons parented to the grid; entries are reused and never removed.
    /// </summary>
    List<UIResIcon> m_kListUIResIcons = new List<UIResIcon>();
    /// <summary>
    /// Number of icons created so far; it only grows, so it may exceed the current reward count.
    /// </summary>
    private int m_nItemMaxCount = 0;

    MainEventBlessingData m_kMainEventBlessingData = new MainEventBlessingData();
    int m_nItemId;
    bool m_bHaveBeenAccepted;

    public void SetData(int itemId, MainEventBlessingData mainEventBlessingData)
    {
        m_nItemId = itemId;
        m_kMainEventBlessingData = mainEventBlessingData;
        m_kLabPlayerName.text = string.Format(ConstString.UI_Main_City_Event_Player_Name_From, m_kMainEventBlessingData.m_strName);
        m_kLabContent.text = m_kMainEventBlessingData.m_strContent;

        // Up to four reward columns are read in order; null or empty ones are skipped, so the list
        // holds 0 to 4 entries.
        CSVCelebratList.Item celebratItem = CSVCelebratList.Instance().GetItem(m_kMainEventBlessingData.m_nSubEventType);
        List<ResData> listResData = new List<ResData>();

        if(celebratItem.strGetReward1 != null && celebratItem.strGetReward1 != string.Empty)
        {
            listResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strGetReward1));
        }
        if (celebratItem.strGetReward2 != null && celebratItem.strGetReward2 != string.Empty)
        {
            listResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strGetReward2));
        }
        if (celebratItem.strGetReward3 != null && celebratItem.strGetReward3 != string.Empty)
        {
            listResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strGetReward3));
        }
        if (celebratItem.strGetReward4 != null && celebratItem.strGetReward4 != string.Empty)
        {
            listResData.Add(SYSInfoSystem.Instance().FillResData(celebratItem.strGetReward4));
        }

        for (int k = 0; k < listResData.Count; k++)
        {
            // A new icon is created only when the index is past the pool size; otherwise an
            // existing icon is reused and reactivated.
            if (m_nItemMaxCount <= k)
            {
                m_nItemMaxCount++;
                UIResIcon uiResIcon = SYSInfoSystem.Instance().GetResIcon();
                uiResIcon.transform.parent = m_kGrid.transform;
                uiResIcon.transform.localScale = new Vector3(0.56f, 0.56f, 0.56f);
                uiResIcon.transform.localPosition = Vector3.zero;
                m_kListUIResIcons.Add(uiResIcon);
            }

            m_kListUIResIcons[k].SetResData(listResData[k]);
            m_kListUIResIcons[k].gameObject.SetActive(true);
        }

        // Hides surplus pooled icons from the end. For example, with 3 icons pooled and 1 reward,
        // k runs 3 then 2, hiding indices 2 and 1.
        for (int k = m_nItemMaxCount; k > listResData.Count; k--)
        {
            m_kListUIResIcons[k-1].gameObject.SetActive(false);
        }

        // The button is enabled only while the data's dirty flag is false.
        SetBtnState(!m_kMainEventBlessingData.m_bDirtyFlag);

        // Runs after icons are shown or hidden so the grid lays out the current set.
        m_kGrid.Reposition();
    }

    void Start ()
    {
        UIEventListener.Get(m_kBtnAcceptBlessing).onClick = OnAcceptBlessing;
        // Registered here and removed in OnDestroy; the two must stay paired so a destroyed row is
        // not called back.
        MessageHelper.AddListener<int>(MessageName.MN_MainCityEventData, OnUpdateBtn);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<int>(MessageName.MN_MainCityEventData, OnUpdateBtn);
    }
	
	void Update ()
    {
	
	}

    void OnAcceptBlessing(GameObject kGo)
    {
        if (m_kMainCityEvent != null)
        {
            // Sends nothing when no owner is assigned; the button itself is only disabled later,
            // by the broadcast handled in OnUpdateBtn.
            m_kMainCityEvent.OnAcceptBlessing(m_nItemId, m_kMainEventBlessingData.m_nPid, m_kMainEventBlessingData.m_strName, m_kMainEventBlessingData.m_nSubEventType);
        }
    }

    void OnUpdateBtn(int nItemId)
    {
        // The message is broadcast to every row, so only the row whose id matches disables its
        // button.
        if (m_nItemId == nItemId)
        {
            SetBtnState(false);
        }
    }

    /// <summary>
    /// True enables the collider and loads the active texture; false disables clicks and loads the
    /// other texture.
    /// </summary>
    void SetBtnState(bool state)
    {
        if (state)
        {
            m_kBtnAcceptBlessing.GetComponent<BoxCollider>().enabled = true;
            RenderUtility.LoadUITexture(m_kTexBtn, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kBtnAcceptBlessing.GetComponent<BoxCollider>().enabled = false;
            RenderUtility.LoadUITexture(m_kTexBtn, "Common/Button/Button04_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }
}
