/*
 * Serializes each reply and hands its bytes straight to MessageDispatcher.ProcessMsg, bypassing
 * the socket, then checks what the singleton system answers afterward. Receive is the only way
 * replies come in. Each test reads the shared singletons and then removes the entries it added,
 * because every test in the collection runs against the same instances. Checks that depend on
 * counters compare against a value read before the reply, not against a fixed number.
 */
using System.Collections.Generic;
using System.IO;
using sanguoprotocol;
using Xunit;

/// <summary>
/// Lottery, mail, chat, friends, lucky bags and gift packages: each server reply goes through
/// MessageDispatcher to the handler its system (or PlayerData for it) registered, and the system
/// then answers from it as its screens read it.
/// </summary>
[Collection("Program")]
public class SocialTests
{
    /// <summary>
    /// Dispatches the bytes the way a complete body read off the network would arrive, with no
    /// 8-byte frame header. The assertions right after a call rely on the handlers having already
    /// run inside ProcessMsg.
    /// </summary>
    static void Receive(int iMsgType, object kMsg)
    {
        MemoryStream kStream = new MemoryStream();
        NetReciever.m_kSerializer.Serialize(kStream, kMsg);
        MessageDispatcher.Instance().ProcessMsg(iMsgType, kStream.ToArray());
    }

    /// <summary>
    /// Builds a drawn card with a fixed level of 3 and an advance level of 1, so only the guid and
    /// the card id differ between the cards a test draws.
    /// </summary>
    static OneCard Card(int nGuid, int nId)
    {
        return new OneCard { guid = nGuid, cardID = nId, caredLevel = 3, cardAdvLevel = 1 };
    }

    [Fact]
    public void LotteryReplyQueuesTheDrawnCardsForNotices()
    {
        SYSLotteryCard kLottery = Singleton<SYSLotteryCard>.Instance();
        // Reads the dirty counter before the reply so the check is relative, since other tests may
        // already have raised it on the shared singleton.
        int nDirty = kLottery.GetDirty();
        Receive((int)ProtocolType.SC_LOTTERY_CARD, new SCLotteryCard { lieCard = new List<OneCard> { Card(0, 45), Card(7, 445), Card(8, 45) } });

        Assert.Equal(nDirty + 1, kLottery.GetDirty());
        // From draws of 45, 445 and 45, the queue is expected to hold only 445 and then 45, so
        // neither the number of draws nor their order carries through unchanged.
        Assert.Equal(new[] { 445, 45 }, kLottery.GetShowCards().ConvertAll(c => c.cardId));
        // Empties the shared notice queue so later tests do not see these cards.
        kLottery.GetShowCards().Clear();
    }

    [Fact]
    public void MailListReplyFillsTheMailbox()
    {
        SYSMailSystem kMail = Singleton<SYSMailSystem>.Instance();
        // The text holds a backslash followed by n as two separate characters. The mailbox is
        // expected to turn them into the platform newline.
        MailData kData = new MailData { strMailGUID = "g5", iMailID = 5, strFromName = "Gm", strTitle = "Hi", strText = "a\\nb" };
        Receive((int)ProtocolType.SC_MAIL_BASE_INFO, new MailDataList { mail = new List<MailData> { kData } });

        string strFrom, strTitle, strText;
        // Looks the mail up by its numeric id 5, not by its guid string.
        Assert.True(kMail.GetMailInfo(5, out strFrom, out strTitle, out strText));
        Assert.Equal("a" + System.Environment.NewLine + "b", strText);
        kMail.GetMails().Remove(5);
    }

    [Fact]
    public void MailReadAndAffixRepliesMarkTheMailFoundByGuid()
    {
        SYSMailSystem kMail = Singleton<SYSMailSystem>.Instance();
        Receive((int)ProtocolType.SC_MAIL_BASE_INFO, new MailDataList { mail = new List<MailData> { new MailData { strMailGUID = "g6", iMailID = 6 } } });
        // The read and affix replies carry only the guid string in strparam, so the mail is found
        // through the guid. The first int of the affix reply is expected as the gain flag.
        Receive((int)ProtocolType.SC_MAIL_READ, new GameEvent { strparam = new List<string> { "g6" } });
        Receive((int)ProtocolType.SC_MAIL_GET_AFFIX, new GameEvent { strparam = new List<string> { "g6" }, intparam = new List<int> { 2 } });

        Assert.Equal(1, kMail.GetMail(6).iReadFlag);
        Assert.Equal(2, kMail.GetMail(6).iGainFlag);
        // Removes mail 6 so the shared mailbox is left as it was.
        kMail.GetMails().Remove(6);
    }

    [Fact]
    public void WorldChatMessageGoesToItsChannelAndTheMainScreen()
    {
        SYSChat kChat = Singleton<SYSChat>.Instance();
        Receive((int)SSMsgType.SC_ChatMsg, new ChatMsg { iChatType = (int)EChatMsgType.CMT_World, iSrcID = 9, strSrcName = "Liu", strContent = "hello", iChatTime = 1 });

        // GetChatRecords takes a list of channels, and this call asks for the world channel only,
        // so the test reads entry 0.
        ChatRecords kWorld = kChat.GetChatRecords(new List<EChatMsgType> { EChatMsgType.CMT_World })[0];
        // Reads the last message rather than the first, because earlier traffic may already sit in
        // the channel.
        Assert.Equal("hello", kWorld.msgList[kWorld.msgList.Count - 1].m_extraInfo.strContent);
        // The same reply must also reach the main-screen list, so one world message feeds two
        // views.
        Assert.Equal("Liu", kChat.GetMainChatMsg()[kChat.GetMainChatMsg().Count - 1].m_extraInfo.strSrcName);
        kChat.ClearChatByChannel(EChatMsgType.CMT_World);
    }

    [Fact]
    public void FriendAssetListsOnlineFriendsFirst()
    {
        SYSFriendSystem kFriends = Singleton<SYSFriendSystem>.Instance();
        // Saves the friend asset held in PlayerData so it can be put back after this reply has
        // replaced it.
        object kOld = PlayerData.Instance().GetDataObject(DataTypeIndex.DTI_FriendAsset);
        FriendData kOff = new FriendData { iPlayerID = 3, strName = "Off", bOnLine = 0 };
        FriendData kOn = new FriendData { iPlayerID = 4, strName = "On", bOnLine = 1 };
        // Sends offline friend 3 before online friend 4.
        Receive((int)SSMsgType.SC_FriendAsset, new FriendAesst { kFriendAesst = new List<FriendData> { kOff, kOn }, iFriendLimit = 20 });

        // With false the list holds one of the two friends. With true it holds both, with online
        // friend 4 ahead of offline friend 3, the reverse of the order they were sent in.
        Assert.Single(kFriends.GetMyFriendList(false));
        Assert.Equal(new object[] { 4, 3 }, kFriends.GetMyFriendList(true).ConvertAll(f => (object)((FriendData)f).iPlayerID));
        // The offline friend still counts for IsFriend.
        Assert.True(kFriends.IsFriend(3));
        PlayerData.Instance().SetDataObject(DataTypeIndex.DTI_FriendAsset, kOld);
    }

    [Fact]
    public void LuckyBagStatusAndCountRepliesOpenTheBagWithItsCount()
    {
        SYSLuckyBag kBags = Singleton<SYSLuckyBag>.Instance();
        // The bag id goes in intparam[0] and the pushed value in uintparam[0]. The same event
        // object serves both pushes.
        GameEvent kBag = new GameEvent { intparam = new List<int> { 6 }, uintparam = new List<uint> { 1 } };
        Receive((int)ProtocolType.SC_OPEN_STATUS_PUSH, new GameEvents { items = new List<GameEvent> { kBag } });
        // Changing the value after the first Receive leaves that push as it was sent, because
        // Receive serializes at call time. The second push carries 4.
        kBag.uintparam[0] = 4;
        Receive((int)ProtocolType.SC_REMAIN_TIMES_PUSH, new GameEvents { items = new List<GameEvent> { kBag } });

        Assert.True(kBags.IsAnyLuckyBagOpen());
        Assert.Equal(4, kBags.GetLeftBuyCount(6));
        // A cost reply for bag 6 is expected to take one from its count, so 4 becomes 3.
        Receive((int)ProtocolType.SC_LUCKBAG_COST_RE, new GameEvent { intparam = new List<int> { 6 } });
        Assert.Equal(3, kBags.GetLeftBuyCount(6));
        // Removes bag 6 from the public dictionary so it does not carry over to later tests.
        kBags.m_kDicLuckyBagInfo.Remove(6);
    }

    [Fact]
    public void GiftPackageReplyGivesEachPackagesBoughtCount()
    {
        SYSGiftPackageSystem kGifts = Singleton<SYSGiftPackageSystem>.Instance();
        SCGiftPackageItem kItem = new SCGiftPackageItem { nPackageID = 12, BoughtCount = 2, checkConditionOK = true };
        Receive((int)ProtocolType.SC_GIFT_PACKAGE, new SCGiftPackgeAsset { giftItems = new List<SCGiftPackageItem> { kItem } });

        // BoughtCount is unsigned, which is why the expected value is written 2u.
        Assert.Equal(2u, kGifts.GetGiftItemById(12).BoughtCount);
        Assert.Null(kGifts.GetGiftItemById(13));
        // Dispatches an asset reply with no items as this test's cleanup, so the package list is
        // sent again empty.
        Receive((int)ProtocolType.SC_GIFT_PACKAGE, new SCGiftPackgeAsset());
    }
}
