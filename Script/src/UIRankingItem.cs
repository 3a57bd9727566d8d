/*
 * Drives a ranking panel. Start clones the row template fifty times into the content grid. Every
 * frame, Refresh polls the ranking system for the current rank type and redraws only when the
 * reported update time changes. SetType switches the shown type, requests fresh data at most once
 * per type, and zeroes the cached time so the next Refresh redraws. It also fills the column
 * titles and reward image from the table row. SetType uses the spring panel that Start caches, so
 * Start must have run first.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRankingItem : MonoBehaviour
{
    public UIPanel m_kDragPanel;
    public UIRankingItemFiller m_kItem;
    public CP_LabelFiller m_kTitle;
    public GameObject m_kLabelDefault;
    public UILabel m_kLabelResetTime;
    public UIGrid m_kContentGrid;
    public UIGrid m_kRewardGrid;
    public UILabel m_kMyRank;
    public UITexture m_kTextureReward;

    public Color m_kTitleDesc;
    public Color m_kMyLine;
    public Color m_kDefaultColor;

    private SpringPanel sp;

    private int m_iLastUpdateTime;
    private int m_iResetTime;
    private bool m_bReqUpdate;
    /// <summary>
    /// Stays -1 until SetType runs, so before any type is chosen Refresh queries the ranking system
    /// with -1.
    /// </summary>
    private int m_iRankType = -1;
    private List<UIRankingItemFiller> m_TopLabels = new List<UIRankingItemFiller>();
    /// <summary>
    /// Records which rank types already had an update requested; entries are only ever set to true,
    /// so each type is requested once per lifetime of this component.
    /// </summary>
    private Dictionary<int, bool> m_ReqUpdate = new Dictionary<int, bool>();
    private const int ms_nMaxItemCount = 50;

    void Awake()
    {
        // The template is hidden here and destroyed after cloning in _initItems, so this must run
        // before Start, which Unity's Awake-before-Start order provides.
        m_kItem.gameObject.SetActive(false);
        m_kLabelDefault.GetComponent<UILabel>().text = ConstString.WaitingForMessage;
        m_kLabelDefault.SetActive(true);
        m_kMyRank.text = string.Format(ConstString.OutOfRank, 100);
        m_kLabelResetTime.text = GetTime(946684800);
    }

    void Start()
    {
        _initItems();
        m_kTitle.SetColor(m_kTitleDesc);
        sp = this.m_kDragPanel.GetComponent<SpringPanel>();
    }

    void _initItems()
    {
        for (int i = 0; i < ms_nMaxItemCount; ++i)
        {
            UIRankingItemFiller itemFiller = NGUITools.AddChild(this.m_kContentGrid.gameObject, this.m_kItem.gameObject).GetComponent<UIRankingItemFiller>();
            m_TopLabels.Add(itemFiller);
        }
        // The clones already exist, so the template is destroyed and the field nulled; later code
        // reaches rows only through m_TopLabels.
        Destroy(this.m_kItem.gameObject);
        this.m_kItem = null;

    }

    void Update()
    {
        Refresh();
    }
    
     public void Refresh()
    {
        if (Mathf.Approximately(1.0f, m_kTextureReward.transform.localScale.x))
        {
            m_kTextureReward.MakePixelPerfect();
        }

        // An unchanged update time means there is nothing to redraw; SetType zeroes the cached
        // time to force one redraw, which still returns here if the system itself reports 0.
        if (m_iLastUpdateTime == SYSRankingSystem.Instance().GetUpdateTime(m_iRankType))
            return;

        m_iLastUpdateTime = SYSRankingSystem.Instance().GetUpdateTime(m_iRankType);
        m_iResetTime = SYSRankingSystem.Instance().GetResetTime(m_iRankType);

        if (m_iResetTime != 0)
        {
           
            m_kLabelResetTime.text = GetTime(m_iResetTime);
        }
        else
        {
            m_kLabelResetTime.text = ConstString.UnReset;
        }

        List<SYSRankingSystem.TopListItem> topItem = SYSRankingSystem.Instance().GetRankItems((ERankType)m_iRankType);
        // A missing or empty list hides every row and swaps the waiting text for the empty-ranking
        // text.
        if( topItem == null || topItem.Count == 0 )
        {
            int j;
            for (j = 0; j < m_TopLabels.Count; j++)
            {
                m_TopLabels[j].gameObject.SetActive(false);
            }
            m_kLabelDefault.SetActive(true);
            m_kLabelDefault.GetComponent<UILabel>().text = ConstString.EmptyRank;
            return;
        }
        int nMyRank = SYSRankingSystem.Instance().GetMyRank(m_iRankType);
        // GetMyRank returns -1 when the player is unranked.
        if(nMyRank!=-1)
        {
            m_kMyRank.text = nMyRank.ToString();
        }
        else
        {
             m_kMyRank.text = ConstString.OutOfRank;
        }

        m_kLabelDefault.SetActive(false);

        int i;
        // Hides only rows past the item count: with 12 items, rows 12 to 49 are hidden; with 50 or
        // more, none are.
        for (i = topItem.Count; i < m_TopLabels.Count; i++)
        {
            m_TopLabels[i].gameObject.SetActive(false);
        }

        m_kContentGrid.repositionNow = true;
        m_kContentGrid.Reposition();
        m_kRewardGrid.repositionNow = true;
        m_kRewardGrid.Reposition();
    }

    public void SetType(int nType)
    {
        // Snaps the drag panel's spring back to y 0, so a newly chosen list starts at the top.
        sp.target.y = 0;
        sp.enabled = true;
        if( !m_ReqUpdate.ContainsKey(nType) || !m_ReqUpdate[nType] )
        {
            SYSRankingSystem.Instance().RequestUpdate(nType);
            m_ReqUpdate[nType] = true;
        }
        m_iRankType = nType;
        m_iLastUpdateTime = 0;
        m_iResetTime = 0;
        m_kLabelDefault.GetComponent<UILabel>().text = ConstString.WaitingForMessage;
        m_kLabelDefault.SetActive(true);

        CSVTopList.Item item = CSVTopList.Instance().GetItem(nType);
        if (item != null)
        {
            List<string> labels = new List<string>();
            labels.Add(item.strCol1);
            labels.Add(item.strCol2);
            labels.Add(item.strCol3);
            labels.Add(item.strCol4);
            m_kTitle.Fill(labels);

            RenderUtility.LoadUITexture(m_kTextureReward, System.IO.Path.Combine("UI/Activity", item.strRewardImg), RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            m_kTextureReward.MakePixelPerfect();
        }
    }

    string GetTime(int timestamp)
    {
        return UT_TimeSystem.FormatTime((ulong)timestamp, ConstString.UI_Date_Fmt1);
    }
}
