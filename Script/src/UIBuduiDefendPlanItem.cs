using UnityEngine;

/// <summary>
/// One row of the defence plans: the plan that defends in one battle type, with a button to pick
/// another plan for it.
/// </summary>
public class UIBuduiDefendPlanItem : MonoBehaviour
{
    public UILabel m_kLabPlanName;
    public GameObject m_kBtnChange;
    public GameObject m_kObjSelect;

    private int m_nBattleType;

    void Start()
    {
        UIEventListener.Get(m_kBtnChange).onClick += OnBtnChange;
    }

    public void SetData(int nBattleType)
    {
        m_nBattleType = nBattleType;
        int nPlan = SYSBuduiSystem.Instance().GetDefendPlanIndex(nBattleType);
        m_kLabPlanName.text = SYSBuduiSystem.Instance().GetTroopPlanName(nPlan);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// While a plan is being chosen, the row being changed is marked and the change buttons hide.
    /// </summary>
    public void SetConfigState(bool bFlag, int nBattleType)
    {
        m_kObjSelect.SetActive(bFlag && nBattleType == m_nBattleType);
        m_kBtnChange.SetActive(!bFlag);
    }

    void OnBtnChange(GameObject go)
    {
        SYSBuduiSystem.Instance().SetCurChangeDefendBatteType(m_nBattleType);
        MessageHelper.Broadcast(MessageName.MN_DoChangeDefendPlan, true, m_nBattleType);
    }
}
