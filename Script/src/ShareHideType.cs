/// <summary>
/// 分享时隐藏的内容
/// </summary>
public enum ShareHideType
{
    /// <summary>
    /// SHT_None is 0, so a default value hides nothing.
    /// </summary>
    SHT_None,
    SHT_Card,
    SHT_Player,
}
