/// <summary>
/// Card sort contract over GUIDs: a pairwise Compare with a ref swap flag, or a long key from
/// GetValue.
/// </summary>
public interface ICardComparer
{
    bool Compare(int nFrontGuid, int nBackGuid, ref bool bCanSwap);

    void SetType(ESortType sortType, SORT_ORDER_TYPE orderType);

    ESortType GetSortType();

    SORT_ORDER_TYPE GetOrderType();

    // For heap sort
    long GetValue(int guid);
}
