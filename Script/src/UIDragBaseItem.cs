using UnityEngine;

/// <summary>
/// Base of the items that UT_UIDragPanel clones and reuses: setting Data refreshes the item, and
/// Select shows or hides its selected look.
/// </summary>
public class UIDragBaseItem : MonoBehaviour
{
    private object m_kData;

    public object Data
    {
        get { return m_kData; }
        set
        {
            m_kData = value;
            RefreshData();
        }
    }

    public void Select(bool bSelected)
    {
        OnDragSelect(bSelected);
    }

    protected virtual void RefreshData()
    {
    }

    protected virtual void OnDragSelect(bool bSelected)
    {
    }
}
