/*
 * Keeps the latest revealed-cell item per jigsaw id from the server's jigsaw replies and asks the
 * server to reveal a cell; Init must hook the reply handler first.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;

/// <summary>
/// Jigsaw activity: each jigsaw's revealed cell as the server's jigsaw reply lists it. Revealing
/// the next cell is an activity event.
/// </summary>
public class SYSJigsawSystem : Singleton<SYSJigsawSystem>
{
    private Dictionary<int, JigsawItem> m_kJigsaws = new Dictionary<int, JigsawItem>();
    private int m_nDirtyFlag = 0;

    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_JIGSAW_INFO, OnRecJigsawInfo);
    }

    private void OnRecJigsawInfo(int iMsgType, MemoryStream kStream)
    {
        JigsawInfo kInfo = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(JigsawInfo)) as JigsawInfo;
        if (kInfo == null || kInfo.items == null)
            return;
        // Items merge by id: a listed jigsaw is replaced, unlisted ones keep their earlier item,
        // and a repeated id keeps its later entry.
        foreach (JigsawItem kItem in kInfo.items)
            m_kJigsaws[(int)kItem.iJigsawId] = kItem;
        // Screens compare this counter with the value they last saw; a reply without an items list
        // does not bump it, but an empty list does.
        ++m_nDirtyFlag;
    }

    public JigsawItem GetJigsawItemInfo(int nJigsawId)
    {
        JigsawItem kItem = null;
        m_kJigsaws.TryGetValue(nJigsawId, out kItem);
        return kItem;
    }

    public int GetJigsawInfoDirtyFlag()
    {
        return m_nDirtyFlag;
    }

    public void SendActiveCell(int nActivityId)
    {
        GameEvent kEvent = new GameEvent();
        kEvent.intparam = new List<int>();
        kEvent.intparam.Add(nActivityId);
        Game.Instance().GetNetMsgSender().Send(kEvent, ProtocolType.CS_ACTIVITY_EVENT);
    }
}
