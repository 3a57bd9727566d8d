/// <summary>
/// SdkUrl类型
/// </summary>
public enum SdkUrlType
{    
    /// <summary>
    /// 下载地址    
    /// </summary>
    DownLoadUrl = 1,
    /// <summary>
    /// 评价地址
    /// </summary>
    ScoreUrl,    
    /// <summary>
    /// 公告地址
    /// </summary>
    AnnouncementUrl,    
}
