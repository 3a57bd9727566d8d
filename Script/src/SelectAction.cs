/// <summary>
/// 查询(从合服的数据源)数据库时, 发犯的请求
/// </summary>
public enum SelectAction
{
    /// <summary>
    /// None is 0, which is the default before any request.
    /// </summary>
    None,
    Select,//查询数据
    Cancel,//取消查询
}
