/*
 * Invite-code input dialog that passes an account ID, the typed code and the device's unique
 * identifier to the SDK, then closes itself.
 */
using UnityEngine;

/// <summary>
/// 好友邀请码
/// </summary>
public class UIInheritInput : MonoBehaviour
{
    public GameObject m_kOK;        // 完成
    public GameObject m_kClose;     // 关闭

    public UILabel m_kLabID;        // 账号
    public UILabel m_kLabInput;     // 邀请码
    //////////////////////////////////////////////////////////////////////
    public static bool m_bShow = false;

	// Use this for initialization
	void Start () 
    {
        m_kLabID.text = string.Empty;
        m_kLabInput.text = string.Empty;
        UIEventListener.Get(m_kOK).onClick += OnOK;
        UIEventListener.Get(m_kClose).onClick += OnClose;

        // The static m_bShow is true while a dialog is open and is cleared on OK or close, so
        // other code can check it without holding a reference.
        m_bShow = true;
	}


    // 确定
    void OnOK(GameObject kGo)
    {
        // 不显示
        m_bShow = false;
        
        // An empty ID or an empty code closes the dialog without any SDK call.
        if (m_kLabID.text == string.Empty)
        {
            // 角色UID为空
            Destroy(gameObject);
            return;
        }

        if (m_kLabInput.text == string.Empty)
        {
            //  没有填写邀请码
            Destroy(gameObject);
            return;
        }

        string strUserID    = m_kLabID.text;
        string strInput     = m_kLabInput.text;
        // SystemInfo.deviceUniqueIdentifier is sent as the third argument, after the ID and the
        // code.
        string strDeviceID  = SystemInfo.deviceUniqueIdentifier;
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.SdkInheritInput, strUserID, strInput, strDeviceID);

        Destroy(gameObject);

    }


    // 取消
    void OnClose(GameObject kGo)
    {
        Destroy(gameObject);
        m_bShow = false;
    }
}
