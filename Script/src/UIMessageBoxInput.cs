using UnityEngine;

/// <summary>
/// Text input box, e.g. for a new name. Confirm passes the text to the handler only when its length
/// is within the limits and the check handler returns no error; otherwise the error is shown and
/// the box stays open.
/// </summary>
public class UIMessageBoxInput : MonoBehaviour
{
    public delegate string OnInputCheck(string strInput);
    public delegate void OnConfirm(string strInput);
    public delegate void OnInputCancel();
    public delegate string OnRandom();

    public UILabel m_kLabTitle;
    public UIInput m_kInput;
    public GameObject m_kBtnConfirm;
    public GameObject m_kBtnCancel;
    public GameObject m_kBtnRandom;
    public GameObject m_kObjPrice;
    public UILabel m_kLabPrice;

    private OnInputCheck m_kFuncCheck;
    private OnConfirm m_kFuncConfirm;
    private OnInputCancel m_kFuncCancel;
    private OnRandom m_kFuncRandom;
    private int m_nMin;
    private int m_nMax;

    void Start()
    {
        Singleton<UICameraManager>.Instance().AddCount();
        UIEventListener.Get(m_kBtnConfirm).onClick += OnBtnConfirm;
        UIEventListener.Get(m_kBtnCancel).onClick += OnBtnCancel;
        UIEventListener.Get(m_kBtnRandom).onClick += OnBtnRandom;
    }

    public void SetData(string strTitle, string strDefault, OnInputCheck kFuncCheck, OnConfirm kFuncConfirm, OnInputCancel kFuncCancel, int nMin, int nMax)
    {
        m_kLabTitle.text = strTitle;
        m_kInput.text = strDefault;
        m_kFuncCheck = kFuncCheck;
        m_kFuncConfirm = kFuncConfirm;
        m_kFuncCancel = kFuncCancel;
        m_nMin = nMin;
        m_nMax = nMax;
    }

    /// <summary>
    /// A negative price or RT_None hides the price.
    /// </summary>
    public void SetPrice(ERewardType eType, int nPrice)
    {
        bool bShow = eType != ERewardType.RT_None && nPrice >= 0;
        m_kObjPrice.SetActive(bShow);
        if (bShow)
        {
            m_kLabPrice.text = SYSInfoSystem.Instance().GetNeedResourceNumStringFromat(nPrice, eType);
        }
    }

    /// <summary>
    /// The random button shows only when a handler is given.
    /// </summary>
    public void SetRandom(OnRandom kFuncRandom)
    {
        m_kFuncRandom = kFuncRandom;
        m_kBtnRandom.SetActive(kFuncRandom != null);
    }

    void OnBtnRandom(GameObject go)
    {
        if (m_kFuncRandom != null)
        {
            m_kInput.text = m_kFuncRandom();
        }
    }

    void OnBtnConfirm(GameObject go)
    {
        string strInput = m_kInput.text.Trim();
        if (strInput.Length < m_nMin || strInput.Length > m_nMax)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_CreateChar_NameLimit);
            return;
        }
        string strError = m_kFuncCheck != null ? m_kFuncCheck(strInput) : string.Empty;
        if (!string.IsNullOrEmpty(strError))
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(strError);
            return;
        }
        if (m_kFuncConfirm != null)
        {
            m_kFuncConfirm(strInput);
        }
        Destroy(gameObject);
    }

    void OnBtnCancel(GameObject go)
    {
        if (m_kFuncCancel != null)
        {
            m_kFuncCancel();
        }
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        Singleton<UICameraManager>.Instance().SubCount();
    }
}
