/*
 * Stretches a background sprite's vertical scale so it reaches past the bottom of a label's text
 * plus a border. Nothing happens if either reference is missing.
 */
using UnityEngine;

public class UIAutoBgScale : MonoBehaviour {

    public UISprite m_kBackground = null;
    public UILabel m_kAnchorText = null;
    public float m_fBorderWidth = 6.0f;

    public void Rescale()
    {
        if(m_kBackground == null)
        {
            return;
        }

        if(m_kAnchorText == null)
        {
            return;
        }

        Vector3 kLocalPos = m_kAnchorText.gameObject.transform.localPosition;
        float fpY = kLocalPos.y;
        float fsY = m_kAnchorText.gameObject.transform.localScale.y;

        Vector3 kBkPos = m_kBackground.gameObject.transform.localPosition;
        Vector3 kBkScale = m_kBackground.gameObject.transform.localScale;

        // Height is background y minus label y, plus label scale y times line count, plus the
        // border. For example, bg y 0, label y -10, scale 20, 3 lines and border 6 give 10 + 60 +
        // 6 = 76. Width stays the same and z is set to 1.
        m_kBackground.gameObject.transform.localScale 
            = new Vector3(kBkScale.x,
                          kBkPos.y - fpY + (fsY * m_kAnchorText.relativeSize.y) + m_fBorderWidth,
                          1.0f);
    }
}
