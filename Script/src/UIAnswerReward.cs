using UnityEngine;

/// <summary>
/// Ranking rewards of the quiz. The prefab holds one reward page per quiz type (from 1); the page
/// of the current type shows.
/// </summary>
public class UIAnswerReward : MonoBehaviour
{
    public GameObject[] m_kPanelTypes;
    public GameObject m_kBtnClose;

    void Start()
    {
        UIEventListener.Get(m_kBtnClose).onClick += OnClose;
    }

    public void SetData(int nAnswerType)
    {
        for (int i = 0; i < m_kPanelTypes.Length; ++i)
        {
            m_kPanelTypes[i].SetActive(i == nAnswerType - 1);
        }
    }

    void OnClose(GameObject go)
    {
        gameObject.SetActive(false);
    }
}
