/*
 * Shows two agreement tabs, left and right. Selecting one shows its label and front marker and
 * hides the other tab's. Start hides everything, hooks the close and tab buttons, then applies
 * m_nType through OnSelect.
 */
using UnityEngine;

public class UIInGameAgreement : MonoBehaviour
{
    public GameObject m_kAgreementLeft;
    public GameObject m_kAgreementRight;
    public GameObject m_kBtnClose;

    public UILabel m_kLabLeft;
    public UILabel m_kLabRight;

    public GameObject m_kFrontLeft;
    public GameObject m_kFrontRight;

    /// <summary>
    /// 0 selects the left tab and 1 the right. Only OnSelect reads it, so set it through
    /// OnSelectType before Start runs to choose the opening tab.
    /// </summary>
    public int m_nType;

    void Start()
    {
        OnInitUI();
        UIEventListener.Get(m_kBtnClose).onClick += OnExit;
        UIEventListener.Get(m_kAgreementLeft).onClick += OnSelectLeft;
        UIEventListener.Get(m_kAgreementRight).onClick += OnSelectRight;
        OnSelect();
    }

    void Update()
    {
    }

    void OnExit(GameObject go)
    {
        // Closing destroys this object outright.
        Destroy(gameObject);
    }

    void OnInitUI()
    {
        m_kLabLeft.gameObject.SetActive(false);
        m_kLabRight.gameObject.SetActive(false);
        m_kFrontLeft.SetActive(false);
        m_kFrontRight.SetActive(false);
    }

    void OnSelectLeft(GameObject kgo)
    {
        m_kLabLeft.gameObject.SetActive(true);
        m_kLabRight.gameObject.SetActive(false);
        m_kFrontLeft.SetActive(true);
        m_kFrontRight.SetActive(false);
    }

    void OnSelectRight(GameObject kgo)
    {
        m_kLabLeft.gameObject.SetActive(false);
        m_kLabRight.gameObject.SetActive(true);
        m_kFrontLeft.SetActive(false);
        m_kFrontRight.SetActive(true);
    }

    public void OnSelectType(int nType)
    {
        // Only 0 and 1 are accepted; any other value leaves m_nType unchanged. Nothing is redrawn
        // until OnSelect runs.
        switch (nType)
        {
            case 0:
                m_nType = 0;
                break;
            case 1:
                m_nType = 1;
                break;
        }
    }

    public void OnSelect()
    {
        // Values other than 0 or 1 change nothing, leaving the state from OnInitUI or from the
        // last click.
        switch (m_nType)
        {
            case 0:
                m_kLabLeft.gameObject.SetActive(true);
                m_kLabRight.gameObject.SetActive(false);
                m_kFrontLeft.SetActive(true);
                m_kFrontRight.SetActive(false);
                break;
            case 1:
                m_kLabLeft.gameObject.SetActive(false);
                m_kLabRight.gameObject.SetActive(true);
                m_kFrontLeft.SetActive(false);
                m_kFrontRight.SetActive(true);
                break;
        }
    }
}
