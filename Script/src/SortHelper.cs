/// <summary>
/// Tells whether two float values are out of order for the given direction; equal values never
/// swap, so ties keep their order.
/// </summary>
public class SortHelper
{
    public static bool CanSortSwap(NORMAL_SORT_TYPE eSort, float fFrontValue, float fBackValue)
    {
        if (fFrontValue == fBackValue)
            return false;

        if ((eSort == NORMAL_SORT_TYPE.NST_BIG_IN_FRONT && fBackValue > fFrontValue) ||
            (eSort == NORMAL_SORT_TYPE.NST_SML_IN_FRONT && fBackValue < fFrontValue))
        {
            return true;
        }

        return false;
    }
}
