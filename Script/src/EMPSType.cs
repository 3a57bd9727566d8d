/// <summary>
/// Passive skill types; the strategy ones are grouped apart from battle ones by
/// SYSCardSystem.GetPassiveSkillBigType.
/// </summary>
public enum EMPSType
{
    EMPST_Formation,
    EMPST_Bubbing,
    EMPST_Qiao,
    EMPST_Tuxi,
    EMPST_LueDuo,
    EMPST_YuLin,
    EMPST_ZhiSha,
    EMPST_HeMo,
    EMPST_BaiSu,
    EMPST_TanZai,
    EMPST_Treasure,
}
