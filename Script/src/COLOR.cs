/// <summary>
/// Colour codes put before label text.
/// </summary>
public class COLOR
{
    public const string ms_colorRed = "[ff0000]";
    public const string ms_colorBlue = "[00baff]";
}
