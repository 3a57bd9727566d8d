/*
 * Enables or disables a button by toggling its collider and swapping children by name. Children
 * whose lowercased name contains "enable" follow the state; those containing "disable" get the
 * opposite.
 */
using UnityEngine;

public class CP_ButtonControl : MonoBehaviour {
    public UILabel m_kLabel;
    /// <summary>
    /// Only the setter updates this.
    /// </summary>
    bool m_bEnable = false;

    public bool isEnabled
    {
        set
        {
            setenable(value);
            m_bEnable = value;
        }
        get
        {
            return m_bEnable;
        }
    }

	void setenable(bool bEnable)
	{
		Collider col = gameObject.GetComponent<Collider>();
		if(col != null)
		{
			col.enabled = bEnable;
		}

		for(int i=0;i<transform.childCount;++i)
		{
			Transform child = transform.GetChild(i);
			// Matching is a case-insensitive substring test, so "BtnEnabled" follows the state.
			if(child.name.ToLower().Contains("enable"))
			{
				child.gameObject.SetActive(bEnable);
			}
			else if(child.name.ToLower().Contains("disable"))
			{
				child.gameObject.SetActive(!bEnable);
			}
		}
	}

    /// <summary>
    /// Does the same child swap as setenable, but leaves the collider and the cached state alone.
    /// </summary>
    public void SetBgActive(bool active)
    {
        for (int i = 0; i < transform.childCount; ++i)
        {
            Transform child = transform.GetChild(i);
            if (child.name.ToLower().Contains("enable"))
            {
                child.gameObject.SetActive(active);
            }
            else if (child.name.ToLower().Contains("disable"))
            {
                child.gameObject.SetActive(!active);
            }
        }
    }
}
