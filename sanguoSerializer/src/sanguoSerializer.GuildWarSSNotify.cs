/*
 * Serializes and deserializes guild-war protocol messages in the protobuf wire format, with one
 * Write and one Read overload per message type, chosen by C# overload resolution on the argument's
 * static type. Each Write checks the runtime type, then emits only non-zero uint fields as varints
 * and only non-null nested messages as length-delimited sub-items, handing the nested body to the
 * matching Write overload. Each Read loops over field headers, creates its target lazily on the
 * first field, dispatches on the field number, skips unknown numbers, and returns an empty
 * instance if no fields arrived. The field numbers in each Write must match the cases in its Read,
 * or data written under one number is skipped on read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Writes cmd_type as field 1 and building_id as field 2. For example, cmd_type 7 with
    /// building_id 0 produces the header byte 8 ((1 &lt;&lt; 3) | varint wire type 0) followed by
    /// the byte 7, and nothing for building_id.
    /// </summary>
    private static void Write(sanguoprotocol.CSReqGuildWarMasterCmd value, ProtoWriter writer)
    {
        // Only the exact type is accepted, so an instance of a derived class is rejected instead
        // of being written with just the base-class fields.
        if (value.GetType() != typeof(sanguoprotocol.CSReqGuildWarMasterCmd))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarMasterCmd), value.GetType());
        }
        uint cmdType = value.cmd_type;
        // Zero is treated as absent and not written, so a message whose fields are all zero
        // serializes to no bytes at all.
        if (cmdType != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(cmdType, writer);
        }
        uint buildingId = value.building_id;
        if (buildingId != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(buildingId, writer);
        }
    }

    /// <summary>
    /// Fills value from the reader, or builds a new instance when value is null, and returns it.
    /// Fields missing from the stream keep whatever the object already held, so passing an existing
    /// object merges the stream into it.
    /// </summary>
    private static sanguoprotocol.CSReqGuildWarMasterCmd Read(sanguoprotocol.CSReqGuildWarMasterCmd value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 once the current message or sub-item has no more fields, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created only once a field is actually seen, and is registered with
            // the reader through NoteObject right after construction.
            if (value == null)
            {
                value = new sanguoprotocol.CSReqGuildWarMasterCmd();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.cmd_type = reader.ReadUInt32();
                    break;
                case 2:
                    value.building_id = reader.ReadUInt32();
                    break;
                // Unknown field numbers are consumed and dropped, so a newer sender's extra fields
                // do not stop the read.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // An empty stream still yields a non-null object, so callers never get null back from this
        // method.
        if (value == null)
        {
            value = new sanguoprotocol.CSReqGuildWarMasterCmd();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the single nested cmd message as field 1 when it is not null; a null cmd produces no
    /// bytes.
    /// </summary>
    private static void Write(sanguoprotocol.SCGuildWarMasterCmd value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SCGuildWarMasterCmd))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarMasterCmd), value.GetType());
        }
        sanguoprotocol.GuildWarMasterCmdNode cmd = value.cmd;
        if (cmd != null)
        {
            // Field 1 with the length-delimited wire type gives the header byte 10 ((1 << 3) | 2).
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem and EndSubItem bracket the nested body so the writer can record its
            // length prefix; the token ties the pair together and must be ended in the same order
            // it was started.
            SubItemToken token = ProtoWriter.StartSubItem(cmd, writer);
            Write(cmd, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    private static sanguoprotocol.SCGuildWarMasterCmd Read(sanguoprotocol.SCGuildWarMasterCmd value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SCGuildWarMasterCmd();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // The sub-item pair limits the nested Read to the length-delimited bytes of
                    // field 1, so the outer loop resumes after them.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The current cmd is passed in, so any nested object already present is
                    // offered to the nested Read rather than always being replaced.
                    sanguoprotocol.GuildWarMasterCmdNode cmd = Read(value.cmd, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // A null result leaves the existing cmd in place instead of clearing it.
                    if (cmd != null)
                    {
                        value.cmd = cmd;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SCGuildWarMasterCmd();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes player_id, guild_id and server_id as varints and act_info as a nested message. The
    /// field numbers are 1, 2, 3 and 5; number 4 is not written here.
    /// </summary>
    private static void Write(sanguoprotocol.SSReqGuildWarAct value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSReqGuildWarAct))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGuildWarAct), value.GetType());
        }
        // Each uint field follows the same rule: zero is omitted, so a zero player_id and a
        // missing one read back the same way.
        uint playerId = value.player_id;
        if (playerId != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(playerId, writer);
        }
        uint guildId = value.guild_id;
        if (guildId != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildId, writer);
        }
        // act_info is written with its own Write overload between StartSubItem and EndSubItem,
        // under field 3 with header byte 26 ((3 << 3) | 2).
        sanguoprotocol.CSReqGuildWarAct actInfo = value.act_info;
        if (actInfo != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(actInfo, writer);
            Write(actInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        uint serverId = value.server_id;
        if (serverId != 0u)
        {
            // Field 5 with varint wire type gives the header byte 40, which Read must map back to
            // server_id through case 5.
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(serverId, writer);
        }
    }

    /// <summary>
    /// Reads the fields written by the matching Write; a field 4 in the stream has no case and is
    /// skipped by the default branch.
    /// </summary>
    private static sanguoprotocol.SSReqGuildWarAct Read(sanguoprotocol.SSReqGuildWarAct value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSReqGuildWarAct();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.player_id = reader.ReadUInt32();
                    break;
                case 2:
                    value.guild_id = reader.ReadUInt32();
                    break;
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The nested act_info is read inside its own sub-item range and only replaces
                    // the stored one when the result is non-null.
                    sanguoprotocol.CSReqGuildWarAct actInfo = Read(value.act_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (actInfo != null)
                    {
                        value.act_info = actInfo;
                    }
                    break;
                }
                // server_id is matched by number 5, the same number its Write uses.
                case 5:
                    value.server_id = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSReqGuildWarAct();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Wraps a single building-state message under field 1; nothing else is written, so a null
    /// building_state_info gives an empty message.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyBuildingState value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyBuildingState))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyBuildingState), value.GetType());
        }
        sanguoprotocol.SCNotifyBuildingState stateInfo = value.building_state_info;
        if (stateInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(stateInfo, writer);
            Write(stateInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads field 1 into building_state_info and skips every other number; an empty input returns
    /// a new instance with no state info set.
    /// </summary>
    private static sanguoprotocol.SSNotifyBuildingState Read(sanguoprotocol.SSNotifyBuildingState value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyBuildingState();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The existing building_state_info is passed in and kept if the nested Read
                    // returns null.
                    sanguoprotocol.SCNotifyBuildingState stateInfo = Read(value.building_state_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (stateInfo != null)
                    {
                        value.building_state_info = stateInfo;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyBuildingState();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the nested player-state message as field 1, then guild_id_a and guild_id_b as varint
    /// fields 2 and 3, each omitted when zero.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGuildWarPlayerState value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyGuildWarPlayerState))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGuildWarPlayerState), value.GetType());
        }
        sanguoprotocol.SCNotifyGuildWarPlayerState stateInfo = value.player_state_info;
        if (stateInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(stateInfo, writer);
            Write(stateInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // The two guild ids use fields 2 and 3 in this message and in the conquest and
        // battle-result messages below, so all three Read methods share the same cases.
        uint guildIdA = value.guild_id_a;
        if (guildIdA != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdA, writer);
        }
        uint guildIdB = value.guild_id_b;
        if (guildIdB != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdB, writer);
        }
    }

    /// <summary>
    /// Reads the nested player state through a sub-item range and the two guild ids as plain
    /// varints; fields absent from the stream leave the previous values untouched.
    /// </summary>
    private static sanguoprotocol.SSNotifyGuildWarPlayerState Read(sanguoprotocol.SSNotifyGuildWarPlayerState value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyGuildWarPlayerState();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing value.player_state_info lets the nested Read receive the object that
                    // is already present before the result is stored.
                    sanguoprotocol.SCNotifyGuildWarPlayerState stateInfo = Read(value.player_state_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (stateInfo != null)
                    {
                        value.player_state_info = stateInfo;
                    }
                    break;
                }
                case 2:
                    value.guild_id_a = reader.ReadUInt32();
                    break;
                case 3:
                    value.guild_id_b = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyGuildWarPlayerState();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Wraps a single stage message under field 1, written only when guild_war_stage_info is not
    /// null.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGuildWarStage value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyGuildWarStage))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGuildWarStage), value.GetType());
        }
        sanguoprotocol.SCNotifyGuildWarStage stageInfo = value.guild_war_stage_info;
        if (stageInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(stageInfo, writer);
            Write(stageInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads field 1 into guild_war_stage_info and skips unknown numbers; an empty input yields a
    /// new instance without stage info.
    /// </summary>
    private static sanguoprotocol.SSNotifyGuildWarStage Read(sanguoprotocol.SSNotifyGuildWarStage value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyGuildWarStage();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    sanguoprotocol.SCNotifyGuildWarStage stageInfo = Read(value.guild_war_stage_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (stageInfo != null)
                    {
                        value.guild_war_stage_info = stageInfo;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyGuildWarStage();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Wraps a single battle message under field 1; a null battle_info makes the whole message
    /// empty.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyPlayerBattle value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyPlayerBattle))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyPlayerBattle), value.GetType());
        }
        sanguoprotocol.SCNotifyPlayerBattle battleInfo = value.battle_info;
        if (battleInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(battleInfo, writer);
            Write(battleInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }

    /// <summary>
    /// Reads field 1 into battle_info inside a sub-item range; the nested result replaces
    /// battle_info only when it is non-null.
    /// </summary>
    private static sanguoprotocol.SSNotifyPlayerBattle Read(sanguoprotocol.SSNotifyPlayerBattle value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyPlayerBattle();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    sanguoprotocol.SCNotifyPlayerBattle battleInfo = Read(value.battle_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (battleInfo != null)
                    {
                        value.battle_info = battleInfo;
                    }
                    break;
                }
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyPlayerBattle();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the nested conquest message as field 1 and the two guild ids as fields 2 and 3, with
    /// the same zero and null omission as the other writers.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyBuildingConquereState value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyBuildingConquereState))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyBuildingConquereState), value.GetType());
        }
        sanguoprotocol.SCNotifyBuildingConquereState conquereInfo = value.conquere_info;
        if (conquereInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(conquereInfo, writer);
            Write(conquereInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        uint guildIdA = value.guild_id_a;
        if (guildIdA != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdA, writer);
        }
        uint guildIdB = value.guild_id_b;
        if (guildIdB != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdB, writer);
        }
    }

    /// <summary>
    /// Mirrors the Write above: field 1 goes through a nested Read, fields 2 and 3 are read as uint
    /// varints, anything else is skipped.
    /// </summary>
    private static sanguoprotocol.SSNotifyBuildingConquereState Read(sanguoprotocol.SSNotifyBuildingConquereState value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyBuildingConquereState();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    sanguoprotocol.SCNotifyBuildingConquereState conquereInfo = Read(value.conquere_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (conquereInfo != null)
                    {
                        value.conquere_info = conquereInfo;
                    }
                    break;
                }
                case 2:
                    value.guild_id_a = reader.ReadUInt32();
                    break;
                case 3:
                    value.guild_id_b = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyBuildingConquereState();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the nested battle-result message as field 1 and four uint fields as 2 to 5:
    /// guild_id_a, guild_id_b, guild_war_idx and round_idx.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGuildWarBattleRlt value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.SSNotifyGuildWarBattleRlt))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGuildWarBattleRlt), value.GetType());
        }
        sanguoprotocol.SCNotifyGuildWarBattleRlt resultInfo = value.battle_rlt_info;
        if (resultInfo != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(resultInfo, writer);
            Write(resultInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        uint guildIdA = value.guild_id_a;
        if (guildIdA != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdA, writer);
        }
        uint guildIdB = value.guild_id_b;
        if (guildIdB != 0u)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildIdB, writer);
        }
        // guild_war_idx and round_idx are omitted when zero like every other uint here, so an
        // index of 0 cannot be told apart on the wire from one that was never set.
        uint guildWarIdx = value.guild_war_idx;
        if (guildWarIdx != 0u)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildWarIdx, writer);
        }
        uint roundIdx = value.round_idx;
        if (roundIdx != 0u)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(roundIdx, writer);
        }
    }

    /// <summary>
    /// Reads all five fields written above; because zeros are not sent, a reused value keeps its
    /// old index when the new message carries 0.
    /// </summary>
    private static sanguoprotocol.SSNotifyGuildWarBattleRlt Read(sanguoprotocol.SSNotifyGuildWarBattleRlt value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.SSNotifyGuildWarBattleRlt();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The nested result is read inside its sub-item range and stored only when
                    // non-null.
                    sanguoprotocol.SCNotifyGuildWarBattleRlt resultInfo = Read(value.battle_rlt_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (resultInfo != null)
                    {
                        value.battle_rlt_info = resultInfo;
                    }
                    break;
                }
                case 2:
                    value.guild_id_a = reader.ReadUInt32();
                    break;
                case 3:
                    value.guild_id_b = reader.ReadUInt32();
                    break;
                case 4:
                    value.guild_war_idx = reader.ReadUInt32();
                    break;
                case 5:
                    value.round_idx = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            value = new sanguoprotocol.SSNotifyGuildWarBattleRlt();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes guild_id as field 1 and rank as field 2, both as varints, each omitted when zero. For
    /// example, guild_id 5 with rank 1 gives the bytes 8, 5, 16, 1.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarGuildRanking value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(sanguoprotocol.GuildWarGuildRanking))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarGuildRanking), value.GetType());
        }
        uint guildId = value.guild_id;
        if (guildId != 0u)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(guildId, writer);
        }
        uint rank = value.rank;
        if (rank != 0u)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(rank, writer);
        }
    }

    /// <summary>
    /// Reads guild_id and rank back by field numbers 1 and 2 and ignores any other number.
    /// </summary>
    private static sanguoprotocol.GuildWarGuildRanking Read(sanguoprotocol.GuildWarGuildRanking value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new sanguoprotocol.GuildWarGuildRanking();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.guild_id = reader.ReadUInt32();
                    break;
                case 2:
                    value.rank = reader.ReadUInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        // With no fields in the input, the result is a fresh GuildWarGuildRanking rather than
        // null.
        if (value == null)
        {
            value = new sanguoprotocol.GuildWarGuildRanking();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
