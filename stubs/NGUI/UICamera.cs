// Stand-in for the NGUI UI library: UICamera, the camera that sends touch events to the UI; there is no input or physics here, so no ray ever hits.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public static Camera currentCamera;
    public static GameObject fallThrough;
    public static GameObject hoveredObject;

    public LayerMask eventReceiverMask = -1;

    void Awake() { if (currentCamera == null) currentCamera = GetComponent<Camera>(); }

    public static bool Raycast(Vector3 inPos, ref RaycastHit hit) { return false; }
}
