/// <summary>
/// manager声明-资源类型
/// </summary>
/// 

public enum ResourceURLType
{
    /// <summary>
    /// The values are implicit from 0, so inserting a member shifts every later value.
    /// </summary>
    MajorVersion,        //当前的主版本地址
    Announcement,        //最新的公告地址
    AssetBundles,        //AssetBundles更新地址
    Obb,                 //AndroidObb下载地址
    ClientVersion,       //最新的客户端版本地址
    GlobalAnnouncement   //最新的全局公告的地址
}
