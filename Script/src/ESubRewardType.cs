/// <summary>
/// Item ids within RG_NORMAL.
/// </summary>
public enum ESubRewardType
{
    ERT_Normal_EquipScreenCount,
}
