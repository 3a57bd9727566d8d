/*
 * Drives Camera.main every frame to trail the owning object: it eases a height offset and field of
 * view between a near and a far pair, steps a yaw angle toward a target, then places the camera
 * behind and above the owner and aims it just above the owner's position. Two messages steer it:
 * MN_CameraMove picks near or far, and MN_SetCameraYRot sets the target yaw. Listeners are added
 * in Start and removed in OnDestroy, and all easing state is kept in fields between frames.
 */
using UnityEngine;

public class CameraCtrl : MonoBehaviour
{
    #region field
    public float m_fCamHeightCur = 0.0f;
    public float m_fCamHeightMax = 3.72f;
    /// <summary>
    /// Distance along the yawed forward axis; being negative, it puts the camera behind the owner,
    /// e.g. at yaw 0 the offset is (0, 0, -8.5).
    /// </summary>
    public float m_fFollowMax = -8.5f;

    public float m_fCamHeightMin = 2.0f;

    public float m_fHeightChangeSpeed = 1.0f;

    public bool m_bFarToNear = false;

    public float m_fTargetYRot = 0f;

    const float ms_fFOVMax = 60;
    const float ms_FOVMin = 30;
    /// <summary>
    /// Starts at the far FOV, matching Start placing height at its maximum, so in far mode the
    /// first frames have nothing to ease.
    /// </summary>
    float m_fFOVCur = ms_fFOVMax;


    float m_fCurrentYRot = 0f;

    public float m_fDeltaRot = 1f;//旋转速率

    float m_fFOVSmoothVel = 0;
    float m_fHeightSmoothVel = 0;
    #endregion

    #region 初始化与销毁
    //-----------------------------------------------------------
    // MonoBehaviour 내장이벤트 : 
    //-----------------------------------------------------------
    void Start()
    {
        m_fCamHeightCur = m_fCamHeightMax;
        MessageHelper.AddListener<bool>(MessageName.MN_CameraMove, OnCameraMove);
        MessageHelper.AddListener<float>(MessageName.MN_SetCameraYRot, OnCameraYRot);
    }
    void OnDestroy()
    {
        MessageHelper.RemoveListener<bool>(MessageName.MN_CameraMove, OnCameraMove);
        MessageHelper.RemoveListener<float>(MessageName.MN_SetCameraYRot, OnCameraYRot);
    }
    #endregion

    #region updates
    void Update()
    {
        if (m_bFarToNear)
        {
            // The smooth time is Time.deltaTime * 10 * speed, so it follows frame length: at 60
            // fps and speed 1 it is about 0.17 s.
            m_fCamHeightCur = Mathf.SmoothDamp(m_fCamHeightCur, m_fCamHeightMin, ref m_fHeightSmoothVel, Time.deltaTime * 10f * m_fHeightChangeSpeed);
            m_fFOVCur = Mathf.SmoothDamp(m_fFOVCur, ms_FOVMin, ref m_fFOVSmoothVel, Time.deltaTime * 10f * m_fHeightChangeSpeed);
        }
        else
        {
            m_fCamHeightCur = Mathf.SmoothDamp(m_fCamHeightCur, m_fCamHeightMax, ref m_fHeightSmoothVel, Time.deltaTime * 10f * m_fHeightChangeSpeed);
            m_fFOVCur = Mathf.SmoothDamp(m_fFOVCur, ms_fFOVMax, ref m_fFOVSmoothVel, Time.deltaTime * 10f * m_fHeightChangeSpeed);
        }

        if (m_fCurrentYRot != m_fTargetYRot)
        {
            float offset = m_fCurrentYRot - m_fTargetYRot;
            // Yaw moves by at most m_fDeltaRot per frame and snaps once within one step; e.g.
            // current 0, target 5, step 1 gives 1, 2, 3, 4, then 5. Values are compared as plain
            // numbers, so going from 350 to 10 counts down through 340 steps.
            if (offset <= m_fDeltaRot && offset >= -m_fDeltaRot)
            {
                m_fCurrentYRot = m_fTargetYRot;
            }
            else
            {
                int depart = 1;
                if (offset > 0)
                {
                    depart = -1;
                }
                m_fCurrentYRot += depart * m_fDeltaRot;
            }
        }
        Camera mainCam = Camera.main;
        if (mainCam != null)
        {
            Vector3 newPos = gameObject.transform.position;
            Quaternion rotation = Quaternion.Euler(0f, m_fCurrentYRot, 0f);
            Vector3 followPos = rotation * Vector3.forward* m_fFollowMax;
            newPos.y += m_fCamHeightCur;
            newPos += followPos;
            mainCam.transform.position = newPos;

            Vector3 tarPos = gameObject.transform.position;
            tarPos.y += 1.56f;
            mainCam.transform.LookAt(tarPos);

            mainCam.fieldOfView = m_fFOVCur;
        }
    }
    #endregion

    #region 功能
    void SwitchToNear()
    {
        if (!m_bFarToNear)
        {
            m_bFarToNear = true;
        }
    }

    void SwitchToFar()
    {
        if (m_bFarToNear)
        {
            m_bFarToNear = false;
        }
    }

    void OnCameraMove(bool bNear)
    {
        // Only the FOV velocity is zeroed here; the height velocity carries over into the new
        // direction.
        m_fFOVSmoothVel = 0;
        if (bNear)
        {
            SwitchToNear();
        }
        else
        {
            SwitchToFar();
        }
    }

    void OnCameraYRot(float fTargetYRot)
    {
        m_fTargetYRot = fTargetYRot;
    }
    #endregion
}
