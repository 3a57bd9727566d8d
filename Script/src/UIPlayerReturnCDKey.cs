/*
 * Drives the returning-player panel. When the return info has a caller id above zero and a
 * matching return-type row, it shows the caller's name, avatar and recharge progress. Otherwise it
 * shows an input for binding a caller id. Each frame it compares the PlayerReturn dirty flag with
 * its saved value and refreshes the panel on a change. It also watches the set-caller expiry time
 * and shows an error once when that time passes.
 */
using UnityEngine;
using sanguoprotocol;
using System;

public class UIPlayerReturnCDKey : MonoBehaviour
{
    public GameObject m_kPanelShowCaller;
    public GameObject m_kPanelSetCaller;

    public UITexture m_kBackground;
    private bool m_bBgLoaded = false;

    public UILabel m_kCallerName;
	public UILabel m_kInputCallerID;
    public GameObject m_kSetCallerConfirm;

    public UISlider m_kCostSliderBar;
    public UILabel m_kCostMoney;
    public UILabel m_kCostRewardDesc;
    private UIPlayerAvatarIcon m_kHeadIcon;


    /// <summary>
    /// The flag is read when the component is constructed; Update refreshes whenever the current
    /// flag differs from this saved value.
    /// </summary>
    private int m_previousDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_PlayerReturn);
	void Start ()
	{
   	    String[] Descs = new String[]{ ConstString.UI_PLAYER_RETURN_DAILY,ConstString.UI_PLAYER_RETURN_7DAY,ConstString.UI_PLAYER_RETURN_CALLER};

		UIEventListener.Get(m_kSetCallerConfirm).onClick += OnSendBind;
        PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
        RenderUtility.LoadUITexture(m_kBackground, "UI/Activity/PlayerReturn"
             , RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, "Common/Bg/Transparent");

        // Initial fill; later refreshes come only from dirty-flag changes in Update.
        RefreshCallerInfo();


	}

	// Update is called once per frame
	void Update () 
	{
        int curDirty = PlayerData.Instance().GetDataDirtyFlag(DataTypeIndex.DTI_PlayerReturn);
        if (curDirty != m_previousDirty)
        {
            m_previousDirty = curDirty;
            RefreshCallerInfo();
        }

        // A value of 0 means no expiry is pending; it is reset to 0 once the time passes, so the
        // error dialog appears only once per expiry.
        if (Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime > 0)
        {
            if (Singleton<UT_TimeSystem>.Instance().GetServerTime() >= Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime)
            {
                Singleton<SYSPlayerReturn>.Instance().m_setCallerExpireTime = 0;
                Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_PLAYER_RETURN_ERROR_2);
            }
        }
	}

    void RefreshCallerInfo()
    {
        PlayerReturnMsg returnMsg = Singleton<SYSPlayerReturn>.Instance().GetReturnInfo();
        CSVPlayerReturnType.Item typeItem = CSVPlayerReturnType.Instance().GetItem(returnMsg.returnType);
        // The caller view needs both a positive caller id and a type row for the return type;
        // otherwise the bind input is shown.
        if (returnMsg.callerPlayerID > 0 && typeItem != null)
        {
            m_kPanelShowCaller.SetActive(true);
            m_kPanelSetCaller.SetActive(false);

            m_kCallerName.text = returnMsg.callerName + ConstString.UI_PLAYRE_RETURN_CALLER;
            ShowPlayerAvatarIcon(returnMsg);

            m_kCostRewardDesc.text = ConstString.UI_PLAYER_RETURN_REWARD_DESC;
            // Shows progress within the current recharge step only. For example, costMoney 250
            // with step 100 gives 50 of 100 and a slider value of 0.5.
            m_kCostSliderBar.sliderValue = (returnMsg.costMoney % typeItem.nRechargeStep) / (typeItem.nRechargeStep * 1.0f);
            m_kCostMoney.text = string.Format(ConstString.UI_PLAYER_RETURN_COST_MONEY, returnMsg.costMoney % typeItem.nRechargeStep, typeItem.nRechargeStep);
            
        }
        else
        {
            m_kPanelShowCaller.SetActive(false);
            m_kPanelSetCaller.SetActive(true);
        }
    }

    void OnSendBind(GameObject go)
    {
        // Empty input, text that fails to parse (for example "abc" or a number too large for
        // Int32) and ids of zero or below all show the same error notice.
        if (m_kInputCallerID.text.Length <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
            return;
        }
        try{
            Int32 CallerID = Convert.ToInt32(m_kInputCallerID.text);
            if( CallerID > 0 )
            {
                Singleton<SYSPlayerReturn>.Instance().SendBindCaller(CallerID);
            }else{
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
            }

        }catch(Exception) 
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_PLAYER_RETURN_ERROR_1);
        }
}    


    private void ShowPlayerAvatarIcon(PlayerReturnMsg returnMsg)
    {
        // The avatar icon is created and placed once, then reused on later refreshes.
        if (m_kHeadIcon == null)
        {
            m_kHeadIcon = Singleton<UIManager>.Instance().GetPlayerAvatarIcon(gameObject);
            m_kHeadIcon.gameObject.transform.localPosition = new Vector3(-65.0f, 150.0f, -4.0f);
            m_kHeadIcon.gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            m_kHeadIcon.gameObject.SetActive(true);
        }

        SelfAvatar data = new SelfAvatar();
        // If the caller's avatar data is not valid, a default avatar is built from callerShowCard
        // instead.
        if (!Singleton<SYSPlayerAvatarIconSystem>.Instance().ValidSelfAvatar(returnMsg.avatarInfo))
        {

            data = Singleton<SYSPlayerAvatarIconSystem>.Instance().GetDefultAvatar( returnMsg.callerShowCard, 2);
        }
        else
        {
            data = returnMsg.avatarInfo;
        }
        m_kHeadIcon.SetData(data);
    }
}
