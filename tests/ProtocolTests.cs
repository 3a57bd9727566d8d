/*
 * Checks the precompiled sanguoSerializer by writing a remote player reply that holds nested
 * cards, lists, a value group and avatar info, reading it back, and comparing it field by field.
 * The unknown-field test writes foreign fields ahead of the real message in the same stream, so
 * reading must skip them and still fill every known field.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using sanguoprotocol;
using Xunit;

/// <summary>
/// Protocol messages written and read back by the program's precompiled serializer.
/// </summary>
public class ProtocolTests
{
    static OneCard Card(int nGuid, int nLevel)
    {
        // Each card's values come from its guid and level so the asserts can tell the cards apart:
        // card 2 gets stone levels {20, 3}, and card 3's talent key is 3.
        return new OneCard { guid = nGuid, cardID = 100 + nGuid, caredLevel = nLevel, cardAdvLevel = 2, arrStoneLevel = new List<int> { nLevel, 3 }, locked = true,
            rebelFateTalent = new ValueGroup { values = new List<ValuePair> { new ValuePair { key = nGuid, value = 9 } } } };
    }

    static SCRemotePlayerDetailedInfo Reply()
    {
        return new SCRemotePlayerDetailedInfo { iRemotePlayerID = 42, strRemotePlayerName = "p", iZhanValue = 1234, guildName = "g",
            kTroopInfo = new List<OneCard> { Card(1, 10), Card(2, 20), Card(3, 30) },
            kShrinkedCardsInfo = new List<ShrinkedCard> { new ShrinkedCard { iCardCSVId = 7, iCardLvl = 8, iCardAdvLvl = 1 } },
            avatarinfo = new SelfAvatar { iAvatarIcon = 5, iAvatarFrame = 6 } };
    }

    static SCRemotePlayerDetailedInfo Read(byte[] kBytes)
    {
        return new sanguoSerializer().Deserialize(new MemoryStream(kBytes), null, typeof(SCRemotePlayerDetailedInfo)) as SCRemotePlayerDetailedInfo;
    }

    static void AssertSame(SCRemotePlayerDetailedInfo kBack)
    {
        Assert.Equal(42, kBack.iRemotePlayerID);
        Assert.Equal("p", kBack.strRemotePlayerName);
        Assert.Equal(1234, kBack.iZhanValue);
        Assert.Equal("g", kBack.guildName);
        Assert.Equal(new[] { 1, 2, 3 }, kBack.kTroopInfo.Select(c => c.guid));
        Assert.Equal(new[] { 20, 3 }, kBack.kTroopInfo[1].arrStoneLevel);
        Assert.Equal(30, kBack.kTroopInfo[2].caredLevel);
        Assert.True(kBack.kTroopInfo[0].locked);
        Assert.Equal(3, kBack.kTroopInfo[2].rebelFateTalent.values[0].key);
        Assert.Equal(8, kBack.kShrinkedCardsInfo.Single().iCardLvl);
        Assert.Equal(6, kBack.avatarinfo.iAvatarFrame);
    }

    [Fact]
    public void ReplyWithSeveralCardsRoundTrips()
    {
        MemoryStream kStream = new MemoryStream();
        new sanguoSerializer().Serialize(kStream, Reply());
        AssertSame(Read(kStream.ToArray()));
    }

    [Fact]
    public void UnknownFieldIsSkipped()
    {
        MemoryStream kStream = new MemoryStream();
        // Field 99 (varint 5) and field 98 (a 2-byte block) are not part of the message.
        kStream.Write(new byte[] { 0x98, 0x06, 0x05, 0x92, 0x06, 0x02, 0x01, 0x02 });
        // Serializing into the stream appends after the bytes already written, so the stream holds
        // the foreign fields followed by the reply.
        new sanguoSerializer().Serialize(kStream, Reply());
        AssertSame(Read(kStream.ToArray()));
    }
}
