// 各类兵种的阵法类型
public enum EZhanfa
{
    ZF_Qiang_Putong = 0,
    ZF_Qiang_Changqiang,
    ZF_Gong_Putong,
    ZF_Gong_Yuanshe,
    ZF_Qi_Putong,
    ZF_Qi_Tuji,
    ZF_Qi_Tuji_Zuo,
    ZF_Qi_Tuji_You,

    /// <summary>
    /// Each Min/Max pair brackets one contiguous range; for example, the Qi range covers 4 through
    /// 7, so v belongs to it when ZF_Qi_Min &lt;= v &lt;= ZF_Qi_Max.
    /// </summary>
    ZF_Qiang_Min = ZF_Qiang_Putong,
    ZF_Qiang_Max = ZF_Qiang_Changqiang,
    ZF_Gong_Min = ZF_Gong_Putong,
    ZF_Gong_Max = ZF_Gong_Yuanshe,
    ZF_Qi_Min = ZF_Qi_Putong,
    ZF_Qi_Max = ZF_Qi_Tuji_You,

    ZF_Count = 8,
}
