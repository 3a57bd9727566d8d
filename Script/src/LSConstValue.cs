/// <summary>
/// Gives the integer zero a name as a compile-time constant.
/// </summary>
public class LSConstValue
{
    public const int NUM_ZERO = 0;
}
