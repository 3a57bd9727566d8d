using UnityEngine;

/// <summary>
/// Darkens a unit while a skill effect plays and brings it back after; units that do not receive
/// the fade message keep their colour.
/// </summary>
public class FadeBlackCtrl : MonoBehaviour
{
    public enum FadeOP
    {
        FS_NORMAL_TO_DARK,
        FS_DARK_TO_NORMAL,
    }

    private bool m_bRecieveMSG = true;
    private FadeOP m_eFadeOp = FadeOP.FS_DARK_TO_NORMAL;

    public void SetRecieveMSG(bool bRecv)
    {
        m_bRecieveMSG = bRecv;
    }

    public void SetFadeOp(FadeOP eOp)
    {
        if (m_bRecieveMSG)
            m_eFadeOp = eOp;
    }
}
