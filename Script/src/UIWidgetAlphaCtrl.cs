/*
 * Holds the alpha of each UIWidget under this object at m_fAlpha. In raw mode it holds each widget
 * at m_fAlpha times the alpha captured for it by Start or Refresh. The value is applied again
 * every LateUpdate and once more on disable.
 */
using UnityEngine;

public class UIWidgetAlphaCtrl : MonoBehaviour
{
    /// <summary>
    /// Passed as includeInactive, so inactive children are collected as well.
    /// </summary>
    public bool m_bIncludeAll;

    [Tooltip("Set alpha to raw value rather than 1.")]
    public bool m_bRawAlpha = false;

    private UIWidget[] m_arrWidgets;
    private float[] m_alpha;
    private bool m_init = false;

    public float m_fAlpha = 1.0f;

    void Start()
    {
        m_arrWidgets = GetComponentsInChildren<UIWidget>(m_bIncludeAll);
        m_alpha = new float[m_arrWidgets.Length];


        for (int i = 0; i < m_arrWidgets.Length; i++)
        {
            m_alpha[i] = m_arrWidgets[i].alpha;
        }

        m_init = true;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Running in LateUpdate lets this value override alpha changes that other scripts made in
        // Update during the same frame. Example: a captured 0.8 and an m_fAlpha of 0.5 give 0.4 in
        // raw mode and 0.5 otherwise.
        if (m_bRawAlpha)
        {
            for (int i = 0; i < m_arrWidgets.Length; i++)
            {
                m_arrWidgets[i].alpha = m_fAlpha * m_alpha[i];
            }
        }
        else
        {
            for (int i = 0; i < m_arrWidgets.Length; i++)
            {
                m_arrWidgets[i].alpha = m_fAlpha;
            }
        }
    }

    public void Refresh()
    {
        // Collects the widgets again and captures their alphas as they are now, which picks up
        // children added after Start.
        m_arrWidgets = GetComponentsInChildren<UIWidget>(m_bIncludeAll);
        m_alpha = new float[m_arrWidgets.Length];
        for (int i = 0; i < m_arrWidgets.Length; i++)
        {
            m_alpha[i] = m_arrWidgets[i].alpha;
        }
    }

    public void OnDisable()
    {
        // Only Start sets m_init, so a disable that happens before Start applies nothing.
        if (!m_init)
        {
            return;
        }

        if (m_bRawAlpha)
        {
            for (int i = 0; i < m_arrWidgets.Length; i++)
            {
                m_arrWidgets[i].alpha = m_fAlpha * m_alpha[i];
            }
        }
        else
        {
            for (int i = 0; i < m_arrWidgets.Length; i++)
            {
                m_arrWidgets[i].alpha = m_fAlpha;
            }
        }
    }
}
