using UnityEngine;

/// <summary>
/// Small notice panel, e.g. telling where a missing material comes from. A click closes it.
/// </summary>
public class UIAdvStarNotice : MonoBehaviour
{
    public UILabel m_kLabContent;
    public GameObject m_kBtnClose;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
    }

    /// <summary>
    /// Names the material card.
    /// </summary>
    public void SetNotic(int nCardCsvID)
    {
        CSVCard.Item kItem = CSVCard.Instance().GetItem(nCardCsvID);
        SetNotic(kItem != null ? kItem.strName : string.Empty);
    }

    public void SetNotic(string strContent)
    {
        m_kLabContent.text = strContent;
    }

    void OnClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
