/*
 * Shows a terms-agreement screen with two alternative panels: one where two checkboxes must both
 * be ticked, and one with an OK and a Cancel button. OnSelectAgreementType picks which panel is
 * visible. Awake wires the buttons and Start fills the labels, splitting the left text into two
 * halves that OnChangePage flips between. Confirming records the SDK version in config and
 * destroys the screen. Closing or cancelling opens a quit prompt whose confirm quits the
 * application. Update destroys the screen once both checkboxes are ticked, but only while the SDK
 * language is Korean.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAgreement : MonoBehaviour {

    /// <summary>
    /// Highest valid index into m_kListLeftPage; Start stores two halves, so pages 0 and 1 exist.
    /// </summary>
    private const int m_nMaxPage = 1;
    public GameObject m_kClose;
    public GameObject m_kKoreaPanel;
    public GameObject m_kJapanPanel;
    public UICheckbox m_kBtnLeft;
    public UICheckbox m_kBtnRight;
    public GameObject m_kBtnViewLeft;
    public GameObject m_kBtnViewRight;
    public UILabel m_kLabLeftContent;
    public UILabel m_kLabRightContent;
    public GameObject m_kJapanBtnOk;
    public GameObject m_kJapanBtnCancel;
    public UILabel m_kJapanLab;
    public GameObject m_kBtnChangePageLeft;
    private int m_nLeftPageindex = 0;

    private List<string> m_kListLeftPage = new List<string>();

    private void Awake()
    {
        UIEventListener.Get(m_kClose).onClick += OnExit;
        UIEventListener.Get (m_kBtnViewLeft).onClick += OnShowLeftView;
        UIEventListener.Get (m_kBtnViewRight).onClick += OnShowRightView;
        UIEventListener.Get (m_kJapanBtnOk).onClick += OnConfirm;
        UIEventListener.Get (m_kJapanBtnCancel).onClick += OnExit;
        // Plain assignment replaces any earlier page-change handler, while the other buttons add
        // to theirs.
        UIEventListener.Get (m_kBtnChangePageLeft).onClick = OnChangePage;
    }

    void OnConfirm(GameObject kGo)
    {
        string strVersion = SdkInterface.Instance().Version;
        // Stores the current SDK version under the account-version config key before the screen is
        // destroyed.
        ConfigSystem.Instance().SetString(ConfigSystem.ConfigType.Account_Version, strVersion);

        GameObject.Destroy(gameObject);
    }

    void OnExit(GameObject kGo)
    {
        string strContent = string.Format(ConstString.UI_Agreement_Quit);
        GameObject kAskUI = UIManager.Instance().ShowConfirmAskUI(strContent);
        // Only z is changed, to -1.1; x and y stay where the UI manager placed the prompt.
        kAskUI.transform.localPosition = new Vector3(kAskUI.transform.localPosition.x, kAskUI.transform.localPosition.y, -1.1f);
        // Each OnExit call subscribes these handlers on whatever prompt object ShowConfirmAskUI
        // returns.
        kAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnConfirm += OnQuitGame;
        kAskUI.GetComponent<UIMessageBoxConfirm>().m_eventOnCancel += OnCloseAskUI;
    }

    void OnQuitGame()
    {
        Application.Quit();
    }

    void OnCloseAskUI()
    {
        UIManager.Instance().OnCloseConfirmAskUI();
    }

    void Update () 
    {
        // This language check runs every frame; for any other language the checkbox state is
        // ignored and the screen stays open.
        RegionLanguage eValue = SdkInterface.Instance().Data.Language;
        if (eValue != RegionLanguage.Korean)
            return;
        // There is no OK button on this path: the screen closes itself as soon as both boxes are
        // checked.
        if(m_kBtnLeft.isChecked && m_kBtnRight.isChecked)
            GameObject.Destroy(gameObject);
	}

	void Start () 
    {
        // Literal backslash-n sequences become real line breaks before the split, so the halves
        // are measured on the converted string.
        string strLeftContent = ConstString.AgreementKoreanText03.Replace("\\n", System.Environment.NewLine);
        string strRightContent = ConstString.AgreementKoreanText04;
        string strJapanContent = ConstString.UI_JapanAgreement_Content;

        // The split is by character count, not by line: 101 characters give a first page of 50 and
        // a second of 51, possibly mid-word.
        m_kListLeftPage.Add(strLeftContent.Substring(0, strLeftContent.Length/2));
        m_kListLeftPage.Add(strLeftContent.Substring(strLeftContent.Length / 2));
        // The index starts at 0, so the first half is shown first.
        RefreshPageLeft();

        m_kLabRightContent.text = strRightContent.Replace("\\n", System.Environment.NewLine);
        m_kJapanLab.text = strJapanContent.Replace("\\n", System.Environment.NewLine);
	}

    void OnShowLeftView(GameObject kGo)
    {
        Application.OpenURL("http://www.service-terms.example:3890/terms.page");
    }

    void OnShowRightView(GameObject kGo)
    {
        Application.OpenURL("http://www.service-terms.example:3890/privacy.page");
    }

    /// <summary>
    /// Any other enum value leaves both panels as they are.
    /// </summary>
    public void OnSelectAgreementType(EAgreementType eType)
    {
        switch (eType)
        {
            case EAgreementType.EAT_Korea:
                m_kJapanPanel.SetActive(false);
                m_kKoreaPanel.SetActive(true);
                break;
            case EAgreementType.EAT_Japan:
                m_kJapanPanel.SetActive(true);
                m_kKoreaPanel.SetActive(false);
                break;
        }
    }

    void OnChangePage(GameObject kGo)
    {
        // Wraps around: from 0 it goes to 1; from 1, 1 + 1 > 1, so it goes back to 0.
        if (m_nLeftPageindex + 1 > m_nMaxPage)
            m_nLeftPageindex = 0;
        else m_nLeftPageindex += 1;
        RefreshPageLeft();
    }

    void RefreshPageLeft()
    {
        // The index stays in 0..m_nMaxPage, which matches the two entries Start adds.
        m_kLabLeftContent.text = m_kListLeftPage[m_nLeftPageindex];
    }
}
