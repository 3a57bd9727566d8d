using sanguoprotocol;
using UnityEngine;

/// <summary>
/// Client view of one player in the guild war: state, route, fighting power and battle spot.
/// </summary>
public class T_BattleWarriorData
{
    public uint m_iID;
    public uint m_iGuildID;
    public int m_iState;
    public int m_iFromBuilding;
    public int m_iToBuilding;
    public int m_iBattlePosID;
    public int m_iFighting;
    public float m_fEndTime;
    public Vector3 m_v3FightPosition = Vector3.zero;

    public void SetData(GuildWarPlayerState rData)
    {
        m_iID = rData.player_id;
        m_iGuildID = rData.guild_id;
        m_iState = (int)rData.state;
        // state_left_time is an absolute server time; the seconds left are added to the local clock.
        m_fEndTime = Time.time + ((int)rData.state_left_time - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime());
        m_iFromBuilding = (int)rData.from_building_id;
        m_iToBuilding = (int)rData.to_building_id;
        m_iFighting = (int)rData.fighting;
    }
}
