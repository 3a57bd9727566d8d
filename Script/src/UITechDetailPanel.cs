using UnityEngine;
using System.Text;

/// <summary>
/// Detail of one troop type in the tech screen: its name and the soldier kinds of that type with
/// their levels. The back button returns to the overview.
/// </summary>
public class UITechDetailPanel : MonoBehaviour
{
    public UITechNew m_kMainPanel;
    public UILabel m_kLabName;
    public UILabel m_kLabSoldiers;
    public GameObject m_kBtnBack;

    void Start()
    {
        UIEventListener.Get(m_kBtnBack).onClick += OnBtnBack;
    }

    public void OnEnter(EMiliType eMiliType)
    {
        m_kLabName.text = Singleton<SYSCardSystem>.Instance().GetCardMiliName(eMiliType);
        StringBuilder kText = new StringBuilder();
        foreach (CSVSoldireTech.Item kItem in CSVSoldireTech.Instance().m_kItems.Values)
        {
            if (kItem.nType == (int)eMiliType)
            {
                kText.AppendLine(kItem.strName + " " + kItem.strLevel);
            }
        }
        m_kLabSoldiers.text = kText.ToString();
    }

    void OnBtnBack(GameObject go)
    {
        m_kMainPanel.OnLeaveDetail();
    }
}
