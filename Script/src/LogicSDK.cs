/// <summary>
/// Content folders the battle logic loads, as indexes into UabManager's list files (U.lst, Uab.lst
/// with CSV and INI, Uab2.lst with Lua).
/// </summary>
public class LogicSDK
{
    public enum FolderType
    {
        BattleCommon,
        Config,
        Lua,
    }
}
