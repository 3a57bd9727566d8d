/// <summary>
/// 分享类型
/// </summary>
public enum ShareType
{
    /// <summary>
    /// 微信好友
    /// </summary>
    ST_WXAppMessage,

    /// <summary>
    /// 微信朋友圈
    /// </summary>
    ST_WXTimeline,

    /// <summary>
    /// 微信收藏
    /// </summary>
    ST_WXFavorite,

    /// <summary>
    /// 新浪微博
    /// </summary>
    ST_Sina,
}
