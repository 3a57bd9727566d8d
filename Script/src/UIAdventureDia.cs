using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dialogue of an event: the speaker's name and what is said. The text of the event row is filled with the event's parameters.
/// </summary>
public class UIAdventureDia : MonoBehaviour
{
    public UILabel m_kLabName;
    public UILabel m_kLabDesc;
    public UITexture m_kTexPic;

    public void SetData(int nId, List<string> kParams)
    {
        CSVEventShow.Item kItem = CSVEventShow.Instance().GetItem(nId);
        if (kItem == null)
        {
            return;
        }
        m_kLabName.text = kItem.strNpcName;
        m_kLabDesc.text = string.Format(kItem.strDesc, kParams.ToArray());
        RenderUtility.LoadUITexture(m_kTexPic, kItem.strPicName);
    }
}
