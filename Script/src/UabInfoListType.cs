/// <summary>
/// 资源包列表类型
/// </summary>
public enum UabInfoListType
{
    /// <summary>
    /// Count is 3 and is not a list, so it can be used to size arrays indexed by the types above
    /// it.
    /// </summary>
    Critical,
    Essential,
    Deferred,
    Count,
}
