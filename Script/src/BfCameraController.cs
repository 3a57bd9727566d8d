/*
 * Drives Camera.main through a small mode machine: a random opening animation clip, a bird's-eye
 * view, a normal view and a focus on a target. The Activate methods only set target height, field
 * of view, distance multiplier and look-at point. Update, which must run each frame, then moves
 * the camera toward these targets through _UpdateCamera, which adds a slow yaw wobble and any
 * camera shake. In normal mode the look-at point either frames all live warriors or follows a
 * player drag. A drag switches to a custom position that expires after a timeout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Zero the camera LAST after some battle effects have been finished.
/// It should never be modified by other battle-effect related classes.
/// </summary>
public class BfCameraController
{
    /// <summary>
    /// Per-second rate for the chasing blend: t = deltaTime * 4. At 60 fps this is about 0.067, so
    /// each frame covers roughly 7% of the remaining gap.
    /// </summary>
    private const float NORMAL_ACCELERATION = 4f;
    private const float ROT_ANGLE = 45f;
    private const float DISTANCE = 35f;
    private const float HEIGHT = 24f;
    private const float FOCUS_HEIGHT = 21.599998f;
    private const float FOV_MIN = 40f;
    private const float FOV_NORMAL = 60f;
    private const float FOV_MAX = 60f;
    private const float IDLE_ROTATE_ANGLE = 1f;//类似于加速，不断当前角度
    /// <summary>
    /// Team battles pull the camera back: distance 50 and height 35 instead of 35 and 24.
    /// </summary>
    private const float DISTANCE_TEAM = DISTANCE + 15;
    private const float HEIGHT_TEAM = HEIGHT + 11;
    private const float FOCUS_HEIGHT_TEAM = 31.5f;

    /// <summary>
    /// Seconds of the timed blend from the bird's-eye pose into the normal pose.
    /// </summary>
    private const float BIRDS_EYE_TO_NORMAL_DURATION = 4f;

    private const float MOVING_X_MAX_IN_WORLD = 80f;
    private const float MOVING_Z_MAX_IN_WORLD = 50f;
    /// <summary>
    /// Team battles allow dragging the look-at point up to ±150 on z instead of ±50.
    /// </summary>
    private const float MOVING_TEAM_Z_MAX_IN_WORLD = (MOVING_Z_MAX_IN_WORLD + 100f);
    private const float MOVING_RATIO_FROM_SCREEN_TO_WORLD = 1.414f;
    /// <summary>
    /// Squared pixel threshold: a first drag must go past 10 pixels before it moves the look-at
    /// point.
    /// </summary>
    private const float MOVING_START_TOLERANT_SQR = 100f;
    /// <summary>
    /// Seconds without any drag after which the custom look-at is dropped and warrior framing takes
    /// over again.
    /// </summary>
    private const float CHANGING_TIMEOUT = 10.0f;

    private enum State : byte
    {
        INVALID,
        OPENING_SHOW,
        BIRDS_EYE_VIEW,
        NORMAL,
        FOCUS_ON_TARGET
    }

    private enum NormalMode : byte
    {
        CUSTOMIZED_POSITION = 1 << 0,
    }

    /// <summary>
    /// NORMAL reads this to tell the timed blend after the bird's-eye view apart from ordinary
    /// chasing.
    /// </summary>
    private State _lastState;
    private State _currentState;
    /// <summary>
    /// Holds the dragged look-at point so that ActivateNormal can restore it while custom mode is
    /// still on.
    /// </summary>
    private Vector3 _lastLookAtPos;
    private Vector3 _targetLookAtPos;
    private float _targetHeight;
    private float _targetFov;
    private float _targetDistanceMultipler;
    private float _distance;

    private float _startTime;
    private Vector3 _startPos;
    private Quaternion _startRot;
    private float _startFov;

    private byte _normalModeMask;
    /// <summary>
    /// World units per screen pixel, fixed at construction from the screen size. The X ratio scales
    /// horizontal drags and the Y ratio scales vertical drags.
    /// </summary>
    private readonly float MOVING_RATIO_X_IN_SCREEN;  
    private readonly float MOVING_RATIO_Y_IN_SCREEN;

    private bool _startMovingCamera; // touching down state
    private Vector3 _startPosInScreen;
    private Vector3 _lookAtPosWhenStartMoving;
    private float _stopChangingCameraTime;

    private float _moveing_z_max_in_world;

    /// <summary>
    /// Picks one of the main camera's animation clips at random and plays it. Returns its length so
    /// that the opening-show state knows when to move on.
    /// </summary>
    public float ActivateOpeningShow()
    {
        _lastState = _currentState;
        _currentState = State.OPENING_SHOW;

        // Integer Random.Range excludes the upper bound, so when the camera has clips the index is
        // a valid slot.
        int beginClipIndex = UnityEngine.Random.Range(0, Camera.main.animation.GetClipCount());
        int clipIndex = 0;
        string animationClipName = string.Empty;
        // Fallback kept when the loop never reaches the chosen index, for example when there are
        // no clips.
        float duration = 3.5f;
        foreach (AnimationState animationState in Camera.main.animation)
        {
            if (clipIndex == beginClipIndex)
            {
                animationClipName = animationState.name;
                duration = animationState.length;
                break;
            }
            ++clipIndex;
        }
        Camera.main.animation.Play(animationClipName);

        return duration;
    }

    /// <summary>
    /// Aims at the origin and pulls back by 1.2. In _UpdateCamera this gives, for a non-team
    /// battle, a height of 28.8 and a horizontal distance of 42. Only the targets change here;
    /// Update does the movement.
    /// </summary>
    public void ActivateBirdsEyeView()
    {
        _lastState = _currentState;
        _currentState = State.BIRDS_EYE_VIEW;

        _targetLookAtPos = Vector3.zero;
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
            _targetHeight = HEIGHT_TEAM;
        else
            _targetHeight = HEIGHT;
        _targetFov = FOV_MAX;
        _targetDistanceMultipler = 1.2f;
    }

    public void ActivateNormal()
    {
        _lastState = _currentState;
        _currentState = State.NORMAL;

        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
            _targetHeight = HEIGHT_TEAM;
        else    
            _targetHeight = HEIGHT;
        _targetFov = FOV_NORMAL;
        _targetDistanceMultipler = 1f;

        // The start lies 0.1 s ahead, so the blend in Update first sees a negative elapsed time.
        // Unity's Lerp and Slerp clamp t, so the start pose holds for that moment.
        _startTime = Time.time + 0.1f;
        _startPos = Camera.main.transform.position;
        _startRot = Camera.main.transform.rotation;
        _startFov = Camera.main.fieldOfView;

        // While the player's custom position is active, coming back to normal returns to the
        // dragged point rather than to the warrior framing.
        if ((_normalModeMask & (byte)NormalMode.CUSTOMIZED_POSITION) != 0)
        {
            _targetLookAtPos = _lastLookAtPos;
        }
        _startMovingCamera = false;
    }

    public void ActivateFocusOnTarget(Vector3 lookAtPos)
    {
        _lastState = _currentState;
        _currentState = State.FOCUS_ON_TARGET;

        _targetLookAtPos = lookAtPos;
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
            _targetHeight = FOCUS_HEIGHT_TEAM;
        else 
            _targetHeight = FOCUS_HEIGHT;
        _targetFov = FOV_MIN;
        _targetDistanceMultipler = 1f;
    }

    /// <summary>
    /// OPENING_SHOW leaves the camera entirely to its animation clip. INVALID does nothing.
    /// </summary>
    public void Update()
    {
        Camera camera = Camera.main;

        if (camera == null)
            return;

        switch (_currentState)
        {
            case State.OPENING_SHOW:
                {
                    // Intentionally empty...
                }
                break;
            case State.BIRDS_EYE_VIEW:
            case State.FOCUS_ON_TARGET:
                {
                    // Chases the target from the current pose each frame, covering a fixed share
                    // of the remaining gap. The motion eases out and has no fixed end time.
                    float t = Mathf.Clamp(Time.deltaTime * NORMAL_ACCELERATION, 0f, 1f);
                    _UpdateCamera(Camera.main.transform.position,
                        Camera.main.transform.rotation,
                        Camera.main.fieldOfView,t);
                }
                break;
            case State.NORMAL:
                {
                    // Drag input is ignored during the timed blend that follows the bird's-eye
                    // view.
                    if (_lastState != State.BIRDS_EYE_VIEW)
                    {
                        _UpdateCustomizedPositionOrFov();
                    }

                    if ((_normalModeMask & (byte)NormalMode.CUSTOMIZED_POSITION) != 0)
                    {
                        _lastLookAtPos = _targetLookAtPos;
                    }
                    else
                    {
                        // Without a custom position, the look-at point is recomputed every frame
                        // to frame the live warriors.
                        _UpdateCameraLookAtTarget();
                    }

                    float t = 0;
                    if (_lastState == State.BIRDS_EYE_VIEW)
                    {
                        float deltaTime = Time.time - _startTime;
                        if (deltaTime > BIRDS_EYE_TO_NORMAL_DURATION)
                        {
                            // Called while already NORMAL, this sets _lastState to NORMAL. That
                            // ends the blend and switches later frames to chasing. It also retakes
                            // the start pose and clears the drag flag.
                            ActivateNormal();
                        }
                        else
                        {
                            t = deltaTime / BIRDS_EYE_TO_NORMAL_DURATION;
                            // Assume t is between 0~1.
                            _UpdateCamera(_startPos, _startRot, _startFov, t);
                        }
                    }
                    else
                    {
                        t = Mathf.Clamp(Time.deltaTime * NORMAL_ACCELERATION, 0f, 1f);
                        _UpdateCamera(Camera.main.transform.position,
                            Camera.main.transform.rotation,
                            Camera.main.fieldOfView, t);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Reads the battle type and the screen size only once, so both must already be settled when
    /// the controller is built.
    /// </summary>
    public BfCameraController()
    {
        if (Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1))
            _distance = DISTANCE_TEAM;
        else
            _distance = DISTANCE;

        _moveing_z_max_in_world = Singleton<SYSBattleSystem>.Instance().IsTeamBattleType(-1) ? MOVING_TEAM_Z_MAX_IN_WORLD : MOVING_Z_MAX_IN_WORLD;
        //参数定的时候基于非组合分队战模式
        MOVING_RATIO_X_IN_SCREEN = _moveing_z_max_in_world / Screen.width;
        // For example, on a 1280x720 screen in a non-team battle: 50/1280 ≈ 0.039 world units per
        // horizontal pixel and 80/720 ≈ 0.111 per vertical pixel.
        MOVING_RATIO_Y_IN_SCREEN = MOVING_X_MAX_IN_WORLD / Screen.height;

        _lastState = State.INVALID;
        _currentState = State.INVALID;

        _normalModeMask = 0;
    }

    /// <summary>
    /// Turns a single touch, or the left mouse button, into a drag of the look-at point relative to
    /// where the drag began. After CHANGING_TIMEOUT seconds without dragging, it clears custom
    /// mode.
    /// </summary>
    private void _UpdateCustomizedPositionOrFov()
    {
        bool cameraMoved = false;
        Vector3 movedPosition = Vector3.zero;
        if (SanguoDef.canTouch())
        {
            if (Input.touchCount == 1)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began)
                {
                    _startMovingCamera = true;
                    _startPosInScreen = Input.GetTouch(0).position;
                    // Remembers the look-at point at touch-down, so the total drag offset is
                    // applied to it instead of adding up per frame.
                    _lookAtPosWhenStartMoving = _targetLookAtPos;
                }
                else
                {
                    Touch touch1 = Input.GetTouch(0);
                    if (touch1.phase == TouchPhase.Moved && _startMovingCamera)
                    {
                        cameraMoved = true;
                        movedPosition = Input.GetTouch(0).position;
                    }
                }
            }
            else
            {
                // No touch, or more than one touch, cancels the drag.
                _startMovingCamera = false;
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                _startMovingCamera = true;
                _startPosInScreen = Input.mousePosition;
                _lookAtPosWhenStartMoving = _targetLookAtPos;
            }
            else if (Input.GetMouseButton(0) && _startMovingCamera)
            {
                cameraMoved = true;
                movedPosition = Input.mousePosition;
            }
            else
            {
                _startMovingCamera = false;
            }
        }

        if (cameraMoved)
        {
            Vector3 deltaInWorld = movedPosition - _startPosInScreen;

            // Once custom mode is on, the 10-pixel threshold no longer applies, and even small
            // moves count.
            if (_normalModeMask != 0 || deltaInWorld.sqrMagnitude > MOVING_START_TOLERANT_SQR)
            {
				_normalModeMask |= (byte)NormalMode.CUSTOMIZED_POSITION;
                _stopChangingCameraTime = 0.0f;

                // The camera yaw is -45°, so screen axes map to world diagonals: a vertical drag
                // moves x and z together, and a horizontal drag moves them apart. For example, 100
                // px vertically on 1280x720 gives deltaX ≈ 100*0.111*1.414 ≈ 15.7, so x and z each
                // shift by -15.7.
                float deltaX = deltaInWorld.y * MOVING_RATIO_Y_IN_SCREEN * MOVING_RATIO_FROM_SCREEN_TO_WORLD;
                float deltaZ = deltaInWorld.x * MOVING_RATIO_X_IN_SCREEN * MOVING_RATIO_FROM_SCREEN_TO_WORLD;

                _targetLookAtPos.x = -deltaX;
                _targetLookAtPos.z = -deltaX;
                _targetLookAtPos.y = 0f;

                _targetLookAtPos.x -= deltaZ;
                _targetLookAtPos.z += deltaZ;
                _targetLookAtPos += _lookAtPosWhenStartMoving;

                // Keeps the look-at point inside the battlefield bounds; the z limit depends on
                // the battle type.
                _targetLookAtPos.x = Mathf.Clamp(_targetLookAtPos.x, -MOVING_X_MAX_IN_WORLD, MOVING_X_MAX_IN_WORLD);
                _targetLookAtPos.z = Mathf.Clamp(_targetLookAtPos.z, -_moveing_z_max_in_world, _moveing_z_max_in_world);
            }
        }
        else
        {
            if (_normalModeMask != 0)
            {
                // Counts idle time since the last drag frame; each drag frame resets it to zero.
                _stopChangingCameraTime += Time.deltaTime;
                if (_stopChangingCameraTime > CHANGING_TIMEOUT)
                    _normalModeMask = 0;
            }
        }
    }

    /// <summary>
    /// Sets _targetLookAtPos to the ground point under the centre of the screen-space box around
    /// all live warriors.
    /// </summary>
    private void _UpdateCameraLookAtTarget()
    {
        Camera camera = Camera.main;

        if (camera == null)
            return;

        Vector3 cameraOldPos = camera.transform.position;
        // Projects from a fixed position so that the framing does not depend on where the camera
        // currently is. Only the position is swapped; the rotation stays.
        camera.transform.position = new Vector3(-100f, 50f, -100f);

        Vector3 minViewportPos = Vector3.zero;
        Vector3 maxViewportPos = Vector3.zero;
        bool isFirstWarrior = true;

        List<Vector3> worldPos = Game.Instance().GetBattlefield().GetWarriors().GetLiveWarriorPositions();
        foreach (Vector3 pos in worldPos)
        {
            Vector3 viewportPos = camera.WorldToViewportPoint(pos);

            if (isFirstWarrior)
            {
                minViewportPos = maxViewportPos = viewportPos;
                isFirstWarrior = false;
            }
            else
            {
                if (viewportPos.x < minViewportPos.x)
                    minViewportPos.x = viewportPos.x;
                else if (viewportPos.x > maxViewportPos.x)
                    maxViewportPos.x = viewportPos.x;

                if (viewportPos.y < minViewportPos.y)
                    minViewportPos.y = viewportPos.y;
                else if (viewportPos.y > maxViewportPos.y)
                    maxViewportPos.y = viewportPos.y;
            }
        }

        Plane plane = new Plane(Vector3.up, Vector3.zero);
        
        // With no live warriors, min and max stay zero and the centre becomes the viewport corner
        // (0,0).
        Vector3 centerViewportPos = (minViewportPos + maxViewportPos) * 0.5f;

        Ray ray = camera.ViewportPointToRay(centerViewportPos);
        float distanceToPlane = 0f;
        // Intersects the ray through the box centre with the ground plane y=0.
        if (plane.Raycast(ray, out distanceToPlane))
        {
            _targetLookAtPos = ray.GetPoint(distanceToPlane);
        }
        else
        {
            Debug.LogWarning("The camera's direction and XZ plane are NOT intersecting!");
            _targetLookAtPos = Vector3.zero; 
        }

        // Restores the real position before anything is drawn with the temporary one.
        camera.transform.position = cameraOldPos;
    }

    /// <summary>
    /// Interpolates the camera from the given start pose toward the pose built from the current
    /// targets. t=0 keeps the start pose and t=1 snaps to the target.
    /// </summary>
    private void _UpdateCamera(Vector3 cameraStartPos, Quaternion cameraStartRot, float cameraStartFov, float t)
    {
        Camera camera = Camera.main;

        // Swings the yaw by at most ±1° around -45° over time.
        float idleRotationAngle = IDLE_ROTATE_ANGLE * Mathf.Sin(Time.time);
        float yAngle = idleRotationAngle - ROT_ANGLE;
        Quaternion rot = Quaternion.Euler(0f, yAngle, 0f);//左右角度
        // For example, in a normal non-team battle the camera sits 35 units from the target along
        // the rotated left axis, at a height of 24.
        Vector3 cameraPos = _targetLookAtPos + rot * (Vector3.left * _distance * _targetDistanceMultipler);
        cameraPos.y = _targetHeight * _targetDistanceMultipler;//高度根据角度以及高度算出，如果要修改每次的高度，到最上面x参数

        camera.transform.position = Vector3.Lerp(cameraStartPos, cameraPos, t);

        // Aims from the position that was just blended, so the rotation stays on the target even
        // in mid-move.
        Quaternion cameraRot = Quaternion.LookRotation(_targetLookAtPos - camera.transform.position);
        camera.transform.rotation = Quaternion.Slerp(cameraStartRot, cameraRot, t);

        camera.fieldOfView = Mathf.Lerp(cameraStartFov, _targetFov, t);
        // Shake is added on top of the blended pose as the final step.
        if (FxShakeCamera.IsShaking)
        {
            camera.transform.position += FxShakeCamera.ShakeLocalPosotion;
            camera.transform.rotation = FxShakeCamera.ShakeLocalRotation * camera.transform.rotation;
        }
    }
}
