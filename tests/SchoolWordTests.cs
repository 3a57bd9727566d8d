/*
 * Checks school skills and sensitive words against the booted program. The school test lends a
 * skill row and sends the same card without and then with that skill. It compares the card's force
 * and intelligence between the two sends and reads the skill's name, description and quality back
 * through SYSSchool, then restores the boot card data. The word test checks names through
 * SYSNameSystem. For chat, it points the game's connection at a local listener to read the
 * outgoing frame, then reconnects to the selected server.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using sanguoprotocol;
using Xunit;

/// <summary>
/// School skills as SYSSchool reads them from their table and SYSCardSystem adds them to a card's
/// abilities; sensitive words as the name check refuses them and chat masks them.
/// </summary>
[Collection("Program")]
public class SchoolWordTests
{
    /// <summary>
    /// Update runs after every send so the card data has been applied before the card system is
    /// queried.
    /// </summary>
    static void SendCards(SCDataCards kData)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kData);
        MessageDispatcher.Instance().ProcessMsg((int)SSMsgType.SC_CardData, kStream.ToArray());
        Singleton<SYSCardSystem>.Instance().Update();
    }

    [Fact]
    public void SchoolSkillRowNamesTheSkillAndAddsItsBonusToTheCardsAbility()
    {
        // The shipped school skill table has no rows: one is lent for the test.
        CSVSchoolSkillItem.Instance().m_kItems[9101] = new CSVSchoolSkillItem.Item { id = 9101, strTeamName = "Shield Wall", strTeamDesc = "Troops hold",
            nTeamQuality = 3, strSelfName = "Spear Drill", strSelfDesc = "Force +12", nSelfQuality = 2, nWuliBonus = 12, nBingliBonus = 5 };
        SCDataCards kBoot = PlayerData.Instance().GetDataObject<SCDataCards>(DataTypeIndex.DTI_Card);
        OneCard kCard = new OneCard { guid = 1, cardID = 45, caredLevel = 10, cardAdvLevel = 1,
            arrStoneLevel = new List<int> { 1, 1, 1, 1 }, arrStoneStar = new List<int> { 0, 0, 0, 0 } };
        SYSCardSystem kCards = Singleton<SYSCardSystem>.Instance();
        SYSSchool kSchool = Singleton<SYSSchool>.Instance();
        try
        {
            SendCards(new SCDataCards { cards = new List<OneCard> { kCard } });
            int nWuli, nZhili, nSchoolWuli, nSchoolZhili;
            // The abilities without a school skill are the baseline that the second send is
            // compared against.
            kCards.GetCardAbility(1, null, ECardAbility.CA_Wuli, out nWuli);
            kCards.GetCardAbility(1, null, ECardAbility.CA_Zhili, out nZhili);

            // The same card object is sent again, and only its school skill differs from the first
            // send.
            kCard.schoolSkillId = 9101;
            SendCards(new SCDataCards { cards = new List<OneCard> { kCard } });
            Dictionary<ECardBonusType, int> kBonus = new Dictionary<ECardBonusType, int>();
            kCards.GetCardAbility(1, null, ECardAbility.CA_Wuli, out nSchoolWuli, null, ref kBonus);
            Assert.Equal(12, kBonus[ECardBonusType.CBT_School]);
            // The row's force bonus of 12 shows up as the School bonus and raises force by exactly
            // 12; intelligence stays the same because the row gives no intelligence bonus.
            Assert.Equal(nWuli + 12, nSchoolWuli);
            kCards.GetCardAbility(1, null, ECardAbility.CA_Zhili, out nSchoolZhili);
            Assert.Equal(nZhili, nSchoolZhili);

            int nSkill = kCards.FindOneCard(1).GetSchoolSkill();
            Assert.Equal("Shield Wall", kSchool.GetSchoolSkillName(1, nSkill, ESchoolSkillType.ESST_Team));
            Assert.Equal("Force +12", kSchool.GetSchoolSkillDesc(1, nSkill, ESchoolSkillType.ESST_Self));
            // The lent team quality 3 is expected to read back as ESQ_SR.
            Assert.Equal((int)ESchoolQuailty.ESQ_SR, kSchool.GetSchoolSkillQuailty(nSkill, ESchoolSkillType.ESST_Team));
        }
        finally
        {
            CSVSchoolSkillItem.Instance().m_kItems.Remove(9101);
            SendCards(kBoot);
        }
    }

    [Fact]
    public void ListedWordIsRefusedInANameAndMaskedInChat()
    {
        // The shipped word table lists "admin" and "idiot".
        Assert.Equal(UTF8String.m_kCharacterNameError[2], SYSNameSystem.Instance().OnCheckName("Admin01"));
        Assert.Equal(string.Empty, SYSNameSystem.Instance().OnCheckName("Liubei"));

        // The chat message is read where it leaves: the game's connection is pointed at a listener
        // here, then back at the server stand-in.
        NetConnector kConnector = Game.Instance().GetConnector();
        TcpListener kListener = new TcpListener(IPAddress.Loopback, 0);
        kListener.Start();
        kConnector.ConnectHost("127.0.0.1", ((IPEndPoint)kListener.LocalEndpoint).Port);
        // The single connection is accepted before the listener stops, and stopping it ends only
        // new connections.
        Socket kServer = kListener.AcceptSocket();
        kListener.Stop();
        // A five-second receive timeout keeps the test from hanging if nothing is sent.
        kServer.ReceiveTimeout = 5000;
        try
        {
            Singleton<SYSChat>.Instance().SendMsg((int)EChatMsgType.CMT_Friend, "Liu", 9, "you idiot", 1);
            byte[] kFrame = new byte[4096];
            int nRead = kServer.Receive(kFrame);
            // The frame's second 4-byte integer is the message type, and the body begins at offset
            // 8.
            Assert.Equal((int)global::ProtocolType.CHAT_MSG, System.BitConverter.ToInt32(kFrame, 4));
            ChatMsg kSent = NetReciever.m_kSerializer.Deserialize(new MemoryStream(kFrame, 8, nRead - 8), null, typeof(ChatMsg)) as ChatMsg;
            // The listed word is replaced by five asterisks, one for each letter of "idiot".
            Assert.Equal("you *****", kSent.strContent);
        }
        finally
        {
            kServer.Close();
            ConnectInfo kInfo = SYSServerSystem.Instance().GetSelectConnectInfo();
            kConnector.ConnectHost(kInfo.m_strIP, kInfo.m_iPort);
        }
    }
}
