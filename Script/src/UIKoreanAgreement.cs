/*
 * A blocking agreement panel that stays until both checkboxes are ticked. Update polls the two
 * boxes every frame; once both are checked it stores the SDK version under Account_Version in
 * config and destroys its own object. The close button quits the application instead of dismissing
 * the panel.
 */
using System;
using UnityEngine;
using System.Diagnostics;

public class UIKoreanAgreement : MonoBehaviour 
{
    public GameObject m_kClose;
    public UICheckbox m_kBtnLeft;
    public UICheckbox m_kBtnRight;

    void Awake()
    {
        UIEventListener.Get(m_kClose).onClick += OnExit;
        // Both boxes start unticked, so consent has to be given again each time the panel is
        // created.
        m_kBtnLeft.isChecked = false;
        m_kBtnRight.isChecked = false;
    }

    private void OnExit(GameObject kGo)
    {
        Application.Quit();
    }

    void Update()
    {
        // Both checkboxes must be ticked to dismiss the gate.
        if (m_kBtnLeft.isChecked && m_kBtnRight.isChecked)
        {
            string strVersion = Singleton<SdkInterface>.Instance().Version;
            // The stored version is saved before the panel destroys itself, so the check runs only
            // once per panel.
            Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_Version, strVersion);
            Destroy(this.gameObject);
        }
    }

    void OnShowLeftView(GameObject kGo)
    {
        Process.Start("IEXPLORE.EXE", "http://www.agreement.example:3890/terms");
    }

    void OnShowRightView(GameObject kGo)
    {
        Process.Start("IEXPLORE.EXE", "http://www.agreement.example:3890/privacy");
    }
}
