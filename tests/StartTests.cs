/*
 * Exercises the client's network path piece by piece, then checks the program as booted by the
 * shared ProgramFixture. Connect opens a real loopback TCP pair. Frame builds the wire layout.
 * Pump drives NetReciever.Update until a condition holds or its round limit runs out. The tests
 * send from the server end and check what the dispatcher delivers, or read back the bytes
 * NetMsgSender wrote.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using sanguoprotocol;
using Xunit;

/// <summary>
/// The start and the network: frames through the client's connector, reader and dispatcher, and the
/// whole program as ProgramFixture boots it from Game's start against the game server stand-in.
/// </summary>
[Collection("Program")]
public class StartTests
{
    /// <summary>
    /// Supplied by xUnit through the constructor and shared across the collection, holding what the
    /// boot read.
    /// </summary>
    readonly ProgramFixture m_kProgram;

    public StartTests(ProgramFixture kProgram)
    {
        m_kProgram = kProgram;
    }

    // A connected pair: the client's connector and the server's end of the socket.
    static Socket Connect(NetConnector kConnector)
    {
        // Port 0 lets the system choose a free port, which is then read back from LocalEndpoint.
        TcpListener kListener = new TcpListener(IPAddress.Loopback, 0);
        kListener.Start();
        Assert.True(kConnector.ConnectHost("127.0.0.1", ((IPEndPoint)kListener.LocalEndpoint).Port));
        Socket kServer = kListener.AcceptSocket();
        // Stopping the listener ends further accepts only, and the accepted server socket stays
        // open.
        kListener.Stop();
        return kServer;
    }

    static byte[] Frame(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        // Reserves eight bytes for the header and writes the body after them.
        kStream.Write(new byte[8], 0, 8);
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        byte[] kFrame = kStream.ToArray();
        // The length counts everything after its own four bytes, that is the type plus the body. A
        // 20-byte body gives a 28-byte frame whose length field holds 24.
        BitConverter.GetBytes(kFrame.Length - 4).CopyTo(kFrame, 0);
        BitConverter.GetBytes(iMsgType).CopyTo(kFrame, 4);
        return kFrame;
    }

    static void Pump(NetReciever kReciever, Func<bool> kDone)
    {
        // Runs at most 200 rounds of 5 ms, about one second, and returns even if kDone never
        // becomes true. The sleep gives the socket time to deliver before each Update.
        for (int i = 0; i < 200 && !kDone(); ++i)
        {
            System.Threading.Thread.Sleep(5);
            kReciever.Update();
        }
    }

    [Fact]
    public void ReplyReachesItsHandlerAndOneWithoutHandlerIsDropped()
    {
        NetConnector kConnector = new NetConnector();
        NetReciever kReciever = new NetReciever(kConnector);
        Socket kServer = Connect(kConnector);
        SCDataUser kGot = null;
        int nCalls = 0;
        MessageDispatcher.GameMsgFunc pFunc = (iMsgType, kStream) =>
        {
            ++nCalls;
            kGot = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCDataUser)) as SCDataUser;
        };
        MessageDispatcher.Instance().RegeditMsgFunc(9001, pFunc);

        SCDataUser kUser = new SCDataUser { uiUID = 7, playername = "Tester" };
        byte[] kUnhandled = Frame(9002, kUser), kHandled = Frame(9001, kUser);
        // The second frame arrives in two pieces; it is dispatched once, when complete.
        kServer.Send(kUnhandled);
        // Sends only the first 5 bytes of the handled frame, fewer than its 8-byte header.
        kServer.Send(kHandled, 0, 5, SocketFlags.None);
        // A condition that is never true makes Pump run its full limit, time enough to read the
        // unhandled frame and the partial one. No call may happen before the rest arrives.
        Pump(kReciever, () => false);
        Assert.Equal(0, nCalls);
        kServer.Send(kHandled, 5, kHandled.Length - 5, SocketFlags.None);
        Pump(kReciever, () => nCalls > 0);

        Assert.Equal(1, nCalls);
        Assert.Equal("Tester", kGot.playername);
        Assert.Equal(7, kGot.uiUID);
        // Unregisters the handler and closes the connection, because the dispatcher is a shared
        // singleton.
        MessageDispatcher.Instance().UnRegeditMsgFunc(9001, pFunc);
        kConnector.Disconnect();
    }

    [Fact]
    public void SenderFramesTheMessageForTheServer()
    {
        NetConnector kConnector = new NetConnector();
        Socket kServer = Connect(kConnector);
        new NetMsgSender(kConnector).Send(new NCSLogin { uid = 5, strMac = "m", strAID = "a", strSesionID = "s" }, ProtocolType.N_CS_LOGIN);

        byte[] kHeader = new byte[8];
        // Expects the whole 8-byte header in one read, laid out as Frame builds it: the length at
        // offset 0 and the type at offset 4.
        Assert.Equal(8, kServer.Receive(kHeader));
        Assert.Equal((int)ProtocolType.N_CS_LOGIN, BitConverter.ToInt32(kHeader, 4));
        // The body is the length field minus the 4 bytes of type.
        byte[] kBody = new byte[BitConverter.ToInt32(kHeader, 0) - 4];
        int nRead = 0;
        // Loops because a single Receive can return only part of the body.
        while (nRead < kBody.Length)
            nRead += kServer.Receive(kBody, nRead, kBody.Length - nRead, SocketFlags.None);
        NCSLogin kLogin = (NCSLogin)NetReciever.m_kSerializer.Deserialize(new MemoryStream(kBody), null, typeof(NCSLogin));
        Assert.Equal(5, kLogin.uid);
        kConnector.Disconnect();
    }

    [Fact]
    public void EachHandlerOfAMessageReadsTheBodyFromItsStart()
    {
        // Each handler records the first byte it reads, and -1 means it was not called.
        int nFirst = -1, nSecond = -1;
        MessageDispatcher.GameMsgFunc pFirst = null;
        pFirst = (iMsgType, kStream) =>
        {
            nFirst = kStream.ReadByte();
            // Unregisters itself from inside the dispatch.
            MessageDispatcher.Instance().UnRegeditMsgFunc(9003, pFirst);
        };
        MessageDispatcher.GameMsgFunc pSecond = (iMsgType, kStream) => nSecond = kStream.ReadByte();
        MessageDispatcher.Instance().RegeditMsgFunc(9003, pFirst);
        MessageDispatcher.Instance().RegeditMsgFunc(9003, pSecond);

        // Both handlers read 42, so the second one sees the body from its start and not after the
        // first handler's ReadByte.
        MessageDispatcher.Instance().ProcessMsg(9003, new byte[] { 42 });
        Assert.Equal(42, nFirst);
        Assert.Equal(42, nSecond);

        // The first handler took itself off while running; only the second is left.
        nFirst = nSecond = -1;
        MessageDispatcher.Instance().ProcessMsg(9003, new byte[] { 43 });
        Assert.Equal(-1, nFirst);
        Assert.Equal(43, nSecond);
        MessageDispatcher.Instance().UnRegeditMsgFunc(9003, pSecond);
    }

    [Fact]
    public void ProgramBootsLogsInAndSystemsHoldThePlayerData()
    {
        Assert.True(Game._bOBBCheck);
        Assert.True(Game.Instance().IsInitialized);
        // Expects CsvManager to have preloaded every table it counts.
        Assert.Equal(CsvManager.CSV_COUNT, CsvManager.PreloadedCSVs);
        Assert.Equal(10001, Game.Instance().m_iUID);
        Assert.True(Game.Instance().IsPlayerEnter);
        Assert.Equal("Tester", m_kProgram.m_strName);
        Assert.Equal(5000, m_kProgram.m_nMoney);
        Assert.Equal(new[] { 1, 2 }, m_kProgram.m_arrCards);
    }
}
