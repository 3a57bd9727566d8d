using System.Collections.Generic;
using sanguoprotocol;
using UnityEngine;

/// <summary>
/// The formation (buzhen) before a battle: which battle it is for, each side's warriors and
/// placed equipment, and, for team battles, the player's team and place in it. EnterBuzhenScene
/// loads the battle scene, which shows the formation while HasBuzhenData is true.
/// </summary>
public class SYSBuzhen : Singleton<SYSBuzhen>
{
    // Width along z that each team member's formation is shifted by in a team battle.
    private const float TEAM_BUZHEN_OFFSET_Z = 30f;

    public EBattleType m_eBattleType = EBattleType.EBT_None;
    public int m_nLevelId;

    private bool m_bHasData;
    private List<sanguoprotocol.WarriorDesc>[] m_kWarriors = { new List<sanguoprotocol.WarriorDesc>(), new List<sanguoprotocol.WarriorDesc>(), new List<sanguoprotocol.WarriorDesc>() };
    private List<EquipmentManager.Equip>[] m_kEquipments = { new List<EquipmentManager.Equip>(), new List<EquipmentManager.Equip>(), new List<EquipmentManager.Equip>() };
    private int m_nNextEquipID = 1;

    private int m_nGeneralTeamMyPos;
    private int m_nGeneralTeamMyTeamType;
    private OneTeam m_kGeneralTeam;

    public void EnterBuzhenScene(EBattleType eType, int nLevelId = 0, bool bParam1 = false, bool bParam2 = false, bool bParam3 = false, int nParam = 0)
    {
        m_eBattleType = eType;
        m_nLevelId = nLevelId;
        RefreshBuzhenData();
        m_bHasData = true;
        Game.Instance().LoadBattleScene();
    }

    public EBattleType GetBuzhenBattleType()
    {
        return m_eBattleType;
    }

    public bool HasBuzhenData()
    {
        return m_bHasData;
    }

    public void ClearBuzhenData()
    {
        m_bHasData = false;
        for (int i = 0; i < m_kWarriors.Length; i++)
        {
            m_kWarriors[i].Clear();
            m_kEquipments[i].Clear();
        }
    }

    /// <summary>
    /// Red takes the warriors of the player's troop plan in use for this battle type.
    /// </summary>
    public void RefreshBuzhenData()
    {
        m_kWarriors[(int)ESide.SIDE_Red] = new List<sanguoprotocol.WarriorDesc>(
            Singleton<SYSBuduiSystem>.Instance().GetTroopWarriorList(m_eBattleType, Singleton<SYSBuduiSystem>.Instance().GetUsingPlan()));
    }

    public List<sanguoprotocol.WarriorDesc> GetBuzhenWarriors(ESide eSide)
    {
        return m_kWarriors[(int)eSide];
    }

    // The formation screen's head (name, portraits, zhanli) and the champion and arena buff data
    // below are shown by nothing in the client, so they are not kept.
    public void SetBuzhenDataHead(ESide eSide, string strName, List<int> kCsvIds, int nZhanli = -1)
    {
    }

    public void UpdateWarriorZhanfaInBuzhen(ESide eSide, int nCsvID, int nZhanfa)
    {
        foreach (sanguoprotocol.WarriorDesc kDesc in m_kWarriors[(int)eSide])
        {
            if (kDesc.csvid == nCsvID)
                kDesc.nZhanfa = nZhanfa;
        }
    }

    public bool IsAnySkillConfiged()
    {
        foreach (sanguoprotocol.WarriorDesc kDesc in m_kWarriors[(int)ESide.SIDE_Red])
        {
            if (kDesc.nSkillPriority != 0)
                return true;
        }
        return false;
    }

    public List<EquipmentManager.Equip> GetBuzhenEquipmentData(ESide eSide)
    {
        return m_kEquipments[(int)eSide];
    }

    /// <summary>
    /// Places one piece of equipment of the given type for red at (x, z); null when the tables
    /// have no such equipment or effect.
    /// </summary>
    public EquipmentManager.Equip AddEquipmentRedData(int nEquipCSVID, float fPosX, float fPosZ, bool bVisible)
    {
        CSVEquipment.Item kEquip = CSVEquipment.Instance().GetItem(nEquipCSVID);
        if (kEquip == null)
            return null;
        CSVEquipmentEffect.Item kEffect = CSVEquipmentEffect.Instance().GetItem(kEquip.nEffectID);
        if (kEffect == null)
            return null;

        EquipmentManager.Equip kItem = new EquipmentManager.Equip(m_nNextEquipID++, kEffect.nLifeRound, kEffect.fTrigRange, kEffect.fEffectRange,
            new Vector3(fPosX, 0, fPosZ), bVisible, 0, kEffect.strModel, kEffect.strTriggerFx, kEffect.strTroopTriggerFx, kEffect.strLasted,
            kEffect.strTroopLasted, kEquip.nEffectID, nEquipCSVID);
        m_kEquipments[(int)ESide.SIDE_Red].Add(kItem);
        return kItem;
    }

    public void DisplayBattle(BattleData kBattleData)
    {
        Singleton<SYSBattleSystem>.Instance().WatchRecord(kBattleData);
    }

    #region team battle
    public bool IsTeamBattleType()
    {
        return Singleton<SYSBattleSystem>.Instance().IsTeamBattleType((int)m_eBattleType);
    }

    public void SetGeneralTeamInfo(int nTeamType, OneTeam kTeam)
    {
        m_nGeneralTeamMyTeamType = nTeamType;
        m_kGeneralTeam = kTeam;
    }

    public void SetGeneralTeamMyPos(int nPos)
    {
        m_nGeneralTeamMyPos = nPos;
    }

    public int GetGeneralTeamMyPos()
    {
        return m_nGeneralTeamMyPos;
    }

    public OneTeam GetGeneralTeamMyTeam()
    {
        return m_kGeneralTeam;
    }

    public int GetGeneralTeamMyTeamType()
    {
        return m_nGeneralTeamMyTeamType;
    }

    public bool IsGeneralTeamCaptain(int nPlayerID)
    {
        if (m_kGeneralTeam == null || m_kGeneralTeam.kMembers == null)
            return false;
        foreach (TeamMember kMember in m_kGeneralTeam.kMembers)
        {
            if (kMember.bIsCaptain && kMember.kPlayerBase != null && kMember.kPlayerBase.iPlayerId == nPlayerID)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Outside team battles every formation sits at 0; in one, member places 0, 1, 2 sit one band
    /// below, at and above the middle.
    /// </summary>
    public float GetTeamBuZhenOffSetZ(int nPos)
    {
        if (!IsTeamBattleType())
            return 0f;
        return (nPos - 1) * TEAM_BUZHEN_OFFSET_Z;
    }

    // The team itself is kept by the Lua team module, which sent it through SetGeneralTeamInfo.
    public void SendLeaveTeam(int nTeamType)
    {
        Singleton<ScriptMgr>.Instance().CallLuaFunction("system_generalteam", "send_leave_team", nTeamType);
    }

    public void SendInvitePlayer(int nTeamType, int nServerID, int nPlayerID, int nPos)
    {
        Singleton<ScriptMgr>.Instance().CallLuaFunction("system_generalteam", "send_invite_player", nTeamType, nServerID, nPlayerID, nPos);
    }

    public void SetChampionData(int nBattleEnd, int nSelfWin, int nSelfLose, int nPattern)
    {
    }

    public void SetArenaBuffData(int nIndex, string strName, string strDesc)
    {
    }
    #endregion
}
