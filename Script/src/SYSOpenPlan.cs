/// <summary>
/// Limit bits of systems opened by plan rather than by level.
/// </summary>
public class SYSOpenPlan
{
    public const int WUDOU_KEY = (int)ELimitIndex.LI_Kungfu;
}
