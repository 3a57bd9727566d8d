/*
 * Shows a tip label that types its text out one character at a time. Its button stays unclickable
 * until the text is fully shown. Clicking the button closes the tip UI and then runs the callback
 * set through SetClickCallback, if any.
 */
using System.Collections;
using UnityEngine;

public class UIMainCityEventTip : MonoBehaviour
{
    public UILabel m_kLab;
    public GameObject m_kBtn;
    public UITexture m_kTexBtn;
    public delegate void VoidDelegate();
    VoidDelegate m_clickCallback = null;

    /// <summary>
    /// The state only moves from Stop to Ing to End and never back, so only the first SetLabContent
    /// call on an instance starts the animation.
    /// </summary>
    enum ELabAnimationState
    {
        ELAS_Stop,
        ELAS_Ing,
        ELAS_End
    }

    ELabAnimationState m_eLabAnimationState = ELabAnimationState.ELAS_Stop;
    string m_strLabContent = string.Empty;

    void Start ()
    {
        UIEventListener.Get(m_kBtn).onClick = OnViewBlessing;
    }

    public void SetLabContent(string strContent)
    {
        if (m_eLabAnimationState == ELabAnimationState.ELAS_Stop)
        {
            m_strLabContent = strContent;
            StartCoroutine(ShowLabSlowly());
        }
    }

    IEnumerator ShowLabSlowly()
    {
        m_eLabAnimationState = ELabAnimationState.ELAS_Ing;
        for (int i = 0; i < m_strLabContent.Length; i++)
        {
            // Reveals one more character every 0.1 seconds; a 20-character text takes about 2
            // seconds.
            m_kLab.text = m_strLabContent.Substring(0, i + 1);
            yield return new WaitForSeconds(0.1f);
        }
        m_eLabAnimationState = ELabAnimationState.ELAS_End;
    }

    void Update()
    {
        // The collider and button texture are set each frame from the animation state, so the
        // button turns clickable in the first frame after the text finishes.
        if (m_eLabAnimationState == ELabAnimationState.ELAS_End)
        {
            m_kBtn.GetComponent<BoxCollider>().enabled = true;
            RenderUtility.LoadUITexture(m_kTexBtn, "Common/Button/Button02_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
        else
        {
            m_kBtn.GetComponent<BoxCollider>().enabled = false;
            RenderUtility.LoadUITexture(m_kTexBtn, "Common/Button/Button04_Tex", RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
        }
    }

    void OnViewBlessing(GameObject kGo)
    {
        // The tip is closed before the callback runs.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Main_City_Event_Tip);

        if (m_clickCallback != null)
        {
            m_clickCallback();
        }
    }

    public void SetClickCallback(VoidDelegate callback)
    {
        m_clickCallback = callback;
    }
}
