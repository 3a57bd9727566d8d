/// <summary>
/// The group a passive skill type belongs to.
/// </summary>
public enum EMPSBigType
{
    EMPSBT_Battle,
    EMPSBT_Strategy,
}
