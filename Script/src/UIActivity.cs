using UnityEngine;

/// <summary>
/// Activity list screen. SetDefaultActivity picks the activity shown first: its title and time.
/// </summary>
public class UIActivity : UIScriptBase
{
    public UILabel m_kLabTitle;
    public UILabel m_kLabTime;

    public void SetDefaultActivity(int nActivityID)
    {
        CSVActivity.Item kItem = CSVActivity.Instance().GetItem(nActivityID);
        if (kItem == null)
        {
            return;
        }
        m_kLabTitle.text = kItem.strDefaultTitle;
        m_kLabTime.text = kItem.strDefaultTimeDes;
    }
}
