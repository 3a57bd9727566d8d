using UnityEngine;

/// <summary>
/// Equipment view of a card's soldiers; the back button returns to the soldier choice.
/// </summary>
public class UICardWarriorsEquipment : MonoBehaviour
{
    public UICardWarriorsOpreation m_kMainPanel;
    public UILabel m_kLabCardName;
    public GameObject m_kBtnBack;

    void Start()
    {
        UIEventListener.Get(m_kBtnBack).onClick += OnBtnBack;
    }

    public void SetData(int nGuid)
    {
        Card kCard = Singleton<SYSCardSystem>.Instance().FindOneCard(nGuid);
        m_kLabCardName.text = kCard != null ? kCard.Name() : string.Empty;
    }

    void OnBtnBack(GameObject go)
    {
        m_kMainPanel.OpenUI(2);
    }
}
