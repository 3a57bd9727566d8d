using UnityEngine;

/// <summary>
/// One line of the notice popup UIMessageBox.
/// </summary>
public class UIMessageBoxItem : MonoBehaviour
{
    public UILabel m_kLabMessage;

    public void SetData(string strMsg)
    {
        m_kLabMessage.text = strMsg;
        gameObject.SetActive(true);
    }
}
