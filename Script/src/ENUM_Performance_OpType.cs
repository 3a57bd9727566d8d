/// <summary>
/// Guild war performance record kinds (op_type).
/// </summary>
public enum ENUM_Performance_OpType : uint
{
    enAttackFlag,
    enAttackYuanJun,
    enBuildingDefend,
    enBuildingGiveup,
    enBuildingKill,
    enBuildingVicDes,
}
