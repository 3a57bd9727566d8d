/*
 * Fills one ranking row from a rank, column texts, a color and a self flag. RefreshData, called by
 * the drag-list base, reads the row's Data as UIData and does nothing when it is null or another
 * type.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRankingItemFiller : UIDragBaseItem
{
    public class UIData
    {
        public int rank;

        public List<string> labels;

        public Color color;
        public bool bMyself;
    }
    public UILabel m_kLabRank;
    public UITexture m_kTexRank;
    public CP_LabelFiller m_kLabelFilter;
    public GameObject m_kObjSelect;
    private int m_nRank = -1;
    private const string fileHead = @"UI/Ranking/Badge_1";

    public void SetRank(int nRank, List<string> labels, Color color, bool bMySelf)
    {
        m_nRank = nRank;
        m_kLabelFilter.Fill(labels);
        m_kLabelFilter.SetColor(color);
        // Ranks 3 and below, including 0 or negatives, load a badge whose path is the prefix plus
        // the rank: rank 2 loads UI/Ranking/Badge_12. Higher ranks show the number as text.
        if (nRank <= 3)
        {
            m_kLabRank.gameObject.SetActive(false);
            m_kTexRank.gameObject.SetActive(true);
            RenderUtility.LoadUITexture(m_kTexRank, fileHead + nRank.ToString(), 
                RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kLabRank.gameObject.SetActive(true);
            m_kLabRank.text = nRank.ToString();
            m_kTexRank.gameObject.SetActive(false);
        }
        if (m_kObjSelect != null)
        {
            m_kObjSelect.SetActive(bMySelf);
        }
    }

    protected override void RefreshData()
    {
        UIRankingItemFiller.UIData uiData = Data as UIRankingItemFiller.UIData;
        if (uiData != null)
            SetRank(uiData.rank, uiData.labels, uiData.color,uiData.bMyself);
    }
}
