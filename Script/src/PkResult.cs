/// <summary>
/// Outcome of a duel (PK) between two warriors, kept with the effect controller's PK data.
/// </summary>
public enum PkResult
{
}
