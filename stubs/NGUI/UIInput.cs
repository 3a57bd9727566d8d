// Stand-in for the NGUI UI library: UIInput, a text field; it keeps its text and whether it has the focus.
using UnityEngine;

public class UIInput : MonoBehaviour
{
    [SerializeField] string mText = "";
    bool mSelected;

    public string text { get { return mText; } set { mText = value ?? ""; } }
    public bool selected { get { return mSelected; } set { mSelected = value; } }
}
