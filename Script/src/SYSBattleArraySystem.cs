using UnityEngine;
using System.IO;
using sanguoprotocol;

/// <summary>
/// The battle array (formation): its experience is the player's RNT_BATTLE_ARRAY_EXP resource,
/// its level the last CSVBattleArrayLevel row whose threshold that experience reaches, and its
/// rank and upgrade result come with SC_BATTLEARRAY_INFO.
/// </summary>
public class SYSBattleArraySystem : Singleton<SYSBattleArraySystem>
{
    private SCBattleArrayInfo m_kInfo = new SCBattleArrayInfo();

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_BATTLEARRAY_INFO, OnRecBattleArrayInfo);
    }

    private void OnRecBattleArrayInfo(int iMsgType, MemoryStream kStream)
    {
        SCBattleArrayInfo kMsg = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCBattleArrayInfo)) as SCBattleArrayInfo;
        if (kMsg == null) { return; }

        m_kInfo = kMsg;
        PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_BattleArray);
    }

    public SCBattleArrayInfo GetSCBattleArrayInfo()
    {
        return m_kInfo;
    }

    public int GetBattleArrayExp()
    {
        return SYSInfoSystem.Instance().GetResourceNum(ERewardType.RG_NORMAL, (int)ENormalRewardType.RNT_BATTLE_ARRAY_EXP);
    }

    /// <summary>
    /// Rows are read in table order, row i being level i: e.g. thresholds 0, 100, 250 give level 1
    /// for 180 experience.
    /// </summary>
    public int GetCurBattleArrayLevel(int nExp)
    {
        int nLevel = -1;
        foreach (var kv in CSVBattleArrayLevel.Instance().m_kItems)
        {
            if (nExp < kv.Value.nNeedBattleGroove)
                break;
            nLevel++;
        }
        return nLevel < 0 ? 0 : nLevel;
    }

    /// <summary>
    /// A positive rank gives the ranking row's values, else the level row's; 0 and 0 without a row.
    /// </summary>
    public void GetBattleArrayAttrAndBingli(int nLevel, int nRank, out int nAttr, out int nBingli)
    {
        nAttr = 0;
        nBingli = 0;
        if (nRank > 0)
        {
            CSVBattleArrayTopList.Item kTop = CSVBattleArrayTopList.Instance().GetItem(nRank);
            if (kTop != null)
            {
                nAttr = kTop.nAttr;
                nBingli = kTop.nBingli;
                return;
            }
        }
        CSVBattleArrayLevel.Item kLevel = CSVBattleArrayLevel.Instance().GetItem(nLevel);
        if (kLevel != null)
        {
            nAttr = kLevel.nAttr;
            nBingli = kLevel.nBingli;
        }
    }

    /// <summary>
    /// The formation adds its attribute, in hundredths as the panel shows it, to wuli, zhili and
    /// bingli of every card.
    /// </summary>
    public static bool GetCardBattleArrayBonus(int nGuid, ECardAbility eAbility, out int nRealBonus)
    {
        nRealBonus = 0;
        if (eAbility < ECardAbility.CA_Wuli || eAbility > ECardAbility.CA_Bingli)
            return false;

        SYSBattleArraySystem kSys = Singleton<SYSBattleArraySystem>.Instance();
        int nAttr, nBingli;
        kSys.GetBattleArrayAttrAndBingli(kSys.GetCurBattleArrayLevel(kSys.GetBattleArrayExp()), kSys.m_kInfo.battleArrayRank, out nAttr, out nBingli);
        nRealBonus = nAttr / 100;
        return true;
    }

    public void SendBattleArrayQuery()
    {
        Game.Instance().GetNetMsgSender().Send(null, ProtocolType.CS_BATTLEARRAY_QUERY);
    }

    /// <summary>
    /// The upgrade costs nCost zhangong; without enough the player is told so and nothing is sent.
    /// </summary>
    public void SendBattleArrayUpgradeReq(int nCost)
    {
        string strError = SYSInfoSystem.Instance().CheckResource(nCost, ERewardType.RT_Zhangong);
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }
        Game.Instance().GetNetMsgSender().Send(null, ProtocolType.CS_BATTLEARRAY_ENHANCE);
    }
}
