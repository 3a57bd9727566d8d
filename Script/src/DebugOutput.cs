/*
 * Singleton that keeps two text buffers and draws them as GUI text areas. The full log shows when
 * m_bShow is set, under a header of account and device ids read when the instance is built. The
 * mini log holds one message and shows only in the editor when m_bShowMini is set. Update draws
 * both, so it must be called during an OnGUI pass.
 */
using UnityEngine;
using System.Text;

public class DebugOutput : Singleton<DebugOutput>
{
    public bool m_bShow
    {
        get { return _bShow; }
        set { _bShow = value; }
    }

    public bool m_bShowMini
    {
        get { return _bShowMini; }
        set { _bShowMini = value; }
    }

    private Rect m_rcText = new Rect(100, 100, 600, 400);
    private Rect m_rcMiniText = new Rect(1300, 50, 200, 120);
    private string m_strTopInfo;
    private string m_kLines;
    private string m_kMiniLines = string.Empty;

    /// <summary>
    /// Reads the ids from ConfigSystem once, so that system must be ready when this singleton is
    /// first created; later changes to the ids are not reflected.
    /// </summary>
    public DebugOutput()
    {
        m_bShow = false;

        m_strTopInfo += "debug console:\n";
        m_strTopInfo += "====device info=============\n";
        m_strTopInfo += "UID: " + Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Accout_UID) + "\n";
        m_strTopInfo += "AID: " + Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Account_AID) + "\n";
        m_strTopInfo += "MacID: " + Singleton<ConfigSystem>.Instance().GetString(ConfigSystem.ConfigType.Account_MacID) + "\n";
        m_strTopInfo += "==========================================\n";
    }

    private bool OnCmd()
    {
        string cmd = string.Empty;

        if (cmd == "debug")
        {
            m_bShow = !m_bShow;
        }
        else if (cmd == "debugmini")
        {
            m_bShowMini = !m_bShowMini;
        }

        return true;
    }

    public void Log(string str)
    {
        // The newest message goes on top, and the buffer grows without limit.
        m_kLines = str + "\n" + m_kLines;
    }

    public void MiniLog(string str)
    {
        // Replaces rather than appends, so only the latest mini message is shown.
        m_kMiniLines = str;
    }

    public void Update()
    {
        updateLog();
        updateMiniLog();
    }

    private void updateLog()
    {
        if (!m_bShow)
            return;

        GUI.TextArea(m_rcText, m_strTopInfo + m_kLines);
    }

    private void updateMiniLog()
    {
        if (Application.isEditor && m_bShowMini)
            GUI.TextArea(m_rcMiniText, m_kMiniLines);
    }

    private bool _bShow = false;
    private bool _bShowMini = false;
}
