using System;

public class CupCountryData
{
    public Int32 m_kSeasonID;// 1活动所在战役
    public Int32 m_kStageID;// 2活动所在阶段
    public Int32 m_kWarStart;// 3战役开始
    public Int32 m_kWarEnd;// 4战役结束
    public Int32 m_kSeasonEnd;// 5赛季结束
    /// <summary>
    /// Used to move between server time and local time.
    /// </summary>
    public Int32 m_masterServerTimeDelta;// 服务器和本地的时间差
}
