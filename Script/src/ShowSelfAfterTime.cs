using UnityEngine;

/// <summary>
/// Keeps the object's children hidden for timeToHide seconds each time the component is enabled,
/// then shows them and switches itself off, e.g. so buttons appear after an effect.
/// </summary>
public class ShowSelfAfterTime : MonoBehaviour
{
    public float timeToHide = 1f;

    private float m_fTime;

    void OnEnable()
    {
        m_fTime = 0f;
        SetChildrenActive(false);
    }

    void Update()
    {
        m_fTime += Time.deltaTime;
        if (m_fTime >= timeToHide)
        {
            SetChildrenActive(true);
            enabled = false;
        }
    }

    void SetChildrenActive(bool bActive)
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            transform.GetChild(i).gameObject.SetActive(bActive);
        }
    }
}
