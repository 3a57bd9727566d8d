/// <summary>
/// Version record for one downloadable resource.
/// </summary>
public class UabVersionInfo
{
    /// <summary>
    /// 资源版本号
    /// </summary>
    public int Version { get; set; }
    /// <summary>
    /// 资源MD5值
    /// </summary>
    public string MD5 { get; set; }
    /// <summary>
    /// 大小
    /// </summary>
    public long Size { get; set; }
    /// <summary>
    /// 优先级
    /// </summary>
    public int Priority { get; set; }
    /// <summary>
    /// 时间
    /// </summary>
    public string DateTime { get; set; }
    /// <summary>
    /// 源文件的MD5
    /// </summary>
    public string SrcMD5 { get; set; }
    /// <summary>
    /// 是否强制下载
    /// </summary>
    public int IsDownLoad { get; set; }
}
