using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Routes each server message, by its number, to the functions registered for it, and each game
/// event, by its type, to its event functions. Several functions may share one number; each gets
/// the message body from its start, and a function may unregister itself while it runs. A message
/// or event nobody registered for is logged and dropped.
/// </summary>
public class MessageDispatcher : Singleton<MessageDispatcher>
{
    public delegate void GameMsgFunc(int iMsgType, MemoryStream kStream);
    public delegate void GameEventFunc();
    public delegate void MsgHandlerCBFunc();
    public delegate void NoticeFunc();
    public delegate string SendLotteryRequestFunc();

    /// <summary>
    /// Guild game events under the names the guild code uses; the numbers are EGameEvent's.
    /// GET_GUILD_APPLY_IS_FULL has no EGameEvent counterpart and takes the client's own number.
    /// </summary>
    public class GameEvent_Type
    {
        public const int GET_GUILD_APPLY_MSG = (int)EGameEvent.GE_APPLY_JOIN_GUILD;
        public const int GET_GUILD_RATIFY_MSG = (int)EGameEvent.GE_PASS_GUILD_APPLICANT;
        public const int GET_GUILD_VISIT = (int)EGameEvent.GE_VISIT_GUILD_MEMBER;
        public const int GET_GUILD_EXILE = (int)EGameEvent.GE_KICK_GUILD_MEMBER;
        public const int GET_GUILD_PROMOTE = (int)EGameEvent.GE_CHANGE_GUILD_VICE_MEMBER_TITLE;
        public const int GET_GUILD_DONATION = (int)EGameEvent.GE_DONATE_TO_GUILD;
        public const int GET_GUILD_CORNUCOPIA = (int)EGameEvent.GE_GUILD_INVEST_JUBAOPEN;
        public const int GET_GUILD_CORNUCOPIA_REWARD = (int)EGameEvent.GE_GUILD_REWARD_JUBAOPEN;
        public const int GET_GUILD_APPLY_REFUSE_ALL = (int)EGameEvent.GE_GUILD_REFUSE_ALL_APPLICANTS;
        public const int GET_GUILD_APPLY_IS_FULL = 10002;
    }

    private Dictionary<int, GameMsgFunc> m_kMsgFuncs = new Dictionary<int, GameMsgFunc>();
    private Dictionary<int, GameEventFunc> m_kEventFuncs = new Dictionary<int, GameEventFunc>();

    public NoticeFunc m_kOnClearUI;
    public NoticeFunc m_kScreenChange;
    public SendLotteryRequestFunc m_SendLotteryRequest;

    public void RegeditMsgFunc(int iMsgType, GameMsgFunc pFunc)
    {
        GameMsgFunc kOld;
        m_kMsgFuncs.TryGetValue(iMsgType, out kOld);
        m_kMsgFuncs[iMsgType] = kOld + pFunc;
    }

    public void UnRegeditMsgFunc(int iMsgType, GameMsgFunc pFunc)
    {
        GameMsgFunc kOld;
        if (!m_kMsgFuncs.TryGetValue(iMsgType, out kOld))
            return;
        kOld -= pFunc;
        if (kOld == null)
            m_kMsgFuncs.Remove(iMsgType);
        else
            m_kMsgFuncs[iMsgType] = kOld;
    }

    public void RegeditEventFunc(int iEventType, GameEventFunc pFunc)
    {
        GameEventFunc kOld;
        m_kEventFuncs.TryGetValue(iEventType, out kOld);
        m_kEventFuncs[iEventType] = kOld + pFunc;
    }

    public void UnRegeditEventFunc(int iEventType, GameEventFunc pFunc)
    {
        GameEventFunc kOld;
        if (!m_kEventFuncs.TryGetValue(iEventType, out kOld))
            return;
        kOld -= pFunc;
        if (kOld == null)
            m_kEventFuncs.Remove(iEventType);
        else
            m_kEventFuncs[iEventType] = kOld;
    }

    /// <summary>
    /// Hands one received message body to every function registered for its number.
    /// </summary>
    public void ProcessMsg(int iMsgType, byte[] kBody)
    {
        GameMsgFunc kFuncs;
        if (!m_kMsgFuncs.TryGetValue(iMsgType, out kFuncs))
        {
            Debug.LogWarning("No handler for message " + iMsgType + " (" + (ProtocolType)iMsgType + "), " + kBody.Length + " bytes dropped");
            return;
        }
        foreach (GameMsgFunc pFunc in kFuncs.GetInvocationList())
        {
            pFunc(iMsgType, new MemoryStream(kBody, false));
        }
    }

    public void ProcessEvent(int iEventType)
    {
        GameEventFunc kFuncs;
        if (!m_kEventFuncs.TryGetValue(iEventType, out kFuncs))
        {
            Debug.LogWarning("No handler for game event " + iEventType);
            return;
        }
        kFuncs();
    }

    public void FireOnClearUI()
    {
        if (m_kOnClearUI != null)
            m_kOnClearUI();
    }

    public void FireScreenChange()
    {
        if (m_kScreenChange != null)
            m_kScreenChange();
    }

    /// <summary>
    /// Returns the lottery system's notice when the request was refused, or null when it was sent
    /// or no lottery system is listening.
    /// </summary>
    public string FireSendLotteryRequest()
    {
        if (m_SendLotteryRequest == null)
            return null;
        return m_SendLotteryRequest();
    }
}
