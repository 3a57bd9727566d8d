/*
 * Adds debug buttons to the main screen. One toggles the debug panel. One flips the command-helper
 * flag in ConfigSystem, opening the helper log when switching it on. One clears the stored account
 * machine id.
 */
using UnityEngine;

/// <summary>
/// 主界面上显示的调试按钮
/// </summary>
public class UIDebugBtn : MonoBehaviour {

    public GameObject m_kBtnDebug = null;
    public GameObject m_kBtnCommand = null;
    public GameObject m_kNewCharacter = null;
    public GameObject m_kPanelDebug = null;
	// Use this for initialization
	void Start () 
    {
        // Handlers are added with +=, so running Start again would attach them twice.
        UIEventListener.Get(m_kBtnDebug).onClick += OnDebug;
        UIEventListener.Get(m_kBtnCommand).onClick += OnCommand;
        UIEventListener.Get(m_kNewCharacter).onClick += OnResetUserID;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCommand(GameObject kGo)
    {
        // bOn is the value before the toggle; the log prints that old value, while the label shows
        // the new state.
        bool bOn = Singleton<ConfigSystem>.Instance().GetBool(ConfigSystem.ConfigType.CommandHelper_Flag, false);
        Singleton<ConfigSystem>.Instance().SetBool(ConfigSystem.ConfigType.CommandHelper_Flag, !bOn);
        if(!bOn)
            Game.Instance().OpenHelperLog();
        Debug.LogError("Help on open:" + bOn);

        UILabel lab = m_kBtnCommand.GetComponentInChildren<UILabel>();
        if (lab != null)
        {
            lab.text = bOn ? "Help off" : "Help on";
        }
        m_kPanelDebug.SetActive(false);
    }

    void OnDebug(GameObject kGo)
    {
        m_kPanelDebug.SetActive(!m_kPanelDebug.activeSelf);
    }

    void OnResetUserID(GameObject kGo)
    {
        // Stores an empty machine id in place of the saved one.
        Singleton<ConfigSystem>.Instance().SetString(ConfigSystem.ConfigType.Account_MacID, string.Empty);
    }
}
