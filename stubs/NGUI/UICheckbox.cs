// Stand-in for the NGUI UI library: UICheckbox, a toggle; it keeps isChecked.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public bool isChecked = true;
}
