/// <summary>
/// One rune as the bag holds it: set, slot and quality from its table row, plus the base, main
/// and second attributes the server sends. The level is the base attribute EITEM_ATTR_LEVEL.
/// </summary>
public class RuneInfo
{
    public int Guid;
    public int Set;
    public int Pos;
    public int Quality;
    public bool Locked;
    public stValueGroup BaseParam = new stValueGroup();
    public stValueGroup MainAttr = new stValueGroup();
    public stValueGroup SecondAttr = new stValueGroup();

    public RuneInfo(int nGuid, int nSet, int nPos, int nQuality, bool bLocked)
    {
        Guid = nGuid;
        Set = nSet;
        Pos = nPos;
        Quality = nQuality;
        Locked = bLocked;
    }

    public bool GetLockState()
    {
        return Locked;
    }

    public int GetRuneLevel()
    {
        return BaseParam == null ? 0 : BaseParam.get_value((int)ITEM_BASE_ATTR.EITEM_ATTR_LEVEL);
    }

    public string GetRuneName()
    {
        CSVRuneSet.Item kSet = CSVRuneSet.Instance().GetItem(Set);
        return kSet == null ? string.Empty : kSet.name;
    }
}
