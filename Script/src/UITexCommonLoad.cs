/*
 * Loads a named texture into a UITexture. If the first load does not finish, it retries every 0.5
 * seconds from Update until it does, then shows the texture and makes it pixel perfect. For 6
 * seconds after SetData, it also calls MakePixelPerfect every frame whose whole-second time is
 * divisible by 3.
 */
using UnityEngine;

public class UITexCommonLoad : MonoBehaviour
{
    public UITexture m_kTex;
    private float m_fRecordTime;
    string m_strTexName = string.Empty;
    private float m_fSetDataTime = 0f;

    void Update()
    {
        // A set time of 0 means SetData has not been called.
        if (Time.time - m_fSetDataTime < 6f && m_fSetDataTime != 0f)
        {
            if ((int)Time.time % 3 == 0)
            {
                m_kTex.MakePixelPerfect();
            }
        }

        // A record time of 0 means no load is pending.
        if (m_fRecordTime == 0.0f)
        {
            return;
        }

        if (Time.time - m_fRecordTime < 0.5f)
        {
            return;
        }

        RefreshUI();
    }

    public void SetData(string strName)
    {
        // The texture stays hidden until a load completes.
        m_kTex.gameObject.SetActive(false);
        m_strTexName = strName;
        m_fRecordTime = Time.time;
        m_fSetDataTime = Time.time;
        RefreshUI();
    }

    void RefreshUI()
    {
        if (m_strTexName != string.Empty)
        {
            m_kTex.mainTexture = null;
            bool bStartBG = RenderUtility.LoadUITexture(m_kTex, m_strTexName
                , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");
            // Resets the retry timer, so the next attempt comes at least 0.5 seconds after this
            // one.
            m_fRecordTime = Time.time;
            if (m_kTex.m_bLoaded == true)
            {
                if (bStartBG == true)
                {
                    m_kTex.gameObject.SetActive(true);
                    m_kTex.MakePixelPerfect();
                    // Setting this to 0 stops the retries in Update.
                    m_fRecordTime = 0.0f;
                }
            }
        }
    }
}
