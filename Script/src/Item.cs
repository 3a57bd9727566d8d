/// <summary>
/// Item attribute groups numbered from 1, base attribute keys, and item operation codes counted
/// from 0.
/// </summary>
public enum ITEM_ATTR_GROUP
{
    EITEM_BASE_ATTR = 1,
    EITEM_MAIN_ATTR = 2,
    EITEM_SECOND_ATTR = 3,
    /// <summary>
    /// One past the last group, which is 3.
    /// </summary>
    EITEM_GROUP_COUNT = 4,
}

public enum ITEM_BASE_ATTR
{
    EITEM_ATTR_LEVEL = 1,
    EITEM_ATTR_COUNT = 2,
    EITEM_ATTR_LOCKED = 3,
}

public enum ITEM_OP_TTYPE
{
    EITEM_SYNC = 0,
    EITEM_UPGRADE,
    EITEM_DELETE,
    EITEM_REFINE,
    EITEM_ENCHANT,
    EITEM_ADD,
    EITEM_LOCK,
    EITEM_PERFECT,
    EITEM_SMRITI,
}
