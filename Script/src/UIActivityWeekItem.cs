using UnityEngine;

/// <summary>
/// One row of the weekly activity calendar: the time and, for each day from Monday, the activity
/// shown that day. The first row is the heading with the day names.
/// </summary>
public class UIActivityWeekItem : UIDragBaseItem
{
    public GameObject m_kObjTitle;
    public GameObject m_kObjContent;
    public UILabel m_kLabTime;
    public UILabel[] m_kLabWeek = new UILabel[7];

    protected override void RefreshData()
    {
        UIData kData = Data as UIData;
        if (kData == null)
        {
            return;
        }
        m_kObjTitle.SetActive(kData.isFirstLine);
        m_kObjContent.SetActive(!kData.isFirstLine);
        if (!kData.isFirstLine)
        {
            m_kLabTime.text = kData.time;
            for (int i = 0; i < m_kLabWeek.Length; ++i)
            {
                m_kLabWeek[i].text = kData.strWeek[i];
            }
        }
        gameObject.SetActive(true);
    }

    public class UIData
    {
        public bool isFirstLine;
        public string time = string.Empty;
        public string[] strWeek = new string[7];
    }
}
