/*
 * Holds the color of each UIWidget under this object at the gray level m_fColor. In raw mode it
 * holds each widget at its captured color scaled by m_fColor. Start does nothing, so InitUI or
 * Refresh must run before the first LateUpdate to fill the widget and color arrays.
 */
using UnityEngine;

public class UIWidgetColorCtrl : MonoBehaviour
{
    public bool m_bIncludeAll;

    [Tooltip("Set alpha to raw value rather than 1.")]
    public bool m_bRawAlpha = false;

    private UIWidget[] m_arrWidgets;
    private Color[] m_alpha;
    private bool m_init = false;

    public float m_fColor = 1.0f;

    void Start()
    {
        
    }

    public void InitUI()
    {
        // Captures the widgets and their colors only once; later calls return early, so Refresh is
        // the way to capture again.
        if (m_init == true)
        {
            return;
        }

        m_arrWidgets = GetComponentsInChildren<UIWidget>(m_bIncludeAll);
        m_alpha = new Color[m_arrWidgets.Length];

        for(int i=0;i<m_arrWidgets.Length;i++)
        {
            m_alpha[i] = m_arrWidgets[i].color;
        }

        m_init = true;
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // Raw mode scales all four channels, alpha included, so a captured (1, 0.5, 0, 1) with 0.5
        // becomes (0.5, 0.25, 0, 0.5). Otherwise the three-argument Color sets alpha to 1.
        if(m_bRawAlpha)
        {
            for(int i=0;i<m_arrWidgets.Length;i++)
            {
                m_arrWidgets[i].color = m_fColor * m_alpha[i];
            }
        }
        else
        {
            for (int i = 0; i < m_arrWidgets.Length; i++)
            {
                m_arrWidgets[i].color = new Color(m_fColor, m_fColor, m_fColor);
            }
        }
    }

    public void Refresh()
    {
        m_arrWidgets = GetComponentsInChildren<UIWidget>(m_bIncludeAll);
        m_alpha = new Color[m_arrWidgets.Length];
        for (int i = 0; i < m_arrWidgets.Length; i++)
        {
            m_alpha[i] = m_arrWidgets[i].color;
        }
    }

    public void OnDisable()
    {
        if (!m_init)
        {
            return;
        }
    }
}
