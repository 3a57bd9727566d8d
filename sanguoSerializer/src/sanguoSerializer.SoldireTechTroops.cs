/*
 * Converts several protocol message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each Write overload emits a field header and then a
 * value, field by field in ascending field-number order. Repeated int lists are written unpacked,
 * with one header per element, and nested messages are wrapped in sub-item tokens. Each Read
 * overload loops over field headers, creates its target object when the first field arrives,
 * accepts both packed and unpacked forms for repeated ints, and skips unknown field numbers.
 * SCDataTroops reaches its troop entries through the OneTroop overloads, and OneCard hands field
 * 12 to the ValueGroup overload.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Field 1 is written every time, even when level is zero. Each itemsLevel element becomes its
    /// own field-2 varint, and a null or empty list adds nothing. For example, level 3 with
    /// itemsLevel [5, 7] produces the headers 1, 2, 2.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech obj, ProtoWriter writer) {
        // Because the check compares exact types, an instance of a derived class goes to
        // ThrowUnexpectedSubtype instead of being written with only this class's fields.
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech), obj.GetType());
        {
            int val = obj.level;
            // A negative int32 written as a protobuf varint takes ten bytes, so a negative level
            // costs more space than a small positive one.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.itemsLevel != null) {
            List<int> itemsLevel = obj.itemsLevel;
            // This is the unpacked encoding: a field header is repeated before every element
            // rather than one length-prefixed block being written.
            for (int i = 0; i < itemsLevel.Count; ++i) {
                int val = itemsLevel[i];
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// obj may be null, in which case an instance is created here. The loop ends when
    /// ReadFieldHeader returns zero, which marks the end of the message or of the enclosing
    /// sub-item.
    /// </summary>
    private static global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech Read(global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    // The object is created lazily and registered with the reader through
                    // NoteObject before any property is assigned. Every branch repeats this null
                    // check, so whichever field arrives first creates the instance.
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech(), reader);
                    obj.level = reader.ReadInt32();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech(), reader);
                    // Values are appended to any list the object already holds. The original
                    // reference is kept so the property is reassigned only when a fresh list had
                    // to be created.
                    List<int> itemsLevel = obj.itemsLevel;
                    var oldVal_itemsLevel = itemsLevel;
                    if (itemsLevel == null) itemsLevel = new List<int>();
                    // A wire type other than String means the values are unpacked. The first value
                    // is already positioned, and TryReadFieldHeader consumes each following header
                    // only if it has the same field number. For example, headers 2, 2, 2 add three
                    // values in one pass through this case.
                    if (reader.WireType != WireType.String) {
                        int num2 = reader.FieldNumber;
                        do {
                            itemsLevel.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(num2));
                    } else {
                        // The String wire type means packed: one length-delimited block of
                        // varints, read until HasSubValue reports that no bytes are left in the
                        // block.
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) itemsLevel.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                    // A list that was already present has been filled in place and is left as it
                    // is. Only a newly created list needs to be stored back.
                    if (!object.ReferenceEquals(oldVal_itemsLevel, itemsLevel)) obj.itemsLevel = itemsLevel;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech(), reader);
                    // An unknown field number is skipped rather than rejected, so a message
                    // carrying extra fields still parses and the known ones are kept.
                    reader.SkipField();
                    break;
            }
        }
        // An empty message reaches this line with obj still null, so the method returns a new
        // default instance instead of null.
        if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech(), reader);
        return obj;
    }
    /// <summary>
    /// Writes a single field, nType, as field 1, even when its value is zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSTechClean obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSTechClean)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSTechClean), obj.GetType());
        {
            int val = obj.nType;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
    }
    /// <summary>
    /// Follows the same loop as the other readers: create the object lazily, set nType from field
    /// 1, skip every other field, and return an instance even for empty input.
    /// </summary>
    private static global::sanguoprotocol.CSTechClean Read(global::sanguoprotocol.CSTechClean obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSTechClean(), reader);
                    obj.nType = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSTechClean(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSTechClean(), reader);
        return obj;
    }
    /// <summary>
    /// prototype is always written. troops become length-delimited nested messages. planindex,
    /// usingplan and jianghunCard are written only when nonzero, planname only when not null (an
    /// empty string is still written), and rune goes out unpacked like itemsLevel.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCDataTroops obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataTroops)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCDataTroops), obj.GetType());
        {
            int val = obj.prototype;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.troops != null) {
            List<global::sanguoprotocol.SCDataTroops.OneTroop> troops = obj.troops;
            for (int i = 0; i < troops.Count; ++i) {
                global::sanguoprotocol.SCDataTroops.OneTroop val = troops[i];
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested OneTroop so it is framed as a
                // length-prefixed sub-message. The pair must stay matched around the recursive
                // Write call.
                SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Skipping zero means the reader sees no field 3 and leaves planindex at whatever value
        // the object already holds.
        if(obj.planindex != 0) {
            int val = obj.planindex;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if(obj.usingplan != 0) {
            int val = obj.usingplan;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if(obj.jianghunCard != 0) {
            // jianghunCard is unsigned and goes through WriteUInt32, so it must be read back with
            // ReadUInt32 for large values to survive.
            uint val = obj.jianghunCard;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteUInt32(val, writer);
        }
        if (obj.planname != null) {
            string val = obj.planname;
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(val, writer);
        }
        if (obj.rune != null) {
            List<int> rune = obj.rune;
            for (int i = 0; i < rune.Count; ++i) {
                int val = rune[i];
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
    }
    /// <summary>
    /// Mirrors the SCDataTroops writer field by field. The troops and rune lists are appended to
    /// rather than replaced, so reading into an existing object extends those lists.
    /// </summary>
    private static global::sanguoprotocol.SCDataTroops Read(global::sanguoprotocol.SCDataTroops obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    List<global::sanguoprotocol.SCDataTroops.OneTroop> troops = obj.troops;
                    var oldVal_troops = troops;
                    if (troops == null) troops = new List<global::sanguoprotocol.SCDataTroops.OneTroop>();
                    {
                        // Embedded messages have no packed form, so there is only one branch here.
                        // Each loop iteration opens a sub-item, reads one OneTroop, closes the
                        // sub-item, and continues while the next header is still field 2.
                        int nn = reader.FieldNumber;
                        do {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            // Passing the default value, null, makes the OneTroop reader build a
                            // fresh instance for every element.
                            global::sanguoprotocol.SCDataTroops.OneTroop troop = Read(default(global::sanguoprotocol.SCDataTroops.OneTroop), reader);
                            ProtoReader.EndSubItem(tok, reader);
                            troops.Add(troop);
                        } while (reader.TryReadFieldHeader(nn));
                    }
                    if (!object.ReferenceEquals(oldVal_troops, troops)) obj.troops = troops;
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    obj.planindex = reader.ReadInt32();
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    obj.usingplan = reader.ReadInt32();
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    obj.jianghunCard = reader.ReadUInt32();
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    // planname is assigned only when a string comes back, so a null result leaves
                    // the previous value in place.
                    string planname = reader.ReadString();
                    if (planname != null) obj.planname = planname;
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    List<int> rune = obj.rune;
                    var oldVal_rune = rune;
                    if (rune == null) rune = new List<int>();
                    // rune is decoded with the same packed/unpacked split as itemsLevel, so a
                    // sender may use either encoding for field 7.
                    if (reader.WireType != WireType.String) {
                        int nn = reader.FieldNumber;
                        do rune.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(nn));
                    }else {
                        SubItemToken tok = ProtoReader.StartSubItem(reader);
                        while (ProtoReader.HasSubValue(WireType.Variant, reader)) rune.Add(reader.ReadInt32());
                        ProtoReader.EndSubItem(tok, reader);
                    }
                    // As with troops, the property is set only when a new list was created for it.
                    if (!object.ReferenceEquals(oldVal_rune, rune)) obj.rune = rune;
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops(), reader);
        return obj;
    }
    /// <summary>
    /// Fields 1 through 9 are written unconditionally. fx and fy are written as 4-byte Fixed32
    /// floats, and field 10, magicweaponguid, only when it is nonzero.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCDataTroops.OneTroop obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataTroops.OneTroop)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCDataTroops.OneTroop), obj.GetType());
        {
            int val = obj.commandercardguid;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.xianfengcardguid;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.junshicardguid;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.fujiangcardguid;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.shinvcardguid;
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            // WriteSingle under Fixed32 stores the float as 4 little-endian bytes, so it always
            // takes exactly four bytes whatever its value.
            float val = obj.fx;
            ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(val, writer);
        }
        {
            float val = obj.fy;
            ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(val, writer);
        }
        {
            int val = obj.zhanfa;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.SkillPriority;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.magicweaponguid != 0) {
            int val = obj.magicweaponguid;
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
    }
    /// <summary>
    /// Reads a single troop entry inside the sub-item opened by the SCDataTroops reader. Returning
    /// at header zero ends exactly at that sub-item's boundary.
    /// </summary>
    private static global::sanguoprotocol.SCDataTroops.OneTroop Read(global::sanguoprotocol.SCDataTroops.OneTroop obj, ProtoReader reader) {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.commandercardguid = reader.ReadInt32();
                    break;
                case 2:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.xianfengcardguid = reader.ReadInt32();
                    break;
                case 3:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.junshicardguid = reader.ReadInt32();
                    break;
                case 4:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.fujiangcardguid = reader.ReadInt32();
                    break;
                case 5:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.shinvcardguid = reader.ReadInt32();
                    break;
                case 6:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    // ReadSingle expects the Fixed32 encoding that the writer uses for fx and fy.
                    obj.fx = reader.ReadSingle();
                    break;
                case 7:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.fy = reader.ReadSingle();
                    break;
                case 8:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.zhanfa = reader.ReadInt32();
                    break;
                case 9:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    obj.SkillPriority = reader.ReadInt32();
                    break;
                case 10:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    // magicweaponguid is set only when field 10 is present. The writer omits the
                    // field for zero, so the value otherwise keeps the object's existing value.
                    obj.magicweaponguid = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCDataTroops.OneTroop(), reader);
        return obj;
    }
    /// <summary>
    /// The first four ints are always written. arrStoneLevel, arrStoneStar and juexingTalent go out
    /// unpacked, scalars are written only when nonzero or true, and rebelFateTalent goes out as a
    /// nested message.
    /// </summary>
    private static void Write(global::sanguoprotocol.OneCard obj, ProtoWriter writer) {
        if (obj.GetType() != typeof(global::sanguoprotocol.OneCard)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.OneCard), obj.GetType());
        {
            int val = obj.guid;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.cardID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.caredLevel;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        {
            int val = obj.cardAdvLevel;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        // Each of the three lists is checked for null separately, so any one of them can be
        // missing while the others are still written.
        if (obj.arrStoneLevel != null) {
            List<int> arrStoneLevel = obj.arrStoneLevel;
            for (int i = 0; i < arrStoneLevel.Count; ++i) {
                int val = arrStoneLevel[i];
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        if (obj.arrStoneStar != null) {
            List<int> arrStoneStar = obj.arrStoneStar;
            for (int i = 0; i < arrStoneStar.Count; ++i) {
                int val = arrStoneStar[i];
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        // A false flag is omitted entirely. Only true ever appears on the wire, written as a
        // varint of value one.
        if(obj.locked) {
            bool val = obj.locked;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(val, writer);
        }
        if(obj.juexingActive) {
            bool val = obj.juexingActive;
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(val, writer);
        }
        if (obj.juexingExp != 0) {
            int val = obj.juexingExp;
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        if (obj.juexingTalent != null) {
            List<int> juexingTalent = obj.juexingTalent;
            for (int i = 0; i < juexingTalent.Count; ++i) {
                int val = juexingTalent[i];
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        if (obj.schoolSkillId != 0) {
            int val = obj.schoolSkillId;
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
            ProtoWriter.WriteInt32(val, writer);
        }
        // The nested ValueGroup is delegated to its own Write overload between sub-item tokens as
        // field 12, and it is skipped when null.
        if (obj.rebelFateTalent != null) {
            global::sanguoprotocol.ValueGroup rebelFateTalent = obj.rebelFateTalent;
            ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(rebelFateTalent, writer);
            Write(rebelFateTalent, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
}
