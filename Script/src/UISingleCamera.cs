/*
 * Sizes an orthographic UI camera to the screen against a reference resolution and applies a shake
 * offset from FxShakeUiCamera. UpdateSize runs on Start and again whenever a MN_ChangeResolution
 * message supplies new reference dimensions; OnDestroy removes that listener. Update saves the
 * camera pose when shaking begins, offsets it on each shaking frame and restores it when shaking
 * ends.
 */
using UnityEngine;

public class UISingleCamera : MonoBehaviour
{

    public Camera m_kCam;

    public UILabel m_kInfo;

    private void Start()
    {
        UIPanel kPanel = gameObject.GetComponent<UIPanel>();
        if (kPanel != null)
        {
            kPanel.enabled = false;
        }
        UpdateSize();

        _cameraShaked = false;

        MessageHelper.AddListener<float, float>(MessageName.MN_ChangeResolution, OnCChangeResolution);
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener<float, float>(MessageName.MN_ChangeResolution, OnCChangeResolution);
    }

    private void OnCChangeResolution(float fWidth, float fHeight)
    {
        bool bSpecailUI = false;
        // Any reference other than 960x640 makes UpdateSize use UIManager's special scale in its
        // second branch.
        if (fWidth != 960 || fHeight != 640)
        {
            bSpecailUI = true;
        }
        m_fWidthParam = fWidth;
        m_fHeightParam = fHeight;
        UpdateSize(bSpecailUI);
    }

    void Update()
    {
        if (FxShakeUiCamera.IsShaking)
        {
            if (!_cameraShaked)
            {
                // The pose is saved on the first shaking frame only, so offsets apply to the
                // resting pose instead of accumulating.
                _cameraPositionBeforeShaking = m_kCam.transform.position;
                _cameraRotationBeforeShaking = m_kCam.transform.rotation;

                _cameraShaked = true;
            }
            m_kCam.transform.position = FxShakeUiCamera.ShakeLocalPosotion + _cameraPositionBeforeShaking;
            m_kCam.transform.rotation = FxShakeUiCamera.ShakeLocalRotation * _cameraRotationBeforeShaking;
        }
        else
        {
            if (_cameraShaked)
            {
                m_kCam.transform.position = _cameraPositionBeforeShaking;
                m_kCam.transform.rotation = _cameraRotationBeforeShaking;

                _cameraShaked = false;
            }
        }
    }

    private float m_fCurScreenWidth;
    private float m_fCurScreenHeight;

    private float m_fWidthParam = 960f;
    private float m_fHeightParam = 640.0f;


    private void UpdateSize(bool bSpecailUI = false)
    {
        float fScale1 = 0;
        float fScale2 = 0;

        fScale1 = Screen.width / m_fWidthParam;
        fScale2 = Screen.height / m_fHeightParam;

        // FireScreenChange is sent only when the screen size differs from the last one seen. The
        // first call always fires, because the cached sizes start at 0.
        if (Screen.width != m_fCurScreenWidth || Screen.height != m_fCurScreenHeight)
        {
			m_fCurScreenWidth = Screen.width;
			m_fCurScreenHeight = Screen.height;
            MessageDispatcher.Instance().FireScreenChange();
        }
      


        // When the width ratio is the smaller one, the size grows above 1. At 1024x768 against
        // 960x640, 1.067 < 1.2, so size = 960 / (640 * 1.333) = 1.125. Otherwise the size is 1 or
        // the special scale.
        if (fScale1 < fScale2)
        {
            m_kCam.orthographicSize = m_fWidthParam / (m_fHeightParam * ((float)Screen.width / Screen.height));
        }
        else
        {
            if (bSpecailUI)
            {
                m_kCam.orthographicSize = Singleton<UIManager>.Instance().m_fSpecailUIScale;
            }
            else
            {
                m_kCam.orthographicSize = 1.0f;
            }
        }
    }

    private void UpdateInfo()
    {
        m_kInfo.text = string.Empty;
        m_kInfo.text += "Screen.width: " + Screen.width + "\n";
        m_kInfo.text += "Screen.height: " + Screen.height + "\n";
        m_kInfo.text += "Camera size: " + m_kCam.orthographicSize + "\n";

    }

    bool _cameraShaked;
    Vector3 _cameraPositionBeforeShaking;
    Quaternion _cameraRotationBeforeShaking;
}
