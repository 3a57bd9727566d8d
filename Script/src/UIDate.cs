/*
 * Drives the date screen: a base panel where a room number is typed, and a room panel shown once
 * the player is seated. LateUpdate watches the input and asks SYSDate to enter a room whenever a
 * new non-zero number is typed; the fight and watch buttons resend that request with a join state.
 * RefreshUI, run on start and on each MN_UpdateDateInfo message, reads the room info from SYSDate
 * and switches panels, chat channel and state texture, or starts the fight when it is on time.
 */
using UnityEngine;
using System.Collections.Generic; 
using ProtoBuf; 
using ProtoBuf.Meta; 
using sanguoprotocol; 

public class UIDate : UIScriptBase
{
    //--------------------------------------------------------------------------
    public GameObject m_kAnchor;

    private UIMainChatPanel m_kPanelChat;

    public GameObject m_kBtnFight;
    public GameObject m_kBtnWatch;
    public UITexture  m_kTexState;

    public GameObject m_kPanelBase;
    public UIDateRoom m_kPanelRoom;

    public GameObject m_kBtnHelp;

    private UITitle m_kTitle;
    public UIInput m_kInputRoom;
    /// <summary>
    /// Room number last requested from the input; 0 means none, and fight and watch require it to
    /// be positive.
    /// </summary>
    private int m_nLastRoomId = 0;
    private SCDateInfo m_kData;
    private bool m_bSendInvite = true;

    //--------------------------------------------------------------------------
    void LateUpdate()
    {
        // Polls only on the base panel and only while the input isn't focused, so partly typed
        // numbers aren't requested.
        if(!m_kInputRoom.selected && m_kPanelBase.activeSelf)
        {
	        int nRoomId = GetRoomNum();
	        // Empty or non-numeric input parses to 0 and clears the last room.
	        if (nRoomId == 0)
	        {
	            m_nLastRoomId = 0;
	            return;
	        }
	
	        // Only a change sends a request, so one typed number causes one request rather than
	        // one per frame.
	        if (m_nLastRoomId != nRoomId)
	        {
	            m_nLastRoomId = nRoomId;
                Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_ENTER_ROOM, m_nLastRoomId);
	        }
        }
    }

    public void ChangeTitle(bool bShow)
    {
        if(m_kTitle != null)
        {
            m_kTitle.OnHideInfo(bShow);
        }
    }

    private void OnTitleReturn()
    {
        if(m_kPanelRoom.gameObject.activeSelf)
        {
            // Inside a room, leaving asks for confirmation first and then quits through SYSDate.
            Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Date_Notice12, OnQuitRoom, null);
        }
        else
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Date);
            if (!Singleton<UIManager>.Instance().IsUIOpened(FULLSCREENUI.UI_Play_Competitive))
                Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Play_Competitive);             
        }
    }

    private void OnQuitRoom()
    {
        Singleton<SYSDate>.Instance().OnQuit();
    }

    void Start()
    {

        m_kTitle = Singleton<UIManager>.Instance().AddTitleToPanel(m_kAnchor, false, ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);
        m_kTitle.SetTitleType(ERewardType.RT_Money, ERewardType.RT_Junling, ERewardType.RT_CardSoul);

        GameObject kChatGo = Singleton<UIManager>.Instance().GetChatMiniPanel(m_kAnchor);
        kChatGo.transform.localPosition += new Vector3(0, 0, -2);
        m_kPanelChat = kChatGo.GetComponent<UIMainChatPanel>();
        List<int> kFilterList = new List<int>();
        kFilterList.Add((int)EChatMsgType.CMT_Date);
        kFilterList.Add((int)EChatMsgType.CMT_Team);
        // Chat shows only date and team messages; world stays the default channel until a room is
        // joined.
        m_kPanelChat.SetFilterList(kFilterList);

        UIEventListener.Get(m_kBtnFight).onClick = OnFight;
        UIEventListener.Get(m_kBtnWatch).onClick = OnWatch;
        
        UIEventListener.Get(m_kBtnHelp).onClick = OnHelp;

        m_kPanelBase.SetActive(true);
        m_kPanelRoom.gameObject.SetActive(false);
        m_kPanelChat.SetDefaultChannel(EChatMsgType.CMT_Global_World);

        MessageHelper.AddListener(MessageName.MN_UpdateDateInfo, RefreshUI);

        RefreshUI();
    }

    void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_UpdateDateInfo, RefreshUI);
    }

    private void OnFight(GameObject kGo)
    {
        if(m_nLastRoomId <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice02);
            return;
        }

        // Same enter-room request as LateUpdate, with a state marking the player as joining to
        // play.
        Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_ENTER_ROOM, m_nLastRoomId,(int)EDateWatchState.EWS_PALYER_JOIN);
    }

    private void OnWatch(GameObject kGo)
    {
        if (m_nLastRoomId <= 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Date_Notice02);
            return;
        }

        // Same request again, with the state marking the player as joining to watch.
        Singleton<SYSDate>.Instance().OnReqRoom(EDateOP.ED_ENTER_ROOM, m_nLastRoomId, (int)EDateWatchState.EWS_WATCH_JOIN);

    }

    private int GetRoomNum()
    {
        int nNum = 0;
        // TryParse leaves 0 on failure, which the callers treat as no room.
        int.TryParse(m_kInputRoom.text, out nNum);
        return nNum;
    }

    private void RefreshUI()
    {
        m_kData = Singleton<SYSDate>.Instance().GetRoomInfo();
        // The state texture is reset first; the preview branch below may swap it.
        RenderUtility.LoadUITexture(m_kTexState, ConstString.UI_Icon_Path + "bg_Yuezhan01a_Tex",
                                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, ConstString.UI_BG_Path + "Transparent");
        // With no room data the screen falls back to the base panel and world chat.
        if (m_kData  == null || m_kData.kRoom == null)
        {
            m_kPanelBase.SetActive(true);
            m_kPanelRoom.gameObject.SetActive(false);
            m_kPanelChat.SetDefaultChannel(EChatMsgType.CMT_Global_World);
            return;
        }

        //可以进普通战了
        if (Singleton<SYSDate>.Instance().IsOnTime())
        {
            if(m_kPanelRoom.gameObject.activeSelf)
            {
                EnterFight();
            }
            else
            {
                Singleton<UIManager>.Instance().ShowConfirmAskUI(ConstString.UI_Date_Notice01, EnterFight, null);                 
            }
            
            return;
        }

        if (m_kData !=null && m_kData.kRoom != null)
        {
            EDateRoomSide nMySide = Singleton<SYSDate>.Instance().GetMySide();
            int nNumPlayer = 0;

            // Counts seats holding a player id above 0, giving 0 to 2.
            if (m_kData.kRoom.kRed != null && m_kData.kRoom.kRed.iPlayerId > 0)
                nNumPlayer++;

            if (m_kData.kRoom.kBlue != null && m_kData.kRoom.kBlue.iPlayerId > 0)
                nNumPlayer++;

            //在自己房间
            if (nMySide != EDateRoomSide.ES_None)
            {
                m_kPanelRoom.SetData(m_kData);
                m_kPanelChat.SetDefaultChannel(EChatMsgType.CMT_Date);
                m_kPanelBase.SetActive(false);
                m_nLastRoomId = 0;
                m_kInputRoom.text = string.Empty;
            }
            else if (m_nLastRoomId > 0)
            {
                switch (nNumPlayer)
                {
                    case 0:
                        RenderUtility.LoadUITexture(m_kTexState, ConstString.UI_Icon_Path + "bg_Yuezhan01a_Tex",
                                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, ConstString.UI_BG_Path + "Transparent");
                        break;
                    default:
                        RenderUtility.LoadUITexture(m_kTexState, ConstString.UI_Icon_Path + "bg_Yuezhan01_Tex",
                                    RenderUtility.MATERIALTYPE.MT_UNLIT_TRANSPARENT_COLORED, ConstString.UI_BG_Path + "Transparent");
                        break;
                }
            }
        }
    }

    private void EnterFight()
    {
        Singleton<SYSDate>.Instance().EnterFight();
    }

    private void OnRefuseEnterFight()
    {

    }

    private void OnHelp(GameObject kGo)
    {
        // Opens help on the team-battle tip entry and places it in front at z -5.
        GameObject helpGo = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_HELP, false, (int)TEAMBATTLE_HELPTIPS.Helptip_TeamBattle, 0);
        if (helpGo != null)
        {
            helpGo.transform.localPosition = new Vector3(0, 0, -5);
        }
    }
}
