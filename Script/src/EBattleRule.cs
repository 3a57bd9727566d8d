/// <summary>
/// Battle rules a passive skill type stands for; values are the passive types of EPassiveSkill.
/// </summary>
public enum EBattleRule
{
    EBR_JiangHun = EPassiveSkill.ES_Jianghun,
}
