/*
 * Stores the latest bandit info and ranking list for the UI. Each SetBanditInfoData call
 * increments m_nDirtyFlag, so readers compare it with a saved value to detect changes. Ranking
 * updates instead bump the DTI_BanditRankingList flag in PlayerData.
 */
using UnityEngine;
using System.Collections.Generic;
using sanguoprotocol;

public class SYSBanditSystem : Singleton<SYSBanditSystem>
{
    BanditInfo m_kBanditInfo;
    int m_nDirtyFlag = 0;

    SCTopList kSCTopList = new SCTopList();
    public SYSBanditSystem()
    {

    }

    public void Init()
    {

    }

    public void SetBanditInfoData(BanditInfo kData)
    {
        m_kBanditInfo = kData;
        m_nDirtyFlag++;
    }

    public BanditInfo GetBanditInfo()
    {
        return m_kBanditInfo;
    }

    /// <summary>
    /// SetBanditInfoData must have run first, since m_kBanditInfo is used directly.
    /// </summary>
    public void SetIsNotice(bool flag)
    {
        m_kBanditInfo.bNoticed = flag;
    }

    public void ReqRankingListData()
    {
        Singleton<SYSRankingSystem>.Instance().RequestUpdate((int)RankType.RT_GOLD_GIRL_RANK);
    }

    public void SetRankingListData(SCTopList topList)
    {
        kSCTopList = topList;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_BanditRankingList);
    }

    /// <summary>
    /// Returns the first ranking entry's team, or null when no list or entry exists.
    /// </summary>
    public List<GlobalPlayer> GetTopRankTeam()
    {
        if (kSCTopList != null && kSCTopList.topItems != null && kSCTopList.topItems.Count > 0)
        {
            return kSCTopList.topItems[0].kTeamPlayer;
        }

        return null;
    }

    public int GetBanditInfoDirtyFlag()
    {
        return m_nDirtyFlag; 
    }
}
