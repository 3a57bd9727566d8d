/*
 * Rating prompt whose OK and Cancel buttons are wired in Start. OK stores the current evaluate
 * value in config, sends CS_EVALUATE only when that value differs from the stored one, closes the
 * UI and opens the platform market. Cancel only closes.
 */
using UnityEngine;




public class UIEvaluate : MonoBehaviour 
{
	
	
	public GameObject m_kBtnOK;

	public GameObject m_kBtnCancel;
	
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get(m_kBtnOK).onClick += this.onOK;
        UIEventListener.Get(m_kBtnCancel).onClick += this.onCancel;
	
    }
	
	private void onOK(GameObject go)
	{
        //emit evaluate event
        int evaluate = Singleton<ConfigSystem>.Instance().GetInt(ConfigSystem.ConfigType.Logic_EvaluateFlag);
        // Comparing with the stored flag keeps the event from being sent again for a value already
        // reported.
        if (evaluate != SYSInfoSystem.ms_iEvaluate)
        {
            Singleton<SYSEventSystem>.Instance().SendGameEvent((int)ProtocolType.CS_EVALUATE, SYSInfoSystem.ms_iEvaluate);
        }
        Singleton<ConfigSystem>.Instance().SetInt(ConfigSystem.ConfigType.Logic_EvaluateFlag, SYSInfoSystem.ms_iEvaluate);
		
		gameObject.SetActive(false);
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Evaluate);
    
		Platform.GoToMarket();
    }

    private void onCancel(GameObject go)
    {
        gameObject.SetActive(false);
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Evaluate);
    }
}
