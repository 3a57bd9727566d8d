using UnityEngine;

/// <summary>
/// Weapon smelt panel: the smelt button asks the server to smelt the weapon's slot that is picked,
/// the reset button to reset it.
/// </summary>
public class UIWeaponSmelt : MonoBehaviour
{
    public UILabel m_kLabName;
    public GameObject[] m_kBtnSlots = new GameObject[3];
    public GameObject m_kBtnSmelt;
    public GameObject m_kBtnReset;

    private MagicWeapon m_kWeapon;
    private int m_nSlot;

    void Start()
    {
        for (int i = 0; i < m_kBtnSlots.Length; ++i)
        {
            UIEventListener.Get(m_kBtnSlots[i]).onClick += OnBtnSlot;
        }
        UIEventListener.Get(m_kBtnSmelt).onClick += OnBtnSmelt;
        UIEventListener.Get(m_kBtnReset).onClick += OnBtnReset;
    }

    public void SetWeapon(MagicWeapon kWeapon)
    {
        m_kWeapon = kWeapon;
        m_kLabName.text = kWeapon != null ? kWeapon.GetName() : string.Empty;
    }

    void OnBtnSlot(GameObject go)
    {
        m_nSlot = System.Array.IndexOf(m_kBtnSlots, go);
    }

    void OnBtnSmelt(GameObject go)
    {
        if (m_kWeapon != null)
        {
            Singleton<SYSMagicWeapon>.Instance().Smelt(m_kWeapon.Guid, m_nSlot);
        }
    }

    void OnBtnReset(GameObject go)
    {
        if (m_kWeapon != null)
        {
            Singleton<SYSMagicWeapon>.Instance().ResetSmelt(m_kWeapon.Guid, m_nSlot);
        }
    }
}
