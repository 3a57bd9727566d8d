using UnityEngine;

/// <summary>
/// Formation screen over the battle field: shows the plan in use and which kind of piece (warrior,
/// equipment, trap) is being placed.
/// </summary>
public class UIBuzhenNew : UIScriptBase
{
    public Camera m_kMainCamera;
    public UILabel m_kLabPlanName;

    private EGridType m_eGridType = EGridType.EGT_Warrior;

    void Start()
    {
        RefreshTroopPlan();
    }

    public Camera GetMainCamera()
    {
        return m_kMainCamera;
    }

    public void ChangeGridType(EGridType eType)
    {
        m_eGridType = eType;
    }

    /// <summary>
    /// A new piece is put at the centre of the field, from where the player drags it.
    /// </summary>
    public Vector3 GetValidGridPos(EGridType eType)
    {
        return Vector3.zero;
    }

    public void RefreshTroopPlan()
    {
        int nPlan = Singleton<SYSBuduiSystem>.Instance().GetUsingPlan();
        m_kLabPlanName.text = Singleton<SYSBuduiSystem>.Instance().GetTroopPlanName(nPlan);
    }

    /// <summary>
    /// Before a plan switch the placing goes back to warriors.
    /// </summary>
    public void Reset()
    {
        m_eGridType = EGridType.EGT_Warrior;
    }

    public void ClearUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Buzhen_New);
    }
}
