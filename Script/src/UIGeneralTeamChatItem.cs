using UnityEngine;

/// <summary>
/// One message in the team chat mini panel. The next row is stacked by the printed height of this
/// one plus 5.
/// </summary>
public class UIGeneralTeamChatItem : MonoBehaviour
{
    public UILabel m_kLabContent;

    private float m_fOffsetY = 0.0f;

    public void SetData(ChatMessage kInfo)
    {
        m_kLabContent.text = SYSChat.Instance().FormatMsg(kInfo.m_extraInfo);
        string strWrap = m_kLabContent.font.WrapText(m_kLabContent.text, m_kLabContent.lineWidth / m_kLabContent.transform.localScale.x, 0, true);
        Vector2 oSize = m_kLabContent.font.CalculatePrintedSize(strWrap, true, UIFont.SymbolStyle.None);
        m_fOffsetY = 5 + oSize.y * m_kLabContent.transform.localScale.y;
        gameObject.SetActive(true);
    }

    public Vector3 GetOffset()
    {
        return new Vector3(0, m_fOffsetY, 0);
    }
}
