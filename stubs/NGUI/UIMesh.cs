// Stand-in for the NGUI UI library: UIMesh, the add-on that sorts a particle or mesh renderer among the widgets; it keeps whether the material is shared.
using UnityEngine;

public class UIMesh : MonoBehaviour
{
    public bool shareMaterial = true;
}
