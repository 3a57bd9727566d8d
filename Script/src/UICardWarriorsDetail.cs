/*
 * Fills the labels and icon from one CSVSoldireTech row; nWuli, nBing and nZhili are written as
 * plain integers. A null row leaves everything unchanged, so the panel keeps showing the previous
 * soldier.
 */
using UnityEngine;

/// <summary>
/// Detail of one soldier kind: name, level, picture, description and its three values.
/// </summary>
public class UICardWarriorsDetail : MonoBehaviour
{
    public UILabel m_kLabName;
    public UILabel m_kLabLevel;
    public UILabel m_kLabDesc;
    public UILabel m_kLabSkillDesc;
    public UILabel m_kLabWuli;
    public UILabel m_kLabBing;
    public UILabel m_kLabZhili;
    public UITexture m_kTexIcon;

    public void SetData(CSVSoldireTech.Item kItem)
    {
        if (kItem == null)
        {
            return;
        }
        m_kLabName.text = kItem.strName;
        m_kLabLevel.text = kItem.strLevel;
        m_kLabDesc.text = kItem.strWarriorDesc;
        m_kLabSkillDesc.text = kItem.strWarriroSkillDesc;
        m_kLabWuli.text = kItem.nWuli.ToString();
        m_kLabBing.text = kItem.nBing.ToString();
        m_kLabZhili.text = kItem.nZhili.ToString();
        RenderUtility.LoadUITexture(m_kTexIcon, kItem.strTexName);
    }
}
