/*
 * Fills one row of a battle-result statistics table for a single id, adding a portrait under the
 * head object and writing each statistic into its label. SetData reads that id's values from a
 * dictionary that holds every id's values, highlights a value when this id holds the column
 * maximum, and for the first three columns appends the id's share of the column total. CleanObj
 * destroys the portrait and blanks the labels.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UIBattleResultStatisticsItem : MonoBehaviour
{
    private const int Percent_Statistic_Count = 3;      /// 前count个统计项进行 百分比计算

    public GameObject m_kHead;
    public List<UILabel> m_kLableList;

    private UIPortraitById m_kUIPortrait;

    public void SetData(int nCsvId, Dictionary<int, List<float>> mStatictisData)
    {
        if (!mStatictisData.ContainsKey(nCsvId))
        {
            return;
        }
        m_kUIPortrait = UICardFactory.GetUIPortraitById();
        m_kUIPortrait.SetId(nCsvId);

        UIManager.AddChild(m_kHead, m_kUIPortrait.gameObject);
        m_kUIPortrait.gameObject.SetActive(true);
        for (int i = 0; i < m_kLableList.Count; i++)
        {
            // Labels past the end of this id's list show "0", and no maximum or percentage is
            // computed for them.
            if (i >= mStatictisData[nCsvId].Count) {
                m_kLableList[i].text = "0";
                continue;
            }
            // Recomputed for every column by scanning all ids.
            bool bMaxFlag = nCsvId == getCsvIdWithMaxStatictisVal(i, mStatictisData);
            string sText = String.Empty;
            if (i < Percent_Statistic_Count)
            {
                // These first columns use the shorthand form, and the later ones use plain
                // integers.
                sText = StringHelper.NumberShorthand((int)mStatictisData[nCsvId][i]);
            }
            else
            { 
                sText = ((int)mStatictisData[nCsvId][i]).ToString();
            }

            string sPercent = String.Empty;
            if (i < Percent_Statistic_Count)
            {
                float fTotalVal = 0f;
                foreach (List<float> mList in mStatictisData.Values) {
                    if (i >= mList.Count)
                    {
                        continue;
                    }
                    // Each value is truncated to int before summing, so 2.9 counts as 2, matching
                    // the truncated numerator below.
                    fTotalVal += (int)mList[i];
                }
                if (fTotalVal > 0f) {
                    // Example: a value of 30 against a column total of 120 gives 0.25, shown as
                    // "(25%)".
                    sPercent = String.Format("({0})", ((int)mStatictisData[nCsvId][i] / fTotalVal).ToString("0.%"));
                }
            }

            if (bMaxFlag)
            {
                // The highlighted row keeps its percentage inside the colour span, while other
                // rows leave it outside.
                m_kLableList[i].text = "[fedc6f]" + sText + sPercent + "[-]";
            }
            else
            {
                m_kLableList[i].text = "[adf9d4]" + sText + "[-]" + sPercent;
            }
        }

        base.gameObject.SetActive(true);
    }

    public void CleanObj() {
        if (m_kUIPortrait != null && m_kUIPortrait.gameObject != null) {
            GameObject.Destroy(m_kUIPortrait.gameObject);
        }
        for (int i = 0; i < m_kLableList.Count; i++)
        {
            m_kLableList[i].text = String.Empty;
        }
    }

    private int getCsvIdWithMaxStatictisVal(int nStatisticIndex, Dictionary<int, List<float>> mStatictisData)
    {
        // The strict comparison keeps the first id found on ties, and if no value is above zero
        // the result is 0.
        int nMaxCsvId =0;
        float fMaxVal = 0;
        foreach (KeyValuePair<int, List<float>> mValue in mStatictisData)
        {
            if (nStatisticIndex >= mValue.Value.Count)
            {
                continue;
            }

            if (fMaxVal < mValue.Value[nStatisticIndex])
            {
                nMaxCsvId = mValue.Key;
                fMaxVal = mValue.Value[nStatisticIndex];
            }
        }


        return nMaxCsvId;
    }      
}
