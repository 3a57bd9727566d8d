// Stand-in for the NGUI UI library: UIRoot, the top of the UI tree; TransformToUIPos is the project's world-to-UI conversion.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public int minimumHeight = 320;
    public int maximumHeight = 1536;

    public int activeHeight { get { return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight); } }

    // A world point seen by `cam`, as a position under the root: the screen centre is the origin and the screen is activeHeight high.
    public Vector3 TransformToUIPos(Camera cam, Vector3 worldPos)
    {
        Vector3 sp = cam.WorldToScreenPoint(worldPos);
        float s = Screen.height > 0 ? (float)activeHeight / Screen.height : 1f;
        return new Vector3((sp.x - Screen.width * 0.5f) * s, (sp.y - Screen.height * 0.5f) * s, 0f);
    }
}
