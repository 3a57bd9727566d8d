/// <summary>
/// Ranking refresh kinds.
/// </summary>
public enum RankAction
{
    RA_ARENA_RANK,
}
