using System;
/// <summary>
/// 战斗前准备 数据
/// </summary>
public class CCPrebattleData
{
    /// <summary>
    /// 战斗前准备的城市id
    /// </summary>
    public Int32 m_kCityID;
    /// <summary>
    /// 战斗前的国家
    /// </summary>
    public Int32 m_kPreFaction;
    /// <summary>
    /// 战斗前的buff
    /// </summary>
    public Int32[] m_kOwnBuff;

    /// <summary>
    /// The buff array is stored as passed in, not copied.
    /// </summary>
    public CCPrebattleData(Int32 cityID, Int32 preFaction, Int32[] ownBuff)
    {
        m_kCityID = cityID;
        m_kPreFaction = preFaction;
        m_kOwnBuff = ownBuff;
    }
}
