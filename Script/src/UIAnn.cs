/*
 * Runs the announcement window. It requests announcements on open, and again every 5 seconds while
 * none have arrived. On the MN_GetAnn message it parses the two announcement strings from Game
 * into AnnData entries, sorted by descending sort value. Titles go into a pooled left-hand list;
 * the selected entry's content goes into a scrolling label. Separately, a row of banner textures
 * slides one width every 5 seconds. Up and down arrows appear when the content exceeds the visible
 * line count. Closing broadcasts MN_ReadAnn.
 */
using System.Collections.Generic;
using UnityEngine;

public class AnnData
{
    /// <summary>
    /// Index in parse order, restarted at 0 on each refresh, used to match list items to
    /// selections.
    /// </summary>
    public int nKey;
    public int nType;
    public int nSort;
    public string strTitle;
    public string strContent;
}

public class UIAnn : MonoBehaviour
{

    public GameObject m_kBtnClose;
    public UILabel m_kLabel;
	public GameObject m_kPictureUp;
	public GameObject m_kPictureDown;
	public UIPanel m_kPanelDrag;
	public UIGrid m_kGridLeft;
	public UIAnnItem m_kItem;
	public SpringPanel m_kSpring;
    private SpringPanel m_kSpringContent;
	public List<UITexture> m_kListTexTitle = new List<UITexture>();

	/// <summary>
	/// Visible line count; wordSize is the height per line used to compute the scroll limit.
	/// </summary>
	private int m_iMaxLineNum = 14;
	private float wordSize = 20f;
	private float m_fTopY = -47f;
	private List<UIAnnItem> m_kListItem = new List<UIAnnItem>();
	private float fTexWidth = 740.0f;
	private float m_fBottomY;
	private bool m_bMoveAble;

    private List<AnnData> m_kListContent = new List<AnnData>();

    /// <summary>
    /// Time of the last repeat request; it starts at 0, so the first retry check measures from
    /// startup.
    /// </summary>
    private float m_fOpened = 0.0f;

    private float fRecordTime = 0.0f;

    enum EContentParam
    {
        ECP_TypeAndSort = 0,
        ECP_Title = 1,
        ECP_Content = 2,
    }

    private int m_nCount = 0;

    void Awake()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnConfirm;
        // Runs before any content arrives, so it measures the label's initial text.
        LineNumCount();

        m_kSpringContent = m_kPanelDrag.GetComponent<SpringPanel>();
        RefreshTex();

        MessageHelper.AddListener(MessageName.MN_GetAnn, RefreshUI);
        // The listener is registered before the request is sent.
        Game.Instance().OnReqAnn();
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_GetAnn, RefreshUI);
    }

	private void RefreshTex()
	{
		for(int i=0; i<m_kListTexTitle.Count; ++i)
		{
			// Texture names come from the index: index 0 gives "UI/Ann/bg_Ann00_Tex"; index 10
			// would give "bg_Ann010".
			RenderUtility.LoadUITexture (m_kListTexTitle[i], "UI/Ann/bg_Ann0" + i + "_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED);
		}
	}

    void OnConfirm(GameObject kGo)
    {
        UIManager.Instance().CloseUI(FULLSCREENUI.UI_Ann);
        MessageHelper.Broadcast(MessageName.MN_ReadAnn);
    }

	void Update()
    {
		DisplayMoveable ();
		UpdateTex();

        // Re-requests every 5 seconds only while no entry has been parsed.
        if (m_kListContent.Count == 0 && Time.time - m_fOpened > 5.0f)
        {
            m_fOpened = Time.time;
            Game.Instance().OnReqAnn();
        }

        
    }

	void UpdateTex()
	{
		if(Time.time - fRecordTime >= 5.0f)
		{
			// Steps the banner row one width left. With 3 banners of 740, targets go -740, -1480,
			// then -2220 ≤ -2220 resets to 0.
			float fTargetX = m_kSpring.target.x - fTexWidth;
			if(fTargetX <= -m_kListTexTitle.Count * fTexWidth)
			{
				fTargetX = 0.0f;
			}
			m_kSpring.target.x = fTargetX;
			m_kSpring.enabled = true;

			fRecordTime = Time.time;
		}


	}

    void RefreshUI()
    {
		// Clears Game's new-announcement flag on every refresh.
		Game.Instance ().m_bHasNewAnn = false;

        FormatAnnContent();

        m_kItem.gameObject.SetActive(false);
        // The item pool only grows to the content count.
        if (m_kListContent.Count > m_kListItem.Count)
        {
            int nCount = m_kListContent.Count - m_kListItem.Count;
            for (int i = 0; i < nCount; i++)
            {
                GameObject kGo = NGUITools.AddChild(m_kGridLeft.gameObject, m_kItem.gameObject);
                UIAnnItem kItem = kGo.GetComponent<UIAnnItem>();
                m_kListItem.Add(kItem);
            }
        }

        // Items beyond the content count are hidden; SetData reactivates the rest.
        for (int i = 0; i < m_kListItem.Count; i++)
        {
            if (i < m_kListContent.Count)
                m_kListItem[i].SetData(m_kListContent[i]);
            else m_kListItem[i].gameObject.SetActive(false);
        }

        m_kGridLeft.repositionNow = true;

        // After sorting, the first entry has the highest nSort.
        if (m_kListContent.Count > 0)
            SelectItem(m_kListContent[0].nKey);

    }

    public void SelectItem(int nKey)
    {
        // Cleared first, so the label stays empty when no item holds the key.
        m_kLabel.text = string.Empty;
        for (int i = 0; i < m_kListItem.Count; i++)
        {
            m_kListItem[i].SetSelect(m_kListItem[i].GetKey() == nKey);
            // The count check skips pooled items that still hold data from an earlier, longer
            // list.
            if (i < m_kListContent.Count && m_kListItem[i].GetKey() == nKey)
            {
                m_kLabel.text = m_kListItem[i].GetContent();
                LineNumCount();
            }
        }

        // Every selection springs the content panel to y 2.85.
        m_kSpringContent.target.y = 2.85f;
        m_kSpringContent.enabled = true;
    }

    private void LineNumCount()
    {
		Vector2 vec = m_kLabel.relativeSize;
		if (vec.y > m_iMaxLineNum) 
		{
			m_bMoveAble = true;
			// For relativeSize.y 20: bottom = -47 - (20 - 14) * 20 = -167.
			m_fBottomY = m_fTopY - (m_kLabel.relativeSize.y - m_iMaxLineNum) * wordSize;
		} 
		else
		{
			m_bMoveAble = false;
		}
    }

	void DisplayMoveable()
	{
		if (m_bMoveAble) 
		{
			// Above the top only the down arrow shows, between the limits both show, and below the
			// bottom only the up arrow. Exactly at the top, the arrows are left as they were.
			if (m_kPanelDrag.clipRange.y > m_fTopY) 
			{
				m_kPictureUp.gameObject.SetActive (false);
				m_kPictureDown.gameObject.SetActive (true);	
			} 
			else if (m_kPanelDrag.clipRange.y < m_fTopY) 
			{
				if (m_kPanelDrag.clipRange.y > m_fBottomY) 
				{
					m_kPictureUp.gameObject.SetActive (true);
					m_kPictureDown.gameObject.SetActive (true);	
				}
			} 
			if (m_kPanelDrag.clipRange.y < m_fBottomY) 
			{
				m_kPictureUp.gameObject.SetActive (true);
				m_kPictureDown.gameObject.SetActive (false);
			}
		}
		else
		{
			m_kPictureUp.gameObject.SetActive (false);
			m_kPictureDown.gameObject.SetActive (false);
		}
	}

    private void FormatAnnContent()
    {
        m_kListContent.Clear();
        // Keys restart at 0 and are assigned before sorting, so they follow parse order, not
        // display order.
        m_nCount = 0;

        FillAnnList(Game.Instance().AnnouncementContent);
        FillAnnList(Game.Instance().GlobalAnnouncementContent);

        m_kListContent.Sort((AnnData data1, AnnData data2) =>
        {
            // Descending by nSort; List.Sort is not stable, so equal sort values may change
            // relative order.
            return data2.nSort.CompareTo(data1.nSort);
        });
    }

    private void FillAnnList(string strAnn)
    {
        string strStart = "[Content]";
        string strEnd = "[/Content]";

        // Expected entry form: [Content]type|sort[Title]title[/Title]body[/Content]. Text between
        // entries also becomes a piece and is dropped later by the length check.
        string[] strList0 = strAnn.Split(new string[] { strStart, strEnd }, System.StringSplitOptions.RemoveEmptyEntries);

        for (int i = 0; i < strList0.Length; i++)
        {
            string strTempStart = "[Title]";
            string strTempEnd = "[/Title]";

            // For "1|5[Title]News[/Title]Body" this yields ["1|5", "News", "Body"]; pieces beyond
            // the third are ignored.
            string[] strContents = strList0[i].Split(new string[] { strTempStart, strTempEnd }, System.StringSplitOptions.None);

            // Pieces without both title markers give fewer than three parts and are skipped.
            if (strContents.Length < (int)EContentParam.ECP_Content + 1)
                continue;

            string[] strTypeAndSort = strContents[(int)EContentParam.ECP_TypeAndSort].Split(new char[] { '|' });
            if (strTypeAndSort.Length < 2)
                continue;
            int nType = 0;
            int nSort = 0;

            // A part that fails to parse leaves 0.
            int.TryParse(strTypeAndSort[0], out nType);
            int.TryParse(strTypeAndSort[1], out nSort);

            string strTitle = strContents[(int)EContentParam.ECP_Title];
            string strContent = strContents[(int)EContentParam.ECP_Content];
            AnnData data = new AnnData();
            data.nType = nType;
            data.nSort = nSort;
            data.strTitle = strTitle;
            data.strContent = strContent;
            data.nKey = m_nCount;
            m_nCount++;

            m_kListContent.Add(data);
        }

    }
}
