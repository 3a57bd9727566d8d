using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Prompt that shows some lines in one colour for m_kTime seconds and then hides.
/// </summary>
public class RollText : MonoBehaviour
{
    public UILabel m_kLabel;
    public float m_kTime = 2f;

    private float m_fLeftTime;

    public void SetData(List<string> kLines, Color kColor)
    {
        m_kLabel.text = string.Join("\n", kLines.ToArray());
        m_kLabel.color = kColor;
        m_fLeftTime = m_kTime;
        gameObject.SetActive(true);
    }

    public bool Showing()
    {
        return m_fLeftTime > 0f;
    }

    void Update()
    {
        if (m_fLeftTime <= 0f)
        {
            return;
        }
        m_fLeftTime -= Time.deltaTime;
        if (m_fLeftTime <= 0f)
        {
            gameObject.SetActive(false);
        }
    }
}
