/*
 * Shows a timed notice with a head image, title, text and voice line, then removes itself. SetData
 * fills the panel and starts a coroutine that plays the exit animation and fades the head image.
 * About 2.5 seconds after SetData the coroutine releases the voice, clears the guide-notice flag
 * and destroys the object. CloseUI does the same cleanup at once.
 */
using UnityEngine;
using System.Collections;

public class UIGuideNotice : MonoBehaviour
{
    public GameObject m_kMainUI = null;

    public UITexture m_kTexHead = null;
    public UILabel m_kLabName = null;
    public UILabel m_kLabContent = null;
    private string strMusic = string.Empty;

    void Start()
    {
        // Shifts the panel left by the dock offset.
        m_kMainUI.transform.localPosition -= new Vector3(UIUtility.GetDockOffsetX(), 0.0f, 0.0f);
    }

    public void SetData(GuideNotice data)
    {
        RenderUtility.LoadUITexture(m_kTexHead, data.m_strTexName, RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        m_kLabName.text = data.m_strTitleName;
        m_kLabContent.text = data.m_strContent;
        m_kMainUI.SetActive(true);

		AudioPlayer.Instance().Stop(AUDIO_TYPE.AT_CupCountry_Notice);
        AudioPlayer.Instance().Play(AUDIO_TYPE.AT_GuideNotice, data.m_strVoice);
        strMusic = data.m_strVoice;

        // Started by name, so the coroutine's method name must not change.
        StartCoroutine("DestroyGameObject");
    }

    IEnumerator DestroyGameObject()
    {
        yield return new WaitForSeconds(2.0f);
        ResourceMgr.ReplayAnimatioinBackwards(m_kMainUI, 1.0f, false);
        yield return new WaitForSeconds(0.2f);
        m_kTexHead.GetComponent<TweenAlpha>().Play(true);

        yield return new WaitForSeconds(0.3f);

        AudioPlayer.Instance().Release(strMusic);
        SYSInfoSystem.Instance().SetGuideNoticeFlag(false);
        Destroy(gameObject);
    }

    public void CloseUI()
    {
        AudioPlayer.Instance().Release(strMusic);
        SYSInfoSystem.Instance().SetGuideNoticeFlag(false);
        Destroy(gameObject);
    }
}
