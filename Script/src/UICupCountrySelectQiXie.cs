using UnityEngine;
using sanguoprotocol;

/// <summary>
/// One siege weapon kind of the player: how many are owned and whether it is the one carried.
/// Slot nIndex shows the kind nIndex + 1.
/// </summary>
public class UICupCountrySelectQiXie : MonoBehaviour
{
    public UILabel m_kLabCount;
    public GameObject m_kObjEquip;

    public void SetData(int nIndex, CCPlayer kPlayer)
    {
        int nCount = kPlayer.qixies != null && nIndex < kPlayer.qixies.Count ? kPlayer.qixies[nIndex] : 0;
        m_kLabCount.text = nCount.ToString();
        m_kObjEquip.SetActive(kPlayer.equipQixie == nIndex + 1);
    }
}
