/*
 * Converts raw input into drag and zoom callbacks for a subscriber. On devices it reads one-finger
 * drags and two-finger pinches; in the editor it uses the left mouse button and the scroll wheel.
 * Drag callbacks carry the movement since the previous frame, and pinch callbacks carry the change
 * in finger distance since the previous frame. Update must be called once per frame; Reset clears
 * any drag or pinch in progress.
 */
using UnityEngine;

class CameraManipulator
{
    public delegate void VoidDelegate();
    public delegate void Vector3Delegate(Vector3 delta);
    public delegate void FloatDelegate(float delta);

	/// <summary>
	/// -1 means no pinch baseline exists yet, so the first two-finger frame only records one.
	/// </summary>
	private float _zoomDist = -1;

    private bool _startMovingCamera;
    /// <summary>
    /// Overwritten after each move, so move callbacks get per-frame deltas rather than offsets from
    /// the press.
    /// </summary>
    private Vector3 _startPosInScreen = Vector3.zero;

    public VoidDelegate OnSingleTouchBegin;
    public VoidDelegate OnSingleTouchEnd;
    public Vector3Delegate OnSingleTouchMove;
    public FloatDelegate OnMultiTouchMove;
    public VoidDelegate OnTouchEnd;

    public CameraManipulator()
    {
    }

    /// <summary>
    /// Drops any drag and pinch in progress, so the next move starts from a fresh press or
    /// baseline.
    /// </summary>
    public void Reset()
    {
        _startMovingCamera = false;
        _startPosInScreen = Vector3.zero;
        _zoomDist = -1f;
    }

    public void Update()
    {
        Vector3 mousePos = Vector3.zero;
        // Touch input runs outside the editor; mouse and scroll wheel run inside it.
        if (!Application.isEditor)
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    _startMovingCamera = true;
                    _startPosInScreen = Input.GetTouch(0).position;
					_zoomDist = -1f;
                    if (OnSingleTouchBegin != null)
                        OnSingleTouchBegin();
                }
                else
                {
                    Touch touch1 = Input.GetTouch(0);
                    if (touch1.phase == TouchPhase.Moved)
                    {
                        if (_startMovingCamera)
                        {
                            Touch touch2 = Input.GetTouch(0);

                            mousePos = touch2.position;

                            if (OnSingleTouchMove != null)
                                OnSingleTouchMove(mousePos - _startPosInScreen);
                            // Moves the reference point to the current finger position, so the
                            // next delta is measured from here.
                            _startPosInScreen = mousePos;
                        }
                    }
                    else
                    {
                        Touch touch2 = Input.GetTouch(0);
                        // OnSingleTouchEnd fires only if the drag began with a Began phase that
                        // this manipulator saw.
                        if (touch2.phase == TouchPhase.Ended)
                        {
                            if (_startMovingCamera)
                            {
                                if (OnSingleTouchEnd != null)
                                    OnSingleTouchEnd();
                            }
                        }
                    }
                }
            }
            else if (Input.touchCount == 2)
            {
                // A second finger stops the single-finger drag.
                _startMovingCamera = false;
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
                {
                    Touch touch1 = Input.GetTouch(1);
                    if (touch1.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Stationary)
                    {
                        Touch touch2 = Input.GetTouch(0);
                        Vector3 start0Pos = touch2.position;
                        
                        Vector3 start1Pos = Input.GetTouch(1).position;
                        
                        // For example, fingers 200 px apart and then 180 px apart pass 20; closing
                        // the fingers gives positive values.
                        float zoomDist = Vector2.Distance(start0Pos, start1Pos);
						if (_zoomDist < 0f)
						{
							_zoomDist = zoomDist;
						}
						else
						{
	                        if (OnMultiTouchMove != null)
	                            OnMultiTouchMove(_zoomDist - zoomDist);
	                        _zoomDist = zoomDist;
						}
                    }
                }
            }
            else
            {
                // With zero touches, or three or more, OnTouchEnd fires on every such frame, not
                // only once.
                _startMovingCamera = false;
				_zoomDist = -1f;
                if (OnTouchEnd != null)
                    OnTouchEnd();
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                _startMovingCamera = true;
                _startPosInScreen = Input.mousePosition;
                if (OnSingleTouchBegin != null)
                    OnSingleTouchBegin();
            }
            else if (Input.GetMouseButton(0) && _startMovingCamera)
            {
                mousePos = Input.mousePosition;
                if (OnSingleTouchMove != null)
                    OnSingleTouchMove(mousePos - _startPosInScreen);
                _startPosInScreen = mousePos;
            }
            else if (Input.GetAxis("Mouse ScrollWheel") != 0f)
            {
                // 按住鼠标滚轮不滚的话不会有
                float zoomDist = Input.GetAxis("Mouse ScrollWheel");
                // The raw scroll axis value is passed straight through, not a pixel difference
                // like the pinch.
                if (OnMultiTouchMove != null)
                    OnMultiTouchMove(zoomDist);
            }
            else
            {
                // OnSingleTouchEnd fires only on the release frame, while OnTouchEnd fires on
                // every idle frame.
                if (Input.GetMouseButtonUp(0) && OnSingleTouchEnd != null)
                    OnSingleTouchEnd();

                _startMovingCamera = false;
                if (OnTouchEnd != null)
                    OnTouchEnd();
            }
        }
    }
}
