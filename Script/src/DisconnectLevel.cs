/*
 * Shows the disconnection screen and handles its reconnect button. On one SDK channel outside the
 * start scene, a press clears the SDK login data and posts a logout. Otherwise a press hides the
 * button, starts a login and schedules OnLoginFail five seconds later, which restores the button
 * with a failure notice. m_bCountDown blocks further presses during that wait.
 */
using UnityEngine;

public class DisconnectLevel : MonoBehaviour {

    public GameObject m_kConnectBtn;
    public UILabel m_kLabelTimer;
    public UITexture m_kNpcHead;

	// Use this for initialization

	void Start ()
    {
        RenderUtility.LoadUITexture(m_kNpcHead, "npc/icon/broken_down_01", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        UIEventListener.Get(m_kConnectBtn).onClick += OnReconnect;
        m_kLabelTimer.text = ConstString.UI_DISCONNECTION_Tip;
    }
    void Update ()
    {
    }

    private bool m_bCountDown = false;


    void OnReconnect(GameObject go)
    {
        if (m_bCountDown)
        {
            return;
        }

        // 25 PP平台直接登出
        if (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.iOS_25PP
            && Game.Instance().GetCurScene() != ELevel.LVL_Start)
        {
            Singleton<SdkInterface>.Instance().Data.IsSdkLogined = false;
            Singleton<SdkInterface>.Instance().Data.SdkUId = string.Empty;
            Singleton<SdkInterface>.Instance().Data.SdkSessionId = string.Empty;
            Singleton<SdkInterface>.Instance().PostLogout();
        }
        else
        {
            m_kConnectBtn.SetActive(false);
            m_kLabelTimer.text = ConstString.UI_Disconnect_Notice01;

            // Invoke looks the method up by its name string, so renaming OnLoginFail would stop
            // the button from coming back.
            Invoke("OnLoginFail", 5);
            m_bCountDown = true;

            Singleton<SYSLogin>.Instance().Login(1);
        }
    }

    void OnLoginFail()
    {
        m_kConnectBtn.SetActive(true);
        m_bCountDown = false;
        m_kLabelTimer.text = ConstString.UI_Disconnect_Notice02;
	}
	
}
