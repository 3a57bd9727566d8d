/*
 * Turns every BoxCollider on this object and its descendants on or off at once. A request made
 * before Start has gathered the colliders is stored and applied on the next Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPanelSwitch : MonoBehaviour
{
    private List<BoxCollider> colliders;
    private bool todo = false;
    private bool state = false;

    void Start()
    {
        colliders = new List<BoxCollider>();
        GetColliders(transform);
    }

    void Update()
    {
        if (todo == true)
        {
            todo = false;
            SetCollider(state);
        }
    }

    /// <summary>
    /// Depth-first walk that collects only BoxCollider components. A node's own collider is added
    /// before those of its children.
    /// </summary>
    void GetColliders(Transform t)
    {
        if (t != null)
        {
            BoxCollider col = t.GetComponent<BoxCollider>();
            if (col != null)
            {
                colliders.Add(col);
            }
            for (int i = 0; i < t.childCount; ++i)
            {
                GetColliders(t.GetChild(i));
            }
        }
    }

    public void SetCollider(bool bEnable)
    {
        if (colliders != null)
        {
            foreach(var col in colliders)
            {
                col.enabled = bEnable;
            }
        }
        else
        {
            // The list is still null because Start has not run yet. The last requested state is
            // kept, and Update applies it once the list exists.
            todo = true;
            state = bEnable;
        }
    }
}
