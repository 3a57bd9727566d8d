/*
 * Drives a social-page window with two sub-panels, promotion and invite, which OnBaseBtn switches
 * between and OnClose hides one at a time. The base close button asks UIManager to close the whole
 * window. Invite progress is read on demand from SYSActivitySystem player data for m_nActivityID:
 * iParam holds a count, and two values are checked with UT_TimeSystem.IsSameDay. Reward requests
 * go out as a GameEvent over the network, and external links come from the ini config, with
 * built-in fallbacks.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIUSAFacebook : MonoBehaviour {
    public GameObject m_kBtnTuiGuang;

    public GameObject m_kBtnInvite;

    public GameObject m_kBtnMainURL;

    public GameObject m_kBtnBaseClose;

    public GameObject m_kPanelTuiGuang;

    public UILabel m_kLabTuiGuangDesc;

    public UILabel m_kLabTuiGuangTitle;

    public GameObject m_kBtnTuiGuangReward;

    public GameObject m_kBtnTuiGuangShare;

    public GameObject m_kBtnTuiGuangClose;

    public GameObject m_kPanelInvite;

    public GameObject m_kBtnInviteClose;

    public List<UITexture> m_kListTexReward;

    public List<UILabel> m_kListLabCount;

    public List<UILabel> m_kListLabName;

    public UILabel m_kLabCount;

    public UILabel m_kLabGet;

    public GameObject m_kBtnDoInvite;

    public UITexture m_kTexInvite;

    private CSVActivity.Item m_kActivityItem;

    /// <summary>
    /// Cached activity player data. GetInvitePlayerCount and IsRewarded both overwrite it on every
    /// call, so it holds the result of the last query.
    /// </summary>
    private sanguoprotocol.ActivityPlayerData m_kPlayerData;

    /// <summary>
    /// Activity whose player data is queried; it is also sent first in reward requests. Starts at
    /// 0.
    /// </summary>
    private int m_nActivityID = 0;

    private UIUSAFacebook.EInviteState m_eState = UIUSAFacebook.EInviteState.EIS_None;

    private bool bInit = false;

    private void Start()
    {
        this.InitUI();
    }

    private void Update()
    {
    }

    /// <summary>
    /// Returns iParam[0] only when IsSameDay accepts the value in iParam[1]. Missing player data or
    /// a failed day check both give 0, so a count from another day reads as zero.
    /// </summary>
    private int GetInvitePlayerCount()
    {
        this.m_kPlayerData = Singleton<SYSActivitySystem>.Instance().GetPlayerDataById(this.m_nActivityID);
        int result;
        if (this.m_kPlayerData == null)
        {
            result = 0;
        }
        else
        {
            if (!Singleton<UT_TimeSystem>.Instance().IsSameDay((ulong)this.m_kPlayerData.iParam[1]))
            {
                result = 0;
            }
            else
            {
                result = this.m_kPlayerData.iParam[0];
            }
        }
        return result;
    }

    /// <summary>
    /// True only when player data exists and IsSameDay accepts iParam[2]; with no data the reward
    /// counts as not taken.
    /// </summary>
    private bool IsRewarded()
    {
        this.m_kPlayerData = Singleton<SYSActivitySystem>.Instance().GetPlayerDataById(this.m_nActivityID);
        bool result;
        if (this.m_kPlayerData == null)
        {
            result = false;
        }
        else
        {
            result = Singleton<UT_TimeSystem>.Instance().IsSameDay((ulong)this.m_kPlayerData.iParam[2]);
        }
        return result;
    }

    private void RefreshUI()
    {
    }

    private void InitUI()
    {
    }

    private void OnDestroy()
    {
        MessageHelper.RemoveListener(MessageName.MN_CAH_FacebookInivte, new MessageHandler(this.RefreshUI));
    }

    /// <summary>
    /// Opening one sub-panel hides the other. The main URL button leaves the panels as they are and
    /// passes GetURL1 to Application.OpenURL.
    /// </summary>
    private void OnBaseBtn(GameObject kGo)
    {
        if (kGo == this.m_kBtnTuiGuang)
        {
            this.m_kPanelTuiGuang.SetActive(true);
            this.m_kPanelInvite.SetActive(false);
        }
        else
        {
            if (kGo == this.m_kBtnInvite)
            {
                this.m_kPanelTuiGuang.SetActive(false);
                this.m_kPanelInvite.SetActive(true);
            }
            else
            {
                if (kGo == this.m_kBtnMainURL)
                {
                    Application.OpenURL(this.GetURL1());
                }
            }
        }
    }

    /// <summary>
    /// Only the base close button closes the whole window through UIManager. The panel close
    /// buttons hide just their own panel and leave the base window open.
    /// </summary>
    private void OnClose(GameObject kGo)
    {
        if (kGo == this.m_kBtnBaseClose)
        {
            Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_USA_facebook);
        }
        else
        {
            if (kGo == this.m_kBtnTuiGuangClose)
            {
                this.m_kPanelTuiGuang.SetActive(false);
            }
            else
            {
                if (kGo == this.m_kBtnInviteClose)
                {
                    this.m_kPanelInvite.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Opens the activity window, places it at this window's local position moved by -2 on z, and
    /// preselects the friend-invite activity. It stops without error if the window or its
    /// UIActivity component is missing.
    /// </summary>
    private void ShowInviteReward(GameObject kGo)
    {
        GameObject kUI = Singleton<UIManager>.Instance().ShowUI(FULLSCREENUI.UI_ACTIVITY_BASE, 0, 0);
        if (kUI == null)
        {
            return;
        }
        kUI.transform.localPosition = base.gameObject.transform.localPosition + new Vector3(0f, 0f, -2f);
        UIActivity uiActivity = kUI.GetComponent<UIActivity>();
        if (uiActivity == null)
        {
            return;
        }
        int nActivityID = Singleton<SYSActivitySystem>.Instance().GetActivityIDByType(EActivityType.EAT_FriendInvite);
        uiActivity.SetDefaultActivity(nActivityID);
    }

    private void OnDoShare(GameObject kGo)
    {
    }

    private void OnDoInvite(GameObject kGo)
    {
    }

    /// <summary>
    /// Builds a GameEvent whose intparam is [m_nActivityID, nMsgType], in that order, and sends it
    /// as CS_ACTIVITY_EVENT.
    /// </summary>
    private void SendRewardReq(int nMsgType)
    {
        sanguoprotocol.GameEvent gameEvent = new sanguoprotocol.GameEvent();
        gameEvent.intparam = new List<int>();
        gameEvent.intparam.Add(this.m_nActivityID);
        gameEvent.intparam.Add(nMsgType);
        Game.Instance().GetNetMsgSender().Send(gameEvent, ProtocolType.CS_ACTIVITY_EVENT);
    }

    /// <summary>
    /// Reads key URL01 from section CAHFacebook. When the config lookup fails, the built-in default
    /// string is returned instead.
    /// </summary>
    private string GetURL1()
    {
        string str;
        if (!Singleton<UT_IniConfigSystem>.Instance().Get("CAHFacebook", "URL01", out str))
        {
            str = "https://www.facebook.com/samplegamepage/";
        }
        return str;
    }

    /// <summary>
    /// Same lookup as GetURL1, but for key URL02.
    /// </summary>
    private string GetURL2()
    {
        string str;
        if (!Singleton<UT_IniConfigSystem>.Instance().Get("CAHFacebook", "URL02", out str))
        {
            str = "http://cdn.samplegame.example/share/pic.jpg";
        }
        return str;
    }

    /// <summary>
    /// Invite progress states; m_eState starts at EIS_None.
    /// </summary>
    private enum EInviteState
    {
        EIS_None,
        EIS_HasInvited,
        EIS_HasReward

    }
}
