/*
 * Shows one title row in the announcement list. SetData shows the title, with the sort value
 * appended when BeConnectLan is true. A click asks the owning UIAnn to select this entry's key,
 * and SetSelect swaps the background sprite.
 */
using UnityEngine;

public class UIAnnItem : MonoBehaviour
{
    public UIAnn m_kMainPanel;
    public UILabel m_kLabContent;
    private string strTitle;
    private AnnData m_kData;
    public UISprite m_kSpriteBg;

    public void SetData(AnnData data)
    {
        m_kData = data;
        m_kLabContent.text = m_kData.strTitle;

        if (SYSServerSystem.Instance().BeConnectLan)
        {
            // A title "News" with sort 5 shows as "News(5)".
            m_kLabContent.text += "(" + m_kData.nSort + ")";
        }

        gameObject.SetActive(true);

    }

    public int GetKey()
    {
        return m_kData.nKey;
    }

    public string GetContent()
    {
        return m_kData.strContent;
    }

    public void SetSelect(bool bFlag)
    {
        // The "02" sprite marks the selected row; the "01" sprite marks the others.
        m_kSpriteBg.spriteName = bFlag ? "bg_ComBig02_Tex" : "bg_ComBig01_Tex";
        
    }

    void OnClick()
    {
        m_kMainPanel.SelectItem(m_kData.nKey);
    }
}
