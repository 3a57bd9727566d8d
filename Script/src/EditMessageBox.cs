using UnityEngine;

/// <summary>
/// Text edit box of the guild; the type says which text is edited, which sets its length limit.
/// </summary>
public class EditMessageBox : MonoBehaviour
{
    public const int EDIT_DESC_TYPE_NOTICE = 0;
    public const int EDIT_DESC_TYPE_TITLE = 1;
}
