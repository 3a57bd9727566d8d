/*
 * Drives a rename dialog. SetData stores the rename kind, shows the object and fills in the title,
 * length hint and price; only the guild-name kind does any work. Confirm opens a shared yes/no
 * box. Its OK handler validates the typed name, checks the player's money, sends the rename
 * request and hides the dialog.
 */
using UnityEngine;

public class UIGuildChangeName : MonoBehaviour {

    public UILabel m_kLabTitle;
    public UILabel m_kLabDefaultDesc;
    public UIInput m_kInput;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnClose;
    public UILabel m_kLabPrice;

    /// <summary>
    /// Set by SetData and read by both RefreshUI and OnConfirm; the player-name case does nothing
    /// in either.
    /// </summary>
    private EChangeNameType m_eType;
    private int m_nMinChar;
    private int m_nMaxChar;

	void Start () 
    {
        UIEventListener.Get(m_kBtnConfirm).onClick += OnConfirm;
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
	}

    public void SetData(EChangeNameType eType)
    {
        m_eType = eType;
        gameObject.SetActive(true);
        RefreshUI();
    }

    void RefreshUI()
    {
        switch (m_eType)
        {
            case EChangeNameType.ECNT_PlayerName:
                break;

            case EChangeNameType.ECNT_GuildName:
                m_kLabTitle.text = ConstString.UI_GuildChangeName01;
        		// The call with true is stored as the minimum and the call with false as the
        		// maximum; both are kept so OnClose can rebuild the hint text.
        		m_nMinChar = Singleton<SYSGuild>.Instance().GetNameLimit(EGuildContentType.EGCT_Name, true);
                m_nMaxChar = Singleton<SYSGuild>.Instance().GetNameLimit(EGuildContentType.EGCT_Name, false);
                m_kLabDefaultDesc.text = string.Format(ConstString.UI_GuildChangeName02, m_nMinChar, m_nMaxChar);
                m_kLabPrice.text = Singleton<SYSGuild>.Instance().GetGuildNamePrice().ToString();
                break;
        }
    }

    void OnConfirm(GameObject kGo)
    {
        switch (m_eType)
        {
            case EChangeNameType.ECNT_PlayerName:
                break;

            case EChangeNameType.ECNT_GuildName:
                GameObject kMsgBox = Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.WeatherToChangeName);
                kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnChangeNameOk;
                kMsgBox.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
                kMsgBox.GetComponent<UIMessageBoxConfirm>().SetDepth(-9.0f);
                break;
        }
    }

    void OnChangeNameOk()
    {
        // An empty error string means the name passed the check; any other text is shown as a
        // notice and the dialog stays open.
        string strErr = Singleton<SYSGuild>.Instance().OnCheckName(m_kInput.text);
        if (strErr != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strErr);
            return;
        }

        int nMoney = SYSInfoSystem.Instance().GetMoney();
        // The money check uses GetChangeNamePrice, a separate call from the GetGuildNamePrice
        // shown on the price label.
        if (nMoney >= Singleton<SYSGuild>.Instance().GetChangeNamePrice())
        {
            // The dialog closes only after the request is sent; a shortfall leaves it open with a
            // notice instead.
            Singleton<SYSGuild>.Instance().OnReqChangeGuildName(m_kInput.text);
            OnClose(null);
        }
        else
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.MoneyNotEnough);
        }

    }
    void OnCloseAskUI()
    {
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }

    void OnClose(GameObject kGo)
    {
        gameObject.SetActive(false);
        // Closing also replaces the typed text with the formatted length hint built from the
        // limits stored in RefreshUI.
        m_kInput.text = string.Format(ConstString.UI_GuildChangeName02, m_nMinChar, m_nMaxChar);
    }
}
