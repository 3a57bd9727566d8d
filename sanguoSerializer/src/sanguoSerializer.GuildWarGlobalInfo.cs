/*
 * Reads and writes protobuf wire data for several guild-war message types as part of the
 * sanguoSerializer type model, with a Read overload and, for most of these types, a Write overload
 * per type. Each Read loops over field headers until the current message or sub-item ends. It
 * creates the target object on the first field, registers it with NoteObject, and returns a
 * non-null object even for empty input. Each Write rejects subtypes, then emits fields in
 * ascending field-number order. Nested and repeated members go through the overload for their own
 * type, bracketed by StartSubItem/EndSubItem, so these methods call one another.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Fills a BuildingStateNode from the reader, or fills the passed instance when it is non-null.
    /// Fields 1 to 8 are plain uint32 varints and field 9 is a nested BuildingConquereState
    /// message.
    /// </summary>
    private static global::sanguoprotocol.BuildingStateNode Read(global::sanguoprotocol.BuildingStateNode instance, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or at the end of the enclosing
        // sub-item. The loop therefore stops at the boundary set by the caller's StartSubItem, not
        // only at the end of the stream.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The object is created only when a field arrives, and it is handed to
                    // NoteObject straight away so the reader has it registered before any value or
                    // nested read. The same guard is repeated in every case because any field
                    // number may come first on the wire.
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    // If field 1 occurs more than once, each occurrence overwrites the member, so
                    // the last value on the wire wins; the same holds for every scalar case below.
                    instance.building_id = source.ReadUInt32();
                }
                continue;
                case 2:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.building_state = source.ReadUInt32();
                }
                continue;
                case 3:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.building_state_left_time = source.ReadUInt32();
                }
                continue;
                case 4:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.guild_id_a = source.ReadUInt32();
                }
                continue;
                case 5:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.player_count_a = source.ReadUInt32();
                }
                continue;
                case 6:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.guild_id_b = source.ReadUInt32();
                }
                continue;
                case 7:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.player_count_b = source.ReadUInt32();
                }
                continue;
                case 8:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    instance.owner_guild_id = source.ReadUInt32();
                }
                continue;
                case 9:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    // Field 9 is length-delimited. StartSubItem limits the reader to that payload,
                    // and the token must go back to EndSubItem after the nested read, or the outer
                    // loop would resume at the wrong offset.
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The current conquere_info is passed as the instance for the nested Read to
                    // fill, rather than a null that would ask for a fresh object.
                    global::sanguoprotocol.BuildingConquereState _value = global::sanguoSerializer.Read(instance.conquere_info, source);
                    ProtoReader.EndSubItem(token, source);
                    // The member is replaced only when the nested read yields an object, so a null
                    // result keeps the previous value.
                    if (_value != null) instance.conquere_info = _value;
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
                    // Unknown field numbers are skipped according to their wire type, so the
                    // payload still parses when it carries fields this reader does not map. The
                    // instance is still created, so a message made only of unknown fields still
                    // yields an object.
                    source.SkipField();
                }
                continue;
            }
        }
        // Covers a payload with no fields at all, for example one whose writer omitted every
        // zero-valued member; a new object is created, so callers never get null back.
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingStateNode(), source);
        return instance;
    }
    /// <summary>
    /// Writes the six uint32 members as fields 1 to 6, each only when non-zero. A zero value
    /// produces no bytes, and the reader then leaves that member as the new object's initial value.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarGlobalInfo value, ProtoWriter dest)
    {
        // Only the exact type is accepted; a derived instance throws, since this writer emits only
        // the fields listed here.
        if(value.GetType() != typeof(sanguoprotocol.GuildWarGlobalInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarGlobalInfo), value.GetType());
        {
            uint _value = value.guild_war_idx;
            // Example: guild_war_idx = 300 gives header byte 0x08 (field 1 shifted left by 3, wire
            // type 0), followed by the varint bytes 0xAC 0x02. guild_war_idx = 0 writes nothing at
            // all.
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.round_idx;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.stage_idx;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.stage_end_time;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.in_guild_war;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.master_server;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
    }
    /// <summary>
    /// Mirror of the writer above: field numbers 1 to 6 map to the same members in the same order,
    /// so a renumbering has to be made in both methods.
    /// </summary>
    private static global::sanguoprotocol.GuildWarGlobalInfo Read(global::sanguoprotocol.GuildWarGlobalInfo instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.guild_war_idx = source.ReadUInt32();
                }
                continue;
                case 2:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.round_idx = source.ReadUInt32();
                }
                continue;
                case 3:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.stage_idx = source.ReadUInt32();
                }
                continue;
                case 4:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.stage_end_time = source.ReadUInt32();
                }
                continue;
                case 5:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.in_guild_war = source.ReadUInt32();
                }
                continue;
                case 6:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    instance.master_server = source.ReadUInt32();
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarGlobalInfo(), source);
        return instance;
    }
    /// <summary>
    /// Writes four uint32 members as varints, skipping zeros, then battle_id as a length-delimited
    /// string under field 5.
    /// </summary>
    private static void Write(sanguoprotocol.BuildingBattlePairNode value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.BuildingBattlePairNode)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BuildingBattlePairNode), value.GetType());
        {
            uint _value = value.player_id_A;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.player_id_B;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.winner_id;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            uint _value = value.left_time;
            if(_value != 0)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(_value, dest);
            }
        }
        {
            string _value = value.battle_id;
            // A null battle_id is omitted. Any non-null string, including an empty one, is written
            // as a header plus a length prefix.
            if (_value != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                ProtoWriter.WriteString(_value, dest);
            }
        }
    }
    /// <summary>
    /// Reads the field layout written by the BuildingBattlePairNode writer above: fields 1 to 4 are
    /// uint32 and field 5 is the string battle_id.
    /// </summary>
    private static global::sanguoprotocol.BuildingBattlePairNode Read(global::sanguoprotocol.BuildingBattlePairNode instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    instance.player_id_A = source.ReadUInt32();
                }
                continue;
                case 2:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    instance.player_id_B = source.ReadUInt32();
                }
                continue;
                case 3:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    instance.winner_id = source.ReadUInt32();
                }
                continue;
                case 4:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    instance.left_time = source.ReadUInt32();
                }
                continue;
                case 5:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    string _value = source.ReadString();
                    // The result is checked before assignment, so battle_id keeps its prior value
                    // if no string comes back.
                    if (_value != null) instance.battle_id = _value;
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.BuildingBattlePairNode(), source);
        return instance;
    }
    /// <summary>
    /// Unlike the writers above, this one writes server_id even when it is zero, and then writes
    /// each guild as its own field-2 sub-message.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarSingleServerGuilds value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.GuildWarSingleServerGuilds)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarSingleServerGuilds), value.GetType());
        {
            uint _value = value.server_id;
            // With no zero check, a server id of 0 still costs two bytes (0x08 0x00), and the
            // reader receives it explicitly.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            List<global::sanguoprotocol.GuildWarGuildSimpleInfo> _values = value.guilds;
            // A null list and an empty list both write nothing, so the reader cannot tell the two
            // apart.
            if (_values != null)
            {
                IList<global::sanguoprotocol.GuildWarGuildSimpleInfo> values = _values;
                // The repeated field is not packed: each element gets its own field-2 header and
                // length prefix, in list order.
                foreach(global::sanguoprotocol.GuildWarGuildSimpleInfo _value in values)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(_value, dest);
                    // Overload resolution picks the GuildWarGuildSimpleInfo writer, which writes
                    // the element's body between the StartSubItem and EndSubItem calls.
                    Write(_value, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Reads server_id and appends field-2 entries to the guilds list, creating that list only when
    /// the instance has none.
    /// </summary>
    private static global::sanguoprotocol.GuildWarSingleServerGuilds Read(global::sanguoprotocol.GuildWarSingleServerGuilds instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarSingleServerGuilds(), source);
                    instance.server_id = source.ReadUInt32();
                }
                continue;
                case 2:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarSingleServerGuilds(), source);
                    // _tmpValues keeps the list that was already on the instance, so afterwards
                    // the code can tell whether a new list was made here.
                    List<global::sanguoprotocol.GuildWarGuildSimpleInfo> _values = instance.guilds, _tmpValues = _values;
                    if(_values == null)
                    {
                        _values = new List<global::sanguoprotocol.GuildWarGuildSimpleInfo>();
                    }
                    // The field number is saved so the loop below can take consecutive field-2
                    // entries without going back through the outer switch.
                    int _fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken __token = ProtoReader.StartSubItem(source);
                        // Each element is read with a null instance, so every entry becomes a new
                        // object instead of being merged into an existing one.
                        global::sanguoprotocol.GuildWarGuildSimpleInfo _value = global::sanguoSerializer.Read((global::sanguoprotocol.GuildWarGuildSimpleInfo)null, source);
                        ProtoReader.EndSubItem(__token, source);
                        _values.Add(_value);
                    } while(source.TryReadFieldHeader(_fieldNumber));
                    // The list is assigned only if it was created here; an existing list was
                    // already appended to in place. Example: fields 2, 2, 1, 2 on an instance with
                    // null guilds. The first pass creates a two-item list and assigns it, field 1
                    // sets server_id, and the last field 2 finds that list, appends a third item
                    // and skips the reassignment.
                    List<global::sanguoprotocol.GuildWarGuildSimpleInfo> __tmpValues = _tmpValues == _values ? null : _values;
                    if (__tmpValues != null) instance.guilds = __tmpValues;
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarSingleServerGuilds(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.GuildWarSingleServerGuilds(), source);
        return instance;
    }
    /// <summary>
    /// Writes a single repeated field 1 of per-server groups. Each group goes through the
    /// GuildWarSingleServerGuilds writer above, so its server_id and guilds nest one level deeper.
    /// </summary>
    private static void Write(sanguoprotocol.SCGroupServerGuilds value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.SCGroupServerGuilds)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGroupServerGuilds), value.GetType());
        {
            List<global::sanguoprotocol.GuildWarSingleServerGuilds> _values = value.server_guilds;
            if (_values != null)
            {
                IList<global::sanguoprotocol.GuildWarSingleServerGuilds> values = _values;
                foreach(global::sanguoprotocol.GuildWarSingleServerGuilds _value in values)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(_value, dest);
                    Write(_value, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
    /// <summary>
    /// Uses the same append-then-assign pattern as the guilds list, one level up. Each element is
    /// read by the GuildWarSingleServerGuilds Read above, whose own loop stops at the element's
    /// sub-item boundary.
    /// </summary>
    private static global::sanguoprotocol.SCGroupServerGuilds Read(global::sanguoprotocol.SCGroupServerGuilds instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGroupServerGuilds(), source);
                    List<global::sanguoprotocol.GuildWarSingleServerGuilds> _values = instance.server_guilds, _tmpValues = _values;
                    if(_values == null)
                    {
                        _values = new List<global::sanguoprotocol.GuildWarSingleServerGuilds>();
                    }
                    int _fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken __token = ProtoReader.StartSubItem(source);
                        global::sanguoprotocol.GuildWarSingleServerGuilds _value = global::sanguoSerializer.Read((global::sanguoprotocol.GuildWarSingleServerGuilds)null, source);
                        ProtoReader.EndSubItem(__token, source);
                        // Elements are added in wire order, after any entries the list already
                        // held.
                        _values.Add(_value);
                    } while(source.TryReadFieldHeader(_fieldNumber));
                    List<global::sanguoprotocol.GuildWarSingleServerGuilds> __tmpValues = _tmpValues == _values ? null : _values;
                    if (__tmpValues != null) instance.server_guilds = __tmpValues;
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGroupServerGuilds(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGroupServerGuilds(), source);
        return instance;
    }
    /// <summary>
    /// Writes the single field guild_id unconditionally, zero included, so a successful write never
    /// produces an empty message.
    /// </summary>
    private static void Write(sanguoprotocol.CSReqGlobalGuildInfo value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.CSReqGlobalGuildInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalGuildInfo), value.GetType());
        {
            uint _value = value.guild_id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
    }
    /// <summary>
    /// Reads guild_id from field 1 and skips everything else; a payload without field 1 leaves
    /// guild_id at the new object's initial value.
    /// </summary>
    private static global::sanguoprotocol.CSReqGlobalGuildInfo Read(global::sanguoprotocol.CSReqGlobalGuildInfo instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSReqGlobalGuildInfo(), source);
                    instance.guild_id = source.ReadUInt32();
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSReqGlobalGuildInfo(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSReqGlobalGuildInfo(), source);
        return instance;
    }
    /// <summary>
    /// Writes the three uint32 members unconditionally and omits master_name and avatarInfo when
    /// they are null. avatarInfo goes through the SelfAvatar writer as a nested message under field
    /// 5.
    /// </summary>
    private static void Write(sanguoprotocol.SCGlobalGuildInfo value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.SCGlobalGuildInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalGuildInfo), value.GetType());
        {
            uint _value = value.avatar_id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            uint _value = value.master_id;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            string _value = value.master_name;
            if (_value != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(_value, dest);
            }
        }
        {
            uint _value = value.master_fighting;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            global::sanguoprotocol.SelfAvatar _value = value.avatarInfo;
            if (_value != null)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
                // The SelfAvatar body is written between StartSubItem and EndSubItem, which frame
                // it as a length-delimited field 5.
                SubItemToken token = ProtoWriter.StartSubItem(_value, dest);
                Write(_value, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
    }
    /// <summary>
    /// Reads the layout written by the SCGlobalGuildInfo writer above: three uint32 fields, a
    /// string at field 3 and a nested SelfAvatar at field 5.
    /// </summary>
    private static global::sanguoprotocol.SCGlobalGuildInfo Read(global::sanguoprotocol.SCGlobalGuildInfo instance, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    instance.avatar_id = source.ReadUInt32();
                }
                continue;
                case 2:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    instance.master_id = source.ReadUInt32();
                }
                continue;
                case 3:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    string _value = source.ReadString();
                    // A null string result leaves master_name as it was.
                    if (_value != null) instance.master_name = _value;
                }
                continue;
                case 4:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    instance.master_fighting = source.ReadUInt32();
                }
                continue;
                case 5:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    SubItemToken token = ProtoReader.StartSubItem(source);
                    // The existing avatarInfo is passed as the instance for the SelfAvatar Read to
                    // fill. The token from StartSubItem is closed right after, so the outer loop
                    // continues after the nested payload.
                    global::sanguoprotocol.SelfAvatar _value = global::sanguoSerializer.Read(instance.avatarInfo, source);
                    ProtoReader.EndSubItem(token, source);
                    if (_value != null) instance.avatarInfo = _value;
                }
                continue;
                default:
                {
                    if (instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
                    source.SkipField();
                }
                continue;
            }
        }
        if(instance == null) ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCGlobalGuildInfo(), source);
        return instance;
    }
    /// <summary>
    /// Writes round_id, then the pairs list, then stage_idx and stage_end_time. The scalar members
    /// are written even when zero, and ascending field numbers put the repeated field between the
    /// scalars.
    /// </summary>
    private static void Write(sanguoprotocol.GuildWarRoundPairNode value, ProtoWriter dest)
    {
        if(value.GetType() != typeof(sanguoprotocol.GuildWarRoundPairNode)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarRoundPairNode), value.GetType());
        {
            uint _value = value.round_id;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            List<global::sanguoprotocol.GuildWarPairNode> _values = value.pairs;
            // A null pairs list is skipped entirely, while the scalar fields around it are still
            // written.
            if (_values != null)
            {
                IList<global::sanguoprotocol.GuildWarPairNode> values = _values;
                foreach(global::sanguoprotocol.GuildWarPairNode _value in values)
                {
                    // Each pair is written as its own length-delimited field-2 entry through the
                    // GuildWarPairNode writer.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(_value, dest);
                    Write(_value, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            // Written after the list so the output keeps ascending field-number order; a stage_idx
            // of 0 is still emitted as 0x18 0x00.
            uint _value = value.stage_idx;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
        {
            uint _value = value.stage_end_time;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(_value, dest);
        }
    }
}
