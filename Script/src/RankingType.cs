/// <summary>
/// Ranking kinds.
/// </summary>
public enum RankingType
{
    EEQquipRank,
}
