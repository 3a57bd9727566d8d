/// <summary>
/// 地区语言
/// </summary>
public  enum RegionLanguage
{
    /// <summary>
    /// 简体中文
    /// </summary>
    SimpleChinese,
    /// <summary>
    /// 繁体中文
    /// </summary>
    TraditionalChinese,
    /// <summary>
    /// 日文
    /// </summary>
    Japanese,
    /// <summary>
    /// 韩文
    /// </summary>
    Korean,
    /// <summary>
    /// 泰文
    /// </summary>
    Thailand,
    /// <summary>
    /// 英文
    /// </summary>
    English,
    /// <summary>
    /// 越文
    /// </summary>
    Vietnam,
}
