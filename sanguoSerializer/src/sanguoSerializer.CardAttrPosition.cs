/*
 * Reads and writes several sanguoprotocol message types in the protocol buffers wire format, using
 * protobuf-net's ProtoReader and ProtoWriter, as static Read and Write overloads on the
 * sanguoSerializer type model. Each Write first rejects subclasses, then writes each field as a
 * header (field number plus wire type) followed by its value. Nested messages are wrapped in
 * StartSubItem/EndSubItem and written by the matching Write overload. Each Read loops over field
 * headers until none remain, dispatches on the field number, creates its target lazily and merges
 * into any instance passed in. A Write and its Read must agree on every field number and wire
 * type.
 */
using System;
using System.Collections.Generic;
using System.Reflection.Emit;
public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Merges one ChatMsg from the reader's current position into instance, or into a new object
    /// when instance is null, and returns the result. ReadFieldHeader returns 0 at the end of the
    /// stream or at the end of the enclosing sub-item. That lets the same loop read a top-level
    /// message or one nested inside another message.
    /// </summary>
    static global::sanguoprotocol.ChatMsg Read(global::sanguoprotocol.ChatMsg instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // Every case creates the object before assigning to it. NoteObject registers
                    // the new object with the reader before any of its fields are filled in.
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iChatType = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iSrcID = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iTargetID = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    // A null result is not written over the existing value, so merging into a
                    // populated instance keeps the old strSrcName.
                    var tmp4 = source.ReadString();
                    if (tmp4 != null) { instance.strSrcName = tmp4; }
                    continue;
                case 5:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    var tmp5 = source.ReadString();
                    if (tmp5 != null) { instance.strTargetName = tmp5; }
                    continue;
                case 6:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    var tmp6 = source.ReadString();
                    if (tmp6 != null) { instance.strContent = tmp6; }
                    continue;
                case 7:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iHeadCardID = source.ReadInt32();
                    continue;
                case 8:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iZhanliLevel = source.ReadInt32();
                    continue;
                case 9:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iRankType = source.ReadInt32();
                    continue;
                case 10:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iRankNum = source.ReadInt32();
                    continue;
                case 11:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iServerID = source.ReadInt32();
                    continue;
                case 12:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iZhangong = source.ReadInt32();
                    continue;
                case 13:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    // The existing list is reused and new items are appended, so merging keeps
                    // earlier entries. Example: if instance.items already holds 2 items and the
                    // input carries 3 field-13 entries, the list ends with 5.
                    var oldVal13 = instance.items;
                    var tmp13 = oldVal13;
                    if (oldVal13 == null)
                    {
                        oldVal13 = new global::System.Collections.Generic.List<global::sanguoprotocol.ChatItem>();
                    }
                    // Each entry is its own length-delimited sub-message. TryReadFieldHeader
                    // consumes the next header only if it carries the same field number, so
                    // consecutive entries are read in one pass. Entries separated by other fields
                    // re-enter case 13 later and append to the same list, which is by then
                    // assigned to instance.
                    do
                    {
                        var tmpItem13 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes each entry read into a freshly created ChatItem
                        // instead of merging into an existing one.
                        var newItem13 = Read((global::sanguoprotocol.ChatItem)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmpItem13, source);
                        oldVal13.Add(newItem13);
                    } while (source.TryReadFieldHeader(fieldNumber));
#pragma warning disable 0472
                    // A list created above is assigned back to instance here. A list that already
                    // existed was filled in place and needs no assignment.
                    if (!object.ReferenceEquals(tmp13, oldVal13)) { var tmpnew13 = oldVal13 == null ? null : oldVal13; if (tmpnew13 != null) { instance.items = tmpnew13; } }
                    continue;
                case 14:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    var oldVal14 = instance.iParams;
                    var tmp14 = oldVal14;
                    if(oldVal14 == null)
                    {
                        oldVal14 = new global::System.Collections.Generic.List<int>();
                    }
                    // iParams accepts both encodings of a repeated int. Packed form is one
                    // length-delimited block of varints, so its wire type is String; unpacked form
                    // has one header per value. Example: 1, 2, 3 packed arrive as tag byte 0x72,
                    // length 3, then bytes 01 02 03; unpacked they arrive as three field-14 varint
                    // fields.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        var tmpItem14 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue stays true until the block's declared length has been
                        // consumed. EndSubItem then returns the reader to the enclosing message.
                        while(global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
                            oldVal14.Add(source.ReadInt32());
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(tmpItem14, source);
                    } else {
                        // Unpacked form: the do-while collects consecutive field-14 values in one
                        // pass, as in case 13.
                        do
                        {
                            oldVal14.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
#pragma warning disable 0472
                    if (!object.ReferenceEquals(tmp14, oldVal14)) { var tmpnew14 = oldVal14 == null ? null : oldVal14; if (tmpnew14 != null) { instance.iParams = tmpnew14; } }
                    continue;
                case 15:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    // Both iChatTime and iRecordID are read as 64-bit varints, so a writer must
                    // send them as int64 values rather than int32.
                    instance.iChatTime = source.ReadInt64();
                    continue;
                case 16:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iRecordID = source.ReadInt64();
                    continue;
                case 17:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iFaction = source.ReadInt32();
                    continue;
                case 18:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iOfficer = source.ReadInt32();
                    continue;
                case 19:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    // Repeated strings follow the same reuse-and-append rule as items. Each
                    // field-19 entry carries one string.
                    var oldVal19 = instance.strParams;
                    var tmp19 = oldVal19;
                    if(oldVal19 == null)
                    {
                        oldVal19 = new global::System.Collections.Generic.List<string>();
                    }
                    do
                    {
                        oldVal19.Add(source.ReadString());
                    } while (source.TryReadFieldHeader(fieldNumber));
#pragma warning disable 0472
                    if (!object.ReferenceEquals(tmp19, oldVal19)) { var tmpnew19 = oldVal19 == null ? null : oldVal19; if (tmpnew19 != null) { instance.strParams = tmpnew19; } }
                    continue;
                case 20:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    // avatarInfo is merged rather than replaced: the existing object, if any, is
                    // passed to the nested Read. The returned object is stored only when it is
                    // non-null.
                    var oldVal20 = instance.avatarInfo;
                    var tmpItem20 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal20 = Read(oldVal20, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmpItem20, source);
#pragma warning disable 0472
                    if (newVal20 != null) { instance.avatarInfo = newVal20; }
                    continue;
                case 21:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    instance.iTargetServer = source.ReadInt32();
                    continue;
                // Unknown field numbers are skipped. SkipField uses the header's wire type to know
                // how many bytes to pass over, so fields this reader does not know about do not
                // stop parsing.
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
                    source.SkipField();
                    continue;
            }
        }
        // Input with no field headers at all still produces a new, default ChatMsg, so callers
        // never get null back.
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ChatMsg(), source); }
        return instance;
    }

    /// <summary>
    /// Writes a SingleCard in field-number order. The instance must not be null, because GetType is
    /// called on it before anything else.
    /// </summary>
    static void Write(global::sanguoprotocol.SingleCard instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        // Only the exact SingleCard type is accepted. A subclass instance throws, because no
        // subtype fields or subtype markers are written.
        if(object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SingleCard))) {} else { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SingleCard), instance.GetType()); }
        var tmp1 = instance.cardID;
        // Int fields equal to 0 are omitted, and Read then leaves the constructed value, so on the
        // wire 0 and absent look the same. Example: cardID 7 writes tag byte 0x08 then 0x07;
        // cardID 0 writes nothing.
        if (tmp1 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        }
        var tmp2 = instance.caredLevel;
        if (tmp2 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        }
        var tmp3 = instance.cardAdvLevel;
        if (tmp3 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        var tmp4 = instance.cardMiliType;
        if (tmp4 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
        }
        // Each CardAttr in iBaseAtt is written as a separate field-5 sub-message, not packed,
        // matching the do-while in case 5 of the SingleCard Read. A null list and an empty list
        // both write nothing.
        var tmp5 = instance.iBaseAtt;
        if (tmp5 != null)        {
            var tmpValue5 = tmp5;
            for(int index5 = 0; index5 < tmp5.Count; ++index5)
            {
                {
                    var tmpKeyValue5 = tmp5[index5];
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem and EndSubItem bracket the nested Write so the writer can put
                    // the length prefix the length-delimited field needs in front of the bytes the
                    // nested Write produces.
                    var tmpSubItemToken5 = global::ProtoBuf.ProtoWriter.StartSubItem(tmpKeyValue5, dest);
                    Write(tmpKeyValue5, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubItemToken5, dest);
                }
            }
        }
        // iWeapon is a single nested message, written once under field 6 and omitted when null.
        var tmp6 = instance.iWeapon;
        if (tmp6 != null)        {
            var tmpValue6 = tmp6;
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                var tmpSubItemToken6 = global::ProtoBuf.ProtoWriter.StartSubItem(tmpValue6, dest);
                Write(tmpValue6, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubItemToken6, dest);
            }
        }
        // A false cardActive is omitted, following the same default-skipping rule as the int
        // fields.
        var tmp7 = instance.cardActive;
        if (tmp7 != default(bool))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp7, dest);
        }
        var tmp8 = instance.cardJueXingExp;
        if (tmp8 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp8, dest);
        }
        var tmp9 = instance.schoolSkillId;
        if (tmp9 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp9, dest);
        }
        // rebelFateTalent is written like iWeapon: one field-10 sub-message, omitted when null.
        var tmp10 = instance.rebelFateTalent;
        if (tmp10 != null)        {
            var tmpValue10 = tmp10;
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                var tmpSubItemToken10 = global::ProtoBuf.ProtoWriter.StartSubItem(tmpValue10, dest);
                Write(tmpValue10, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpSubItemToken10, dest);
            }
        }
    }
    
    /// <summary>
    /// Reads a SingleCard by merging into instance, or into a new object, using the field numbers
    /// and wire types of the SingleCard Write above. If a number is changed in one, the other must
    /// change with it, otherwise values land in the wrong field or are skipped.
    /// </summary>
    static global::sanguoprotocol.SingleCard Read(global::sanguoprotocol.SingleCard instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.cardID = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.caredLevel = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.cardAdvLevel = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.cardMiliType = source.ReadInt32();
                    continue;
                case 5:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    // Each field-5 entry becomes a fresh CardAttr appended to iBaseAtt. An
                    // existing list keeps its earlier attributes.
                    var oldVal5 = instance.iBaseAtt;
                    var tmp5 = oldVal5;
                    if (oldVal5 == null)
                    {
                        oldVal5 = new global::System.Collections.Generic.List<global::sanguoprotocol.CardAttr>();
                    }
                    do
                    {
                        var tmpItem5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newItem5 = Read((global::sanguoprotocol.CardAttr)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmpItem5, source);
                        oldVal5.Add(newItem5);
                    } while (source.TryReadFieldHeader(fieldNumber));
#pragma warning disable 0472
                    if (!object.ReferenceEquals(tmp5, oldVal5)) { var tmpnew5 = oldVal5 == null ? null : oldVal5; if (tmpnew5 != null) { instance.iBaseAtt = tmpnew5; } }
                    continue;
                case 6:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    // The existing iWeapon is passed in so its fields are merged rather than
                    // replaced. The nested Read creates a new object if none exists.
                    var oldVal6 = instance.iWeapon;
                    var tmpItem6 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal6 = Read(oldVal6, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmpItem6, source);
#pragma warning disable 0472
                    if (newVal6 != null) { instance.iWeapon = newVal6; }
                    continue;
                case 7:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    // ReadBoolean matches the varint that WriteBoolean emits for field 7.
                    instance.cardActive = source.ReadBoolean();
                    continue;
                case 8:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.cardJueXingExp = source.ReadInt32();
                    continue;
                case 9:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    instance.schoolSkillId = source.ReadInt32();
                    continue;
                case 10:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    // rebelFateTalent merges the same way as iWeapon.
                    var oldVal10 = instance.rebelFateTalent;
                    var tmpItem10 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal10 = Read(oldVal10, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmpItem10, source);
#pragma warning disable 0472
                    if (newVal10 != null) { instance.rebelFateTalent = newVal10; }
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
                    // Unknown fields are skipped by wire type, as in the ChatMsg reader.
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SingleCard(), source); }
        return instance;
    }

    /// <summary>
    /// Writes the three CardAttr ints, each omitted at 0. A CardAttr with all three at 0 encodes to
    /// zero bytes. Inside a SingleCard it still appears as a field-5 entry, tag 0x2A with length
    /// 0x00, and reads back as one default CardAttr.
    /// </summary>
    static void Write(global::sanguoprotocol.CardAttr instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        // Same exact-type rule as SingleCard: a subclass instance throws here.
        if(object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.CardAttr))) {} else { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CardAttr), instance.GetType()); }
        var tmp1 = instance.iWuli;
        if (tmp1 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        }
        var tmp2 = instance.iZhili;
        if (tmp2 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        }
        var tmp3 = instance.iBingli;
        if (tmp3 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
    }
    
    /// <summary>
    /// Reads a CardAttr by merging into instance or into a new one. A missing field keeps its
    /// constructed value.
    /// </summary>
    static global::sanguoprotocol.CardAttr Read(global::sanguoprotocol.CardAttr instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CardAttr(), source); }
                    instance.iWuli = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CardAttr(), source); }
                    instance.iZhili = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CardAttr(), source); }
                    instance.iBingli = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CardAttr(), source); }
                    source.SkipField();
                    continue;
            }
        }
        // A zero-length sub-item gives no headers, so the object is created here, as in the
        // CardAttr example above.
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CardAttr(), source); }
        return instance;
    }

    /// <summary>
    /// Writes a CSCharActive. The string fields are written only when non-null, but iPlayerId is
    /// written even when it is 0, unlike the int fields of SingleCard and CardAttr.
    /// </summary>
    static void Write(global::sanguoprotocol.CSCharActive instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if(object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.CSCharActive))) {} else { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSCharActive), instance.GetType()); }
        var tmp1 = instance.strSdkUid;
        if (tmp1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp1, dest);
        }
        var tmp2 = instance.iPlayerId;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // Written as an unsigned varint. Example: 300 encodes as the bytes 0xAC 0x02, and 0
            // still costs a tag byte plus one 0x00 byte.
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp2, dest);
        }
        var tmp3 = instance.strSdkIpv4;
        if (tmp3 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp3, dest);
        }
        var tmp4 = instance.strSdkUname;
        if (tmp4 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp4, dest);
        }
        var tmp5 = instance.strIsNew;
        if (tmp5 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp5, dest);
        }
    }
    
    /// <summary>
    /// Reads a CSCharActive. Strings are assigned only when non-null, so an existing value survives
    /// a merge that lacks that field.
    /// </summary>
    static global::sanguoprotocol.CSCharActive Read(global::sanguoprotocol.CSCharActive instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    var tmp1 = source.ReadString();
                    if (tmp1 != null) { instance.strSdkUid = tmp1; }
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    // ReadUInt32 matches the WriteUInt32 above. Reading this field as a signed int
                    // would mis-read values above int.MaxValue.
                    instance.iPlayerId = source.ReadUInt32();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    var tmp3 = source.ReadString();
                    if (tmp3 != null) { instance.strSdkIpv4 = tmp3; }
                    continue;
                case 4:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    var tmp4 = source.ReadString();
                    if (tmp4 != null) { instance.strSdkUname = tmp4; }
                    continue;
                case 5:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    var tmp5 = source.ReadString();
                    if (tmp5 != null) { instance.strIsNew = tmp5; }
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.CSCharActive(), source); }
        return instance;
    }

    /// <summary>
    /// Writes an SCPositionAsset. All three fields are written whatever their values, so a zero map
    /// ID and a zero coordinate are both sent explicitly.
    /// </summary>
    static void Write(global::sanguoprotocol.SCPositionAsset instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if(object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCPositionAsset))) {} else { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCPositionAsset), instance.GetType()); }
        var tmp1 = instance.iMapID;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        }
        var tmp2 = instance.x;
        {
            // Fixed32 stores the float as four bytes with tag byte 0x15. Example: x and y take 5
            // bytes each, and iMapID 1 takes 2 bytes (tag 0x08, value 0x01), for 12 bytes in all.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(tmp2, dest);
        }
        var tmp3 = instance.y;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(tmp3, dest);
        }
    }
    
    /// <summary>
    /// Reads an SCPositionAsset. Because Write always sends all three fields, a complete message
    /// overwrites every field of a merged instance.
    /// </summary>
    static global::sanguoprotocol.SCPositionAsset Read(global::sanguoprotocol.SCPositionAsset instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCPositionAsset(), source); }
                    instance.iMapID = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCPositionAsset(), source); }
                    // ReadSingle expects the Fixed32 wire type that Write uses for x and y.
                    instance.x = source.ReadSingle();
                    continue;
                case 3:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCPositionAsset(), source); }
                    instance.y = source.ReadSingle();
                    continue;
                default:
                    if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCPositionAsset(), source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.SCPositionAsset(), source); }
        return instance;
    }

    /// <summary>
    /// Writes an SCRechargeBackAsset. The two ints and the bool are always written; bitFlag is
    /// written only when it is non-null.
    /// </summary>
    static void Write(global::sanguoprotocol.SCRechargeBackAsset instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if(object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCRechargeBackAsset))) {} else { ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCRechargeBackAsset), instance.GetType()); }
        var tmp1 = instance.iFirstActivityID;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
        }
        var tmp2 = instance.bRecharged;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // A false bRecharged is still written, as tag byte 0x10 followed by 0x00.
            global::ProtoBuf.ProtoWriter.WriteBoolean(tmp2, dest);
        }
        var tmp3 = instance.iAcitivityID;
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        var tmp4 = instance.bitFlag;
        // Only null suppresses bitFlag. An empty array is non-null, so it is written as tag byte
        // 0x22 followed by length 0.
        if (tmp4 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteBytes(tmp4, dest);
        }
    }
}
