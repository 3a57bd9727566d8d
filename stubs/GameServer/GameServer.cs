// Stand-in for the game server: serves one account from a data file on 127.0.0.1, speaking the client's framing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text.Json;
using System.Threading;
using sanguoprotocol;

/// <summary>
/// Accepts clients on 127.0.0.1, reads their frames (4-byte little-endian length of what follows,
/// 4-byte message number, protobuf body), decodes each request with the project's serializer, logs
/// it and answers: a login with the account of the data file, entering the game with the player's
/// user data, assets, cards, troops and soldier levels, then the server-time event with its clock's
/// time and the day it started. Other requests are logged and left unanswered.
/// </summary>
public class GameServer
{
    // Message numbers, as the client's ProtocolType numbers them; GE_Server_Time, as EGameEvent does.
    public const int N_CS_LOGIN = 1000, N_LC_RTL_LOGIN = 1001, N_ENTER_GAME = 2009, CS_CLIENT_INFO = 100,
        CS_LOGOUT = 3, SC_USER = 9, SC_SOLDIRES = 12, SC_TROOPS = 13, SC_MYCARDS = 14, SC_DATA_MYASSETS = 22,
        SC_GAME_EVENT = 700, GE_Server_Time = 102, CS_LOTTERY_CARD = 27;

    static readonly Dictionary<int, Type> ms_kRequestTypes = new Dictionary<int, Type>
    {
        { N_CS_LOGIN, typeof(NCSLogin) }, { N_ENTER_GAME, typeof(NEnterGame) },
        { CS_CLIENT_INFO, typeof(ClientInfo) }, { CS_LOGOUT, typeof(CSLogout) },
        { CS_LOTTERY_CARD, typeof(CSLotteryCard) },
    };

    class Account { public int uid = 0, aid = 0, playerid = 0; public string accountID = string.Empty; }

    readonly sanguoSerializer m_kSerializer = new sanguoSerializer();
    readonly Account m_kAccount;
    readonly SCDataUser m_kUser;
    readonly SCDataMyAssets m_kAssets;
    readonly List<OneCard> m_kCards;
    readonly List<SCDataTroops.OneTroop> m_kTroops;
    readonly List<SCDataSoldiresTech.OneSoldireTech> m_kSoldiers;
    // The day (UTC midnight, in seconds) this server started: its world's birth date.
    readonly long m_nBornDate = DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 86400 * 86400;
    TcpListener m_kListener;

    public GameServer(string strDataFile)
    {
        JsonSerializerOptions kOptions = new JsonSerializerOptions { IncludeFields = true };
        using (JsonDocument kDoc = JsonDocument.Parse(File.ReadAllText(strDataFile), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip }))
        {
            JsonElement kRoot = kDoc.RootElement;
            m_kAccount = kRoot.GetProperty("account").Deserialize<Account>(kOptions);
            m_kUser = kRoot.GetProperty("user").Deserialize<SCDataUser>(kOptions);
            m_kAssets = kRoot.GetProperty("assets").Deserialize<SCDataMyAssets>(kOptions);
            m_kCards = kRoot.GetProperty("cards").Deserialize<List<OneCard>>(kOptions);
            m_kTroops = kRoot.GetProperty("troops").Deserialize<List<SCDataTroops.OneTroop>>(kOptions);
            m_kSoldiers = kRoot.GetProperty("soldiers").Deserialize<List<SCDataSoldiresTech.OneSoldireTech>>(kOptions);
        }
    }

    /// <summary>
    /// Starts listening on 127.0.0.1 (port 0 picks a free one) and returns the port.
    /// </summary>
    public int Start(int iPort)
    {
        m_kListener = new TcpListener(IPAddress.Loopback, iPort);
        m_kListener.Start();
        new Thread(AcceptLoop) { IsBackground = true }.Start();
        return ((IPEndPoint)m_kListener.LocalEndpoint).Port;
    }

    public void Stop()
    {
        m_kListener.Stop();
    }

    void AcceptLoop()
    {
        try
        {
            while (true)
            {
                TcpClient kClient = m_kListener.AcceptTcpClient();
                new Thread(() => Serve(kClient)) { IsBackground = true }.Start();
            }
        }
        catch (SocketException)
        {
        }
    }

    void Serve(TcpClient kClient)
    {
        Log("client connected from " + kClient.Client.RemoteEndPoint);
        using (kClient)
        {
            NetworkStream kStream = kClient.GetStream();
            byte[] kHeader = new byte[8];
            while (ReadFull(kStream, kHeader))
            {
                int iLength = BitConverter.ToInt32(kHeader, 0);
                int iMsgType = BitConverter.ToInt32(kHeader, 4);
                byte[] kBody = new byte[iLength - 4];
                if (!ReadFull(kStream, kBody))
                    break;
                Handle(kStream, iMsgType, kBody);
            }
        }
        Log("client disconnected");
    }

    static bool ReadFull(NetworkStream kStream, byte[] kBuffer)
    {
        int iRead = 0;
        try
        {
            while (iRead < kBuffer.Length)
            {
                int n = kStream.Read(kBuffer, iRead, kBuffer.Length - iRead);
                if (n == 0)
                    return false;
                iRead += n;
            }
        }
        catch (IOException)
        {
            return false;
        }
        return true;
    }

    void Handle(NetworkStream kStream, int iMsgType, byte[] kBody)
    {
        Type kType;
        if (!ms_kRequestTypes.TryGetValue(iMsgType, out kType))
        {
            Log("request " + iMsgType + ", " + kBody.Length + " bytes, not served");
            return;
        }
        object kRequest = m_kSerializer.Deserialize(new MemoryStream(kBody), null, kType);
        Log("request " + iMsgType + " " + kType.Name + " " + JsonSerializer.Serialize(kRequest, kType, new JsonSerializerOptions { IncludeFields = true }));

        if (iMsgType == N_CS_LOGIN)
        {
            NCSLogin kLogin = (NCSLogin)kRequest;
            NSCLogin kReply = new NSCLogin();
            kReply.uid = m_kAccount.uid;
            kReply.aid = m_kAccount.aid;
            kReply.playerid = m_kAccount.playerid;
            kReply.reqid = kLogin.reqid;
            kReply.serverid = kLogin.serverid;
            kReply.strMac = string.IsNullOrEmpty(kLogin.strMac) ? "mac" + m_kAccount.uid : kLogin.strMac;
            kReply.accountID = m_kAccount.accountID;
            kReply.jsonParam = "{}";
            Reply(kStream, N_LC_RTL_LOGIN, kReply);
        }
        else if (iMsgType == N_ENTER_GAME)
        {
            NEnterGame kEnter = (NEnterGame)kRequest;
            if (kEnter.uid != m_kAccount.uid || kEnter.playerid != m_kAccount.playerid)
            {
                Log("enter refused: uid " + kEnter.uid + " player " + kEnter.playerid + " is not the served account");
                return;
            }
            m_kUser.prototype = SC_USER;
            m_kUser.uiUID = kEnter.uid;
            m_kUser.uiPlayerID = kEnter.playerid;
            Reply(kStream, SC_USER, m_kUser);
            m_kAssets.prototype = SC_DATA_MYASSETS;
            Reply(kStream, SC_DATA_MYASSETS, m_kAssets);
            SCDataCards kCards = new SCDataCards { prototype = SC_MYCARDS, cards = m_kCards, arrCollectFlag = new byte[0] };
            Reply(kStream, SC_MYCARDS, kCards);
            SCDataTroops kTroops = new SCDataTroops { prototype = SC_TROOPS, troops = m_kTroops };
            Reply(kStream, SC_TROOPS, kTroops);
            Reply(kStream, SC_SOLDIRES, new SCDataSoldiresTech { prototype = SC_SOLDIRES, soldires = m_kSoldiers });
            Reply(kStream, SC_GAME_EVENT, new GameEvent { eventtype = GE_Server_Time,
                int64param = new List<long> { DateTimeOffset.UtcNow.ToUnixTimeSeconds(), m_nBornDate } });
        }
    }

    void Reply(NetworkStream kStream, int iMsgType, object kMsg)
    {
        MemoryStream kFrame = new MemoryStream();
        kFrame.Write(new byte[8], 0, 8);
        m_kSerializer.Serialize(kFrame, kMsg);
        byte[] kBytes = kFrame.ToArray();
        Array.Copy(BitConverter.GetBytes(kBytes.Length - 4), 0, kBytes, 0, 4);
        Array.Copy(BitConverter.GetBytes(iMsgType), 0, kBytes, 4, 4);
        kStream.Write(kBytes, 0, kBytes.Length);
        Log("reply " + iMsgType + " " + kMsg.GetType().Name + ", " + (kBytes.Length - 8) + " bytes");
    }

    static void Log(string strText)
    {
        Console.WriteLine("[server] " + strText);
    }
}
