/*
 * On every enable, places this object at the target's local position, shifted horizontally toward
 * the target's left or right edge by half the target's x scale, minus a margin.
 */
using UnityEngine;

public class UIAlign : MonoBehaviour {

    public Transform m_kTarget;
    public TextAlignment m_kAlignment;
    public float m_kOffset;

    void OnEnable()
    {
        float fOffset = 0.0f;
        switch (m_kAlignment)
        {
            case TextAlignment.Left:
                // Left: with target scale x 200 and offset 10, fOffset = 10 - 100 = -90. Center
                // keeps 0; Right mirrors this to +90.
                fOffset = (m_kOffset - m_kTarget.localScale.x / 2);
                break;
            case TextAlignment.Center:
                break;
            case TextAlignment.Right:
                fOffset = (m_kTarget.localScale.x / 2 - m_kOffset);
                break;
        }
        transform.localPosition = m_kTarget.localPosition + new Vector3(fOffset, 0.0f, 0.0f);
    }
}
