/*
 * Shows either a stack of short toast messages or a single message with action buttons, and
 * destroys itself 3 seconds of server time after creation or after its last new message. Start
 * registers clicks for both buttons and a listener for extra messages, and calls AddCount on the
 * UI camera manager, which OnDestroy balances with SubCount. Init chooses the layout; onConfirm
 * runs the callback bound to the clicked button once and then closes the box.
 */
using UnityEngine;

public class UIMessageBox: MonoBehaviour
{
    public delegate void OnExternMsgBtnClick();

	public GameObject m_Button;
	public GameObject m_kExternMsgBtn;

	public UILabel m_kLabMain;
	public UILabel m_kBtnText;

	public UIMessageBoxItem m_kItem;
	public GameObject m_kParent;
	public GameObject m_kMsgObj;
	public TweenScale m_kScaleScr;

    private OnExternMsgBtnClick m_kExternMsgFunc = null;
    private OnExternMsgBtnClick m_kMainBtnFunc = null;

	/// <summary>
	/// Server second at which the countdown last restarted; first set when the component is
	/// constructed.
	/// </summary>
	private int m_nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
    private const int Max_Time = 3;
    private Vector3 vSpeed;
    public UIMessageBox()
    {
    }

	void Awake()
	{
	}

	void Update()
	{
		int nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
		// Applies to every box, including ones waiting on a button.
		if(nCurSecond >= m_nCurSecond + Max_Time)
		{
			m_nCurSecond = nCurSecond;
           Destroy(this.gameObject);
		}
	}

    void Start()
    {
        Singleton<UICameraManager>.Instance().AddCount();
		UIEventListener.Get(m_Button).onClick += onConfirm;
		UIEventListener.Get(m_kExternMsgBtn).onClick += onConfirm;

		MessageHelper.AddListener<string>(MessageName.MN_MessageBox_Update, GetNewMessage);
    }

	void GetNewMessage(string strMsg)
	{
		m_kItem.gameObject.SetActive(false);
		// Each message becomes a new clone of the hidden template, so messages stack rather than
		// replace one another.
		GameObject kItemGo = NGUITools.AddChild(m_kParent, m_kItem.gameObject);
        if (null == kItemGo)
        {
            return;
        }
		UIMessageBoxItem kMsgItem = kItemGo.GetComponent<UIMessageBoxItem>();
        if(null == kMsgItem)
        {
            return;
        }
		kMsgItem.SetData(strMsg);

		// A new message restarts the 3-second countdown.
		m_nCurSecond = (int)Singleton<UT_TimeSystem>.Instance().GetServerTime();
	}

    public void Init(string strMainMessage)
    {
        Init(strMainMessage, null, string.Empty);
    }

    public void Init(string strMainMessage, OnExternMsgBtnClick kExternFunc, string strExternText)
    {
		string strMsg = strMainMessage;
        // Without a callback the text joins the toast list and the main panel is hidden; with one,
        // the text goes in the main label.
        if (kExternFunc == null)
		{
			GetNewMessage(strMainMessage);
			m_kMsgObj.SetActive(false);

			//默认窗口会走特效
			if (null != m_kScaleScr)
			{
				m_kScaleScr.Reset();
				m_kScaleScr.Play(true);
			}
        }
        else
        {
			m_kMsgObj.SetActive(true);

        	m_kLabMain.text = strMainMessage;
        }

        m_kExternMsgFunc = kExternFunc;
		// The extra button appears only when a callback was given.
		m_kExternMsgBtn.SetActive(!(m_kExternMsgFunc == null));

		m_kBtnText.text = strExternText;
    }

	/// <summary>
	/// Binds the callback to the main button instead; the extra button stays hidden.
	/// </summary>
	public void Init(string strMainMessage, OnExternMsgBtnClick kBtnFunc)
	{
		if (kBtnFunc == null)
		{
			GetNewMessage(strMainMessage);
			m_kMsgObj.SetActive(false);
		}
		else
		{
			m_kMsgObj.SetActive(true);
		}

		m_kExternMsgBtn.SetActive(false);

		m_kLabMain.text = strMainMessage;

		m_kMainBtnFunc = kBtnFunc;
	}

    void OnDestroy()
    {
        Singleton<UICameraManager>.Instance().SubCount();
        Singleton<UIManager>.Instance().OnCloseMessageUI();
        SYSInfoSystem.Instance().SetShowUIManage(false);
		MessageHelper.RemoveListener<string>(MessageName.MN_MessageBox_Update, GetNewMessage);
    }

    void onConfirm(GameObject go)
    {
		// The callback is cleared after it runs, and the box is destroyed whichever button was
		// clicked.
		if (go == m_kExternMsgBtn &&
            null != m_kExternMsgFunc)
		{
            m_kExternMsgFunc();
            m_kExternMsgFunc = null;
		}
		else if (go == m_Button &&
            null != m_kMainBtnFunc)
		{
			m_kMainBtnFunc();
			m_kMainBtnFunc = null;
		}
        Destroy(this.gameObject);
    }

    void OnReturn()
    {
        Destroy(this.gameObject);
    }
}
