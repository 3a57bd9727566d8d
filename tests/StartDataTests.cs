/*
 * Checks what the booted program read during its start: which server it connected to, that
 * server's listed name and state, and the server time. The broadcast test sends a robot-notice
 * GameEvent through the dispatcher with a temporary format string, then pops the finished text
 * from the broadcast queue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using sanguoprotocol;
using Xunit;

/// <summary>
/// What the start reads besides the tables: the server list downloaded from the SDK configuration's
/// ServerListUrl, and the server's time sent after entering the game; a robot broadcast names a
/// server from that list.
/// </summary>
[Collection("Program")]
public class StartDataTests
{
    [Fact]
    public void LoginGoesToTheListedServerAndItsTimeReachesTheClock()
    {
        // The selected game server id keys both lookups, and the state map uses the id's string
        // form.
        ConnectInfo kInfo = SYSServerSystem.Instance().GetSelectConnectInfo();
        Assert.Equal("Local server", SYSServerSystem.Instance().GetServerNameByID(kInfo.m_iGameServerID));
        Assert.Equal(0, SYSServerSystem.Instance().GetServerState()[kInfo.m_iGameServerID.ToString()]);
        IPEndPoint kServer = (IPEndPoint)Game.Instance().GetConnector().GetSocket().RemoteEndPoint;
        // Compares the listed IP and port with where the live socket connects, with the address
        // side fixed to loopback.
        Assert.Equal(kInfo.m_strIP + ":" + kInfo.m_iPort, "127.0.0.1:" + kServer.Port);

        long nNow = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Allows five seconds either way between the server time and the host clock.
        Assert.InRange((long)Singleton<UT_TimeSystem>.Instance().GetServerTime(), nNow - 5, nNow + 5);
        Assert.InRange(Singleton<UT_TimeSystem>.Instance().GetPassSeconds(), 0UL, 600UL);
    }

    [Fact]
    public void RobotBroadcastIsParsedWithTheListedServerName()
    {
        // Installs a known format for the notice key. Removing it right after dispatch works only
        // because the text is produced during ProcessMsg and popped later.
        ConstString.m_allStrings["UI_Robot_NoticeBlood"] = "{0}: {1} {2}";
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, new GameEvent { eventtype = (int)EGameEvent.GE_Broadcast, intparam = new List<int> { 7101, 1, 50 }, strparam = new List<string> { "Tester" } });
        MessageDispatcher.Instance().ProcessMsg((int)SSMsgType.GameEvent, kStream.ToArray());
        ConstString.m_allStrings.Remove("UI_Robot_NoticeBlood");

        string strText = null;
        Assert.True(Singleton<SYSBroadcastSystem>.Instance().PopOneBroadcastText(ref strText, EBroadcastSceneType.Common));
        // The expected text shows {0} filled with the listed server name, {1} with the string
        // param and {2} with 50.
        Assert.Equal("Local server: Tester 50", strText);
        // Marks the popped text finished so the Common queue moves on.
        Singleton<SYSBroadcastSystem>.Instance().FinishOneText(EBroadcastSceneType.Common);
    }
}
