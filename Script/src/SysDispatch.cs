/*
 * Tracks the dispatch event ids from the server's event-list message, which Init must register for
 * before any arrive, and reads renown from the player's resources.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;

/// <summary>
/// Card dispatch: the renown it earns and the dispatch events the server lists as waiting.
/// </summary>
public class SysDispatch : Singleton<SysDispatch>
{
    private List<uint> m_kEvents = new List<uint>();

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_ACCREDIT_EVENT_LIST, OnRecEventList);
    }

    private void OnRecEventList(int iMsgType, MemoryStream kStream)
    {
        SCAccreditEventList kList = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCAccreditEventList)) as SCAccreditEventList;
        // A missing message or list leaves an empty list, so HasAskOrNotice reports no events.
        m_kEvents = (kList != null && kList.events != null) ? kList.events : new List<uint>();
    }

    public int GetRenown()
    {
        return SYSInfoSystem.Instance().GetResourceNum(ERewardType.RT_Renown);
    }

    public bool HasAskOrNotice()
    {
        return m_kEvents.Count > 0;
    }
}
