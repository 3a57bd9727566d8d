/// <summary>
/// Card advance levels.
/// </summary>
public enum EAdvanceLevel
{
    AL_Ghost = 2,
    AL_God = 3,
}
