// Stand-in for the NGUI UI library: UICheckbox, a toggle; it keeps isChecked and flips it when clicked.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
    public bool isChecked = true;

    void OnClick() { if (enabled) isChecked = !isChecked; }
}
