using UnityEngine;

/// <summary>
/// Shows one of several variants of a model (e.g. a creature's red and blue look) and hides the
/// others.
/// </summary>
public class UT_RenderSwitch : MonoBehaviour
{
    public GameObject[] m_kVariants = new GameObject[0];

    public void Switch(int nIndex)
    {
        for (int i = 0; i < m_kVariants.Length; i++)
        {
            if (m_kVariants[i] != null)
                m_kVariants[i].SetActive(i == nIndex);
        }
    }
}
