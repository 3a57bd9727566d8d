using UnityEngine;

/// <summary>
/// Question box with a confirm and a cancel button. Either button runs its handlers once and closes
/// the box.
/// </summary>
public class UIMessageBoxConfirm : MonoBehaviour
{
    public delegate void OnConfirm();
    public delegate void OnCancel();
    public delegate void OnClose();

    public event OnConfirm m_eventOnConfirm;
    public event OnCancel m_eventOnCancel;

    public UILabel m_message;
    public GameObject m_confirmBtn;
    public GameObject m_cancelBtn;
    public UILabel m_kconfirmTxt;
    public UILabel m_kcancelTxt;

    void Start()
    {
        Singleton<UICameraManager>.Instance().AddCount();
        UIEventListener.Get(m_confirmBtn).onClick += OnConfirmClick;
        UIEventListener.Get(m_cancelBtn).onClick += OnCancelClick;
    }

    public void Init(string strMessage)
    {
        m_message.text = strMessage;
    }

    /// <summary>
    /// An empty button text keeps the prefab's label. With one button the cancel button is hidden
    /// and the confirm button moves to the centre.
    /// </summary>
    public void Init(string strMessage, string strBtnText, int nBtnCount, string strCancelText)
    {
        m_message.text = strMessage;
        if (!string.IsNullOrEmpty(strBtnText))
        {
            m_kconfirmTxt.text = strBtnText;
        }
        if (!string.IsNullOrEmpty(strCancelText) && m_kcancelTxt != null)
        {
            m_kcancelTxt.text = strCancelText;
        }
        if (nBtnCount == 1)
        {
            m_cancelBtn.SetActive(false);
            Vector3 vPos = m_confirmBtn.transform.localPosition;
            m_confirmBtn.transform.localPosition = new Vector3(0.0f, vPos.y, vPos.z);
        }
    }

    public void SetDepth(float fZ)
    {
        Vector3 vPos = transform.localPosition;
        transform.localPosition = new Vector3(vPos.x, vPos.y, fZ);
    }

    void OnConfirmClick(GameObject go)
    {
        OnConfirm kFunc = m_eventOnConfirm;
        m_eventOnConfirm = null;
        m_eventOnCancel = null;
        Destroy(gameObject);
        if (kFunc != null)
        {
            kFunc();
        }
    }

    void OnCancelClick(GameObject go)
    {
        OnCancel kFunc = m_eventOnCancel;
        m_eventOnConfirm = null;
        m_eventOnCancel = null;
        Destroy(gameObject);
        if (kFunc != null)
        {
            kFunc();
        }
    }

    void OnDestroy()
    {
        Singleton<UICameraManager>.Instance().SubCount();
        Singleton<UIManager>.Instance().OnCloseConfirmAskUI();
    }
}
