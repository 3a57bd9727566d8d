using UnityEngine;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// Captures the screen for sharing. A MN_CAPTURE_SCREEN request whose target lies under this
/// object reads the screen into a texture kept under the request's key, writes it as a PNG to the
/// persistent data folder and announces MN_CAPTURE_SCREEN_SUCCESS with the key and the file path.
/// </summary>
public class UT_CaptureCamera : MonoBehaviour
{
    private static Dictionary<string, Texture2D> ms_kTextures = new Dictionary<string, Texture2D>();

    public static Texture2D GetCaptureTexture(string strKey)
    {
        Texture2D kTex;
        ms_kTextures.TryGetValue(strKey, out kTex);
        return kTex;
    }

    void Awake()
    {
        MessageHelper.AddListener<UT_CaptureCameraParam>(MessageName.MN_CAPTURE_SCREEN, OnCapture);
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener<UT_CaptureCameraParam>(MessageName.MN_CAPTURE_SCREEN, OnCapture);
    }

    void OnCapture(UT_CaptureCameraParam kParam)
    {
        Transform kUp = kParam.kTarget != null ? kParam.kTarget.transform : null;
        while (kUp != null && kUp != transform)
        {
            kUp = kUp.parent;
        }
        if (kUp == null)
        {
            return;
        }
        Texture2D kTex = new Texture2D((int)kParam.vSize.x, (int)kParam.vSize.y);
        kTex.ReadPixels(new Rect(0, 0, kParam.vSize.x, kParam.vSize.y), 0, 0);
        kTex.Apply();
        ms_kTextures[kParam.strKey] = kTex;
        string strPath = Path.Combine(Application.persistentDataPath, kParam.strFileName);
        File.WriteAllBytes(strPath, kTex.EncodeToPNG());
        MessageHelper.Broadcast<string, string>(MessageName.MN_CAPTURE_SCREEN_SUCCESS, kParam.strKey, strPath);
    }
}
