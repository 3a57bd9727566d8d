/*
 * Every frame, after other updates, copies the stored alpha onto the sibling UIWidget if there is
 * one.
 */
using UnityEngine;

public class CPWidgetAlphaController : MonoBehaviour
{
    public float m_fAlpha = 1.0f;

    void LateUpdate()
    {
        if (GetComponent<UIWidget>() != null)
            GetComponent<UIWidget>().alpha = m_fAlpha;
    }

}
