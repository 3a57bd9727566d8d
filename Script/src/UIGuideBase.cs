/*
 * Base for guide panels; UIGuideManager calls Show, which subclasses override.
 */
using UnityEngine;

public class UIGuideBase : MonoBehaviour 
{
    protected GameObject m_kParent = null;

    public virtual void Show(GameObject kParent)
    {
        Debug.LogWarning("It should not call the function in base ");
    }
}
