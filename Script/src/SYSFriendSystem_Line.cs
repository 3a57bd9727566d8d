/*
 * Caches the player's Line account and social data that arrives through SDK callbacks, and exposes
 * dirty counters and id lists that UI code polls to know what to redraw. Each request method only
 * forwards a call to the SDK, and its matching On... callback later parses the JSON reply into
 * mUserInfo, mAppFriends or mInvitableFriends. Init must run first, because every callback returns
 * at once unless it set m_bIsLine. A nonzero code is sent to the error-message lookup and no state
 * is touched. Full-list callbacks clear and rebuild a dictionary, while single-friend callbacks
 * patch one entry and append its id to a dirty list.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class SYSFriendSystem_Line : Singleton<SYSFriendSystem_Line>
{
    /// <summary>
    /// Profile and login-popup data of the local user, filled only by OnLogin.
    /// </summary>
    public class UserInfo_Line
    {
        public string line_id;
        public string line_name;
        public string line_profile_url;
        public string popup_message;
        public bool is_popup;
    }
 
    /// <summary>
    /// One friend who also uses the app, keyed by line_id in AppFriends.friends; both cooldowns are
    /// stored exactly as the SDK reply gives them.
    /// </summary>
    public class FriendInfo
    {
        public string seltenor_id;
        public string line_id;
        public string line_name;
        public string line_profile_url;

        public int send_cooldown;
        public int receive_cooldown;
    }

    /// <summary>
    /// Daily gift-receive counters plus the friend map; OnGetAppFriends rebuilds it whole and
    /// OnReceiveGift updates the counters.
    /// </summary>
    public class AppFriends
    {
        public int day_received_num;
        public int day_total_receive_num;
        public string day_receive_rate_description;
        public bool has_more_data;

        public Dictionary<string, FriendInfo> friends = new Dictionary<string, FriendInfo>();
    }

    /// <summary>
    /// Once stored, invite_cooldown is an absolute time stamp: any positive relative value from the
    /// SDK has the current time stamp added to it.
    /// </summary>
    public class InvitableFriend
    {
        public string line_id;
        public string line_name;
        public string line_profile_url;

        public int invite_cooldown;
    }

    /// <summary>
    /// invited_num, total_invite_num and invite_rate_description are written only by
    /// OnInvtieFriend, never by the list reply.
    /// </summary>
    public class InvitableFriends
    {
        public int invited_num;
        public int total_invite_num;
        public string invite_rate_description;
        public bool has_more_data;

        public Dictionary<string, InvitableFriend> friends = new Dictionary<string, InvitableFriend>();
    }

    /// <summary>
    /// These are counters, not flags: a reader keeps the last value it saw and redraws when the
    /// number differs. The Init counters rise on a full list rebuild, and the Info counters rise
    /// when summary numbers change.
    /// </summary>
    private int mFriendInitDirty = 0;
    private int mInviteInitDirty = 0;
    private int mFriendInfoDirty = 0;
    private int mInviteInfoDirty = 0;

    /// <summary>
    /// Ids of entries changed since the last rebuild. The same id can appear more than once,
    /// because single-friend callbacks append without checking. Here the lists are cleared only
    /// when a new full list arrives, and the getters hand out these same list objects.
    /// </summary>
    private List<string> mFriendsDirty = new List<string>();
    private List<string> mInviteDirty = new List<string>();

    UserInfo_Line mUserInfo = new UserInfo_Line();

    AppFriends mAppFriends = new AppFriends();

    InvitableFriends mInvitableFriends = new InvitableFriends();

    public bool m_bIsLine;

    public SYSFriendSystem_Line()
    {
	}

	public void Init()
	{
        // Every callback checks this flag, so any SDK reply that arrives before Init runs is
        // ignored.
        m_bIsLine = (Singleton<SdkInterface>.Instance().Data.ChannelType == SdkSource.SelteNor_LINE_GooglePlay);
       
    }
	
	public void Update ()
    {

    }

    /// <summary>
    /// Fills mUserInfo from the login reply. On a failure code the error text is looked up with the
    /// UI_LineError_ prefix and the previous user info stays as it was.
    /// </summary>
    public void OnLogin(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }

        mUserInfo.line_id           = jsonData["line_id"].ToString();
        mUserInfo.line_name         = jsonData["line_name"].ToString();
        mUserInfo.line_profile_url  = jsonData["line_profile_url"].ToString();
        mUserInfo.popup_message     = jsonData["popup_message"].ToString();
        mUserInfo.is_popup          = (bool)jsonData["is_popup"];
    }


    /// <summary>
    /// Only starts the SDK call; the result arrives later through OnGetAppFriends.
    /// </summary>
    public void GetAppFriends()
    {
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlLineGetAppFriends);
    }

    /// <summary>
    /// Replaces the whole friend list: it overwrites the counters, clears the map and the dirty
    /// list, then adds each entry of app_friends and queues its id. Dictionary.Add throws on a
    /// repeated line_id. Both counters are bumped once, after the loop.
    /// </summary>
    public void OnGetAppFriends(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if(code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }

        mAppFriends.day_receive_rate_description = (string)jsonData["day_receive_rate_description"];
        mAppFriends.day_received_num = (int)jsonData["day_received_num"];
        mAppFriends.day_total_receive_num = (int)jsonData["day_total_receive_num"];
        mAppFriends.has_more_data = (bool)jsonData["has_more_data"];

        mAppFriends.friends.Clear();
        mFriendsDirty.Clear();

        for (int i = 0; i < jsonData["app_friends"].Count; ++i)
        {
            JsonData friend = jsonData["app_friends"][i];

            FriendInfo info = new FriendInfo();

            info.seltenor_id = (string)friend["seltenor_id"];
            info.line_id = (string)friend["line_id"];
            info.line_name = (string)friend["line_name"];
            info.line_profile_url = (string)friend["line_profile_url"];
            info.receive_cooldown = (int)friend["receive_cooldown"];
            info.send_cooldown = (int)friend["send_cooldown"];

            mAppFriends.friends.Add(info.line_id, info);

            mFriendsDirty.Add(info.line_id);
        }

        ++mFriendInfoDirty;
        ++mFriendInitDirty;
    }

    /// <summary>
    /// Only sends the request; OnSendGift handles the reply, which echoes friendId back.
    /// </summary>
    public void SendGift(string friendId)
    {
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlLineSendGift, friendId);
    }

    public void OnSendGift(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }
        string friendId = (string)jsonData["friendId"];
        int send_cooldown = (int)jsonData["send_cooldown"];

        // If a reply names a friend missing from the current map, no cooldown is stored, but the
        // success notice is still shown.
        if (mAppFriends.friends.ContainsKey(friendId))
        {
            mAppFriends.friends[friendId].send_cooldown = send_cooldown;
            mFriendsDirty.Add(friendId);
        }

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_KAKAOPROMPT_SENDGIFTSUCC);
    }

    public void ReceiveGift(string friendId)
    {
        // Passes the player id and the real server id as strings, alongside the friend id.
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlLineReceiveGift, friendId, PlayerData.Instance().GetPlayerID().ToString(), SYSServerSystem.Instance().GetRealServerID().ToString());
    }

    /// <summary>
    /// Updates the daily counters and bumps mFriendInfoDirty even when friendId is not in the map;
    /// the per-friend cooldown is patched only for known friends.
    /// </summary>
    public void OnReceiveGift(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }

        string friendId             = (string)jsonData["friendId"];
        int receive_cooldown        = (int)jsonData["receive_cooldown"];

        int day_received_num        = (int)jsonData["day_received_num"];
        int day_total_receive_num   = (int)jsonData["day_total_receive_num"];
        string day_receive_rate_description = (string)jsonData["day_receive_rate_description"];

        mAppFriends.day_receive_rate_description    = day_receive_rate_description;
        mAppFriends.day_received_num                = day_received_num;
        mAppFriends.day_total_receive_num           = day_total_receive_num;

        ++mFriendInfoDirty;

        if (mAppFriends.friends.ContainsKey(friendId))
        {
            mAppFriends.friends[friendId].receive_cooldown = receive_cooldown;
            mFriendsDirty.Add(friendId);
        }

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_KAKAOPROMPT_GETGIFTSUCC);
    }

    /// <summary>
    /// Only sends the request; the result is handled by OnGetInvitableFriends.
    /// </summary>
    public void GetInvitableFriends()
    {
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlLineGetInvitableFriends);
    }

    /// <summary>
    /// Rebuilds the invitable map the same way OnGetAppFriends does. From the summary it reads only
    /// has_more_data, and it bumps mInviteInitDirty but not mInviteInfoDirty.
    /// </summary>
    public void OnGetInvitableFriends(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }
        mInvitableFriends.has_more_data = (bool)jsonData["has_more_data"];

        mInvitableFriends.friends.Clear();
        mInviteDirty.Clear();

        for (int i = 0; i < jsonData["invitable_friends"].Count; ++i)
        {
            JsonData friend = jsonData["invitable_friends"][i];

            InvitableFriend info = new InvitableFriend();

            info.line_id                = (string)friend["line_id"];
            info.line_name              = (string)friend["line_name"];
            info.line_profile_url       = (string)friend["line_profile_url"];
            info.invite_cooldown        = (int)friend["invite_cooldown"];

            // Turns a relative cooldown into an absolute one. For example, a reply of 3600 with a
            // time stamp of 1000000 is stored as 1003600, while 0 or a negative value is kept as
            // it is.
            if (info.invite_cooldown > 0)
            {
                info.invite_cooldown += CSVUtility.GetTimeStamp();
            }

            mInvitableFriends.friends.Add(info.line_id, info);

            mInviteDirty.Add(info.line_id);
        }
        ++mInviteInitDirty;
    }

    public void InviteFriend(string friendId)
    {
        Singleton<SdkInterface>.Instance().CallSdkMethod(SdkExtensionMethod.KlLineGetInviteFriend, friendId);
    }

    /// <summary>
    /// Applies the same relative-to-absolute conversion as the list reply, so entries from both
    /// sources hold the same kind of value, and it refreshes the summary counters.
    /// </summary>
    public void OnInvtieFriend(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            return;
        }

        string friendId                     = (string)jsonData["friendId"];
        int invite_cooldown                 = (int)jsonData["invite_cooldown"];

        int invited_num                     = (int)jsonData["invited_num"];
        int total_invite_num                = (int)jsonData["total_invite_num"];
        string invite_rate_description      = (string)jsonData["invite_rate_description"];

        mInvitableFriends.invited_num = invited_num;
        mInvitableFriends.total_invite_num = total_invite_num;
        mInvitableFriends.invite_rate_description = invite_rate_description;

        ++mInviteInfoDirty;

        if (mInvitableFriends.friends.ContainsKey(friendId))
        {
            mInvitableFriends.friends[friendId].invite_cooldown = invite_cooldown;
            if (mInvitableFriends.friends[friendId].invite_cooldown > 0)
            {
                mInvitableFriends.friends[friendId].invite_cooldown += CSVUtility.GetTimeStamp();
            }
            mInviteDirty.Add(friendId);
        }

        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_KAKAOPROMPT_INVITESUCC);
    }

    /// <summary>
    /// Unlike the other callbacks, a failure here also logs the user out through PostLogout; a
    /// success code does nothing.
    /// </summary>
    public void OnLoginValidityCheck(int code, JsonData jsonData)
    {
        if (!m_bIsLine)
            return;

        if (code != 0)
        {
            CSVUtility.DealErrorMsg(code, "UI_LineError_");
            Singleton<SdkInterface>.Instance().PostLogout();
        }
    }

    /// <summary>
    /// The getters return the live cached objects, so callers see later callback updates, and any
    /// change a caller makes alters this cache.
    /// </summary>
    public AppFriends GetFriend()
    {
        return mAppFriends;
    }

    public int GetFriendInitDirty()
    {
        return mFriendInitDirty;
    }

    public int GetFriendInfoDirty()
    {
        return mFriendInfoDirty;
    }

    public List<string> GetFriendDirty()
    {
        return mFriendsDirty;
    }

    public InvitableFriends GetInvite()
    {
        return mInvitableFriends;
    }

    public int GetInviteInitDirty()
    {
        return mInviteInitDirty;
    }

    public int GetInviteInfoDirty()
    {
        return mInviteInfoDirty;
    }

    public List<string> GetInviteDirty()
    {
        return mInviteDirty;
    }
}
