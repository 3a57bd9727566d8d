/// <summary>
/// Supplies one compile-time path constant ending in a slash, for appending names.
/// </summary>
public class Common_Bg_Path
{
    public const string ATLAS_PATH = "Common/Bg/";
}
