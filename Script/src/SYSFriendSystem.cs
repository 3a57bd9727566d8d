/*
 * Handles the client side of friends. It sends requests, removals, gifts and detail queries
 * through SYSEventSystem, reacts to server result events, and reads the friend, request and
 * stranger lists out of PlayerData. Init registers the handlers. Each handler pulls the latest
 * GameEvent from PlayerData, reads result codes and names by position from its int and string
 * lists, and mostly turns them into UI notices. Update only acts while the main screen is open
 * without a dialog. Pending incoming requests from m_kReqNoticeList take priority; otherwise
 * UpdateSelect offers to befriend the last battle target found in the stranger list.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;

/// <summary>
/// One queued incoming friend request, holding the sender ID and name taken from an
/// EET_FriendReqNotice event.
/// </summary>
public class ReqFriendNoticData
{
    public int m_iPlayerID;
    public string m_strName;
}

public class SYSFriendSystem : Singleton<SYSFriendSystem>
{
    public const int Need_Value = 150;
    /// <summary>
    /// Returned unchanged by GetSendGiftCount; nothing in this class counts sends against it.
    /// </summary>
    public const int MAX_SEND_GIFT_COUNT = 6;
    public const int Max_Get_Gift_Count = 3;

    /// <summary>
    /// Appended to by OnEventFriendReq; Update reads only index 0.
    /// </summary>
    public List<ReqFriendNoticData> m_kReqNoticeList = new List<ReqFriendNoticData>();

    private int m_kSelectedFriendID = 0;
    /// <summary>
    /// Set once the head notice has been taken up, and reset to false by each new incoming request.
    /// While it is false and notices are pending, Update never reaches UpdateSelect.
    /// </summary>
    private bool m_bShowNotice = false;
    private int m_iPlayerID = 0;

    // 战斗的目标
    private int m_iLasetBattleFriendID = 0;
    private int m_iLastBattleFriendServer = 0;

    // 请求对方添加我为好友
    private int m_iReqBattleFriendID = 0;
    public string strBtnSendGift = "Common/Button/icon_Friend_Send_Tex";
    public string strBtnAddFriend = "Common/Button/icon_Friend_Add_Tex";
    public string strBtnChat = "Common/Button/icon_Friend_Chat_Tex";
    public string strBtnDelete = "Common/Button/icon_Friend_Refuse_Tex";
    public string strBtnConfrim = "Common/Button/icon_Friend_Confrim_Tex";
    public string strBtnRefuse = "Common/Button/icon_Friend_Refuse_Tex";

    /// <summary>
    /// -1 means no card was found for the current battle target; SetLastBattleFriendID resets it to
    /// -1 before searching.
    /// </summary>
    private int m_iLasetBattleFriendCardID = -1;
    /// <summary>
    /// Set by ReqFriendInfo when the friend screen should open once the friend data arrives;
    /// OnFriendAessetUpdate opens the screen and clears the flag.
    /// </summary>
    public bool m_bWaitFriendAsset = false;

    public void Init()
    {

        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.EET_FriendReqNotice, OnEventFriendReq);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_FriendAddRet, OnEventFriendAdd);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_FriendRemoveRet, OnEventFriendRemove);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_FriendSendGift, OnEventSendGift);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_FriendReciveGift, OnEventReciveGift);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_SendFriendValue, OnEventFriendAddValue);
        MessageDispatcher.Instance().RegeditEventFunc((int)GAME_EVENT.GT_Fri_Req_State, OnRecAddFriend);
    }

    public void Update()
    {
        // The else branch runs when no notice is pending or one is already taken up, so
        // battle-target prompts wait behind an unhandled request.
        if (m_kReqNoticeList.Count > 0 && !m_bShowNotice)
        {
            // Both UI checks return without changing state, so the notice is retried on a later
            // call.
            if (!UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_MAIN))
            {
                return;
            }

            if (UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog))
            {
                return;
            }

            ReqFriendNoticData notice = m_kReqNoticeList[0];
            if (notice != null)
            {
                string strInfo = string.Format(ConstString.FriendAdd, notice.m_strName);
                m_iPlayerID = notice.m_iPlayerID;

                m_bShowNotice = true;
            }
        }
        else
        {
            UpdateSelect();
        }
    }

    // 如果选中战斗列表里面的角色，弹出请求添加好友的选项
    private void UpdateSelect()
    {
        // Zero or negative means no battle target is waiting.
        if (m_iLasetBattleFriendID <= 0)
        {
            return;
        }

        if (!UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_MAIN))
        {
            return;
        }

        if (UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_Dialog))
        {
            return;
        }

        if (Game.Instance().IsLoadingScene())
        {
            return;
        }

        // The target is searched for in the stranger list (DTI_StrangerSkill), not in the incoming
        // request list, to get its display name.
        FriendReqList req = PlayerData.Instance().GetDataObject<FriendReqList>(DataTypeIndex.DTI_StrangerSkill);
        if (req == null)
        {
            return;
        }

        if (req.kFriendReqList == null)
        {
            return;
        }

        int iCount = req.kFriendReqList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (req.kFriendReqList[i] == null)
            {
                continue;
            }
            if (req.kFriendReqList[i].iPlayerID == m_iLasetBattleFriendID)
            {
                int iFriendID = m_iLasetBattleFriendID;
                if (!IsFriend(iFriendID))
                {
                    string strInfo = string.Format(ConstString.FriendAdd, req.kFriendReqList[i].strName);
                    UIManager.Instance().ShowConfirmAskUI(strInfo, OnSelectNeedReqAddFriendOk, OnSelectNeedReqAddFriendCancel);
                    // Kept for the confirm callbacks, which send the request or just clear this
                    // value.
                    m_iReqBattleFriendID = m_iLasetBattleFriendID;
                }
            }
        }

        // Cleared after any pass that reaches the list, matched or not, so the prompt is offered
        // at most once per SetLastBattleFriendID. The early returns above keep the ID for a later
        // try.
        m_iLasetBattleFriendID = 0;
    }

    /// <summary>
    /// Linear scan of the friend asset by player ID that skips null entries; returns false when the
    /// asset or its list is missing.
    /// </summary>
    public bool IsFriend(int iPlayerID)
    {
        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if (friendAssert == null)
        {
            return false;
        }

        if (friendAssert.kFriendAesst == null)
        {
            return false;
        }

        int iCount = friendAssert.kFriendAesst.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (friendAssert.kFriendAesst[i] == null)
            {
                continue;
            }
            if (friendAssert.kFriendAesst[i].iPlayerID == iPlayerID)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Stops and returns null at the first null entry, where IsFriend skips such an entry and keeps
    /// looking.
    /// </summary>
    public FriendData GetFriend(int iPlayerID)
    {
        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if (friendAssert == null)
        {
            return null;
        }

        if (friendAssert.kFriendAesst == null)
        {
            return null;
        }

        int iCount = friendAssert.kFriendAesst.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (friendAssert.kFriendAesst[i] == null)
            {
                return null;
            }
            if (friendAssert.kFriendAesst[i].iPlayerID == iPlayerID)
            {
                return friendAssert.kFriendAesst[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Opens the friend screen only if a ReqFriendInfo call asked for it and the screen is not
    /// already open; otherwise it does nothing.
    /// </summary>
    public void OnFriendAessetUpdate()
    {
        if (!UIManager.Instance().IsUIOpen(FULLSCREENUI.UI_FRIEND) &&
            m_bWaitFriendAsset)
        {
            UIManager.Instance().ShowUI(FULLSCREENUI.UI_FRIEND, 0, 0);
            m_bWaitFriendAsset = false;
        }
    }

    public void OnFriendRecListUpdate()
    {

    }

    public void OnStrangerSkillListUpdate()
    {

    }

    // 请求添加好友
    public void ReqAddByFriendID(int iFriendID, int nServerId)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendReq, iFriendID, nServerId);
        // The notice and the list refresh fire right after sending, before any server answer; the
        // answer is handled later by the registered result handlers.
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.SendFriendReq);

        MessageHelper.Broadcast(MessageName.MN_RefreshFriendList);
    }

    public void ReqConfirmAddFriend(int iPlayerID, int nServerId)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendReqEffect, iPlayerID, nServerId);
    }

    public void ReqRefuseFriend(int iPlayerID)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendRefuse, iPlayerID);
    }
    
    // 删除好友需要SeverId
    public void ReqDeleteFriend(int iPlayerID, int nSeverId)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendRemove, iPlayerID, nSeverId);
    }

    // 赠送军令
    public void ReqGiveJunLin(int iPlayerID, int nServerId)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendSendGift, iPlayerID, nServerId);
    }


    // 获取好友具体信息
    public void ReqFriendInfo(int iPlayerID, bool bOpenFriendUI = false)
    {
        if (bOpenFriendUI)
        {
            m_bWaitFriendAsset = true;
            SYSInfoSystem.Instance().AddBtnCount(EBtnClickCount.EBCC_FriendBtnCount);
        }

        // Unlike the other requests, this one carries only the player ID and no server ID.
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendDetailInfo, iPlayerID);

        // Registers the expected SC_FRIEND_DETAIL_INFO reply with SYSMsgWaitSystem, using the two
        // timing values given.
        Singleton<SYSMsgWaitSystem>.Instance().DisableScreenWaitForMsg((int)ProtocolType.SC_FRIEND_DETAIL_INFO, 0.1f, 5.0f);
    }

    // 收到好友请求
    void OnEventFriendReq()
    {
        // Reads intparam[0] and strparam[0] without a count check, so this event must carry at
        // least one int and one string.
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        int iPlayerId = kGameEvent.intparam[0];
        string strName = kGameEvent.strparam[0];

        ReqFriendNoticData notice = new ReqFriendNoticData();
        notice.m_iPlayerID = iPlayerId;
        notice.m_strName = strName;
        m_kReqNoticeList.Add(notice);
        // Reset so that Update treats the head of the queue as not yet taken up.
        m_bShowNotice = false;
}

    // 添加好友结果
    void OnEventFriendAdd()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.intparam.Count < 1)
        {
            UnityEngine.Debug.LogError("AddFriend GameEvent int param not enough. server error");
            return;
        }

        // Code 0 is success and also needs the friend's name in strparam[0]. Codes 1 to 3 show
        // UI_Friend_IsFriend, UI_Friend_TargetFriendFull and UI_FRIEND_MyFriendFull. Any other
        // code shows nothing.
        switch (kGameEvent.intparam[0])
        {
            case 0:
                {
                    if (kGameEvent.strparam.Count < 1)
                    {
                        UnityEngine.Debug.LogError("AddFriend GameEvent string param not enough. server error");
                        return;
                    }

                    string strName = kGameEvent.strparam[0];

                    string strInfo = string.Format(ConstString.FriendAddSuccess, strName);
                    SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
                }
                break;
            case 1:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_IsFriend);
                break;
            case 2:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_TargetFriendFull);
                break;
            case 3:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_FRIEND_MyFriendFull);
                break;
        }
    }

    // 删除好友结果
    void OnEventFriendRemove()
    {
        SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.FriendDelete);
    }

    // 赠送军令结果
    void OnEventSendGift()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        if (kGameEvent.intparam.Count < 4)
        {
            return;
        }

        // The four ints are, in order: result code, send count, receiving player ID and that
        // player's received-gift count.
        int iSendRes = kGameEvent.intparam[0];
        int iSendCount = kGameEvent.intparam[1];
        int iPlayerID = kGameEvent.intparam[2];
        int iFriendRecCount = kGameEvent.intparam[3];
        // Codes 0, 2, 3 and 4 show a failure notice and return. Only code 1 changes local data,
        // and any other code does nothing.
        if (iSendRes == 0)
        {
            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.FriendGiftSendFail);
            return;
        }
        else if (iSendRes == 2)
        {
             SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_NotOnLine);
             return;
        }
        else if (iSendRes == 3)
        {
             SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_NotFriend);
             return;
        }
        else if (iSendRes == 4)
        {
             SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Friend_NoFriendValue);
             return;
        }
        else if (iSendRes == 1)
        {
            FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
            if (friendAssert != null)
            {
                // The local send count goes up by one instead of being taken from the event. The
                // dirty flag below then marks the friend asset as changed for its readers.
                friendAssert.iSendGiftCount = friendAssert.iSendGiftCount + 1;
            }
            FriendData friendData = GetFriend(iPlayerID);
            if (friendData != null)
            {
                friendData.iReciveGiftCount = iFriendRecCount;
            }
            PlayerData.Instance().IncreaseDirtyFlag(DataTypeIndex.DTI_FriendAsset);

            SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.FriendGiftSendSuccess);

            OSSLog.Friends.DonateEnergy();

            if (friendData != null)
            {
                // A friend chat message is also sent to the receiver, which needs the friend's
                // name and server ID from the local record; no message is sent if that record is
                // missing.
                Singleton<SYSChat>.Instance().SendMsg((int)MessageType.FRIEND,friendData.strName,iPlayerID, ConstString.UI_FriendNotice05, friendData.iServerID);
            }
        }

    }

    void OnEventReciveGift()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        // Expects the amount in intparam[0] and the sender name in strparam[0]. The amount is also
        // logged as friendship points.
        int nNum = kGameEvent.intparam[0];
        string strName = kGameEvent.strparam[0];


        string strInfo = string.Format(ConstString.FriendReciveGift, strName, nNum);
        SYSInfoSystem.Instance().AddUIMessageNotice(strInfo, true);

        OSSLog.Friends.GetFriendshipPoint(nNum);
    }

    void OnSelectNeedReqAddFriendOk()
    {
        // Sends the request with this client's real server ID as the server argument. The ID is
        // cleared afterwards, so a repeated confirm sends nothing.
        if (m_iReqBattleFriendID > 0)
        {
            Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendReq, m_iReqBattleFriendID, SYSServerSystem.Instance().GetRealServerID());
        }
        m_iReqBattleFriendID = 0;
    }

    void OnSelectNeedReqAddFriendCancel()
    {
        m_iReqBattleFriendID = 0;
    }

    void OnEventFriendAddValue()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        // Reads both params without a count check, so the event must carry at least one int and
        // one string.
        int nNum = kGameEvent.intparam[0];
        string strName = kGameEvent.strparam[0];

        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if (friendAssert == null)
        {
            return;
        }

        string strInfo = string.Empty;
        // An empty name picks the UI_GetFriendValue text with only the amount; otherwise the name
        // and amount both go into FriendAddValue. Nothing is shown while the friend asset is not
        // loaded.
        if (strName == string.Empty)
        {
            strInfo = string.Format(ConstString.UI_GetFriendValue, nNum);
        }
        else
        {
            strInfo = string.Format(ConstString.FriendAddValue, strName, nNum);
        }
        SYSInfoSystem.Instance().AddUIMessageNotice(strInfo);
    }

    public void ReqFriendSkill(int iPlayerID)
    {
        Singleton<SYSEventSystem>.Instance().SendGameEvent(GameEventType.FriendRecSkill, iPlayerID);
    }

    public int GettLastBattleFriendCardID()
    {
        return m_iLasetBattleFriendCardID;
    }

    /// <summary>
    /// Stores the target for UpdateSelect and looks up its card ID in the stranger list. The card
    /// ID stays -1 when the list or a match is missing, and when several entries match, the last
    /// one wins.
    /// </summary>
    public void SetLastBattleFriendID(int iPlayerID)
    {
        m_iLasetBattleFriendID = iPlayerID;
        m_iLasetBattleFriendCardID = -1;

        // 获取当前战斗对象的
        FriendReqList req = PlayerData.Instance().GetDataObject<FriendReqList>(DataTypeIndex.DTI_StrangerSkill);
        if (req == null)
        {
            return;
        }

        if (req.kFriendReqList == null)
        {
            return;
        }

        int iCount = req.kFriendReqList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (req.kFriendReqList[i] == null)
            {
                continue;
            }

            if (req.kFriendReqList[i].iPlayerID == m_iLasetBattleFriendID)
            {
                m_iLasetBattleFriendCardID = req.kFriendReqList[i].iCardID;
            }
        }
    }

    public void SetLastBattleFriendCardID(int iCardID)
    {
        m_iLasetBattleFriendCardID = iCardID;
    }
    public int GetLastBattleFriendID()
    {
        return m_iLasetBattleFriendID;
    }
    
    // 检查是不是自己的朋友
    public string CheckFriend(int nPlayerId)
    {
        // The checks run in order and each later one overwrites the result: self, then already a
        // friend, then own list full. For example, a current friend checked while the list holds
        // iFriendLimit entries returns UI_Guild_MemberMsg08, not 07. An empty string means no
        // check applied.
        string strResult = string.Empty;
        if (nPlayerId == PlayerData.Instance().GetPlayerID())
        {
            strResult = ConstString.UI_Guild_MemberMsg03;
        }

        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if(friendAssert != null
            && friendAssert.kFriendAesst != null)
        {
            for(int nIndex = 0;nIndex < friendAssert.kFriendAesst.Count;nIndex++)
            {
                if(nPlayerId == friendAssert.kFriendAesst[nIndex].iPlayerID)
                {
                    strResult = ConstString.UI_Guild_MemberMsg07;
                }
            }

            if(friendAssert.kFriendAesst.Count >= friendAssert.iFriendLimit)
            {
                strResult = ConstString.UI_Guild_MemberMsg08;
            }
        }

        return strResult;
    }

    // 添加好友结果
    public void OnRecAddFriend()
    {
        GameEvent kGameEvent = PlayerData.Instance().GetGameEvent();
        // Handles only events whose eventtype is GT_Fri_Req_State; codes 0 and 5 both show the
        // request-sent notice.
        if (kGameEvent.eventtype != (int)GAME_EVENT.GT_Fri_Req_State)
        {
            return;
        }

        if (kGameEvent.intparam == null || kGameEvent.intparam.Count < 1)
        {
            return;
        }

        switch (kGameEvent.intparam[0])
        {
            case 0:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.SendFriendReq);
                break;
            //好友列表已满
            case 1:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_MemberMsg08);
                break;
            //对方好友列表已满
            case 2:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_MemberMsg09);
                break;
            //已经是好友
            case 3:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_Guild_MemberMsg07);
                break;
            case 4:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.UI_KAKAOERROR_3);
                break;
            case 5:
                SYSInfoSystem.Instance().AddUIMessageNotice(ConstString.SendFriendReq);
                break;
        }
    }

    // 一天只能赠送6个
    public int GetSendGiftCount()
    {
        return MAX_SEND_GIFT_COUNT;
    }

    // 将玩家数据转换为好友数据
    public FriendData FillFriendDataByRemote(SYSRemotePlayerSystem.RemotePlayer kData)
    {
        // Remote players are always marked online and given this client's real server ID.
        // zhanLevel is turned into a power value through SYSInfoSystem, and playerid is cast to
        // int.
        FriendData kFriend = new FriendData();
        kFriend.iCardID = kData.coreWarriorCardId;
        kFriend.iCharType = kData.avatarid;
        kFriend.iPlayerID = (int)kData.playerid;
        kFriend.iZhanli = SYSInfoSystem.Instance().GetZhanliByLevel(kData.zhanLevel);
        kFriend.strName = kData.playername;
        kFriend.bOnLine = 1;
        kFriend.avatarInfo = kData.avatar;
        kFriend.iServerID = SYSServerSystem.Instance().GetRealServerID();
        return kFriend;
    }

    /// <summary>
    /// Online friends (bOnLine 1) come first, then offline friends (bOnLine 0) when asked for;
    /// entries with any other bOnLine value are left out. Returns null when the friend asset or its
    /// list is missing.
    /// </summary>
    public List<object> GetMyFriendList(bool bContainsOffline)
    {
        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset); 
        int iFriendCount = 0;
        if (friendAssert == null || friendAssert.kFriendAesst == null)
        {
            return null;
        }

        iFriendCount = friendAssert.kFriendAesst.Count;

        List<object> kRetList = new List<object>();
        // 加入在线的好友
        foreach(var friend in friendAssert.kFriendAesst)
        {
            if (friend.bOnLine == 1)
            {
                kRetList.Add(friend);
            }
        }

        // 加入离线的好友
        if (bContainsOffline)
        {
            foreach (var friend in friendAssert.kFriendAesst)
            {
                if (friend.bOnLine == 0)
                {
                    kRetList.Add(friend);
                }
            }
        }

        return kRetList;
    }

    /// <summary>
    /// Turns every non-robot remote player into FriendData through FillFriendDataByRemote. Always
    /// returns a new list, which is empty when every remote player is a robot.
    /// </summary>
    public List<object> GetRemotePlayerList()
    {
        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        List<FriendData> kTempList = new List<FriendData>();

        // 加入远程玩家
        var remotes = Singleton<SYSRemotePlayerSystem>.Instance().GetRemotePlayerInfo();
        foreach (var pair in remotes)
        {
            if (!pair.Value.bRobot)
            {
                kTempList.Add(Singleton<SYSFriendSystem>.Instance().FillFriendDataByRemote(pair.Value));
            }
        }

        List<object> kRetList = new List<object>();

        foreach (var fmd in kTempList)
        {
            kRetList.Add(fmd);
        }

        return kRetList;
    }

    /// <summary>
    /// Copies the non-null incoming request entries into an object list; returns null when the
    /// request list is not loaded.
    /// </summary>
    public List<object> GetReqFriendList()
    {
        FriendReqList kFriendReqList = PlayerData.Instance().GetDataObject<FriendReqList>(DataTypeIndex.DTI_FriendReqList);
        if (kFriendReqList == null || kFriendReqList.kFriendReqList == null)
        {
            return null;
        }

        List<FriendData> kTempList = new List<FriendData>();
        int iCount = kFriendReqList.kFriendReqList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (kFriendReqList.kFriendReqList[i] == null)
            {
                continue;
            }

            kTempList.Add(kFriendReqList.kFriendReqList[i]);
        }

        List<object> kRetList = new List<object>();
        foreach(var fmd in kTempList)
        {
            kRetList.Add(fmd);
        }
        return kRetList;
    }

    /// <summary>
    /// Same as GetReqFriendList but reads the stranger list stored under DTI_StrangerSkill.
    /// </summary>
    public List<object> GetStrangerList()
    {
        FriendReqList kFriendReqStranger = PlayerData.Instance().GetDataObject<FriendReqList>(DataTypeIndex.DTI_StrangerSkill);
        if (kFriendReqStranger == null || kFriendReqStranger.kFriendReqList == null)
        {
            return null;
        }

        List<FriendData> kTempList = new List<FriendData>();
        int iCount = kFriendReqStranger.kFriendReqList.Count;
        for (int i = 0; i < iCount; i++)
        {
            if (kFriendReqStranger.kFriendReqList[i] == null)
            {
                continue;
            }

            kTempList.Add(kFriendReqStranger.kFriendReqList[i]);
        }

        List<object> kRetList = new List<object>();
        foreach (var fmd in kTempList)
        {
            kRetList.Add(fmd);
        }
        return kRetList;
    }

    public string GetRemotePlayerTitle(FriendData data)
    {
        // The first matching rule wins. A top-10 equipment rank comes first, then power within 0.8
        // to 1.2 of GetMaxZhanli, then already being a friend. Otherwise the default
        // UI_Title_Friend05 is returned.
        string strTitle = ConstString.UI_Title_Friend05;

        if (data.iRankType == (int)RankingType.EEQquipRank && data.iRankNum <= 10)
        {
            return ConstString.UI_Title_Friend02;
        }

        // 战力最接近
        if (data.iZhanli / Singleton<SYSInfoSystem>.Instance().GetMaxZhanli() <= 1.2f &&
            data.iZhanli / Singleton<SYSInfoSystem>.Instance().GetMaxZhanli() >= 0.8f)
        {
            return ConstString.UI_Title_Friend03;
        }

        if (IsMyFriend(data.iPlayerID))
        {
            return ConstString.UI_Title_Friend04;
        }

        return strTitle;
    }

    public bool IsMyFriend(int nId)
    {
        FriendAesst friendAssert = PlayerData.Instance().GetDataObject<FriendAesst>(DataTypeIndex.DTI_FriendAsset);
        if(friendAssert != null
            && friendAssert.kFriendAesst != null)
        {
            foreach(var friend in friendAssert.kFriendAesst)
            {
                if (friend.iPlayerID == nId)
                {
                    return true;
                }
            }
        }
        return false;
    }

    public void OnReqStrangerList()
    {
        // Builds its own new GameEvent with eventtype FriendQueryReq and no parameters, instead of
        // the shared event in SYSEventSystem, and sends it as CS_STRANGER_SKILL.
        GameEvent kEvent= new GameEvent();
        kEvent.eventtype = GameEventType.FriendQueryReq;
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_STRANGER_SKILL);
    }
}
