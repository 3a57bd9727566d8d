/*
 * Shows a two-tab friend window, one list of current friends and one of friends who can be
 * invited, both read from the SYSFriendSystem_Line singleton. Start fills everything once, opens
 * the friend tab and hooks the tab and close buttons; Update then polls every frame. Four counters
 * remember the last dirty value seen from the system, so labels and lists are rebuilt only when
 * the matching value changes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UILineFriend : MonoBehaviour
{
    public UT_UIDragPanel m_kUIDragInvite;
    public UT_UIDragPanel m_kUIDragFriend;
    public CP_ButtonControl m_kBtnInvite;
    public CP_ButtonControl m_kBtnFriend;
    public GameObject m_kPanelInvite;
    public GameObject m_kPanelFriend;

    public UILabel m_kInviteCount;
    public UILabel m_kFriendCount;
    public UILabel m_kReceiveCount;
    public GameObject m_kClose;

    /// <summary>
    /// Starting at -1 makes the first check differ from whatever the system reports, unless it also
    /// reports -1. The info counters drive the count labels and the init counters drive the list
    /// rebuilds, so counts can refresh without rebuilding a list.
    /// </summary>
    private int m_nFriendDirty = -1;
    private int m_nInviteDirty = -1;
    private int m_nFriendInitDirty = -1;
    private int m_nInviteInitDirty = -1;

    private void Start()
    {
        RefreshFriendInfo();
        RefreshInviteInfo();
        RefreshFriend();
        RefreshInvite();
        m_kPanelInvite.SetActive(false);
        m_kPanelFriend.SetActive(true);
        UIEventListener.Get(m_kBtnInvite.gameObject).onClick += OnTabClick;
        UIEventListener.Get(m_kBtnFriend.gameObject).onClick += OnTabClick;
        UIEventListener.Get(m_kClose).onClick += OnClose;
    }

    private void Update()
    {
        RefreshFriendInfo();
        RefreshInviteInfo();
        RefreshFriend();
        RefreshInvite();
    }

    private void RefreshFriendInfo()
    {
        if (m_nFriendDirty != Singleton<SYSFriendSystem_Line>.Instance().GetFriendInfoDirty())
        {
            m_nFriendDirty = Singleton<SYSFriendSystem_Line>.Instance().GetFriendInfoDirty();
            SYSFriendSystem_Line.AppFriends friendInfo = Singleton<SYSFriendSystem_Line>.Instance().GetFriend();

            m_kFriendCount.text = ConstString.FriendCountWithoutParam + ConstString.Colon + friendInfo.friends.Count.ToString();
            // DayReceiveCount is filled with the received and total daily counts, for example 3
            // and 10.
            m_kReceiveCount.text = string.Format(ConstString.DayReceiveCount, friendInfo.day_received_num, friendInfo.day_total_receive_num.ToString());
        }
    }

    private void RefreshInviteInfo()
    {
        if (m_nInviteDirty != Singleton<SYSFriendSystem_Line>.Instance().GetInviteInfoDirty())
        {
            m_nInviteDirty = Singleton<SYSFriendSystem_Line>.Instance().GetInviteInfoDirty();
            SYSFriendSystem_Line.InvitableFriends inviteInfo = Singleton<SYSFriendSystem_Line>.Instance().GetInvite();

            m_kInviteCount.text = ConstString.InviteFriendCountWithoutParam + ConstString.Colon + inviteInfo.friends.Count.ToString();
        }
    }

    private void RefreshFriend()
    {
        // Returns early when unchanged; otherwise the whole friend list is rebuilt from
        // friend.friends and handed to the drag panel.
        if (m_nFriendInitDirty == Singleton<SYSFriendSystem_Line>.Instance().GetFriendInitDirty()) return;
        m_nFriendInitDirty = Singleton<SYSFriendSystem_Line>.Instance().GetFriendInitDirty();
        SYSFriendSystem_Line.AppFriends friend = Singleton<SYSFriendSystem_Line>.Instance().GetFriend();

        List<object> val = new List<object>();
        foreach (SYSFriendSystem_Line.FriendInfo v in friend.friends.Values)
        {
            // Rows reuse the ranking item's data type; fields with no counterpart in the friend
            // record are fixed: nzhanli 0, sameserver true, reqcd 0.
            UIKakaoRankingItem.UIData data = new UIKakaoRankingItem.UIData();
            data.account = v.line_id;
            data.name = v.line_name;
            data.headurl = v.line_profile_url;
            data.nzhanli = 0;
            data.sameserver = true;
            data.reqcd = 0;
            data.sendcd = v.send_cooldown;
            // times carries the receive cooldown, alongside sendcd for sending.
            data.times = v.receive_cooldown;

            val.Add(data);
        }
        m_kUIDragFriend.SetData(val, false);
    }

    private void RefreshInvite()
    {
        // Same pattern as RefreshFriend, applied to the invitable list.
        if (m_nInviteInitDirty == Singleton<SYSFriendSystem_Line>.Instance().GetInviteInitDirty()) return;
        m_nInviteInitDirty = Singleton<SYSFriendSystem_Line>.Instance().GetInviteInitDirty();
        SYSFriendSystem_Line.InvitableFriends invite = Singleton<SYSFriendSystem_Line>.Instance().GetInvite();

        List<object> val = new List<object>();
        foreach (SYSFriendSystem_Line.InvitableFriend v in invite.friends.Values)
        {
            UIKakaoFriendFiller.UIData data = new UIKakaoFriendFiller.UIData();
            data.account = v.line_id;
            data.name = v.line_name;
            data.headUrl = v.line_profile_url;
            data.cdTime = v.invite_cooldown;

            val.Add(data);
        }
        m_kUIDragInvite.SetData(val, false);
    }

    private void OnClose(GameObject go)
    {
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Line);
    }

    private void OnReturn()
    {
        // Closes the same UI as OnClose but takes no sender argument.
        Singleton<UIManager>.Instance().CloseUI(FULLSCREENUI.UI_Line);
    }

    private void OnTabClick(GameObject go)
    {
        // The two flags are worked out separately from the sender: a click on Invite gives true
        // and false, showing the invite panel and hiding the friend panel, and each button's
        // background follows its own flag.
        bool bInvite = go == m_kBtnInvite.gameObject;
        m_kBtnInvite.SetBgActive(bInvite);
        m_kPanelInvite.SetActive(bInvite);

        bool bFriend = go == m_kBtnFriend.gameObject;
        m_kBtnFriend.SetBgActive(bFriend);
        m_kPanelFriend.SetActive(bFriend);
    }
}
