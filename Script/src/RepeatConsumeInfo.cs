/*
 * Plain data holders for a repeatable level. Each LevelInfo owns lists of consumption entries,
 * condition entries, reward and extra-reward ResData items, and recommended warrior ids. Every
 * list and string starts non-null, so callers can add to them or read them without null checks.
 */
using System.Collections.Generic;
using sanguoprotocol;

public class RepeatConsumeInfo
{
    public int m_nConsumeTypeParam1;
    public int m_nConsumeTypeParam2;
    public int m_nConsumeNum;
}

public class RepeatConditionInfo
{
    public int m_nRepeatTypeParam1;
    public int m_nRepeatTypeParam2;
    public int m_nRepeatTypeParam3;
}

public class LevelInfo
{
    public int m_nLevelId;
    public int m_nMaxRewardCount;
    public bool m_bOpened;
    public string m_strLevelName = string.Empty;
    public string m_strLevelDesc = string.Empty;
    public string m_strDropDesc = string.Empty;
    public List<RepeatConsumeInfo> m_kListConsumeInfo = new List<RepeatConsumeInfo>();
    public List<RepeatConditionInfo> m_kListConditionInfo = new List<RepeatConditionInfo>();
    public List<ResData> m_kListRewardItem = new List<ResData>();
    public List<ResData> m_kListExtraReward = new List<ResData>();
    public List<int> m_kListRecommendWarriors = new List<int>();
    public int m_nRepeatMility = 1;
}
