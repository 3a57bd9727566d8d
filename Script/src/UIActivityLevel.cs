using UnityEngine;

/// <summary>
/// Equipment activity screen: the battles allowed and, for each of its three levels, the power it
/// asks for. The close button leaves it.
/// </summary>
public class UIActivityLevel : UIScriptBase
{
    public UILabel m_kLabBattleNum;
    public UILabel[] m_kLabZhanli = new UILabel[3];
    public GameObject m_kBtnClose;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
    }

    public void SetData(int nActivityID)
    {
        SYSActivityEquipment kActivity = Singleton<SYSActivitySystem>.Instance().GetAcivity(nActivityID) as SYSActivityEquipment;
        if (kActivity == null)
        {
            return;
        }
        m_kLabBattleNum.text = kActivity.m_iMaxBattleNum.ToString();
        for (int i = 0; i < m_kLabZhanli.Length && i < kActivity.m_kZhanliList.Length; ++i)
        {
            m_kLabZhanli[i].text = kActivity.m_kZhanliList[i].ToString();
        }
    }

    void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Activity_Equipment);
    }
}
