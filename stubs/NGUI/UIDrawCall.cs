// Stand-in for the NGUI UI library: UIDrawCall, of which only the panel clipping modes are used.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping { None, SoftClip }
}
