/// <summary>
/// Selection mode, single as 0 or multi as 1, and selection sort keys where SST_None is 3.
/// </summary>
public enum ESelectMode
{
    SM_Single = 0,  // 单选。
    SM_Multi,       // 多选。
}

public enum ESelectSortType
{
    SST_Quality = 0,
    SST_Country,
    SST_Militype,
    SST_None, // 不排序
}
