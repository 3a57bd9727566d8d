/// <summary>
/// Sides as a team battle shows them: the player's team fights as red.
/// </summary>
public static class GeneralTeam
{
    public const ESide E_Member = ESide.SIDE_Red;
}
