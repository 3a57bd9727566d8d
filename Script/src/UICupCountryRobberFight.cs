/*
 * Panel for sending troops against a robber on the country map. SetData must run before any
 * button, because it caches own player info, the target id and the starting troop count. The up
 * and down buttons step the count by a tenth of total troops, clamped to zero and the total. Fight
 * runs a chain of checks, then sends an attack or an assist request depending on whether the
 * target city belongs to the player's faction, and hides the panel.
 */
using UnityEngine;

/// <
/// 国战野地战
/// 
/// 
/// />
public class UICupCountryRobberFight : MonoBehaviour
{
    public GameObject m_kThisPanel;
    public UILabel m_kLbBingli;
    public GameObject m_kBtnUp;
    public GameObject m_kBtnDown;
    public GameObject m_kBtnFight;
    public GameObject m_kBtnClose;
    public UILabel m_kLabTitle;
    public UILabel m_kLabActionTip;
    public UITexture m_kTexBg;

    private int m_nTarRobberID;
    private int m_DetachTroops;
    private int m_increaseTroops;
    private sanguoprotocol.CCPlayer m_myInfo;

    void Start()
    {
        UIEventListener.Get(m_kBtnUp).onClick += OnClickBtnUp;
        UIEventListener.Get(m_kBtnDown).onClick += OnClickBtnDown;
        UIEventListener.Get(m_kBtnFight).onClick += OnClickBtnFight;
        UIEventListener.Get(m_kBtnClose).onClick += OnClickClose;
    }

    public void SetData(int tarRobberID)
    {
        // Caches the player info here, so the step clamp later uses the troop total as of this
        // call.
        m_myInfo = SYSCupCountrySystem.Instance().getMyselfInfo();

        m_nTarRobberID = tarRobberID;

        m_DetachTroops = m_myInfo.bingli;

        // Integer division sets the step: 95 troops gives a step of 9, and fewer than 10 troops
        // gives a step of 0, so the buttons change nothing.
        m_increaseTroops = m_DetachTroops / 10;

        m_kLbBingli.text = string.Empty + m_DetachTroops;

        // Whether the target city is in the player's own faction selects the title, the tip text
        // and the background texture.
        bool ownFaction = SYSCupCountrySystem.Instance().findCityByCityID(tarRobberID).faction == SYSCupCountrySystem.Instance().getMyselfFaction();

        m_kLabTitle.text = ownFaction ? ConstString.UI_CupCountryNotice14 : ConstString.UI_CupCountry_Notice48;
        m_kLabActionTip.text = ownFaction ? ConstString.UI_CupCountryNotice16 : ConstString.UI_CupCountry_Notice52;
        string strTexPath = ownFaction ? "bg_tufei_tex" : "bg_tufei01_tex";
        RenderUtility.LoadUITexture(
            m_kTexBg,
            "UI/WorldWar/" + strTexPath,
            RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED,
            "Common/Bg/Transparent");
    }

    void OnClickBtnUp(GameObject go)
    {
        m_DetachTroops += m_increaseTroops;

        // Caps the count at the cached total; for example, with 95 troops, 95 + 9 = 104 is clamped
        // back to 95.
        if (m_DetachTroops >= m_myInfo.bingli)
        {
            m_DetachTroops = m_myInfo.bingli;
        }

        m_kLbBingli.text = string.Empty + m_DetachTroops;
    }

    void OnClickBtnDown(GameObject go)
    {
        m_DetachTroops -= m_increaseTroops;

        // Floors the count at zero.
        if (m_DetachTroops <= 0)
        {
            m_DetachTroops = 0;
        }

        m_kLbBingli.text = string.Empty + m_DetachTroops;
    }

    void OnClickBtnFight(GameObject go)
    {
        // While the auto troop count is positive, no fight is sent; a confirm box appears whose
        // confirm calls OnReqAutoZhuJunCancel and whose cancel calls OnCloseAskUI.
        if (SYSCupCountrySystem.Instance().GetAutoBingliCount() > 0)
        {
            GameObject kGO = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_GuildFlag_Text07);
            kGO.gameObject.transform.localPosition += new Vector3(0, 0, -1);
            kGO.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += new UIMessageBoxConfirm.OnConfirm(OnReqAutoZhuJunCancel);
            kGO.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += new UIMessageBoxConfirm.OnCancel(CloseAskUI);
            return;
        }

        if (SYSCupCountrySystem.Instance().IsRobberGatherd(m_nTarRobberID))
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_Notice60);
            return;
        }

        if (m_DetachTroops == 0)
        {
            Singleton<UIManager>.Instance().ShowMessageUI(ConstString.UI_CupCountry_FightRobberBingLiZero);
            return;
        }

        //发与协助或者攻城类似
        if (ECCMyFactionState.E_CC_MFS_NORMAL != SYSCupCountrySystem.Instance().GetMyFactionState())
        {
            return;
        }

        // An own-faction city sends an attack with the troop count only; otherwise an assist
        // request carries the target id as well.
        if (SYSCupCountrySystem.Instance().findCityByCityID(m_nTarRobberID).faction == SYSCupCountrySystem.Instance().getMyselfFaction())
        {
            SYSCupCountrySystem.Instance().ReqAttackRobber(m_DetachTroops);
        }
        else
        {
            SYSCupCountrySystem.Instance().ReqAssistRobber(m_nTarRobberID, m_DetachTroops);
        }

        m_kThisPanel.SetActive(false);
    }

    void OnClickClose(GameObject go)
    {
        m_kThisPanel.SetActive(false);
    }

    private void OnReqAutoZhuJunCancel()
    {
        SYSCupCountrySystem.Instance().OnReqAutoZhuJunCancel();
    }

    private void CloseAskUI()
    {
        SYSCupCountrySystem.Instance().OnCloseAskUI();
    }
}
