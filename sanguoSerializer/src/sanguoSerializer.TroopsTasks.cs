#pragma warning disable 1591, 0612
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Fields 1 and 2 are decoded as single-precision floats through ReadSingle and field 3 as an
    /// Int32. When a non-null obj is passed in, the decoded fields are merged into it rather than
    /// into a new object.
    /// </summary>
    private static CSTroopsBuzhenInfo.vector2 Read(CSTroopsBuzhenInfo.vector2 obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader yields the next field number, or 0 once the current message or stream is
        // exhausted, which is what ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created only when a first field arrives, so a caller-supplied obj is
            // filled in place and never replaced.
            if (obj == null)
            {
                obj = new CSTroopsBuzhenInfo.vector2();
                // The new instance is registered with the reader right after construction and
                // before any member is assigned.
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.fx = reader.ReadSingle();
                    break;
                case 2:
                    obj.fy = reader.ReadSingle();
                    break;
                case 3:
                    obj.zhanfa = reader.ReadInt32();
                    break;
                // Unknown field numbers are consumed and dropped, so a message carrying extra
                // fields still decodes. Each field's value must be consumed before the next
                // ReadFieldHeader call.
                default:
                    reader.SkipField();
                    break;
            }
        }
        // This runs only when no field header was read and no obj was supplied, so an empty
        // message still produces a new object and Read never returns null.
        if (obj == null)
        {
            obj = new CSTroopsBuzhenInfo.vector2();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Troop index (field 1) and priority (field 2) are written even when zero. Index (field 3) is
    /// written only when nonzero.
    /// </summary>
    private static void Write(CSTroopsSetSkillPriority obj, ProtoWriter writer)
    {
        // An instance of a derived class makes ThrowUnexpectedSubtype fail the write instead of
        // dropping the subclass members. A null obj throws at GetType before this check.
        if (obj.GetType() != typeof(CSTroopsSetSkillPriority))
        {
            ThrowUnexpectedSubtype(typeof(CSTroopsSetSkillPriority), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.troopindex, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.Priority, writer);
        // At zero, field 3 is left out, and Read then keeps whatever index the target object
        // already holds. For index = 5 the output is 0x18 (field 3, varint wire type: 3 << 3 | 0 =
        // 24) followed by 0x05.
        if (obj.index != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.index, writer);
        }
    }

    /// <summary>
    /// Fields may arrive in any order. If a field number repeats, the later value overwrites the
    /// earlier one.
    /// </summary>
    private static CSTroopsSetSkillPriority Read(CSTroopsSetSkillPriority obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CSTroopsSetSkillPriority();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.troopindex = reader.ReadInt32();
                    break;
                case 2:
                    obj.Priority = reader.ReadInt32();
                    break;
                case 3:
                    obj.index = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CSTroopsSetSkillPriority();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The four leading Int32 fields are always written, and index (field 5) only when nonzero. A
    /// negative Int32 in varint form is sign-extended to 64 bits and takes ten bytes on the wire.
    /// </summary>
    private static void Write(CSTroopsRoleChanged obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CSTroopsRoleChanged))
        {
            ThrowUnexpectedSubtype(typeof(CSTroopsRoleChanged), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.roletype, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.troopindex, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.newroleindex, writer);
        if (obj.index != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.index, writer);
        }
    }

    /// <summary>
    /// If field 5 is absent from the stream, index keeps the value already in the target object.
    /// </summary>
    private static CSTroopsRoleChanged Read(CSTroopsRoleChanged obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CSTroopsRoleChanged();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    obj.roletype = reader.ReadInt32();
                    break;
                case 3:
                    obj.troopindex = reader.ReadInt32();
                    break;
                case 4:
                    obj.newroleindex = reader.ReadInt32();
                    break;
                case 5:
                    obj.index = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CSTroopsRoleChanged();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Field 1 is always written. Field 2 depends only on whether somewords is null.
    /// </summary>
    private static void Write(CSHeartBeat obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CSHeartBeat))
        {
            ThrowUnexpectedSubtype(typeof(CSHeartBeat), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        string somewords = obj.somewords;
        // A null somewords produces no field 2 at all. Any non-null string is written
        // length-prefixed under wire type String.
        if (somewords != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(somewords, writer);
        }
    }

    private static CSHeartBeat Read(CSHeartBeat obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CSHeartBeat();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    // somewords is assigned only when ReadString returns a non-null value;
                    // otherwise the member keeps its previous value.
                    string somewords = reader.ReadString();
                    if (somewords != null)
                    {
                        obj.somewords = somewords;
                    }
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CSHeartBeat();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Both fields are written unconditionally, so a zero storyid still appears on the wire as 0x10
    /// (field 2, varint) followed by 0x00.
    /// </summary>
    private static void Write(CSTaskFinished obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CSTaskFinished))
        {
            ThrowUnexpectedSubtype(typeof(CSTaskFinished), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.storyid, writer);
    }

    /// <summary>
    /// Decodes prototype and storyid. Any other field number is skipped, and the message's own
    /// members are left unchanged by it.
    /// </summary>
    private static CSTaskFinished Read(CSTaskFinished obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CSTaskFinished();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    obj.storyid = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CSTaskFinished();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// taskType is the only conditional field in this message. It is dropped when zero, and a
    /// reader then keeps the value the target object already had.
    /// </summary>
    private static void Write(SCDataMyTasks obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(SCDataMyTasks))
        {
            ThrowUnexpectedSubtype(typeof(SCDataMyTasks), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.finishedtaskid, writer);
        if (obj.taskType != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.taskType, writer);
        }
    }

    /// <summary>
    /// A stream that omits field 3 leaves taskType untouched, so the result depends on the object
    /// passed in or on its construction.
    /// </summary>
    private static SCDataMyTasks Read(SCDataMyTasks obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new SCDataMyTasks();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    obj.finishedtaskid = reader.ReadInt32();
                    break;
                case 3:
                    obj.taskType = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new SCDataMyTasks();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// All three Int32 fields are written even when zero, so each call emits at least six bytes:
    /// three one-byte headers and three varints.
    /// </summary>
    private static void Write(CSSoldireTechUpgrade obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(CSSoldireTechUpgrade))
        {
            ThrowUnexpectedSubtype(typeof(CSSoldireTechUpgrade), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.militype, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.itemindex, writer);
    }

    /// <summary>
    /// Decodes prototype, militype and itemindex. If the same field number appears twice, the later
    /// value wins.
    /// </summary>
    private static CSSoldireTechUpgrade Read(CSSoldireTechUpgrade obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new CSSoldireTechUpgrade();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1:
                    obj.prototype = reader.ReadInt32();
                    break;
                case 2:
                    obj.militype = reader.ReadInt32();
                    break;
                case 3:
                    obj.itemindex = reader.ReadInt32();
                    break;
                default:
                    reader.SkipField();
                    break;
            }
        }
        if (obj == null)
        {
            obj = new CSSoldireTechUpgrade();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Fields 1 to 9 and 11 to 20 are always written, even at zero. Fields 21 to 29 are written
    /// only when nonzero. Field 10 is written once per list element and field 30 once per resource,
    /// all in ascending field-number order.
    /// </summary>
    private static void Write(SCDataMyAssets obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(SCDataMyAssets))
        {
            ThrowUnexpectedSubtype(typeof(SCDataMyAssets), obj.GetType());
        }
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.prototype, writer);
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.stars, writer);
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.cardsoul, writer);
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.godvalue, writer);
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.money, writer);
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.lotcardcount, writer);
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nMilitaryOrder, writer);
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nTechPower, writer);
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.bDailyDiamond, writer);
        // Each stone becomes its own field-10 entry rather than one packed block, and a null or
        // empty list writes nothing for field 10. For stones [3, 7] the output is 0x50 0x03 0x50
        // 0x07, since 10 << 3 | 0 = 80.
        System.Collections.Generic.List<int> stones = obj.nStone;
        if (stones != null)
        {
            foreach (int stone in stones)
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
                ProtoWriter.WriteInt32(stone, writer);
            }
        }
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nSmritiReel, writer);
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nLotStoneCount, writer);
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nLotStoneTicket, writer);
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nLotLuckPoint, writer);
        ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nGoldCoin, writer);
        ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nSilverCoin, writer);
        ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nJade, writer);
        ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nBlood, writer);
        ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nGoldKey, writer);
        ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
        ProtoWriter.WriteInt32(obj.nSilverKey, writer);
        // From here on, each counter is skipped when zero, so on the wire a zero counter looks the
        // same as an absent field.
        if (obj.nHammer != 0)
        {
            ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nHammer, writer);
        }
        if (obj.nGear != 0)
        {
            ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nGear, writer);
        }
        if (obj.nCardTotalTransferdBlood != 0)
        {
            ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nCardTotalTransferdBlood, writer);
        }
        if (obj.nTodayHammerBeatCount != 0)
        {
            ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nTodayHammerBeatCount, writer);
        }
        if (obj.nZhangong != 0)
        {
            ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nZhangong, writer);
        }
        if (obj.nRMBmoney != 0)
        {
            ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nRMBmoney, writer);
        }
        if (obj.nYupai != 0)
        {
            ProtoWriter.WriteFieldHeader(27, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nYupai, writer);
        }
        if (obj.nBaodiquan != 0)
        {
            ProtoWriter.WriteFieldHeader(28, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nBaodiquan, writer);
        }
        if (obj.nGodTicket != 0)
        {
            ProtoWriter.WriteFieldHeader(29, WireType.Variant, writer);
            ProtoWriter.WriteInt32(obj.nGodTicket, writer);
        }
        // Each resource becomes one length-delimited field 30 holding a ValueGroupInfo message.
        // Its header is the varint 242 (30 << 3 | 2), encoded as 0xF2 0x01.
        System.Collections.Generic.List<ValueGroupInfo> resources = obj.resources;
        if (resources != null)
        {
            foreach (ValueGroupInfo resource in resources)
            {
                ProtoWriter.WriteFieldHeader(30, WireType.String, writer);
                // StartSubItem opens the nested message and returns a token. EndSubItem takes that
                // token to close the item with its length, so the two calls must pair up in this
                // order, and the ValueGroupInfo overload of Write fills the body between them.
                SubItemToken token = ProtoWriter.StartSubItem(resource, writer);
                Write(resource, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
}
