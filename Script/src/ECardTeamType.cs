/// <summary>
/// Card team kinds.
/// </summary>
public enum ECardTeamType
{
    ECTT_Item,
}
