/// <summary>
/// 资源包模式
/// </summary>
/// 

public enum UabModeType
{
    /// <summary>
    /// 当前运行时从远端服务器下载
    /// </summary>
    RemoteUab,    
    /// <summary>
    /// 从本地UAB资源包加载
    /// </summary>
    LocalUab,          
    /// <summary>
    /// 游戏包里面的原始资源文件
    /// </summary>
    LocalFile,         
}
