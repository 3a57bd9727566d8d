using UnityEngine;

/// <summary>
/// Formation screen over the battle field: shows the plan in use.
/// </summary>
public class UIBuzhenNew : UIScriptBase
{
    public Camera m_kMainCamera;
    public UILabel m_kLabPlanName;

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

    public void Reset()
    {
    }

    public void ClearUI()
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Buzhen_New);
    }
}
