using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Filter panel of the weapon screen. A choice goes up as SetFilterParam with the kind first
/// (0 quality, 1 type, 2 ultra attribute) and the chosen value after it. The ultra attribute
/// choice is not offered while recycling.
/// </summary>
public class UIWeaponFilter : MonoBehaviour
{
    public GameObject[] m_kBtnQualities;
    public GameObject[] m_kBtnTypes;
    public GameObject m_kObjPassive;

    void Start()
    {
        for (int i = 0; i < m_kBtnQualities.Length; ++i)
        {
            UIEventListener.Get(m_kBtnQualities[i]).onClick += OnBtnQuality;
        }
        for (int i = 0; i < m_kBtnTypes.Length; ++i)
        {
            UIEventListener.Get(m_kBtnTypes[i]).onClick += OnBtnType;
        }
    }

    public void RefreshFilterByRecycle(bool bRecycle)
    {
        m_kObjPassive.SetActive(!bRecycle);
    }

    void OnBtnQuality(GameObject go)
    {
        SendFilter(0, System.Array.IndexOf(m_kBtnQualities, go) + 1);
    }

    void OnBtnType(GameObject go)
    {
        SendFilter(1, System.Array.IndexOf(m_kBtnTypes, go) + 1);
    }

    /// <summary>
    /// Sent up by UIWeaponPassiveFilterItem.
    /// </summary>
    void SetSelectPassive(int nId)
    {
        SendFilter(2, nId);
    }

    void SendFilter(int nKind, int nValue)
    {
        List<int> kList = new List<int>();
        kList.Add(nKind);
        kList.Add(nValue);
        SendMessageUpwards("SetFilterParam", kList);
    }
}
