/// <summary>
/// 服务器分组类型
/// </summary>
public enum ServerGroupType
{
    /// <summary>
    /// 局域网
    /// </summary>
    SGT_LAN,
    /// <summary>
    /// 外网
    /// </summary>
    SGT_WAN,
}
