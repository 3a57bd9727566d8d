/// <summary>
/// Passive skill ranges by soldier kind; Militype 0 maps to RT_INFANTRY and each later kind to the
/// next value.
/// </summary>
public enum ERType
{
    RT_INFANTRY = 1,
    RT_ARCHER,
    RT_CAVALRY,
}
