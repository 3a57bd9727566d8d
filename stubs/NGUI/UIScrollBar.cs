// Stand-in for the NGUI UI library: UIScrollBar; it keeps the size of its bar between 0 and 1.
using UnityEngine;

public class UIScrollBar : MonoBehaviour
{
    [SerializeField] float mSize = 1f;

    public float barSize { get { return mSize; } set { mSize = Mathf.Clamp01(value); } }
}
