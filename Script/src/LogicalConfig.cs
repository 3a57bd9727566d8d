//全局配置逻辑数据，从配置表读出后存储这里
//该类不应可以被修改
public class LogicalConfig
{
    /// <summary>
    /// Eagerly created single instance; the private constructor stops other code from making
    /// another.
    /// </summary>
    static public LogicalConfig Instance = new LogicalConfig();
    private LogicalConfig()
    {
    }

    //weaponImgId　有了武器与坐骑的性别无关，所以该字符的前两位设为00
    static string resNormalPath = "CardRes/Weapon/{0}";
    /// <summary>
    /// Holds the same text as resNormalPath, so ResNormalPath and ResSexPath return identical
    /// strings.
    /// </summary>
    static string resSexPath = "CardRes/Weapon/{0}";
    static string cardImgPath = "CardRes/Avatar/Card/{0}";

    // 兵器模型路径
    public string ResNormalPath
    {
        get { return resNormalPath; }
    }

    public string ResSexPath
    {
        get { return resSexPath; }
    }

    // 武器头像
    public string CardImgPath
    {
        get { return cardImgPath; }
    }
}
