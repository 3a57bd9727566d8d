/// <summary>
/// Guild war stage flags.
/// </summary>
public enum EStageDesignDefine : uint
{
    SD_Deploy,
    SD_Begin,
}
