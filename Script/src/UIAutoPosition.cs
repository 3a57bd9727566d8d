/*
 * At Start, moves the object once toward a screen edge or corner by UIUtility's dock offsets, less
 * fixed margins. Later changes to the dock offsets are not applied.
 */
using UnityEngine;

public class UIAutoPosition : MonoBehaviour
{
    public enum EPosType
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4,
        LeftUP = 5,
        LeftDown = 6,
        RightUp = 7,
        RightDown = 8,
    }

    /// <summary>
    /// None or any unlisted value leaves the position untouched.
    /// </summary>
    public EPosType m_eTYpe = EPosType.None;
    private float OffsetX = 6f;
    private float OffsetY = 3f;

    void Start()
    {

        switch (m_eTYpe)
        {
            case EPosType.Left:
                gameObject.transform.localPosition -= new Vector3(UIUtility.GetDockOffsetX() - OffsetX, 0, 0);
                break;
            case EPosType.Right:
                gameObject.transform.localPosition += new Vector3(UIUtility.GetDockOffsetX() - OffsetX, 0, 0);
                break;
            case EPosType.Up:
                // Up and Down trim the Y dock offset by OffsetX (6), while the corner cases trim
                // it by OffsetY (3).
                gameObject.transform.localPosition += new Vector3(0, UIUtility.GetDockOffsetY() - OffsetX, 0);
                break;
            case EPosType.Down:
                gameObject.transform.localPosition -= new Vector3(0, UIUtility.GetDockOffsetY() - OffsetX, 0);
                break;
            case EPosType.LeftUP:
                // Subtracting a vector whose y is negated moves the object left and up. For
                // example, dock offsets 40 and 20 give x -34 and y +17.
                gameObject.transform.localPosition -= new Vector3(UIUtility.GetDockOffsetX() - OffsetX, -(UIUtility.GetDockOffsetY() - OffsetY), 0);
                break;
            case EPosType.LeftDown:
                // Moves left and down by both trimmed offsets.
                gameObject.transform.localPosition -= new Vector3(UIUtility.GetDockOffsetX() - OffsetX, UIUtility.GetDockOffsetY() - OffsetY, 0);
                break;
            case EPosType.RightUp:
                // Moves right and up by both trimmed offsets.
                gameObject.transform.localPosition += new Vector3(UIUtility.GetDockOffsetX() - OffsetX, UIUtility.GetDockOffsetY() - OffsetY, 0);
                break;
            case EPosType.RightDown:
                // Moves right and down. With dock offsets 40 and 20, that gives x +34 and y -17.
                gameObject.transform.localPosition += new Vector3(UIUtility.GetDockOffsetX() - OffsetX, -(UIUtility.GetDockOffsetY() - OffsetY), 0);
                break;
        }
    }
}
