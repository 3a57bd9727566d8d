/*
 * Converts three protobuf message types (a player, a city and a moving team) between objects and
 * the protobuf-net wire format. Each Read overload loops over field headers until the reader
 * reports the end of the current message. It creates the target object only when the first field
 * arrives, dispatches on the field number and skips any number it does not know. Each Write
 * overload rejects subclasses and emits only non-zero numbers, non-null strings and the entries of
 * non-null lists. The team's Read and Write delegate each player entry to the player overloads, so
 * those must keep the same field layout.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges fields from the reader into value, or into a new CCPlayer when value is null, and
    /// returns the filled object; fields absent from the stream keep whatever value the target
    /// already had.
    /// </summary>
    private static global::sanguoprotocol.CCPlayer Read(global::sanguoprotocol.CCPlayer value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader yields 0 at the end of the message, or at the end of the sub-item when
        // called inside a team's players block, which ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is built lazily inside the loop so that a caller-supplied instance is
            // merged into rather than replaced. NoteObject registers the new object with the
            // reader before any field is read, for the reader's object tracking.
            if (value == null)
            {
                value = new global::sanguoprotocol.CCPlayer();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.playerID = reader.ReadInt32();
                    break;
                case 2:
                    {
                        string text = reader.ReadString();
                        // A null string leaves the existing name untouched instead of clearing it.
                        if (text != null)
                        {
                            value.strName = text;
                        }
                        break;
                    }
                case 3:
                    value.faction = reader.ReadInt32();
                    break;
                case 4:
                    value.zhanli = reader.ReadInt32();
                    break;
                case 5:
                    value.zhangong = reader.ReadInt32();
                    break;
                case 6:
                    value.bingli = reader.ReadInt32();
                    break;
                case 7:
                    value.city = reader.ReadInt32();
                    break;
                case 8:
                    value.autoBuyBingliCnt = reader.ReadInt32();
                    break;
                case 9:
                    {
                        global::System.Collections.Generic.List<int> existing = value.resource;
                        // The existing list is reused, so repeated occurrences append rather than
                        // replace; for example, an existing [1, 2] followed by one field-9 entry
                        // of 3 becomes [1, 2, 3].
                        global::System.Collections.Generic.List<int> list = existing ?? new global::System.Collections.Generic.List<int>();
                        // Wire type String means the packed form: one length-delimited block
                        // holding several varints, read until the block is exhausted. Any other
                        // wire type is the unpacked form, with a separate header for each element.
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            // The field number is captured so that TryReadFieldHeader consumes the
                            // next header only when it repeats this field. For a stream of 9, 9,
                            // 10, two elements are added here and the outer loop then sees field
                            // 10.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        // The list is assigned back only when a new one was created; a reused list
                        // was already filled in place.
                        if (!object.ReferenceEquals(existing, list))
                        {
                            value.resource = list;
                        }
                        break;
                    }
                case 10:
                    {
                        // Same merge-and-append handling as field 9, accepting both packed and
                        // unpacked encodings of the qixies list.
                        global::System.Collections.Generic.List<int> existing = value.qixies;
                        global::System.Collections.Generic.List<int> list = existing ?? new global::System.Collections.Generic.List<int>();
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        if (!object.ReferenceEquals(existing, list))
                        {
                            value.qixies = list;
                        }
                        break;
                    }
                case 11:
                    value.equipQixie = reader.ReadInt32();
                    break;
                case 12:
                    value.buyResCnt = reader.ReadInt32();
                    break;
                case 13:
                    value.ba_level = reader.ReadInt32();
                    break;
                case 14:
                    value.ba_rank = reader.ReadInt32();
                    break;
                case 15:
                    value.voteTarget = reader.ReadInt32();
                    break;
                case 16:
                    value.impeachTarget = reader.ReadInt32();
                    break;
                case 17:
                    value.joinShanzeiCity = reader.ReadInt32();
                    break;
                case 18:
                    value.electMoney = reader.ReadInt32();
                    break;
                case 19:
                    value.prestige = reader.ReadInt32();
                    break;
                case 20:
                    // Read as a varint-encoded boolean; field 20 is the only boolean field in this
                    // message.
                    value.isJoinedShanzei = reader.ReadBoolean();
                    break;
                case 21:
                    {
                        string text = reader.ReadString();
                        if (text != null)
                        {
                            value.declare = text;
                        }
                        break;
                    }
                case 22:
                    value.impeachDate = reader.ReadInt32();
                    break;
                case 23:
                    value.serverID = reader.ReadInt32();
                    break;
                case 24:
                    value.followKingWillCount = reader.ReadInt32();
                    break;
                case 25:
                    value.shanzeiJoinBookFaction = reader.ReadInt32();
                    break;
                case 26:
                    value.shanzeiTreasureId = reader.ReadInt32();
                    break;
                case 27:
                    value.resourceSource = reader.ReadInt32();
                    break;
                default:
                    // Unknown field numbers are skipped according to their wire type, so payloads
                    // carrying extra fields still deserialize.
                    reader.SkipField();
                    break;
            }
        }
        // With an empty message no header is read, so no object exists yet; one is created here so
        // the method never returns null.
        if (value == null)
        {
            value = new global::sanguoprotocol.CCPlayer();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Serializes a CCCity field by field in ascending field-number order. Field numbers 8 through
    /// 11 are neither written here nor read by the matching Read, which would skip them.
    /// </summary>
    private static void Write(global::sanguoprotocol.CCCity value, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact CCCity type is accepted; a derived instance makes ThrowUnexpectedSubtype
        // throw instead of being written as its base type.
        if (value.GetType() != typeof(global::sanguoprotocol.CCCity))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CCCity), value.GetType());
        }
        // A zero is not written at all, so a reader that sees no field 1 keeps whatever value its
        // target object already holds.
        if (value.csvID != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.csvID, writer);
        }
        if (value.chengfang != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.chengfang, writer);
        }
        if (value.faction != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.faction, writer);
        }
        if (value.totalZhanli != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.totalZhanli, writer);
        }
        if (value.playerCnt != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.playerCnt, writer);
        }
        if (value.tuzhu != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.tuzhu, writer);
        }
        if (value.shanzei != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.shanzei, writer);
        }
        // The list is written unpacked, with a header before every element; a null or empty list
        // writes nothing. The matching Read accepts both this form and the packed form.
        global::System.Collections.Generic.List<int> lastBattleInfo = value.lastBattleInfo;
        if (lastBattleInfo != null)
        {
            foreach (int item in lastBattleInfo)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
            }
        }
        if (value.nextAttckTime != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.nextAttckTime, writer);
        }
        if (value.chengfangPend != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.chengfangPend, writer);
        }
        if (value.chengshiExp != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.chengshiExp, writer);
        }
        if (value.gatherEndTime != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.gatherEndTime, writer);
        }
        if (value.szPlayerBingli != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.szPlayerBingli, writer);
        }
        if (value.szAttackEndTime != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.szAttackEndTime, writer);
        }
    }

    /// <summary>
    /// Mirrors the city Write: it merges fields into value or a lazily created CCCity and returns
    /// it.
    /// </summary>
    private static global::sanguoprotocol.CCCity Read(global::sanguoprotocol.CCCity value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::sanguoprotocol.CCCity();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.csvID = reader.ReadInt32();
                    break;
                case 2:
                    value.chengfang = reader.ReadInt32();
                    break;
                case 3:
                    value.faction = reader.ReadInt32();
                    break;
                case 4:
                    value.totalZhanli = reader.ReadInt32();
                    break;
                case 5:
                    value.playerCnt = reader.ReadInt32();
                    break;
                case 6:
                    value.tuzhu = reader.ReadInt32();
                    break;
                case 7:
                    value.shanzei = reader.ReadInt32();
                    break;
                case 12:
                    {
                        // Same append-into-existing-list logic as in the player reader, so
                        // repeated field-12 entries accumulate into lastBattleInfo.
                        global::System.Collections.Generic.List<int> existing = value.lastBattleInfo;
                        global::System.Collections.Generic.List<int> list = existing ?? new global::System.Collections.Generic.List<int>();
                        if (reader.WireType == global::ProtoBuf.WireType.String)
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        else
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        if (!object.ReferenceEquals(existing, list))
                        {
                            value.lastBattleInfo = list;
                        }
                        break;
                    }
                case 13:
                    value.nextAttckTime = reader.ReadInt32();
                    break;
                case 14:
                    value.chengfangPend = reader.ReadInt32();
                    break;
                case 15:
                    value.chengshiExp = reader.ReadInt32();
                    break;
                case 16:
                    value.gatherEndTime = reader.ReadInt32();
                    break;
                case 17:
                    value.szPlayerBingli = reader.ReadInt32();
                    break;
                case 18:
                    value.szAttackEndTime = reader.ReadInt32();
                    break;
                default:
                    // Unknown fields, including 8 through 11, are skipped instead of causing an
                    // error.
                    reader.SkipField();
                    break;
            }
        }
        // Guarantees a non-null CCCity even for a zero-length payload.
        if (value == null)
        {
            value = new global::sanguoprotocol.CCCity();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Serializes a CCMoveTeam. Scalar fields use the same skip-if-zero rule as the city writer,
    /// and players are nested messages.
    /// </summary>
    private static void Write(global::sanguoprotocol.CCMoveTeam value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(global::sanguoprotocol.CCMoveTeam))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CCMoveTeam), value.GetType());
        }
        if (value.teamId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.teamId, writer);
        }
        if (value.faction != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.faction, writer);
        }
        // goTime and reachTime are unsigned, so they are compared with 0u and written with
        // WriteUInt32 as plain varints.
        if (value.goTime != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(value.goTime, writer);
        }
        if (value.reachTime != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteUInt32(value.reachTime, writer);
        }
        if (value.fromCity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.fromCity, writer);
        }
        if (value.tarCity != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.tarCity, writer);
        }
        // The list is read once into a local before the null check and loop; a null list emits no
        // field 7 at all.
        global::System.Collections.Generic.List<global::sanguoprotocol.CCPlayer> players = value.players;
        if (players != null)
        {
            foreach (global::sanguoprotocol.CCPlayer player in players)
            {
                // Each player is its own length-delimited field 7 entry, which is the unpacked
                // form the team reader expects.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens the length-prefixed block and EndSubItem closes it around the
                // nested Write, so the block's length matches the bytes the player writer emits.
                // Each StartSubItem must be paired with EndSubItem on the same writer.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        if (value.creatorID != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.creatorID, writer);
        }
        // Unlike the numeric fields, the string is skipped only when null; an empty string is
        // still written.
        string creatorName = value.creatorName;
        if (creatorName != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(creatorName, writer);
        }
        if (value.buffID != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.buffID, writer);
        }
        if (value.joinBingliMin != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.joinBingliMin, writer);
        }
        if (value.shanzeiCount != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value.shanzeiCount, writer);
        }
    }

    /// <summary>
    /// Reads a CCMoveTeam, merging into value or a lazily created instance. Each players entry is
    /// decoded through the CCPlayer reader.
    /// </summary>
    private static global::sanguoprotocol.CCMoveTeam Read(global::sanguoprotocol.CCMoveTeam value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new global::sanguoprotocol.CCMoveTeam();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.teamId = reader.ReadInt32();
                    break;
                case 2:
                    value.faction = reader.ReadInt32();
                    break;
                case 3:
                    value.goTime = reader.ReadUInt32();
                    break;
                case 4:
                    value.reachTime = reader.ReadUInt32();
                    break;
                case 5:
                    value.fromCity = reader.ReadInt32();
                    break;
                case 6:
                    value.tarCity = reader.ReadInt32();
                    break;
                case 7:
                    {
                        // As with the int lists, an existing players list is appended to rather
                        // than replaced.
                        global::System.Collections.Generic.List<global::sanguoprotocol.CCPlayer> existing = value.players;
                        global::System.Collections.Generic.List<global::sanguoprotocol.CCPlayer> list = existing ?? new global::System.Collections.Generic.List<global::sanguoprotocol.CCPlayer>();
                        // Nested messages cannot be packed, so only the header-per-element form is
                        // handled. The loop keeps reading while the next header is also field 7.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // StartSubItem limits the reader to the entry's length prefix, so the
                            // inner Read stops at the end of one player rather than running into
                            // the team's remaining fields.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes the player reader create a fresh object for each
                            // entry, so entries never merge into one another. Because that reader
                            // also builds an object for an empty sub-message, no null is added to
                            // the list.
                            global::sanguoprotocol.CCPlayer player = Read((global::sanguoprotocol.CCPlayer)null, reader);
                            // EndSubItem restores the outer message's limit before the next team
                            // field or player entry is read.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(player);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // The list is stored on the team only when it was newly created here.
                        if (!object.ReferenceEquals(existing, list))
                        {
                            value.players = list;
                        }
                        break;
                    }
                case 8:
                    value.creatorID = reader.ReadInt32();
                    break;
                case 9:
                    {
                        string text = reader.ReadString();
                        // A null read result keeps any existing creatorName.
                        if (text != null)
                        {
                            value.creatorName = text;
                        }
                        break;
                    }
                case 10:
                    value.buffID = reader.ReadInt32();
                    break;
                case 11:
                    value.joinBingliMin = reader.ReadInt32();
                    break;
                case 12:
                    value.shanzeiCount = reader.ReadInt32();
                    break;
                default:
                    // Unrecognized team fields are skipped, which keeps reading working when extra
                    // fields are present.
                    reader.SkipField();
                    break;
            }
        }
        // A team message with no fields still produces a new, registered CCMoveTeam rather than
        // null.
        if (value == null)
        {
            value = new global::sanguoprotocol.CCMoveTeam();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }
}
