/// <summary>
/// Ranking lists.
/// </summary>
public enum RankType
{
    RT_GOLD_GIRL_RANK,
}
