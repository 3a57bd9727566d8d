/*
 * Fills one numbered row of the repeat-result list with reward icons. RefreshData, driven by the
 * drag-list base, grows an icon pool to the entry's total reward count and hides the whole pool.
 * It then gives resources, cards and weapons consecutive slots, in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIRepeatResultInfo : UIDragBaseItem
{

    public UILabel m_kLabTitle;
    public UIGrid m_kGrid;
    private RepeatResultData m_kData;
    /// <summary>
    /// The pool only grows; when a smaller entry reuses this row, the surplus icons stay hidden.
    /// </summary>
    private List<UIResIcon> m_kListRewardItem = new List<UIResIcon>();
    private int m_nId = 1;

    protected override void RefreshData()
    {
        this.m_kData = this.Data as RepeatResultData;
        int nMaxCount = m_kData.m_kListResource.Count + m_kData.m_kListCard.Count + m_kData.m_kListWeapon.Count;
        int nNewResNum = m_kListRewardItem.Count;
        // Starting at the current pool size adds only what is missing: a pool of 4 with 6 rewards
        // creates 2 icons.
        for (int i = nNewResNum; i < nMaxCount; ++i)
        {
            UIResIcon kIcon = SYSInfoSystem.Instance().GetResIcon();
            kIcon.transform.parent = m_kGrid.transform;
            kIcon.transform.localScale = new Vector3(1, 1, 1);
            kIcon.transform.localPosition = Vector3.zero;
            m_kListRewardItem.Add(kIcon);
        }

        for (int i = 0; i < m_kListRewardItem.Count; ++i)
        {
            m_kListRewardItem[i].gameObject.SetActive(false);
        }
        m_nId = m_kData.m_nIndex;
        // The title shows the 1-based number that UIRepeatResult.SetData wrote into the entry.
        m_kLabTitle.text = string.Format(ConstString.UI_TuituRepeatBattleResultItem_Index, m_nId);
        int nIndex = 0;
        for (int i = 0; i < m_kData.m_kListResource.Count; ++i)
        {
            if (nIndex >= m_kListRewardItem.Count)
            {
                break;
            }
            m_kListRewardItem[nIndex].SetResData(SYSInfoSystem.Instance().FillResData(m_kData.m_kListResource[i]));
            this.m_kListRewardItem[nIndex].SetTip(1, ETipPosititon.ETC_Zero);
            ++nIndex;
        }
        for (int i = 0; i < m_kData.m_kListCard.Count; ++i)
        {
            if (nIndex >= m_kListRewardItem.Count)
            {
                break;
            }
            // The first null or zero-id card ends the card loop and skips later cards; weapons
            // then start at the next free slot. With 2 resources, cards A, null, B and 1 weapon:
            // slots 0-1 get the resources, slot 2 card A, slot 3 the weapon.
            if (m_kData.m_kListCard[i] == null || m_kData.m_kListCard[i].GetCsvId() == 0)
            {
                break;
            }
            this.m_kListRewardItem[nIndex].SetResData(SYSInfoSystem.Instance().FillResData(m_kData.m_kListCard[i]));
            this.m_kListRewardItem[nIndex].SetTip(1, ETipPosititon.ETC_Zero);
            ++nIndex;
        }

        for (int i = 0; i < m_kData.m_kListWeapon.Count; ++i)
        {
            if (nIndex >= m_kListRewardItem.Count)
            {
                break;
            }
            this.m_kListRewardItem[nIndex].SetResData(SYSInfoSystem.Instance().FillResData(m_kData.m_kListWeapon[i]));
            this.m_kListRewardItem[nIndex].SetTip(1, ETipPosititon.ETC_Zero);
            ++nIndex;
        }
        m_kGrid.repositionNow = true;
        this.gameObject.SetActive(true);
    }
}
