/// <summary>
/// EVT_None is 0, and the three view kinds take 1 to 3.
/// </summary>
public enum EViewType
{
    EVT_None = 0,
    EVT_Normal,
    EVT_Global,
    EVT_Detail,
}
