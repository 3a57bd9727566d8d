/*
 * Serializes several country-war protobuf messages with protobuf-net: a guild flag, a disband-team
 * notice, final reward info, auto-buy totals, raid ("raoxi") info, and a group-info message that
 * nests them. Each Write overload emits its scalar fields as tagged varints or length-delimited
 * strings, leaving out zero and null values. Nested messages go into length-delimited sub-items
 * through the matching Write overload, which C# picks by the field's static type. Each Read
 * overload loops over field headers until the message or sub-item ends, creating the target lazily
 * and skipping unknown tags. Read overloads fill an existing instance in place when one is passed.
 */
using System;
using System.Collections.Generic;
using sanguoprotocol;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Writes a CCGuildFlag. For example, guildId 150 becomes header byte 0x08 ((1 &lt;&lt; 3) |
    /// Variant 0) followed by the varint bytes 0x96 0x01. Tag 4 is never written and Read skips it.
    /// </summary>
    private static void Write(CCGuildFlag flag, ProtoWriter writer) {
        // Only the exact type is accepted. A derived instance throws here, because these
        // hand-written fields would silently drop any extra members of a subclass.
        if (flag.GetType() != typeof(CCGuildFlag)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCGuildFlag), flag.GetType());
        }
        int guildId = flag.guildId;
        // Zero is treated as the default and omitted. The reader then keeps whatever value its
        // instance already has, so a zero and an absent field look the same on the wire.
        if (guildId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(guildId, writer);
        }
        int serverId = flag.serverId;
        if (serverId != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(serverId, writer);
        }
        int cityId = flag.cityId;
        if (cityId != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(cityId, writer);
        }
        int flagParam1 = flag.flagParam1;
        if (flagParam1 != 0) {
            // Tags jump from 3 to 5. The numbers must match Read's branches and the peer's schema,
            // not the field order.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(flagParam1, writer);
        }
        int flagParam2 = flag.flagParam2;
        if (flagParam2 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(flagParam2, writer);
        }
        string creatorName = flag.creatorName;
        // Null strings are omitted, while an empty string is still written as a zero-length field.
        // Tag 7 with WireType.String gives header byte 0x3A ((7 << 3) | 2).
        if (creatorName != null) {
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(creatorName, writer);
        }
        string guildName = flag.guildName;
        if (guildName != null) {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            ProtoWriter.WriteString(guildName, writer);
        }
        string readyTime = flag.readyTime;
        if (readyTime != null) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(readyTime, writer);
        }
    }
    /// <summary>
    /// Reads a CCGuildFlag. If the caller passes an existing flag, only the fields present in the
    /// stream are overwritten and the rest keep their values.
    /// </summary>
    private static CCGuildFlag Read(CCGuildFlag flag, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The instance is created on the first field only. NoteObject registers it with the
            // reader so protobuf-net's object tracking can refer to it.
            if (flag == null) {
                flag = new CCGuildFlag();
                ProtoReader.NoteObject(flag, reader);
            }
            if (field == 1) {
                flag.guildId = reader.ReadInt32();
            } else if (field == 2) {
                flag.serverId = reader.ReadInt32();
            } else if (field == 3) {
                flag.cityId = reader.ReadInt32();
            } else if (field == 5) {
                flag.flagParam1 = reader.ReadInt32();
            } else if (field == 6) {
                flag.flagParam2 = reader.ReadInt32();
            } else if (field == 7) {
                string creatorName = reader.ReadString();
                // The null guard keeps the previous value instead of clearing it.
                if (creatorName != null) {
                    flag.creatorName = creatorName;
                }
            } else if (field == 8) {
                string guildName = reader.ReadString();
                if (guildName != null) {
                    flag.guildName = guildName;
                }
            } else if (field == 9) {
                string readyTime = reader.ReadString();
                if (readyTime != null) {
                    flag.readyTime = readyTime;
                }
            } else {
                // Unknown tags, including 4, are consumed so the reader stays aligned on the next
                // header.
                reader.SkipField();
            }
        }
        // An empty payload still yields a fresh, registered instance, so callers never get null
        // back.
        if (flag == null) {
            flag = new CCGuildFlag();
            ProtoReader.NoteObject(flag, reader);
        }
        return flag;
    }
    /// <summary>
    /// Writes a CCDisbandTeam. The city is written as a nested message between the scalar fields,
    /// in tag order 1 to 4.
    /// </summary>
    private static void Write(CCDisbandTeam team, ProtoWriter writer) {
        if (team.GetType() != typeof(CCDisbandTeam)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCDisbandTeam), team.GetType());
        }
        int teamId = team.teamId;
        if (teamId != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(teamId, writer);
        }
        CCCity city = team.city;
        if (city != null) {
            // WireType.String marks a length-delimited payload. StartSubItem and EndSubItem
            // bracket the nested write so protobuf-net can record the city's byte length, and
            // every start must be matched by an end.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(city, writer);
            Write(city, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        int reason = team.reason;
        if (reason != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(reason, writer);
        }
        int preCityFaction = team.preCityFaction;
        if (preCityFaction != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(preCityFaction, writer);
        }
    }
    /// <summary>
    /// Reads a CCDisbandTeam, with the same lazy-create, merge and skip behaviour as the other Read
    /// overloads.
    /// </summary>
    private static CCDisbandTeam Read(CCDisbandTeam team, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (team == null) {
                team = new CCDisbandTeam();
                ProtoReader.NoteObject(team, reader);
            }
            if (field == 1) {
                team.teamId = reader.ReadInt32();
            } else if (field == 2) {
                // The sub-item token limits the nested Read to the city's bytes, so its header
                // loop ends at the sub-item boundary rather than at the end of the outer message.
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // The current city is passed in so the CCCity overload can merge into it. The
                // field is only replaced when that call returns a non-null object.
                CCCity city = Read(team.city, reader);
                // EndSubItem must run before the next outer header is read, otherwise the reader
                // would still be bounded by the city's length.
                ProtoReader.EndSubItem(token, reader);
                if (city != null) {
                    team.city = city;
                }
            } else if (field == 3) {
                team.reason = reader.ReadInt32();
            } else if (field == 4) {
                team.preCityFaction = reader.ReadInt32();
            } else {
                reader.SkipField();
            }
        }
        if (team == null) {
            team = new CCDisbandTeam();
            ProtoReader.NoteObject(team, reader);
        }
        return team;
    }
    /// <summary>
    /// Writes a CCFinalRewardInfo as three optional varints: zhangong on tag 1, rank on tag 2 and
    /// junjie on tag 3.
    /// </summary>
    private static void Write(CCFinalRewardInfo rewardInfo, ProtoWriter writer) {
        if (rewardInfo.GetType() != typeof(CCFinalRewardInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCFinalRewardInfo), rewardInfo.GetType());
        }
        int selfZhangong = rewardInfo.selfZhangong;
        if (selfZhangong != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(selfZhangong, writer);
        }
        int selfTopRank = rewardInfo.selfTopRank;
        if (selfTopRank != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(selfTopRank, writer);
        }
        int selfJunjie = rewardInfo.selfJunjie;
        if (selfJunjie != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(selfJunjie, writer);
        }
    }
    /// <summary>
    /// Reads a CCFinalRewardInfo. An empty sub-item still returns a new instance because of the
    /// check after the loop.
    /// </summary>
    private static CCFinalRewardInfo Read(CCFinalRewardInfo rewardInfo, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (rewardInfo == null) {
                rewardInfo = new CCFinalRewardInfo();
                ProtoReader.NoteObject(rewardInfo, reader);
            }
            if (field == 1) {
                rewardInfo.selfZhangong = reader.ReadInt32();
            } else if (field == 2) {
                rewardInfo.selfTopRank = reader.ReadInt32();
            } else if (field == 3) {
                rewardInfo.selfJunjie = reader.ReadInt32();
            } else {
                reader.SkipField();
            }
        }
        if (rewardInfo == null) {
            rewardInfo = new CCFinalRewardInfo();
            ProtoReader.NoteObject(rewardInfo, reader);
        }
        return rewardInfo;
    }
    /// <summary>
    /// Writes a CCAutoBuyBingli. The class's member names differ from the local names; the tags 1
    /// to 4 are what Read relies on.
    /// </summary>
    private static void Write(CCAutoBuyBingli autoBuy, ProtoWriter writer) {
        if (autoBuy.GetType() != typeof(CCAutoBuyBingli)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCAutoBuyBingli), autoBuy.GetType());
        }
        int initCount = autoBuy.autoBuyBingliInitCount;
        if (initCount != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(initCount, writer);
        }
        int finishCount = autoBuy.autoBuyBingliFinishCount;
        if (finishCount != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(finishCount, writer);
        }
        int totalZhangong = autoBuy.autoTotalZhangong;
        if (totalZhangong != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(totalZhangong, writer);
        }
        int totalDamage = autoBuy.autoTotalDamage;
        if (totalDamage != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(totalDamage, writer);
        }
    }
    /// <summary>
    /// Reads a CCAutoBuyBingli. Tag 1 goes to the init count, 2 to the finish count, 3 to total
    /// zhangong and 4 to total damage.
    /// </summary>
    private static CCAutoBuyBingli Read(CCAutoBuyBingli autoBuy, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (autoBuy == null) {
                autoBuy = new CCAutoBuyBingli();
                ProtoReader.NoteObject(autoBuy, reader);
            }
            if (field == 1) {
                autoBuy.autoBuyBingliInitCount = reader.ReadInt32();
            } else if (field == 2) {
                autoBuy.autoBuyBingliFinishCount = reader.ReadInt32();
            } else if (field == 3) {
                autoBuy.autoTotalZhangong = reader.ReadInt32();
            } else if (field == 4) {
                autoBuy.autoTotalDamage = reader.ReadInt32();
            } else {
                reader.SkipField();
            }
        }
        if (autoBuy == null) {
            autoBuy = new CCAutoBuyBingli();
            ProtoReader.NoteObject(autoBuy, reader);
        }
        return autoBuy;
    }
    /// <summary>
    /// Writes a CCRaoxiInfo. reachTime is unsigned and uses WriteUInt32, while the other numbers
    /// are signed Int32 varints.
    /// </summary>
    private static void Write(CCRaoxiInfo raoxi, ProtoWriter writer) {
        if (raoxi.GetType() != typeof(CCRaoxiInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCRaoxiInfo), raoxi.GetType());
        }
        uint reachTime = raoxi.reachTime;
        if (reachTime != 0u) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            // The unsigned write and Read's ReadUInt32 must stay paired. A signed read of a value
            // at or above 2^31 would come back negative.
            ProtoWriter.WriteUInt32(reachTime, writer);
        }
        int fromCity = raoxi.fromCity;
        if (fromCity != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // A negative signed int is written by WriteInt32 as a ten-byte varint, so nonzero
            // negative IDs cost more bytes than small positive ones.
            ProtoWriter.WriteInt32(fromCity, writer);
        }
        int tarCity = raoxi.tarCity;
        if (tarCity != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tarCity, writer);
        }
        int goTime = raoxi.goTime;
        if (goTime != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(goTime, writer);
        }
        int creatorID = raoxi.creatorID;
        if (creatorID != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(creatorID, writer);
        }
        string creatorName = raoxi.creatorName;
        if (creatorName != null) {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(creatorName, writer);
        }
    }
    /// <summary>
    /// Reads a CCRaoxiInfo. The field types mirror Write: reachTime unsigned, the rest signed, and
    /// the creator name as a string.
    /// </summary>
    private static CCRaoxiInfo Read(CCRaoxiInfo raoxi, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (raoxi == null) {
                raoxi = new CCRaoxiInfo();
                ProtoReader.NoteObject(raoxi, reader);
            }
            if (field == 1) {
                raoxi.reachTime = reader.ReadUInt32();
            } else if (field == 2) {
                raoxi.fromCity = reader.ReadInt32();
            } else if (field == 3) {
                raoxi.tarCity = reader.ReadInt32();
            } else if (field == 4) {
                raoxi.goTime = reader.ReadInt32();
            } else if (field == 5) {
                raoxi.creatorID = reader.ReadInt32();
            } else if (field == 6) {
                string creatorName = reader.ReadString();
                if (creatorName != null) {
                    raoxi.creatorName = creatorName;
                }
            } else {
                reader.SkipField();
            }
        }
        if (raoxi == null) {
            raoxi = new CCRaoxiInfo();
            ProtoReader.NoteObject(raoxi, reader);
        }
        return raoxi;
    }
    /// <summary>
    /// Writes a CCGroupInfo, the outermost message here. It combines scalars, single nested
    /// messages (tags 4, 9 and 10) and repeated nested messages (tags 5, 7 and 11).
    /// </summary>
    private static void Write(CCGroupInfo groupInfo, ProtoWriter writer) {
        if (groupInfo.GetType() != typeof(CCGroupInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(CCGroupInfo), groupInfo.GetType());
        }
        int seasonID = groupInfo.seasonID;
        if (seasonID != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(seasonID, writer);
        }
        int stage = groupInfo.stage;
        if (stage != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(stage, writer);
        }
        int winFaction = groupInfo.winFaction;
        if (winFaction != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(winFaction, writer);
        }
        CCPlayer selfInfo = groupInfo.selfInfo;
        // One token variable serves every sub-item. This works because each Start/End pair closes
        // before the next one opens.
        SubItemToken token;
        if (selfInfo != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            token = ProtoWriter.StartSubItem(selfInfo, writer);
            Write(selfInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<CCCity> citys = groupInfo.citys;
        // A null list and an empty list both write nothing, so a reader cannot tell them apart.
        if (citys != null) {
            // Repeated fields are unpacked: each city gets its own tag-5 header and length prefix.
            // A list of three cities therefore produces three separate tag-5 sub-items in list
            // order.
            foreach (CCCity city in citys) {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                token = ProtoWriter.StartSubItem(city, writer);
                Write(city, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        List<CCMoveTeam> teams = groupInfo.teams;
        if (teams != null) {
            foreach (CCMoveTeam team in teams) {
                // Tag 6 is not written. Teams use tag 7, and each CCMoveTeam is passed to its own
                // Write overload inside a sub-item.
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                token = ProtoWriter.StartSubItem(team, writer);
                Write(team, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        int selfZhangong = groupInfo.selfZhangong;
        if (selfZhangong != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(selfZhangong, writer);
        }
        CCFinalRewardInfo rewardInfo = groupInfo.rewardInfo;
        if (rewardInfo != null) {
            // For the reward info, tag 9 with WireType.String gives header byte 0x4A ((9 << 3) |
            // 2).
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            token = ProtoWriter.StartSubItem(rewardInfo, writer);
            Write(rewardInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        CCAutoBuyBingli autoBuyBingli = groupInfo.autoBuyBingli;
        if (autoBuyBingli != null) {
            // Tag 10 needs a header value of 82 ((10 << 3) | 2), which still fits in one varint
            // byte because it is below 128.
            ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
            token = ProtoWriter.StartSubItem(autoBuyBingli, writer);
            Write(autoBuyBingli, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<CCRaoxiInfo> raoxiList = groupInfo.raoxiList;
        if (raoxiList != null) {
            foreach (CCRaoxiInfo raoxi in raoxiList) {
                // Each raid entry is written as its own tag-11 sub-item, keeping the list order,
                // just as the cities and teams are.
                ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
                token = ProtoWriter.StartSubItem(raoxi, writer);
                Write(raoxi, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
