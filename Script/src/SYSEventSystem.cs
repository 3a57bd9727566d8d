/*
 * Builds and sends outgoing game events through one reused GameEvent instance. Each SendGameEvent
 * overload first clears the int, int64 and string lists and resets eventtype to 0. It then appends
 * its arguments in call order and sends the object under the given message type, so the receiver
 * reads the values by position.
 */
using sanguoprotocol;
using System.Collections.Generic;

class SYSEventSystem : Singleton<SYSEventSystem>
{
    /// <summary>
    /// Shared by every send; each send overwrites whatever the previous one put here.
    /// </summary>
    private GameEvent m_kGameEvent = new GameEvent();

    public void SendGameEvent(int eType, int iParam1)
    {
        ClearEvent();
        AddInt(iParam1);

        Game.Instance().GetNetMsgSender().Send(m_kGameEvent, eType);
    }

    public void SendGameEvent(int eType, int iParam1, int iParam2)
    {
        ClearEvent();
        AddInt(iParam1);
        AddInt(iParam2);

        Game.Instance().GetNetMsgSender().Send(m_kGameEvent, eType);
    }

    public void SendGameEvent(int eType, string sParam1)
    {
        ClearEvent();
        AddString(sParam1);

        Game.Instance().GetNetMsgSender().Send(m_kGameEvent, eType);
    }

    public void SendGameEvent(int eType, int iParam1, int iParam2, int iParam3)
    {
        ClearEvent();
        AddInt(iParam1);
        AddInt(iParam2);
        AddInt(iParam3);

        Game.Instance().GetNetMsgSender().Send(m_kGameEvent, eType);
    }

    /// <summary>
    /// Creates any list that is still null so the Add helpers never meet a null list, and empties
    /// existing lists so values from the previous send do not carry into the next one.
    /// </summary>
    void ClearEvent()
    {
        if (m_kGameEvent.intparam == null)
        {
            m_kGameEvent.intparam = new List<int>();
        }
        else
        {
            m_kGameEvent.intparam.Clear();
        }

        if (m_kGameEvent.int64param == null)
        {
            m_kGameEvent.int64param = new List<long>();
        }
        else
        {
            m_kGameEvent.int64param.Clear();
        }

        if (m_kGameEvent.strparam == null)
        {
            m_kGameEvent.strparam = new List<string>();
        }
        else
        {
            m_kGameEvent.strparam.Clear();
        }

        // Zeroed here; the message type passed to Send is a separate argument and is not stored in
        // eventtype.
        m_kGameEvent.eventtype = 0;
    }

    void AddInt(int iParam)
    {
        m_kGameEvent.intparam.Add(iParam);
    }

    void AddInt64(long iParam)
    {
        m_kGameEvent.int64param.Add(iParam);
    }

    void AddString(string strParam)
    {
        m_kGameEvent.strparam.Add(strParam);
    }
}
