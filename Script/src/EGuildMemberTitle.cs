/// <summary>
/// A guild member's title.
/// </summary>
public enum EGuildMemberTitle : uint
{
    EGM_Member,
    EGM_Manager,
    EGM_Leader,
}
