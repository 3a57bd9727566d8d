/*
 * Shows reward icons in a grid. Start turns the battle result notices into ResData, shows them,
 * and clears the notice list so they are not read again. Update polls the battle system's reward
 * list every frame; when it has entries, they are appended after the notice rewards and the grid
 * is redrawn. Both methods share one icon pool that grows as needed and hides unused icons.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using sanguoprotocol;

public class UIBattleResultReward : MonoBehaviour 
{
    public UIGrid m_kGrid;

    List<NoticeInfo> m_kBattleResultRewardList;
    List<UIResIcon>m_kListIcon = new List<UIResIcon>();
	List<ResData> m_lReward = new List<ResData>();
	List<ResData> m_kNormalReward = new List<ResData>();
    
	bool m_bWaitForData = true;
    
	List<ResData> m_kBattleResultReward = new List<ResData>();

    const int weaponcount = 4;

	void Awake()
	{
        
	}

    void Start() 
    {
        m_kBattleResultRewardList = SYSInfoSystem.Instance().GetBattleResultNoticeList();

        if (m_kBattleResultRewardList == null || m_kBattleResultRewardList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < m_kBattleResultRewardList.Count; i++)
        {
            ResData data = SYSInfoSystem.Instance().FormatReward(m_kBattleResultRewardList[i].m_iRewardType, m_kBattleResultRewardList[i].m_iRewardValue2.ToString(),m_kBattleResultRewardList[i].m_iRewardValue);
            m_kBattleResultReward.Add(data);
            // Notice rewards lead the list, so rewards the battle adds later are shown after them.
            m_kNormalReward.Add(data);
        }
        SetBattleResultReward();
    }

    void Update()
    {
       // Polled each frame; the ClearBattleReward call in SetReward is what keeps the same rewards
       // from being appended again next frame.
       m_lReward = Singleton<SYSBattleSystem>.Instance().GetBattleReward();
       if(m_lReward != null && m_lReward.Count > 0)
		{
			m_bWaitForData = true;

			for(int i = 0; i < m_lReward.Count; i++)
			{
				m_kNormalReward.Add(m_lReward[i]);
			}
			SetReward();
		}
    }

	/// <summary>
	/// Grows the icon pool to the reward count and hides extra icons. Icons that were hidden earlier
	/// are shown again when they receive a reward.
	/// </summary>
	void SetReward()
	{
        if (m_kListIcon.Count < m_kNormalReward.Count)
        {
            // The first loop variable is the number of missing icons; for example, 3 icons and 5
            // rewards add 2 new ones.
            for (int i = m_kNormalReward.Count - m_kListIcon.Count, j = 0; j < i; j++)
            {
                UIResIcon icon = SYSInfoSystem.Instance().GetResIcon();
                icon.transform.parent = m_kGrid.transform;
                icon.transform.localPosition = Vector3.zero;
				icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                m_kListIcon.Add(icon);
            }
        }

		for (int i = 0; i < m_kListIcon.Count; i++)
		{
            if (i >= m_kNormalReward.Count)
            {
                m_kListIcon[i].gameObject.SetActive(false);
            }
            else
            {
                m_kListIcon[i].gameObject.SetActive(true);
                m_kListIcon[i].SetResData(m_kNormalReward[i]);
				m_kListIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
        }
        // Asks the grid to lay out the changed icons on its next update.
        m_kGrid.repositionNow = true;
		Singleton<SYSBattleSystem>.Instance().ClearBattleReward();
    }

    /// <summary>
    /// Draws only the notice rewards, growing the pool the same way as SetReward. It then clears
    /// the notice list in SYSInfoSystem.
    /// </summary>
    void SetBattleResultReward()
    {
        if (m_kListIcon.Count < m_kBattleResultReward.Count)
        {
            for (int i = m_kBattleResultReward.Count - m_kListIcon.Count, j = 0; j < i; j++)
            {
                UIResIcon icon = SYSInfoSystem.Instance().GetResIcon();
                icon.transform.parent = m_kGrid.transform;
                icon.transform.localPosition = Vector3.zero;
				icon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                m_kListIcon.Add(icon);
            }
        }

		for (int i = 0; i < m_kListIcon.Count; i++)
		{
            if (i >= m_kBattleResultReward.Count)
            {
                m_kListIcon[i].gameObject.SetActive(false);
            }
            else
            {
                m_kListIcon[i].SetResData(m_kBattleResultReward[i]);
				m_kListIcon[i].SetTip(1, ETipPosititon.ETC_Zero);
            }
        }
        m_kGrid.repositionNow = true;
        SYSInfoSystem.Instance().ClearBattleResultNoticeList();
    }
}
