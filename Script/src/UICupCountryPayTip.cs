/*
 * Fills a tip with three resource amounts, one per label; SetData logs an error and changes
 * nothing unless exactly three labels are assigned.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryPayTip : MonoBehaviour
{
    public UILabel[] m_kResources;

	
    public void SetData(int resource1, int resource2, int resource3)
    {
        if (m_kResources == null || m_kResources.Length != 3)
        {
            Debug.LogError("UICupCountryPayTip配置错误");
            return;
        }
        m_kResources[0].text = resource1.ToString();
        m_kResources[1].text = resource2.ToString();
        m_kResources[2].text = resource3.ToString();
    }	
}
