using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Progress bar with reward boxes. Each phase reward (a CSVPhaseReward id) puts a box along the bar
/// at its limit; a box whose limit is reached and that is not yet taken asks for the reward through
/// the callback. The record string has one digit a phase, the first phase rightmost, 1 = taken.
/// </summary>
public class UINormalSliderBox : MonoBehaviour
{
    public delegate void OnRewardBoxClick(int nParam, int nCSVId);

    public UISlider m_kSlider;
    public UISprite m_kSprBg;
    public UISprite m_kSprFg;
    public UILabel m_kLabValue;
    public GameObject m_kBoxItem;

    private List<GameObject> m_kBoxList = new List<GameObject>();
    private List<int> m_kPhaseList = new List<int>();
    private OnRewardBoxClick m_kFuncClick;
    private int m_nCurValue;
    private string m_strRecord = string.Empty;
    private int m_nRewardParam;

    public void SetSliderType(int nType, string strBg, string strFg, bool bShowValue)
    {
        m_kSprBg.spriteName = strBg;
        m_kSprFg.spriteName = strFg;
        m_kLabValue.gameObject.SetActive(bShowValue);
    }

    public void SetData(List<int> kPhaseList, int nCurValue, string strRecord, Vector3 vPos, int nWidth, OnRewardBoxClick kFuncClick)
    {
        m_kPhaseList = kPhaseList;
        m_nCurValue = nCurValue;
        m_strRecord = strRecord ?? string.Empty;
        m_kFuncClick = kFuncClick;
        transform.localPosition = vPos;
        m_kBoxItem.SetActive(false);

        int nMaxLimit = 1;
        foreach (int nId in kPhaseList)
        {
            CSVPhaseReward.Item kItem = CSVPhaseReward.Instance().GetItem(nId);
            if (kItem != null && kItem.nLimit > nMaxLimit)
            {
                nMaxLimit = kItem.nLimit;
            }
        }
        m_kSlider.sliderValue = Mathf.Clamp01((float)nCurValue / nMaxLimit);
        m_kLabValue.text = nCurValue + "/" + nMaxLimit;

        for (int i = 0; i < kPhaseList.Count; ++i)
        {
            if (i >= m_kBoxList.Count)
            {
                GameObject kBox = NGUITools.AddChild(gameObject, m_kBoxItem);
                UIEventListener.Get(kBox).onClick += OnBoxClick;
                m_kBoxList.Add(kBox);
            }
            CSVPhaseReward.Item kItem = CSVPhaseReward.Instance().GetItem(kPhaseList[i]);
            int nLimit = kItem != null ? kItem.nLimit : nMaxLimit;
            m_kBoxList[i].transform.localPosition = m_kBoxItem.transform.localPosition + new Vector3((float)nWidth * nLimit / nMaxLimit, 0, 0);
            m_kBoxList[i].SetActive(true);
        }
        for (int i = kPhaseList.Count; i < m_kBoxList.Count; ++i)
        {
            m_kBoxList[i].SetActive(false);
        }
    }

    /// <summary>
    /// The value handed to the callback first, e.g. the map or the group buying id.
    /// </summary>
    public void SetRewardData(int nParam)
    {
        m_nRewardParam = nParam;
    }

    bool IsTaken(int nIndex)
    {
        int nPos = m_strRecord.Length - 1 - nIndex;
        return nPos >= 0 && m_strRecord[nPos] == '1';
    }

    void OnBoxClick(GameObject go)
    {
        int nIndex = m_kBoxList.IndexOf(go);
        if (nIndex < 0 || nIndex >= m_kPhaseList.Count || IsTaken(nIndex))
        {
            return;
        }
        CSVPhaseReward.Item kItem = CSVPhaseReward.Instance().GetItem(m_kPhaseList[nIndex]);
        if (kItem != null && m_nCurValue >= kItem.nLimit && m_kFuncClick != null)
        {
            m_kFuncClick(m_nRewardParam, kItem.id);
        }
    }
}
