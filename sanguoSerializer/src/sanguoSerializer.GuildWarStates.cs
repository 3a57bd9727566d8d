/*
 * Converts several guild-war protocol messages to and from the protobuf wire format using
 * protobuf-net's low-level ProtoReader and ProtoWriter, inside a TypeModel. Each Read takes field
 * headers in a loop and dispatches on the field number. It creates the target object lazily on
 * first data, skips unknown fields, and returns the filled or merged instance. Each Write rejects
 * subclasses, then emits fields in ascending field-number order, mostly leaving out zero or null
 * values. Nested messages tie the methods together: the GuildWarPairNode methods call the
 * GuildWarGuildSimpleInfo overloads for its two guild fields, and the BuildingStateNode Write
 * calls the BuildingConquereState Write, each wrapped in a length-prefixed sub-item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Decodes a GuildWarPlayerState from the current message or sub-item. A non-null instance is
    /// merged into: fields present in the stream overwrite its values, and path_nodes is appended
    /// to. A null instance is created only when the first field arrives or, for an empty body,
    /// after the loop, so the result is never null.
    /// </summary>
    private static sanguoprotocol.GuildWarPlayerState Read(sanguoprotocol.GuildWarPlayerState instance, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // ends the loop. A field number that appears twice is handled twice, so for scalar fields
        // the last value wins.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Every case repeats this lazy creation so the object exists before its first
                    // assignment. NoteObject registers the new object with the reader before any
                    // field is stored into it.
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    // Field 1 arrives as a varint with key (1 << 3) | 0 = 8. Cases 2 to 8 and 11
                    // to 15 follow the same pattern with their own field numbers.
                    instance.player_id = source.ReadUInt32();
                    break;
                case 2:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.from_building_id = source.ReadUInt32();
                    break;
                case 3:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.to_building_id = source.ReadUInt32();
                    break;
                case 4:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.state = source.ReadUInt32();
                    break;
                case 5:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.state_left_time = source.ReadUInt32();
                    break;
                case 6:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.guild_id = source.ReadUInt32();
                    break;
                case 7:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.target_id = source.ReadUInt32();
                    break;
                case 8:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.tired_layer = source.ReadUInt32();
                    break;
                case 9:
                    {
                        if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                        sanguoprotocol.GuildWarPlayerState obj = instance;
                        // list holds the existing path_nodes, and list2 remembers whether there
                        // was one. A fresh list is created only when the field was null.
                        List<uint> list = obj.path_nodes;
                        List<uint> list2 = list;
                        if (list == null)
                        {
                            list = new List<uint>();
                        }
                        // A repeated uint32 can arrive unpacked, as one varint per field header,
                        // or packed, as a single length-delimited block with wire type String.
                        // Both forms are accepted here.
                        if (source.WireType != WireType.String)
                        {
                            // Unpacked form: the first element's header is already consumed.
                            // TryReadFieldHeader(num2) consumes the next header only if it is
                            // field 9 again, so the bytes 72 03 72 05 yield [3, 5] in one pass.
                            // Any other header is left for the outer loop.
                            int num2 = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadUInt32());
                            }
                            while (source.TryReadFieldHeader(num2));
                        }
                        else
                        {
                            // Packed form: StartSubItem reads the length prefix and limits the
                            // reader to it. HasSubValue keeps returning true until that length is
                            // used up, so key 74, length 2 and bytes 03 05 also yield [3, 5].
                            SubItemToken token = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                list.Add(source.ReadUInt32());
                            }
                            // EndSubItem takes the token from StartSubItem and restores the outer
                            // message's reading limit, so the outer loop can carry on past the
                            // packed block.
                            ProtoReader.EndSubItem(token, source);
                        }
                        // When list is the object's own list, the elements were already appended
                        // in place and nothing needs assigning; only a newly created list is
                        // stored back. A packed block of length 0 on a null field still stores an
                        // empty list, because the new list differs from the null list2.
                        List<uint> list3 = ((list == list2) ? null : list);
                        if (list3 == null)
                        {
                            break;
                        }
                        obj.path_nodes = list3;
                        break;
                    }
                case 10:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPlayerState _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarPlayerState obj2 = instance;
                        // player_name is assigned only when ReadString gives a non-null string.
                        // Otherwise any value already on a merged instance is kept.
                        string text = source.ReadString();
                        if (text != null)
                        {
                            obj2.player_name = text;
                        }
                        break;
                    }
                case 11:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.battle_count = source.ReadUInt32();
                    break;
                case 12:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.buy_battle_count = source.ReadUInt32();
                    break;
                case 13:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.fighting = source.ReadUInt32();
                    break;
                case 14:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.round_contribution = source.ReadUInt32();
                    break;
                case 15:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPlayerState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);instance = _tmp;}
                    instance.buff_id = source.ReadUInt32();
                    break;
                // Field numbers not listed above are skipped by SkipField according to their wire
                // type, so the rest of the message still decodes. The object is created anyway, so
                // a body holding only unknown fields still returns an instance.
                default:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPlayerState _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);
                            instance = _tmp;
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        // Reached when no instance was passed in and the body had no fields at all, such as a
        // zero-length sub-item. It gives a default-constructed object instead of null.
        if (instance == null)
        {
            sanguoprotocol.GuildWarPlayerState _tmp;
            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPlayerState(), source);
            instance = _tmp;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a GuildWarGuildSimpleInfo into the current writer. The GuildWarPairNode Write calls
    /// it inside a sub-item for each of its two guild fields.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarGuildSimpleInfo instance, ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance throws through
        // ThrowUnexpectedSubtype rather than being written with this type's layout, which would
        // drop the subtype's own data.
        if (instance.GetType() != typeof(sanguoprotocol.GuildWarGuildSimpleInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarGuildSimpleInfo), instance.GetType());
        }
        uint num = instance.guild_id;
        // Zero uint fields are not written, so a reader sees them as absent and keeps its own
        // value. guild_id 0 produces no bytes, while guild_id 300 produces key 8 followed by the
        // varint bytes AC 02.
        if (num != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num, dest);
        }
        string text = instance.guild_name;
        // Strings are skipped only when null. An empty string is still written, as key (2 << 3) |
        // 2 = 18 followed by length 0.
        if (text != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        uint num2 = instance.rank;
        if (num2 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num2, dest);
        }
        uint num3 = instance.level;
        if (num3 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num3, dest);
        }
        uint num4 = instance.total_fighting;
        if (num4 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num4, dest);
        }
        uint num5 = instance.server_id;
        if (num5 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num5, dest);
        }
        uint num6 = instance.mem_count;
        if (num6 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num6, dest);
        }
        uint num7 = instance.backup_flag;
        if (num7 != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num7, dest);
        }
        string text2 = instance.master_name;
        if (text2 != null) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(text2, dest);
        }
    }

    /// <summary>
    /// Decodes or merges a GuildWarGuildSimpleInfo. When the GuildWarPairNode Read calls it, the
    /// source is already bounded by a sub-item, so the loop stops at the end of the nested message
    /// rather than running into the parent's remaining fields.
    /// </summary>
    private static sanguoprotocol.GuildWarGuildSimpleInfo Read(sanguoprotocol.GuildWarGuildSimpleInfo instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.guild_id = source.ReadUInt32();
                    break;
                case 2:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarGuildSimpleInfo _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);
                            instance = _tmp;
                        }
                        // guild_name is assigned only for a non-null string, so a merged instance
                        // keeps its old name otherwise; field 9 below uses the same rule for
                        // master_name.
                        sanguoprotocol.GuildWarGuildSimpleInfo obj = instance;
                        string text = source.ReadString();
                        if (text != null)
                        {
                            obj.guild_name = text;
                        }
                        break;
                    }
                case 3:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.rank = source.ReadUInt32();
                    break;
                case 4:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.level = source.ReadUInt32();
                    break;
                case 5:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.total_fighting = source.ReadUInt32();
                    break;
                case 6:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.server_id = source.ReadUInt32();
                    break;
                case 7:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.mem_count = source.ReadUInt32();
                    break;
                case 8:
                    if (instance == null) {
                        sanguoprotocol.GuildWarGuildSimpleInfo _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);instance = _tmp;}
                    instance.backup_flag = source.ReadUInt32();
                    break;
                case 9:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarGuildSimpleInfo _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarGuildSimpleInfo obj2 = instance;
                        string text2 = source.ReadString();
                        if (text2 != null)
                        {
                            obj2.master_name = text2;
                        }
                        break;
                    }
                default:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarGuildSimpleInfo _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);
                            instance = _tmp;
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        if (instance == null)
        {
            sanguoprotocol.GuildWarGuildSimpleInfo _tmp;
            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarGuildSimpleInfo(), source);
            instance = _tmp;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a GuildWarPairNode: two optional nested GuildWarGuildSimpleInfo messages, four
    /// scalar result and score fields, and two repeated uint lists.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarPairNode instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.GuildWarPairNode))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarPairNode), instance.GetType());
        }
        sanguoprotocol.GuildWarGuildSimpleInfo guild_info_a = instance.guild_info_a;
        // A null guild_info_a writes nothing. Otherwise field 1 is length-delimited: StartSubItem
        // reserves the length prefix, and EndSubItem fills it in after the nested Write has
        // produced its bytes, so the token must be closed before the next field header.
        if (guild_info_a != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(guild_info_a, dest);
            Write(guild_info_a, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
        sanguoprotocol.GuildWarGuildSimpleInfo guild_info_b = instance.guild_info_b;
        if (guild_info_b != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken token2 = ProtoWriter.StartSubItem(guild_info_b, dest);
            Write(guild_info_b, dest);
            ProtoWriter.EndSubItem(token2, dest);
        }
        // Unlike the other Write methods here, fields 3 to 6 have no zero check and are always
        // written. A node with all zeros therefore still carries four two-byte entries, such as
        // key 24 followed by 00.
        uint num = instance.battle_rlt_a;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num, dest);
        uint num2 = instance.battle_rlt_b;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num2, dest);
        uint num3 = instance.battle_score_a;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num3, dest);
        uint num4 = instance.battle_score_b;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(num4, dest);
        // Repeated lists are written unpacked, with a field-7 header before each element, so [1,
        // 2] becomes 56 01 56 02. A null or empty list writes nothing.
        List<uint> rlts_a = instance.rlts_a;
        if (rlts_a != null)
        {
            using (List<uint>.Enumerator enumerator = rlts_a.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    uint current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                    ProtoWriter.WriteUInt32(current, dest);
                }
            }
        }
        List<uint> rlts_b = instance.rlts_b;
        // Returning early is enough because rlts_b is the last field. Any field written after this
        // point would be skipped whenever the list is null.
        if (rlts_b == null) {
            return;
        }
        using (List<uint>.Enumerator enumerator = rlts_b.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                uint current2 = enumerator.Current;
                ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(current2, dest);
            }
        }
    }

    /// <summary>
    /// Decodes or merges a GuildWarPairNode. The nested guild fields go through the
    /// GuildWarGuildSimpleInfo Read, and the two lists use the same packed-or-unpacked handling as
    /// path_nodes.
    /// </summary>
    private static sanguoprotocol.GuildWarPairNode Read(sanguoprotocol.GuildWarPairNode instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // token is declared outside the switch and shared by cases 1 and 2. Each case opens
            // and closes it before breaking.
            SubItemToken token;
            switch (num)
            {
                case 1:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPairNode _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarPairNode obj = instance;
                        // The current guild_info_a is passed to the nested Read, so a second
                        // field-1 entry in the same stream merges into the existing object instead
                        // of replacing it.
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo = instance.guild_info_a;
                        // StartSubItem reads the length prefix and limits the reader to it. This
                        // limit is what makes the nested Read's header loop stop at the end of the
                        // guild entry.
                        token = ProtoReader.StartSubItem(source);
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo2 = Read(guildWarGuildSimpleInfo, source);
                        ProtoReader.EndSubItem(token, source);
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo3 = guildWarGuildSimpleInfo2;
                        // The nested Read always returns an object, so the value is stored. When
                        // it merged into the existing instance, the assignment stores the same
                        // reference again.
                        if (guildWarGuildSimpleInfo3 != null)
                        {
                            obj.guild_info_a = guildWarGuildSimpleInfo3;
                        }
                        break;
                    }
                case 2:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPairNode _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarPairNode obj2 = instance;
                        // Same merge-and-bound sequence as field 1, applied to guild_info_b under
                        // field 2.
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo4 = instance.guild_info_b;
                        token = ProtoReader.StartSubItem(source);
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo5 = Read(guildWarGuildSimpleInfo4, source);
                        ProtoReader.EndSubItem(token, source);
                        sanguoprotocol.GuildWarGuildSimpleInfo guildWarGuildSimpleInfo6 = guildWarGuildSimpleInfo5;
                        if (guildWarGuildSimpleInfo6 != null)
                        {
                            obj2.guild_info_b = guildWarGuildSimpleInfo6;
                        }
                        break;
                    }
                case 3:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPairNode _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);instance = _tmp;}
                    // Fields 3 to 6 are read like any other varint. Because Write always emits
                    // them, a zero value here arrives explicitly rather than by absence.
                    instance.battle_rlt_a = source.ReadUInt32();
                    break;
                case 4:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPairNode _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);instance = _tmp;}
                    instance.battle_rlt_b = source.ReadUInt32();
                    break;
                case 5:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPairNode _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);instance = _tmp;}
                    instance.battle_score_a = source.ReadUInt32();
                    break;
                case 6:
                    if (instance == null) {
                        sanguoprotocol.GuildWarPairNode _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);instance = _tmp;}
                    instance.battle_score_b = source.ReadUInt32();
                    break;
                case 7:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPairNode _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarPairNode obj3 = instance;
                        // rlts_a follows the same rule as path_nodes: an existing list is appended
                        // to in place, and a missing one is replaced by a new list.
                        List<uint> list = obj3.rlts_a;
                        List<uint> list2 = list;
                        if (list == null)
                        {
                            list = new List<uint>();
                        }
                        // Either encoding is accepted. Write sends the unpacked form, which lands
                        // in this first branch.
                        if (source.WireType != WireType.String)
                        {
                            // num2 is 7, so the do/while keeps reading while consecutive headers
                            // are field 7 again. For example, 56 01 56 02 gives [1, 2].
                            int num2 = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadUInt32());
                            }
                            while (source.TryReadFieldHeader(num2));
                        }
                        else
                        {
                            SubItemToken token2 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                list.Add(source.ReadUInt32());
                            }
                            ProtoReader.EndSubItem(token2, source);
                        }
                        List<uint> list3 = ((list == list2) ? null : list);
                        if (list3 != null)
                        {
                            obj3.rlts_a = list3;
                        }
                        break;
                    }
                case 8:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPairNode _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
                            instance = _tmp;
                        }
                        sanguoprotocol.GuildWarPairNode obj4 = instance;
                        // Identical handling for rlts_b under field 8, with unpacked key 64 and
                        // packed key 66.
                        List<uint> list = obj4.rlts_b;
                        List<uint> list2 = list;
                        if (list == null)
                        {
                            list = new List<uint>();
                        }
                        if (source.WireType != WireType.String)
                        {
                            int num3 = source.FieldNumber;
                            do
                            {
                                list.Add(source.ReadUInt32());
                            }
                            while (source.TryReadFieldHeader(num3));
                        }
                        else
                        {
                            SubItemToken token3 = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                            {
                                list.Add(source.ReadUInt32());
                            }
                            ProtoReader.EndSubItem(token3, source);
                        }
                        List<uint> list3 = ((list == list2) ? null : list);
                        if (list3 != null)
                        {
                            obj4.rlts_b = list3;
                        }
                        break;
                    }
                // Unknown fields are skipped by wire type so decoding continues with the next
                // header.
                default:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.GuildWarPairNode _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
                            instance = _tmp;
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        if (instance == null)
        {
            sanguoprotocol.GuildWarPairNode _tmp;
            ProtoReader.NoteObject(_tmp = new sanguoprotocol.GuildWarPairNode(), source);
            instance = _tmp;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a BuildingConquereState. The BuildingStateNode Write calls it for its nested
    /// conquere_info.
    /// </summary>
    private static void Write(sanguoprotocol.BuildingConquereState instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.BuildingConquereState))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BuildingConquereState), instance.GetType());
        }
        uint num = instance.building_id;
        // All five fields are uint varints left out when zero, so a state whose fields are all
        // zero encodes to no bytes. Nested inside BuildingStateNode, it then appears as key 74
        // with length 0.
        if (num != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num, dest);
        }
        uint num2 = instance.conquere_player_count;
        if (num2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num2, dest);
        }
        uint num3 = instance.left_length;
        if (num3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num3, dest);
        }
        uint num4 = instance.speed;
        if (num4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num4, dest);
        }
        uint num5 = instance.total_length;
        if (num5 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num5, dest);
        }
    }

    /// <summary>
    /// Decodes or merges a BuildingConquereState with the same lazy-creation, skip-unknown and
    /// last-value-wins rules as the other Read methods. An empty body returns a new
    /// default-constructed object.
    /// </summary>
    private static sanguoprotocol.BuildingConquereState Read(sanguoprotocol.BuildingConquereState instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) {
                        sanguoprotocol.BuildingConquereState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);instance = _tmp;}
                    instance.building_id = source.ReadUInt32();
                    break;
                case 2:
                    if (instance == null) {
                        sanguoprotocol.BuildingConquereState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);instance = _tmp;}
                    instance.conquere_player_count = source.ReadUInt32();
                    break;
                case 3:
                    if (instance == null) {
                        sanguoprotocol.BuildingConquereState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);instance = _tmp;}
                    instance.left_length = source.ReadUInt32();
                    break;
                case 4:
                    if (instance == null) {
                        sanguoprotocol.BuildingConquereState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);instance = _tmp;}
                    instance.speed = source.ReadUInt32();
                    break;
                case 5:
                    if (instance == null) {
                        sanguoprotocol.BuildingConquereState _tmp;ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);instance = _tmp;}
                    instance.total_length = source.ReadUInt32();
                    break;
                default:
                    {
                        if (instance == null)
                        {
                            sanguoprotocol.BuildingConquereState _tmp;
                            ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);
                            instance = _tmp;
                        }
                        source.SkipField();
                        break;
                    }
            }
        }
        if (instance == null)
        {
            sanguoprotocol.BuildingConquereState _tmp;
            ProtoReader.NoteObject(_tmp = new sanguoprotocol.BuildingConquereState(), source);
            instance = _tmp;
        }
        return instance;
    }

    /// <summary>
    /// Encodes a BuildingStateNode: eight uint fields left out when zero, then the optional
    /// conquere_info as nested field 9.
    /// </summary>
    private static void Write(sanguoprotocol.BuildingStateNode instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.BuildingStateNode))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BuildingStateNode), instance.GetType());
        }
        uint num = instance.building_id;
        if (num != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num, dest);
        }
        uint num2 = instance.building_state;
        if (num2 != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num2, dest);
        }
        uint num3 = instance.building_state_left_time;
        if (num3 != 0) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num3, dest);
        }
        uint num4 = instance.guild_id_a;
        // The a and b pairs are separate fields 4 to 7, each checked on its own. A zero guild_id_a
        // with a nonzero player_count_a writes only field 5.
        if (num4 != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num4, dest);
        }
        uint num5 = instance.player_count_a;
        if (num5 != 0) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num5, dest);
        }
        uint num6 = instance.guild_id_b;
        if (num6 != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num6, dest);
        }
        uint num7 = instance.player_count_b;
        if (num7 != 0) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num7, dest);
        }
        uint num8 = instance.owner_guild_id;
        if (num8 != 0) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(num8, dest);
        }
        sanguoprotocol.BuildingConquereState conquere_info = instance.conquere_info;
        // A null conquere_info writes nothing. Otherwise its body is framed by StartSubItem and
        // EndSubItem, so a reader can bound the nested message by its length prefix.
        if (conquere_info != null) {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            SubItemToken token = ProtoWriter.StartSubItem(conquere_info, dest);
            Write(conquere_info, dest);
            ProtoWriter.EndSubItem(token, dest);
        }
    }
}
