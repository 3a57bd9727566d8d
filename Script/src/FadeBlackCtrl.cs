using UnityEngine;

/// <summary>
/// Darkens a unit while a skill effect plays and brings it back after; nothing is drawn here, so
/// the fades it is told of change nothing.
/// </summary>
public class FadeBlackCtrl : MonoBehaviour
{
    public enum FadeOP
    {
        FS_NORMAL_TO_DARK,
        FS_DARK_TO_NORMAL,
    }

    public void SetRecieveMSG(bool bRecv)
    {
    }

    public void SetFadeOp(FadeOP eOp)
    {
    }
}
