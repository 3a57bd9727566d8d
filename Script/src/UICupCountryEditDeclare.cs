/*
 * Lets the player edit a declaration: Start hooks up both buttons and loads the saved declaration
 * into the label, and Confirm checks the text (passing 140), shows any returned message instead of
 * sending, or else sends the text and hides the panel.
 */
using sanguoprotocol;
using UnityEngine;

public class UICupCountryEditDeclare : MonoBehaviour
{
    public GameObject m_nBtnConfirm;
    public GameObject m_nBtnCancel;
    public GameObject m_kObjMain;
    public UILabel m_kLabInputDeclare;

    public UICupCountryEditDeclare()
    {
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(m_nBtnConfirm).onClick += OnBtnConfirm;
        UIEventListener.Get(m_nBtnCancel).onClick += OnBtnCancel;

        //恢复旧宣言
        CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
        // Without faction info, the label keeps whatever text it already had.
        if (kCCFactionInfo == null)
        {
            Debug.Log("kCCFactionInfo == null");
            return;
        }

        m_kLabInputDeclare.text = kCCFactionInfo.declare;
    }

    void OnBtnConfirm(GameObject kGo)
    {
        string vContent = Singleton<SYSCupCountrySystem>.Instance().OnCheckContent(m_kLabInputDeclare.text, 140);
        if (vContent != string.Empty)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(vContent);
            return;
        }

        Singleton<SYSCupCountrySystem>.Instance().SendEditCCDeclare(m_kLabInputDeclare.text);

        OnClose();
    }

    void OnBtnCancel(GameObject kGo)
    {
        OnClose();
    }

    void OnClose()
    {
        // This only deactivates the object, so Start won't run again to reload the declaration
        // when the panel is shown again.
        gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update () {
	
	}
}
