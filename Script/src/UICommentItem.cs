/*
 * Slides one comment leftward with a tween of random duration, sizes its background to the text
 * and schedules the object's removal.
 */
using UnityEngine;
using System;

public class UICommentItem : MonoBehaviour
{
    public UILabel m_kLabContent;
    public UISprite m_kSprBg;
    public TweenPosition m_kTwnScript;

    public void SetData(string strContent, float fPosY)
    {
        Vector3 startPos = new Vector3(Screen.width / 2, 0, 0);

        m_kLabContent.text = strContent;
        float fLen = m_kLabContent.relativeSize.x * m_kLabContent.transform.localScale.x;

        m_kTwnScript.from = startPos + new Vector3(0, fPosY, 0);
        Vector3 endPos = new Vector3(Screen.width + fLen + 100, 0, 0);
        // The travel distance is the screen width plus the text length plus 100: at width 1280 and
        // text length 300, x goes from 640 to -1040.
        m_kTwnScript.to = m_kTwnScript.from - endPos;
        m_kTwnScript.duration = UnityEngine.Random.Range(8f, 15f);
        m_kTwnScript.enabled = true;

        DestroySelfAfterTime des = this.gameObject.AddComponent<DestroySelfAfterTime>();
        // The hide time is 15 seconds past the tween's duration.
        des._timeToHide = m_kTwnScript.duration + 15f;
        this.gameObject.SetActive(true);

        // The background is the text width plus 20, but never narrower than 100.
        m_kSprBg.transform.localScale = new Vector3(Mathf.Max(fLen + 20f, 100f), 40, 1f);
    }
}
