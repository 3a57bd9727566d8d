/*
 * Serializes and deserializes a set of global-war protocol messages with protobuf-net, as one part
 * of the sanguoSerializer type model. Each message type has a Write overload and a Read overload.
 * Write checks the exact runtime type, then emits only the non-default fields under fixed field
 * numbers. Read loops over field headers until the current message or sub-item ends, and it either
 * fills the instance passed in or creates one lazily. Nested messages travel as length-delimited
 * sub-items: the overload for the nested type is called between StartSubItem and EndSubItem, so
 * every nested type needs a matching pair of overloads. Repeated uint fields are written unpacked
 * but accepted in packed or unpacked form on read.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Writes feed_info as field 1, a length-delimited sub-message, and then each all_players entry
    /// as its own field-2 varint. A null member is left out entirely, and a null list and an empty
    /// list both produce no field-2 bytes.
    /// </summary>
    private static void Write(sanguoprotocol.SSGlobalWarNotifyBattleFeed obj, ProtoWriter writer)
    {
        sanguoprotocol.SSGlobalWarNotifyBattleFeed instance = obj;
        // Only the exact declared type passes; any derived type goes to ThrowUnexpectedSubtype
        // instead of being written with just these fields. A null obj fails one step earlier, at
        // GetType.
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSGlobalWarNotifyBattleFeed)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGlobalWarNotifyBattleFeed), instance.GetType());
        if (instance.feed_info != null)
        {
            // The WireType.String header marks a length-delimited value. StartSubItem and
            // EndSubItem bracket the nested Write so the writer can produce the sub-message's
            // length prefix, so these three calls must stay in this order.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken sub = ProtoWriter.StartSubItem(instance.feed_info, writer);
            // Overload resolution picks the Write for SCGlobalWarBattleFeed, the type of
            // feed_info, so this is not a recursive call to this method.
            Write(instance.feed_info, writer);
            ProtoWriter.EndSubItem(sub, writer);
        }
        if (instance.all_players != null)
        {
            // Unpacked encoding: every element gets its own header. Three players therefore
            // produce three field-2 headers, each followed by one varint.
            foreach (uint val in instance.all_players)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// Merges wire data into obj, or into a new instance when obj is null, and returns the result.
    /// Callers must keep the return value, because a null argument is replaced rather than filled.
    /// </summary>
    private static sanguoprotocol.SSGlobalWarNotifyBattleFeed Read(sanguoprotocol.SSGlobalWarNotifyBattleFeed obj, ProtoReader reader)
    {
        int num;
        SubItemToken token;
        // ReadFieldHeader returns 0 when the message or the enclosing sub-item has no bytes left,
        // and that ends the loop.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The instance is created only when the first field arrives, and NoteObject
                    // registers it with the reader before any of its contents are read.
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarNotifyBattleFeed();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    // The current feed_info is passed in, so a second field 1 on the wire merges
                    // into the same sub-message instead of replacing it. The result is stored only
                    // when it is non-null.
                    sanguoprotocol.SCGlobalWarBattleFeed feed_info = Read(obj.feed_info, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (feed_info != null)
                    {
                        obj.feed_info = feed_info;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarNotifyBattleFeed();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // list3 keeps the original reference so the code can tell, after reading,
                    // whether a new list had to be created.
                    List<uint> all_players = obj.all_players;
                    List<uint> list3 = all_players;
                    if (all_players == null)
                    {
                        all_players = new List<uint>();
                    }
                    // Both encodings are accepted. A non-String wire type means plain varints, one
                    // per header. WireType.String means a packed block of varints inside one
                    // length-delimited sub-item.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            // TryReadFieldHeader consumes the next header only if it carries the
                            // same field number. A run of consecutive field-2 entries is therefore
                            // read in one pass, and any other header is left for the outer loop.
                            all_players.Add(reader.ReadUInt32());
                        }
                        while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        token = ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether bytes remain in the packed block. For
                        // example, a block holding 7 and 300 adds two entries; 7 takes one varint
                        // byte and 300 takes two.
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            all_players.Add(reader.ReadUInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // Values are appended and never replace earlier ones. If obj.all_players
                    // already held [5] and the wire carries 7 and 8, the same list ends as [5, 7,
                    // 8] and no assignment happens; only a newly created list is written back.
                    List<uint> list1 = (object.ReferenceEquals(list3, all_players)) ? null : all_players;
                    if (list1 != null)
                    {
                        obj.all_players = list1;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarNotifyBattleFeed();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // Unknown field numbers are skipped according to their wire type, so a payload
                    // carrying extra fields still reads without error.
                    reader.SkipField();
                    break;
            }
        }
        // An empty payload never enters the loop, so this step still returns a fresh, registered
        // instance instead of null.
        if (obj == null)
        {
            obj = new sanguoprotocol.SSGlobalWarNotifyBattleFeed();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes player_id as a field-1 varint and omits it when it is 0. An all-default message
    /// therefore serializes to zero bytes.
    /// </summary>
    private static void Write(sanguoprotocol.SSReqGlobalWarBuyBattleCount obj, ProtoWriter writer)
    {
        sanguoprotocol.SSReqGlobalWarBuyBattleCount instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSReqGlobalWarBuyBattleCount)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalWarBuyBattleCount), instance.GetType());
        if (instance.player_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.player_id, writer);
        }
    }
    /// <summary>
    /// Uses the same header loop as the other Read overloads, with one scalar field. If field 1
    /// appears more than once, each ReadUInt32 overwrites the previous value, so the last one on
    /// the wire wins.
    /// </summary>
    private static sanguoprotocol.SSReqGlobalWarBuyBattleCount Read(sanguoprotocol.SSReqGlobalWarBuyBattleCount obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                // Field 1 is read as a varint uint. A payload without field 1 leaves player_id as
                // the instance already had it.
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarBuyBattleCount();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.player_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarBuyBattleCount();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSReqGlobalWarBuyBattleCount();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Same layout as the buy-battle-count request: player_id alone as field 1, left out when it is
    /// 0.
    /// </summary>
    private static void Write(sanguoprotocol.SSReqGlobalWarCLearTiredLayer obj, ProtoWriter writer)
    {
        sanguoprotocol.SSReqGlobalWarCLearTiredLayer instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSReqGlobalWarCLearTiredLayer)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalWarCLearTiredLayer), instance.GetType());
        if (instance.player_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.player_id, writer);
        }
    }
    /// <summary>
    /// Reads player_id from field 1 and skips anything else. An empty or unknown-only payload still
    /// returns a registered instance.
    /// </summary>
    private static sanguoprotocol.SSReqGlobalWarCLearTiredLayer Read(sanguoprotocol.SSReqGlobalWarCLearTiredLayer obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarCLearTiredLayer();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.player_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarCLearTiredLayer();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSReqGlobalWarCLearTiredLayer();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes player_id as field 1 and kick_off_time as field 2, and leaves each out on its own
    /// when it is 0. With both at 0 the message is empty on the wire.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGlobalWarEnterAutoState obj, ProtoWriter writer)
    {
        sanguoprotocol.SSNotifyGlobalWarEnterAutoState instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSNotifyGlobalWarEnterAutoState)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGlobalWarEnterAutoState), instance.GetType());
        if (instance.player_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.player_id, writer);
        }
        if (instance.kick_off_time != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.kick_off_time, writer);
        }
    }
    /// <summary>
    /// Fields may arrive in any order, and each case sets only its own member. An absent field
    /// leaves the existing value untouched, which matters when a non-null obj is passed in to merge
    /// into.
    /// </summary>
    private static sanguoprotocol.SSNotifyGlobalWarEnterAutoState Read(sanguoprotocol.SSNotifyGlobalWarEnterAutoState obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarEnterAutoState();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.player_id = reader.ReadUInt32();
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarEnterAutoState();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // kick_off_time is read as a varint uint, the same encoding Write uses for
                    // field 2.
                    obj.kick_off_time = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarEnterAutoState();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSNotifyGlobalWarEnterAutoState();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes only player_id as field 1, and omits it when it is 0.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGlobalWarLeaveAutoState obj, ProtoWriter writer)
    {
        sanguoprotocol.SSNotifyGlobalWarLeaveAutoState instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSNotifyGlobalWarLeaveAutoState)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGlobalWarLeaveAutoState), instance.GetType());
        if (instance.player_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.player_id, writer);
        }
    }
    /// <summary>
    /// Single-field reader: field 1 goes to player_id and every other field number is skipped.
    /// </summary>
    private static sanguoprotocol.SSNotifyGlobalWarLeaveAutoState Read(sanguoprotocol.SSNotifyGlobalWarLeaveAutoState obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarLeaveAutoState();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.player_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarLeaveAutoState();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSNotifyGlobalWarLeaveAutoState();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes only player_id as field 1, and omits it when it is 0.
    /// </summary>
    private static void Write(sanguoprotocol.SSNotifyGlobalWarKickOff obj, ProtoWriter writer)
    {
        sanguoprotocol.SSNotifyGlobalWarKickOff instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSNotifyGlobalWarKickOff)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSNotifyGlobalWarKickOff), instance.GetType());
        if (instance.player_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.player_id, writer);
        }
    }
    /// <summary>
    /// Same single-field pattern as the other player_id readers; a payload with no fields yields a
    /// new instance.
    /// </summary>
    private static sanguoprotocol.SSNotifyGlobalWarKickOff Read(sanguoprotocol.SSNotifyGlobalWarKickOff obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarKickOff();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.player_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSNotifyGlobalWarKickOff();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSNotifyGlobalWarKickOff();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// master_id is the only field. It goes out as a field-1 varint only when it is nonzero.
    /// </summary>
    private static void Write(sanguoprotocol.SSGLobalMaster obj, ProtoWriter writer)
    {
        sanguoprotocol.SSGLobalMaster instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSGLobalMaster)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGLobalMaster), instance.GetType());
        if (instance.master_id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.master_id, writer);
        }
    }
    /// <summary>
    /// Reads master_id from field 1. Duplicates overwrite, and unknown fields are skipped.
    /// </summary>
    private static sanguoprotocol.SSGLobalMaster Read(sanguoprotocol.SSGLobalMaster obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGLobalMaster();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.master_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGLobalMaster();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSGLobalMaster();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Sends cmd as sub-message field 1 through the GlobalWarMasterCmdNode Write overload, then
    /// room_id as field 2 when it is nonzero. A null cmd is simply left out.
    /// </summary>
    private static void Write(sanguoprotocol.SSReqGlobalWarMasterCmd obj, ProtoWriter writer)
    {
        sanguoprotocol.SSReqGlobalWarMasterCmd instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSReqGlobalWarMasterCmd)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalWarMasterCmd), instance.GetType());
        // The null check is required here: StartSubItem and the nested Write are reached only for
        // a present cmd, which is what makes field 1 optional on the wire.
        if (instance.cmd != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken sub = ProtoWriter.StartSubItem(instance.cmd, writer);
            Write(instance.cmd, writer);
            ProtoWriter.EndSubItem(sub, writer);
        }
        if (instance.room_id != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.room_id, writer);
        }
    }
    /// <summary>
    /// Reads the cmd sub-message from field 1 and room_id from field 2, in whatever order they
    /// arrive.
    /// </summary>
    private static sanguoprotocol.SSReqGlobalWarMasterCmd Read(sanguoprotocol.SSReqGlobalWarMasterCmd obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // The existing cmd node is passed in, so repeated field-1 sub-messages merge
                    // into one node rather than the last one replacing the rest.
                    sanguoprotocol.GlobalWarMasterCmdNode cmd = Read(obj.cmd, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (cmd != null)
                    {
                        obj.cmd = cmd;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // room_id is a plain varint overwrite; if it is missing from the wire, the
                    // value already on obj stays.
                    obj.room_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSReqGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSReqGlobalWarMasterCmd();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes three fields in order: cmd as sub-message field 1, each player id as an unpacked
    /// field 2, and room_id as field 3 when it is nonzero.
    /// </summary>
    private static void Write(sanguoprotocol.SSGlobalWarMasterCmd obj, ProtoWriter writer)
    {
        sanguoprotocol.SSGlobalWarMasterCmd instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSGlobalWarMasterCmd)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGlobalWarMasterCmd), instance.GetType());
        if (instance.cmd != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken sub = ProtoWriter.StartSubItem(instance.cmd, writer);
            // Overload resolution picks the SCGlobalWarMasterCmd writer, so nested messages are
            // written by their own overloads.
            Write(instance.cmd, writer);
            ProtoWriter.EndSubItem(sub, writer);
        }
        if (instance.all_players != null)
        {
            // Each player id becomes its own field-2 header plus varint; nothing here writes a
            // packed block.
            foreach (uint val in instance.all_players)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        if (instance.room_id != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(instance.room_id, writer);
        }
    }
    /// <summary>
    /// Combines a merged nested message, an appended repeated field and a scalar. Fields may arrive
    /// interleaved, and a second run of field 2 later in the stream re-enters case 2 and appends to
    /// the same list.
    /// </summary>
    private static sanguoprotocol.SSGlobalWarMasterCmd Read(sanguoprotocol.SSGlobalWarMasterCmd obj, ProtoReader reader)
    {
        int num;
        SubItemToken token;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    token = ProtoReader.StartSubItem(reader);
                    // Passes the existing cmd, so data from several field-1 occurrences is merged
                    // into one SCGlobalWarMasterCmd.
                    sanguoprotocol.SCGlobalWarMasterCmd cmd = Read(obj.cmd, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (cmd != null)
                    {
                        obj.cmd = cmd;
                    }
                    break;
                case 2:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    List<uint> all_players = obj.all_players;
                    List<uint> list3 = all_players;
                    if (all_players == null)
                    {
                        all_players = new List<uint>();
                    }
                    // Same dual decoding as in the battle-feed reader: unpacked varints read in a
                    // header loop, or one packed length-delimited block.
                    if (reader.WireType != WireType.String)
                    {
                        int field = reader.FieldNumber;
                        do
                        {
                            all_players.Add(reader.ReadUInt32());
                        }
                        while (reader.TryReadFieldHeader(field));
                    }
                    else
                    {
                        // token is reused here for the packed block; it is separate from the token
                        // used for cmd because that sub-item has already been closed.
                        token = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            all_players.Add(reader.ReadUInt32());
                        }
                        ProtoReader.EndSubItem(token, reader);
                    }
                    // Only a list created in this call is assigned; an existing list was already
                    // filled in place.
                    List<uint> list1 = (object.ReferenceEquals(list3, all_players)) ? null : all_players;
                    if (list1 != null)
                    {
                        obj.all_players = list1;
                    }
                    break;
                case 3:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // room_id is field 3 on the wire, which lines up with the order Write emits.
                    obj.room_id = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarMasterCmd();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSGlobalWarMasterCmd();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Unlike the other scalar writers, this one writes open_flag unconditionally. A 0 flag still
    /// emits a field-1 header and a single zero byte, so a reader merging into an existing object
    /// sets the flag to 0 explicitly.
    /// </summary>
    private static void Write(sanguoprotocol.SCGlobalWarNotifyOpenFlag obj, ProtoWriter writer)
    {
        sanguoprotocol.SCGlobalWarNotifyOpenFlag instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SCGlobalWarNotifyOpenFlag)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyOpenFlag), instance.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(instance.open_flag, writer);
    }
    /// <summary>
    /// Reads open_flag from field 1; because Write always emits it, a payload from that writer
    /// always sets the flag.
    /// </summary>
    private static sanguoprotocol.SCGlobalWarNotifyOpenFlag Read(sanguoprotocol.SCGlobalWarNotifyOpenFlag obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SCGlobalWarNotifyOpenFlag();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.open_flag = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SCGlobalWarNotifyOpenFlag();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SCGlobalWarNotifyOpenFlag();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Same unconditional field-1 write of open_flag as the client-side notify message, so a 0 flag
    /// is still present on the wire.
    /// </summary>
    private static void Write(sanguoprotocol.SSGlobalWarNotifyOpenFlag obj, ProtoWriter writer)
    {
        sanguoprotocol.SSGlobalWarNotifyOpenFlag instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SSGlobalWarNotifyOpenFlag)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGlobalWarNotifyOpenFlag), instance.GetType());
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteUInt32(instance.open_flag, writer);
    }
    /// <summary>
    /// Reads open_flag from field 1 and skips every other field number.
    /// </summary>
    private static sanguoprotocol.SSGlobalWarNotifyOpenFlag Read(sanguoprotocol.SSGlobalWarNotifyOpenFlag obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarNotifyOpenFlag();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    obj.open_flag = reader.ReadUInt32();
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SSGlobalWarNotifyOpenFlag();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new sanguoprotocol.SSGlobalWarNotifyOpenFlag();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Each FriendData in friend_list is written as its own field-1 sub-message, in list order. A
    /// null or empty list writes nothing.
    /// </summary>
    private static void Write(sanguoprotocol.SCGlobalWarCanInvitedFriendList obj, ProtoWriter writer)
    {
        sanguoprotocol.SCGlobalWarCanInvitedFriendList instance = obj;
        if (object.ReferenceEquals(instance.GetType(), typeof(sanguoprotocol.SCGlobalWarCanInvitedFriendList)))
        {
        }
        else
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarCanInvitedFriendList), instance.GetType());
        if (instance.friend_list != null)
        {
            // One StartSubItem/EndSubItem pair per element keeps every friend's bytes inside its
            // own length prefix.
            foreach (sanguoprotocol.FriendData fd in instance.friend_list)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                SubItemToken sub = ProtoWriter.StartSubItem(fd, writer);
                Write(fd, writer);
                ProtoWriter.EndSubItem(sub, writer);
            }
        }
    }
    /// <summary>
    /// Reads repeated field-1 FriendData sub-messages into friend_list, and appends to any list obj
    /// already holds.
    /// </summary>
    private static sanguoprotocol.SCGlobalWarCanInvitedFriendList Read(sanguoprotocol.SCGlobalWarCanInvitedFriendList obj, ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SCGlobalWarCanInvitedFriendList();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    // list2 remembers the original reference so that only a newly created list is
                    // assigned back.
                    List<sanguoprotocol.FriendData> friend_list = obj.friend_list;
                    List<sanguoprotocol.FriendData> list2 = friend_list;
                    if (friend_list == null)
                    {
                        friend_list = new List<sanguoprotocol.FriendData>();
                    }
                    // Sub-messages cannot be packed, so only the length-delimited form is handled.
                    // The loop keeps reading while the next header is also field 1; for example,
                    // three adjacent friend entries add three items in one pass.
                    int field = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element is read from a null argument, so every wire entry becomes a
                        // fresh FriendData appended as a new item, never merged into an earlier
                        // one.
                        sanguoprotocol.FriendData fd = Read((sanguoprotocol.FriendData)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        friend_list.Add(fd);
                    }
                    while (reader.TryReadFieldHeader(field));
                    // When the list already existed, the reference check gives null and no
                    // assignment happens, because the items were added in place.
                    List<sanguoprotocol.FriendData> list = (object.ReferenceEquals(list2, friend_list)) ? null : friend_list;
                    if (list != null)
                    {
                        obj.friend_list = list;
                    }
                    break;
                default:
                    if (obj == null)
                    {
                        obj = new sanguoprotocol.SCGlobalWarCanInvitedFriendList();
                        ProtoReader.NoteObject(obj, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // Reached when the payload had no fields at all. The returned instance then has whatever
        // friend_list its constructor sets.
        if (obj == null)
        {
            obj = new sanguoprotocol.SCGlobalWarCanInvitedFriendList();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
