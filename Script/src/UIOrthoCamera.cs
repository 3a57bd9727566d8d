using UnityEngine;

/// <summary>
/// Attach this script to your UI camera to ensure that its orthographic size will always match the screen size.
/// </summary>

[AddComponentMenu("NGUI/UI/Orthographic Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	void Start ()
	{
		mCam = camera;
		mTrans = transform;
		mCam.orthographic = true;
	}

	// Update is called once per frame
	void Update ()
	{
        float offset, offscreen, windowSize;

        offset = mCam.rect.yMin * Screen.height;
        offscreen = mCam.rect.yMax * Screen.height;
        // Half the pixel height the viewport covers, times world scale. For example, a full rect
        // on a 1080-pixel screen at scale 1 gives 540.
        windowSize = (offscreen - offset) * 0.5f * mTrans.lossyScale.y;

        if (!Mathf.Approximately(mCam.orthographicSize, windowSize))
		{
			mCam.orthographicSize = windowSize;
		}
       
	}
}
