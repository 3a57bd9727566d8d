/*
 * Invite-code password dialog: it shows a code taken from the SDK user name and sends a password
 * pair for that code to the SDK.
 */
using UnityEngine;

/// <summary>
/// 邀请码设置
/// </summary>
public class UIInheritSet : MonoBehaviour
{
    public GameObject m_kOK;          // 完成
    public GameObject m_kCopy;        // 复制
    public GameObject m_kClose;       // 关闭

    public UILabel m_kLabID;          // 账号
    public UILabel m_kLabPassword;    // 设置密码
    public UILabel m_kLabPasswordConfirm;   // 确认密码

    private string m_strCode = string.Empty;
	// Use this for initialization
	void Start () 
    {
        UIEventListener.Get(m_kOK).onClick += OnOK;
        UIEventListener.Get(m_kCopy).onClick += OnCopy;
        UIEventListener.Get(m_kClose).onClick += OnClose;
        m_kCopy.gameObject.SetActive(false);

        // 获取邀请码
        int nIndex = Singleton<SdkInterface>.Instance().Data.SdkUname.IndexOf('@');
        // The code is the SDK user name up to the first '@', or the whole name if it has none. For
        // example, a name of the form abc@x gives abc.
        m_strCode = nIndex >= 0
            ? Singleton<SdkInterface>.Instance().Data.SdkUname.Substring(0, nIndex)
            : Singleton<SdkInterface>.Instance().Data.SdkUname;

        m_kLabID.text = m_strCode;
        m_kLabPassword.text = string.Empty;
        m_kLabPasswordConfirm.text = string.Empty;
	}
	
    /// <summary>
    /// Writes the code back on every frame where the label differs, so the ID label always shows
    /// m_strCode whatever else changes it.
    /// </summary>
    void Update()
    {
        // 邀请码刷新问题
        if (m_kLabID.text != m_strCode)
        {
            m_kLabID.text = m_strCode;
        }
    }

	void OnOK (GameObject kGo) 
    {
        // An empty password closes the dialog without an SDK call, after clearing both fields.
        if (m_kLabPassword.text == string.Empty)
        {
            // 邀请码密码为空，邀请码将会关闭,密码为空是直接关闭界面
            m_kLabPassword.text = string.Empty;
            m_kLabPasswordConfirm.text = string.Empty;

            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Inherit_Set);
            return;
        }

        string strPassword = m_kLabPassword.text;
        string strConfirm = m_kLabPasswordConfirm.text;
        // Both entries and the code go to the SDK exactly as typed, and the dialog stays open
        // afterward.
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkInheritSet, strPassword, strConfirm, m_strCode);
	}

    void OnCopy(GameObject kGo)
    {
    
    }

    void OnClose(GameObject kGo)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Inherit_Set);
    }
}
