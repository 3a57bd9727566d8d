// Stand-in for the NGUI UI library: UIButton; isEnabled is whether its collider takes clicks.
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public bool isEnabled
    {
        get { Collider col = GetComponent<Collider>(); return col != null && col.enabled; }
        set { Collider col = GetComponent<Collider>(); if (col != null) col.enabled = value; }
    }
}
