using UnityEngine;

/// <summary>
/// What a screen wants captured: the part of the screen below kTarget, its size, the file name
/// and the key the result is announced with. The layer mask it is given is not used.
/// </summary>
public class UT_CaptureCameraParam
{
    public GameObject kTarget;
    public Vector2 vSize;
    public string strFileName;
    public string strKey;

    public UT_CaptureCameraParam(GameObject kTarget, Vector2 vSize, string strFileName, int nLayerMask, string strKey)
    {
        this.kTarget = kTarget;
        this.vSize = vSize;
        this.strFileName = strFileName;
        this.strKey = strKey;
    }
}
