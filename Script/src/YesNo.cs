/// <summary>
/// Table yes/no flags.
/// </summary>
public enum YesNo
{
    YN_Yes = 1,
}
