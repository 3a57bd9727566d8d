/*
 * Places a separator line under a label and reports the y where the next block can start.
 */
using UnityEngine;

public class UIAutoLine : MonoBehaviour {

    public UILabel m_kText = null;
    public GameObject m_kLine = null;
    public float m_fInetrval = 5.0f;

    public void RepositionLine()
    {
        Vector3 kTextPos = m_kText.gameObject.transform.localPosition;

        float fPY = kTextPos.y;
        float fSY = m_kText.gameObject.transform.localScale.y;

        float fTH = fSY * m_kText.relativeSize.y;

        // The line's y is text y minus the text height minus the interval; for example, y 0, scale
        // 20, 2 lines and interval 5 give -45. Line x and z are set to 0.
        m_kLine.transform.localPosition = new Vector3(0, fPY - fTH - m_fInetrval, 0);
    }

    public float GetNextAnchor()
    {
        Vector3 kCurPos = gameObject.transform.localPosition;
        Vector3 kLinePos = m_kLine.transform.localPosition;

        // Adds this object's local y to the line's local y; for example, 100 and -45 give 55.
        float fPosY = kCurPos.y + kLinePos.y;
        return fPosY;
    }
}
