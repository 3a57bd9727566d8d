/*
 * Reads and writes several sanguoprotocol message types in protocol-buffer wire format using
 * protobuf-net's ProtoReader and ProtoWriter, through overloaded static Write and Read methods
 * chosen by the static type of the instance argument. Writers emit fields in ascending
 * field-number order. Nested messages are framed with StartSubItem/EndSubItem, so a nested Read
 * sees only its own length-limited region; ValueGroupInfo nests one ValueGroup, which repeats
 * ValuePair. Each Read creates its instance on the first field header, registers it with
 * NoteObject, skips unknown field numbers, and creates an empty instance when no fields arrive, so
 * it returns a non-null object. Passing an existing instance to Read merges the incoming fields
 * into it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Decodes key (field 1) and value (field 2) as varint int32 values. When instance is non-null,
    /// fields present in the stream overwrite it and absent fields keep their current values.
    /// </summary>
    private static sanguoprotocol.ValuePair Read(sanguoprotocol.ValuePair instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the
        // loop. A nested call therefore stops at its own boundary rather than at the end of the
        // outer stream.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // The object is created and passed to NoteObject before its fields are read,
                    // so the reader can resolve references to it while it is still being filled.
                    if (instance == null) { instance = new sanguoprotocol.ValuePair(); ProtoReader.NoteObject(instance, source); }
                    // Example: bytes 08 03 10 05 are header 0x08 (field 1, varint) with 3, then
                    // header 0x10 (field 2, varint) with 5, giving key 3 and value 5.
                    instance.key = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.ValuePair(); ProtoReader.NoteObject(instance, source); }
                    instance.value = source.ReadInt32();
                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.ValuePair(); ProtoReader.NoteObject(instance, source); }
                    // Unknown field numbers are consumed and discarded, so messages carrying extra
                    // fields still decode.
                    source.SkipField();
                    break;
            }
        }
        // An empty message body reaches this point with instance still null, and it becomes a
        // default ValuePair instead of null.
        if (instance == null)
        {
            instance = new sanguoprotocol.ValuePair();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes each element of values as its own field-1 entry carrying a length-delimited
    /// ValuePair.
    /// </summary>
    private static void Write(sanguoprotocol.ValueGroup instance, ProtoWriter dest)
    {
        // Only the exact ValueGroup type is accepted; a derived instance is handed to
        // ThrowUnexpectedSubtype before any byte is written.
        if (instance.GetType() != typeof(sanguoprotocol.ValueGroup)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.ValueGroup), instance.GetType());
        var tmpList0 = instance.values;
        // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
        if (tmpList0 != null)
        {
            foreach (var item in tmpList0)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // StartSubItem opens a length-prefixed region for the element and returns a token,
                // and EndSubItem must get that same token to close it. Nesting the ValuePair
                // overload of Write between them keeps the element bytes inside the prefix.
                var tok0 = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok0, dest);
            }
        }
    }

    /// <summary>
    /// Rebuilds values from every field-1 entry. If instance already holds a list, new elements are
    /// appended after the existing ones.
    /// </summary>
    private static sanguoprotocol.ValueGroup Read(sanguoprotocol.ValueGroup instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.ValueGroup(); ProtoReader.NoteObject(instance, source); }
                    // read0 marks whether the list was created here. Only a new list needs
                    // assigning back, because an existing one is filled in place.
                    var tmpList0 = instance.values;
                    int read0 = 0;
                    if (tmpList0 == null) { read0 = 1; tmpList0 = new List<sanguoprotocol.ValuePair>(); }
                    // The current field number is kept so the do-while can take further headers
                    // with that same number without going back through the switch.
                    int fieldNumber0 = source.FieldNumber;
                    do
                    {
                        var tmp0 = ProtoReader.StartSubItem(source);
                        // Passing null makes the ValuePair overload create a fresh object for each
                        // element instead of merging into a previous one.
                        var item0 = Read((sanguoprotocol.ValuePair)null, source);
                        ProtoReader.EndSubItem(tmp0, source);
                        tmpList0.Add(item0);
                    } while (source.TryReadFieldHeader(fieldNumber0));
                    if (read0 != 0) instance.values = tmpList0;
                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.ValueGroup(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.ValueGroup();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes groupID as field 1 and the nested ValueGroup as length-delimited field 2.
    /// </summary>
    private static void Write(sanguoprotocol.ValueGroupInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.ValueGroupInfo)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.ValueGroupInfo), instance.GetType());
        int val;
        val = instance.groupID;
        // A groupID of 0 is left out of the output. A reader then leaves groupID at whatever value
        // the instance already has.
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
        sanguoprotocol.ValueGroup tmp2 = instance.valueGroup;
        // A null valueGroup writes nothing, so a reader leaves its own valueGroup unchanged.
        if (tmp2 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            var tok2 = ProtoWriter.StartSubItem(tmp2, dest);
            Write(tmp2, dest);
            ProtoWriter.EndSubItem(tok2, dest);
        }
    }
    /// <summary>
    /// Decodes groupID and the nested ValueGroup, merging into instance when one is supplied.
    /// </summary>
    private static sanguoprotocol.ValueGroupInfo Read(sanguoprotocol.ValueGroupInfo instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.ValueGroupInfo(); ProtoReader.NoteObject(instance, source); }
                    instance.groupID = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.ValueGroupInfo(); ProtoReader.NoteObject(instance, source); }
                    // The current valueGroup is passed to Read, so its existing values list is
                    // appended to rather than replaced. A null here yields a newly created group.
                    var tmp3 = instance.valueGroup;
                    var tok3 = ProtoReader.StartSubItem(source);
                    var val3 = Read(tmp3, source);
                    ProtoReader.EndSubItem(tok3, source);
                    // The ValueGroup Read returns non-null in all paths, so in practice this
                    // assigns the merged or new group.
                    if (val3 != null) instance.valueGroup = val3;
                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.ValueGroupInfo(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.ValueGroupInfo();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes fields 1 to 9. The int fields uid, aid, reqid, serverid and vesionid are emitted even
    /// when zero; the string fields are emitted only when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.NCSLogin instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.NCSLogin)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.NCSLogin), instance.GetType());
        int val;
        val = instance.uid;
        // WriteInt32 uses a varint. Small non-negative values take one byte, for example 5 encodes
        // as 05, while a negative value is sign-extended and takes ten bytes.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.aid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        string tmp4 = instance.strMac;
        // An empty string is non-null, so it is still written as a header plus zero length; only
        // null leaves the field out.
        if (tmp4 != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(tmp4, dest);
        }
        val = instance.reqid;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.serverid;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.vesionid;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        string tmp5 = instance.strAID;
        if (tmp5 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(tmp5, dest);
        }
        string tmp6 = instance.strSesionID;
        if (tmp6 != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(tmp6, dest);
        }
        string tmp7 = instance.jsonParam;
        if (tmp7 != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(tmp7, dest);
        }
    }

    /// <summary>
    /// Decodes the nine NCSLogin fields by number, so their order in the stream does not matter.
    /// When a number repeats, the last value read wins.
    /// </summary>
    private static sanguoprotocol.NCSLogin Read(sanguoprotocol.NCSLogin instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.uid = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.aid = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp8 = source.ReadString();
                    // A string read from the stream replaces strMac only when ReadString returns
                    // non-null. Otherwise the existing value is kept.
                    if (tmp8 != null) instance.strMac = tmp8;

                    break;
                case 4:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.reqid = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.serverid = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.vesionid = source.ReadInt32();
                    break;
                case 7:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp9 = source.ReadString();
                    if (tmp9 != null) instance.strAID = tmp9;

                    break;
                case 8:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp10 = source.ReadString();
                    if (tmp10 != null) instance.strSesionID = tmp10;

                    break;
                case 9:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp11 = source.ReadString();
                    if (tmp11 != null) instance.jsonParam = tmp11;

                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.NCSLogin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.NCSLogin();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes fields 1 to 9. The six int fields are emitted unconditionally, followed by strMac,
    /// accountID and jsonParam when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.NSCLogin instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.NSCLogin)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.NSCLogin), instance.GetType());
        int val;
        // result is written even when zero, so a reader always receives an explicit value for
        // field 1 from this writer.
        val = instance.result;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.uid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.aid;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.reqid;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.playerid;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.serverid;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        string tmp12 = instance.strMac;
        if (tmp12 != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(tmp12, dest);
        }
        string tmp13 = instance.accountID;
        if (tmp13 != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
            ProtoWriter.WriteString(tmp13, dest);
        }
        string tmp14 = instance.jsonParam;
        if (tmp14 != null)
        {
            ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
            ProtoWriter.WriteString(tmp14, dest);
        }
    }

    /// <summary>
    /// Decodes NSCLogin with the same lazy-create, overwrite-or-keep and skip-unknown rules as the
    /// other readers.
    /// </summary>
    private static sanguoprotocol.NSCLogin Read(sanguoprotocol.NSCLogin instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.result = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.uid = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.aid = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.reqid = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.playerid = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    instance.serverid = source.ReadInt32();
                    break;
                case 7:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp15 = source.ReadString();
                    if (tmp15 != null) instance.strMac = tmp15;

                    break;
                case 8:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp16 = source.ReadString();
                    if (tmp16 != null) instance.accountID = tmp16;

                    break;
                case 9:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    var tmp17 = source.ReadString();
                    if (tmp17 != null) instance.jsonParam = tmp17;

                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.NSCLogin(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.NSCLogin();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes NEnterGame. The four ints go as fields 1 to 4 in every case, and accountID and
    /// jsonParam go as fields 5 and 6 only when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.NEnterGame instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.NEnterGame)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.NEnterGame), instance.GetType());
        int val;
        val = instance.uid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.playerid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        // bDebug is an int and travels as a varint, not as a protobuf bool. Any int32 value
        // round-trips unchanged.
        val = instance.bDebug;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.serverid;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        string tmp18 = instance.accountID;
        if (tmp18 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            ProtoWriter.WriteString(tmp18, dest);
        }
        string tmp19 = instance.jsonParam;
        if (tmp19 != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
            ProtoWriter.WriteString(tmp19, dest);
        }
    }

    /// <summary>
    /// Decodes NEnterGame by field number. Fields absent from the stream keep the values they have
    /// on the supplied or newly constructed instance.
    /// </summary>
    private static sanguoprotocol.NEnterGame Read(sanguoprotocol.NEnterGame instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    instance.uid = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    instance.playerid = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    instance.bDebug = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    instance.serverid = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    var tmp20 = source.ReadString();
                    if (tmp20 != null) instance.accountID = tmp20;

                    break;
                case 6:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    var tmp21 = source.ReadString();
                    if (tmp21 != null) instance.jsonParam = tmp21;

                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.NEnterGame(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.NEnterGame();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the two int fields prototype and sizetooshort as varints, with no default-value
    /// check. A message from this writer therefore has at least two headers.
    /// </summary>
    private static void Write(sanguoprotocol.CSLogout instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSLogout)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSLogout), instance.GetType());
        int val;
        val = instance.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val = instance.sizetooshort;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
    }

    /// <summary>
    /// Decodes prototype and sizetooshort. Unknown numbers are skipped, and an empty body yields a
    /// default CSLogout.
    /// </summary>
    private static sanguoprotocol.CSLogout Read(sanguoprotocol.CSLogout instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.CSLogout(); ProtoReader.NoteObject(instance, source); }
                    instance.prototype = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.CSLogout(); ProtoReader.NoteObject(instance, source); }
                    instance.sizetooshort = source.ReadInt32();
                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.CSLogout(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.CSLogout();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the player_id list and the byteMSG payload.
    /// </summary>
    private static void Write(sanguoprotocol.SSMultiCastMessage instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SSMultiCastMessage)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSMultiCastMessage), instance.GetType());
        var tmpList1 = instance.player_id;
        if (tmpList1 != null)
        {
            // Each id goes out as a separate field-1 varint (the unpacked form), with no shared
            // length prefix. Three ids cost three headers.
            foreach (var item in tmpList1)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
                // WriteUInt32 takes the uint as is, so values above int.MaxValue encode as
                // five-byte varints without sign extension.
                ProtoWriter.WriteUInt32(item, dest);
            }
        }
        byte[] tmp22 = instance.byteMSG;
        // A null byteMSG is left out. An empty array is written as header 0x12 and length 0.
        if (tmp22 != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteBytes(tmp22, dest);
        }
    }
    /// <summary>
    /// Decodes player_id and byteMSG. Existing list contents and existing bytes on a supplied
    /// instance are extended rather than replaced.
    /// </summary>
    private static sanguoprotocol.SSMultiCastMessage Read(sanguoprotocol.SSMultiCastMessage instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.SSMultiCastMessage(); ProtoReader.NoteObject(instance, source); }
                    var tmpList2 = instance.player_id;
                    int read2 = 0;
                    if (tmpList2 == null) { read2 = 1; tmpList2 = new List<uint>(); }
                    // Accepts both encodings of the repeated uint field. A non-String wire type
                    // means unpacked varints, one per header. A String wire type means a packed
                    // block. Example: 0A 03 01 02 03 is one header, length 3, then the ids 1, 2
                    // and 3.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber2 = source.FieldNumber;
                        do
                        {
                            tmpList2.Add(source.ReadUInt32());
                        } while (source.TryReadFieldHeader(fieldNumber2));
                    }
                    else
                    {
                        var tmp2 = ProtoReader.StartSubItem(source);
                        // HasSubValue keeps returning true until the packed block's length is used
                        // up. It is the only loop bound, so the block's length prefix decides how
                        // many ids are read.
                        while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            tmpList2.Add(source.ReadUInt32());
                        }
                        ProtoReader.EndSubItem(tmp2, source);
                    }
                    // A list created here is assigned to player_id. A list that already existed
                    // was filled in place.
                    if (read2 != 0) instance.player_id = tmpList2;
                    break;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.SSMultiCastMessage(); ProtoReader.NoteObject(instance, source); }
                    var tmp23 = instance.byteMSG;
                    // AppendBytes combines the incoming bytes with tmp23. With a null tmp23 the
                    // result is just the new bytes, so repeated field-2 entries build one array.
                    var val23 = ProtoReader.AppendBytes(tmp23, source);
                    if (val23 != null) instance.byteMSG = val23;

                    break;
                default:
                    if (instance == null) { instance = new sanguoprotocol.SSMultiCastMessage(); ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if (instance == null)
        {
            instance = new sanguoprotocol.SSMultiCastMessage();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes playerid as a varint, destposx and destposz as 32-bit floats, and zhanLevel only when
    /// it is non-zero.
    /// </summary>
    private static void Write(sanguoprotocol.SCViewPositionDiffData instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SCViewPositionDiffData)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCViewPositionDiffData), instance.GetType());
        int val;
        float val2;
        val = instance.playerid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(val, dest);
        val2 = instance.destposx;
        // Fixed32 stores the float in four bytes after header 0x15, with the size independent of
        // the value. Zero is written too, because the floats have no default check.
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(val2, dest);
        val2 = instance.destposz;
        ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(val2, dest);
        val = instance.zhanLevel;
        // zhanLevel of 0 is left out, unlike playerid, which is written even when zero.
        if (val != default(int))
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(val, dest);
        }
    }
}
