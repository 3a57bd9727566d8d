/// <summary>
/// Arena buff kinds.
/// </summary>
public enum ARENA_BUFF_TYPE
{
    EA_STRONG_BUFF,
    EA_REVENGE_BUFF,
}
