/*
 * Client-side school state: a training count, plus a dictionary keyed by int that holds one
 * SchoolCardData record per card in training.
 */
using System.Collections.Generic;

public class SchoolData
{
    public int m_nOnTrainingCount = 0;

    // 正在训练的武将。
    public Dictionary<int, SchoolCardData> m_CardsInSchool = new Dictionary<int, SchoolCardData>();
}

public class SchoolCardData
{
    public int vGuid;      // GUID
    public int vList_idx;  // 位置信息
    public int vLevel;     // 当前等级
    public int vTarget_level;  // 期望等级
    public long vEndTime;       // 结束时间。
    public bool bNeedRequest = false;
}
