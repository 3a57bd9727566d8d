/*
 * Shows the player's current standing in the country war in one label, and opens the help screen
 * when the button is pressed. Start queries country info and subscribes to self-info, faction-sync
 * and faction-dead messages. Each update message first writes the player's office title from the
 * faction's king, minister and commander. refLabCurState can then overwrite that title with a dead
 * or fire state text.
 */
using UnityEngine;
using sanguoprotocol;

public class UICupCountryNoticeSwitch : MonoBehaviour {

    public UICupCountry m_kMainPanel;
    public GameObject m_kBtnSwitch;
    public UITexture m_kTexSwitch;

    public UILabel m_kLabCurState;
	// Use this for initialization
	void Start ()
    {
        UIEventListener.Get(m_kBtnSwitch).onClick += OnClickBtn;
        Singleton<SYSCupCountrySystem>.Instance().SendCountryInfoQuery();
        refLabCurState();
        MessageHelper.AddListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
        MessageHelper.AddListener(MessageName.MN_CC_SYNC_FACTION_INFO, UpdateFactionInfo);
        MessageHelper.AddListener<string>(MessageName.MN_CC_YOURFACTIONDEAD, onMyNationDeadInfo);
	}
    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CC_UpdateSelfInfo, UpdateSelfInfo);
        MessageHelper.RemoveListener(MessageName.MN_CC_SYNC_FACTION_INFO, UpdateFactionInfo);
        MessageHelper.RemoveListener<string>(MessageName.MN_CC_YOURFACTIONDEAD, onMyNationDeadInfo);
    }

    void UpdateSelfInfo()
    {
        RefreshUI();
        refLabCurState();
    }
    void UpdateFactionInfo()
    {
        RefreshUI();
        refLabCurState();
    }

    /// <summary>
    /// The message text is not used; the label shows the fixed dead-state string.
    /// </summary>
    void onMyNationDeadInfo(string msg)
    {
        m_kLabCurState.text = ConstString.UI_CupCountry_Notice106;
    }

    /// <summary>
    /// Both checks run in order, so a state that meets both ends with the second text; a state that
    /// meets neither leaves the label untouched.
    /// </summary>
    void refLabCurState()
    {
        if (ECCMyFactionState.E_CC_MFS_DEAD == Singleton<SYSCupCountrySystem>.Instance().GetMyFactionState())
        {
            m_kLabCurState.text = ConstString.UI_CupCountry_Notice106;
        }
        if (ECCMyFactionState.E_CC_MFS_FIRE <= Singleton<SYSCupCountrySystem>.Instance().GetMyFactionState())
        {
            m_kLabCurState.text = ConstString.UI_CupCountry_Notice107;
        }
    }
    void RefreshUI()
    {
        CCPlayer Info = Singleton<SYSCupCountrySystem>.Instance().getMyselfInfo();
        if (Info == null)
        {
            Debug.Log("m_MyInfo == null");
            return;
        }

        CCFactionInfo kCCFactionInfo = Singleton<SYSCupCountrySystem>.Instance().GetCountryInfo();
        if (kCCFactionInfo == null)
        {
            Debug.Log("kCCFactionInfo == null");
            return;
        }
        
        // Empty placeholders stand in for missing officers, so the comparisons below need no null
        // checks.
        CCPlayer King = new CCPlayer();
        CCPlayer Minister = new CCPlayer();
        CCPlayer Commander = new CCPlayer();
        if (kCCFactionInfo.king != null)
            King = kCCFactionInfo.king;
        if (kCCFactionInfo.minister != null)
            Minister = kCCFactionInfo.minister;
        if (kCCFactionInfo.commander != null)
            Commander = kCCFactionInfo.commander;

        
        // Office config row 1 supplies the king's title, row 2 the minister's, row 3 the
        // commander's, and row 0 everyone else's.
        if (Info.playerID == King.playerID)
        {
            m_kLabCurState.text = CSVCupCountryOffice.Instance().GetItem(1).strOfficeTitle;
        }
        else if (Info.playerID == Minister.playerID)
        {
            m_kLabCurState.text = CSVCupCountryOffice.Instance().GetItem(2).strOfficeTitle;
        }
        else if (Info.playerID == Commander.playerID)
        {
            m_kLabCurState.text = CSVCupCountryOffice.Instance().GetItem(3).strOfficeTitle;
        }
        else
        {
            m_kLabCurState.text = CSVCupCountryOffice.Instance().GetItem(0).strOfficeTitle;
        }
    }
    void OnClickBtn(GameObject kGo)
    {
        GameObject kGameObject = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, 1009);
        if (kGameObject != null)
        {
            // Shifts the help screen by -2.5 on z from where ShowUI placed it.
            kGameObject.transform.localPosition = kGameObject.transform.localPosition+ new Vector3(0.0f, 0.0f, -2.5f);
        }
    }
	// Update is called once per frame
	void Update () 
    {
	}
}
