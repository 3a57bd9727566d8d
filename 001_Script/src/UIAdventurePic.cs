using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Picture of an event with its text. The text of the event row is filled with the event's parameters.
/// </summary>
public class UIAdventurePic : MonoBehaviour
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
