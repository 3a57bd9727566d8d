/*
 * Shows the inheritance notices and an input field, then greys out and disables the OK button when
 * the extra-inherit flag is set or the player's highest power is above the configured limit. OK
 * asks for confirmation and then sends the input text to the info system.
 */
using UnityEngine;

public class UIStoreInherit : UIDragBaseItem
{
    public UILabel m_kLabInherit;
    public UILabel m_kLabStatic;
    public UILabel m_kLabNotice;
    public GameObject m_kBtnOk;
    public UIInput m_kInput;
   
    void Start()
    {
        m_kLabStatic.text = string.Format(ConstString.UI_Inherit_Notice02, ConstString.UI_Inherit_Notice01);
        m_kLabNotice.text = string.Format(ConstString.UI_Inherit_Notice03, SYSInfoSystem.Instance().GetInherit());
        UIEventListener.Get(m_kBtnOk).onClick = OnReqInherit;
        //-- 判断继承次数是否为0，战斗力是否满足要求
        string strZhanli;
        Singleton<UT_IniConfigSystem>.Instance().Get("Inherit", "ZhanliLimit", out strZhanli);

        bool bMaxCount = SYSInfoSystem.Instance().m_bHasExtraInherit;
        bool bMaxZHLimit =  Singleton<SYSRemotePlayerSystem>.Instance().FillCommonPlayerInfo(PlayerData.Instance().GetPlayerID()).m_nMaxZhanli > System.Convert.ToInt32(strZhanli);

        // The double negation reduces to bMaxCount || bMaxZHLimit, so either condition greys the
        // button.
        bool srckBtnGray =  !(!bMaxCount && !bMaxZHLimit);
        Singleton<UIManager>.Instance().SetGrayAndInteractable(m_kBtnOk, srckBtnGray);
    }

    private void OnReqInherit(GameObject kGo)
    {
        // Empty input does nothing and shows no dialog.
        if (string.IsNullOrEmpty(m_kInput.text)) return;
        Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Inherit_Notice04, OnConfirm, null);
    }

    private void OnConfirm()
    {
        SYSInfoSystem.Instance().OnReqInherit(m_kInput.text);
    }
}
