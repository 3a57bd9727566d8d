/// <summary>
/// CSVAvatar's nType: a head icon or its frame.
/// </summary>
public enum EAvatarType
{
    EAT_ICON,
    EAT_FRAME,
}
