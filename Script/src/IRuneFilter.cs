/// <summary>
/// Predicate over one RuneInfo, giving a yes or no for each rune.
/// </summary>
public interface IRuneFilter
{
    bool Filter(RuneInfo rune);
}
