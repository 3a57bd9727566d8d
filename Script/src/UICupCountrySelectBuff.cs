using UnityEngine;

/// <summary>
/// One team buff offered before a country war fight: name, description, cost and icon.
/// </summary>
public class UICupCountrySelectBuff : MonoBehaviour
{
    public UILabel m_kLabName;
    public UILabel m_kLabDesc;
    public UILabel m_kLabCost;
    public UITexture m_kTexIcon;

    public void SetData(CSVCupCountryTeamBuff.Item kItem)
    {
        m_kLabName.text = kItem.strName;
        m_kLabName.color = new Color(kItem.fColorR, kItem.fColorG, kItem.fColorB);
        m_kLabDesc.text = kItem.strDesc;
        m_kLabCost.text = kItem.nCost.ToString();
        RenderUtility.LoadUITexture(m_kTexIcon, kItem.strTex);
    }
}
