/*
 * Reads and writes protobuf messages for card, asset and lottery data in a protobuf-net TypeModel.
 * Each Read overload loops over field headers until the reader reports 0. It dispatches on the
 * field number and merges values into the passed object, creating and registering one the first
 * time a field arrives. Field numbers it does not recognise are skipped. Each Write overload
 * rejects subclasses, then emits fields in ascending field-number order as varint int32 values,
 * with repeated fields unpacked. Nested messages (ValueGroupInfo, OneCard) go through sibling
 * Read/Write overloads of this partial class, wrapped in sub-item tokens that frame them as
 * length-delimited blocks.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Deserializes an SCDataMyAssets by merging into obj, which may be null or an existing
    /// instance. Fields absent from the stream keep their current values on an existing object. A
    /// repeated field is appended to, not replaced. The return value is never null, even for an
    /// empty message.
    /// </summary>
    private static sanguoprotocol.SCDataMyAssets Read(sanguoprotocol.SCDataMyAssets obj, ProtoBuf.ProtoReader source)
    {
        // ReadFieldHeader returns the next field number, or 0 at the end of the message or of the
        // enclosing sub-item, which ends the loop.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The instance is created lazily at the first field, so a caller-supplied obj
                    // is filled in place instead of replaced. NoteObject registers the new
                    // instance with the reader before any of its fields are read.
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets, source);
                        obj = cSCDataMyAssets;
                    }
                    // Each scalar case overwrites the property, so if field 1 appears twice the
                    // last value wins. For example, prototype=3 then prototype=8 leaves 8.
                    obj.prototype = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets2 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets2, source);
                        obj = cSCDataMyAssets2;
                    }
                    obj.stars = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets3 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets3, source);
                        obj = cSCDataMyAssets3;
                    }
                    obj.cardsoul = source.ReadInt32();
                    continue;
                case 4:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets4 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets4, source);
                        obj = cSCDataMyAssets4;
                    }
                    obj.godvalue = source.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets5 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets5, source);
                        obj = cSCDataMyAssets5;
                    }
                    obj.money = source.ReadInt32();
                    continue;
                case 6:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets6 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets6, source);
                        obj = cSCDataMyAssets6;
                    }
                    obj.lotcardcount = source.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets7 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets7, source);
                        obj = cSCDataMyAssets7;
                    }
                    obj.nMilitaryOrder = source.ReadInt32();
                    continue;
                case 8:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets8 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets8, source);
                        obj = cSCDataMyAssets8;
                    }
                    obj.nTechPower = source.ReadInt32();
                    continue;
                case 9:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets9 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets9, source);
                        obj = cSCDataMyAssets9;
                    }
                    obj.bDailyDiamond = source.ReadInt32();
                    continue;
                // Field 10 is a repeated int32; the braces scope the locals this case needs for
                // list handling.
                case 10:
                {
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets10 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets10, source);
                        obj = cSCDataMyAssets10;
                    }
                    sanguoprotocol.SCDataMyAssets cSCDataMyAssets11 = obj;
                    // Any existing list is reused so incoming values are appended after those
                    // already present.
                    List<int> nStone = cSCDataMyAssets11.nStone;
                    // list keeps the reference seen before reading, so the code can later tell
                    // whether a fresh list had to be created.
                    List<int> list = nStone;
                    if (nStone == null)
                    {
                        nStone = new List<int>();
                    }
                    // Both repeated encodings are accepted. Unpacked values arrive each with its
                    // own Variant header; packed values arrive as one length-delimited (String
                    // wire type) block. For example, values 3 and 5 unpacked are
                    // header,3,header,5, while packed they are one header, length 2, then bytes 3
                    // and 5.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // The field number is captured so TryReadFieldHeader consumes the
                        // following header only when it repeats this same field. Otherwise that
                        // header is left for the outer loop's next ReadFieldHeader.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            nStone.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // StartSubItem reads the length prefix and limits the reader to that
                        // block. HasSubValue stays true until those bytes are used up, and
                        // EndSubItem restores the outer limit.
                        SubItemToken num2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            nStone.Add(source.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(num2, source);
                    }
                    // list2 is non-null only when the property was null and a new list was built.
                    // Only then is the property assigned; an existing list was already filled in
                    // place.
                    List<int> list2 = (ReferenceEquals(list, nStone) ? null : nStone);
                    if (list2 != null)
                    {
                        cSCDataMyAssets11.nStone = list2;
                    }
                    continue;
                }
                // Fields 11 to 29 repeat the same lazy-create-then-assign pattern for single int32
                // values.
                case 11:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets12 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets12, source);
                        obj = cSCDataMyAssets12;
                    }
                    obj.nSmritiReel = source.ReadInt32();
                    continue;
                case 12:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets13 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets13, source);
                        obj = cSCDataMyAssets13;
                    }
                    obj.nLotStoneCount = source.ReadInt32();
                    continue;
                case 13:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets14 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets14, source);
                        obj = cSCDataMyAssets14;
                    }
                    obj.nLotStoneTicket = source.ReadInt32();
                    continue;
                case 14:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets15 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets15, source);
                        obj = cSCDataMyAssets15;
                    }
                    obj.nLotLuckPoint = source.ReadInt32();
                    continue;
                case 15:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets16 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets16, source);
                        obj = cSCDataMyAssets16;
                    }
                    obj.nGoldCoin = source.ReadInt32();
                    continue;
                case 16:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets17 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets17, source);
                        obj = cSCDataMyAssets17;
                    }
                    obj.nSilverCoin = source.ReadInt32();
                    continue;
                case 17:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets18 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets18, source);
                        obj = cSCDataMyAssets18;
                    }
                    obj.nJade = source.ReadInt32();
                    continue;
                case 18:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets19 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets19, source);
                        obj = cSCDataMyAssets19;
                    }
                    obj.nBlood = source.ReadInt32();
                    continue;
                case 19:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets20 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets20, source);
                        obj = cSCDataMyAssets20;
                    }
                    obj.nGoldKey = source.ReadInt32();
                    continue;
                case 20:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets21 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets21, source);
                        obj = cSCDataMyAssets21;
                    }
                    obj.nSilverKey = source.ReadInt32();
                    continue;
                case 21:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets22 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets22, source);
                        obj = cSCDataMyAssets22;
                    }
                    obj.nHammer = source.ReadInt32();
                    continue;
                case 22:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets23 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets23, source);
                        obj = cSCDataMyAssets23;
                    }
                    obj.nGear = source.ReadInt32();
                    continue;
                case 23:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets24 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets24, source);
                        obj = cSCDataMyAssets24;
                    }
                    obj.nCardTotalTransferdBlood = source.ReadInt32();
                    continue;
                case 24:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets25 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets25, source);
                        obj = cSCDataMyAssets25;
                    }
                    obj.nTodayHammerBeatCount = source.ReadInt32();
                    continue;
                case 25:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets26 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets26, source);
                        obj = cSCDataMyAssets26;
                    }
                    obj.nZhangong = source.ReadInt32();
                    continue;
                case 26:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets27 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets27, source);
                        obj = cSCDataMyAssets27;
                    }
                    obj.nRMBmoney = source.ReadInt32();
                    continue;
                case 27:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets28 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets28, source);
                        obj = cSCDataMyAssets28;
                    }
                    obj.nYupai = source.ReadInt32();
                    continue;
                case 28:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets29 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets29, source);
                        obj = cSCDataMyAssets29;
                    }
                    obj.nBaodiquan = source.ReadInt32();
                    continue;
                case 29:
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets30 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets30, source);
                        obj = cSCDataMyAssets30;
                    }
                    obj.nGodTicket = source.ReadInt32();
                    continue;
                // Field 30 is a repeated embedded message. Message elements cannot be packed, so
                // each element carries its own header and length prefix.
                case 30:
                {
                    if (obj == null)
                    {
                        sanguoprotocol.SCDataMyAssets cSCDataMyAssets31 = new sanguoprotocol.SCDataMyAssets();
                        ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets31, source);
                        obj = cSCDataMyAssets31;
                    }
                    sanguoprotocol.SCDataMyAssets cSCDataMyAssets32 = obj;
                    List<sanguoprotocol.ValueGroupInfo> resources = cSCDataMyAssets32.resources;
                    List<sanguoprotocol.ValueGroupInfo> list3 = resources;
                    if (resources == null)
                    {
                        resources = new List<sanguoprotocol.ValueGroupInfo>();
                    }
                    // As with nStone, consecutive field-30 headers are consumed here, so a run of
                    // elements is read in one pass of the do-while.
                    int fieldNumber2 = source.FieldNumber;
                    do
                    {
                        List<sanguoprotocol.ValueGroupInfo> item = resources;
                        SubItemToken num3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the ValueGroupInfo overload build a new element for
                        // each entry instead of merging into an existing one. It stops at the
                        // sub-item boundary set by StartSubItem.
                        sanguoprotocol.ValueGroupInfo valueGroupInfo = sanguoSerializer.Read((sanguoprotocol.ValueGroupInfo)null, source);
                        // EndSubItem must pair with the StartSubItem token above; it checks the
                        // element's length was fully consumed and returns the reader to the parent
                        // message.
                        ProtoBuf.ProtoReader.EndSubItem(num3, source);
                        item.Add(valueGroupInfo);
                    }
                    while (source.TryReadFieldHeader(fieldNumber2));
                    // Same rule as for nStone: the list is assigned back only when it was freshly
                    // created.
                    List<sanguoprotocol.ValueGroupInfo> list4 = (ReferenceEquals(list3, resources) ? null : resources);
                    if (list4 != null)
                    {
                        cSCDataMyAssets32.resources = list4;
                    }
                    continue;
                }
            }
            // Control reaches here only for a field number matched by no case, for example 31. The
            // object is still created, so a message holding only unknown fields yields an
            // instance.
            if (obj == null)
            {
                sanguoprotocol.SCDataMyAssets cSCDataMyAssets33 = new sanguoprotocol.SCDataMyAssets();
                ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets33, source);
                obj = cSCDataMyAssets33;
            }
            // SkipField discards the unknown field's payload according to its wire type, so newer
            // senders with extra fields can still be read.
            source.SkipField();
        }
        // An empty message, with no fields at all, still produces a new registered instance here.
        if (obj == null)
        {
            sanguoprotocol.SCDataMyAssets cSCDataMyAssets34 = new sanguoprotocol.SCDataMyAssets();
            ProtoBuf.ProtoReader.NoteObject(cSCDataMyAssets34, source);
            obj = cSCDataMyAssets34;
        }
        return obj;
    }

    /// <summary>
    /// Serializes a CSCardDecompose. Field 1 is always written, even when it is 0. Each cardguid
    /// entry becomes its own field-2 varint (unpacked). A null list writes nothing for field 2, and
    /// so does an empty one.
    /// </summary>
    private static void Write(CSCardDecompose obj, ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass instance triggers ThrowUnexpectedSubtype
        // instead of being written with only the base fields.
        if (obj.GetType() != typeof(CSCardDecompose))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CSCardDecompose), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        List<int> cardguid = obj.cardguid;
        if (cardguid == null)
        {
            // This early return ends the method, which works only because cardguid is the last
            // field written. Any field emitted after it would need to sit outside this return.
            return;
        }
        // The enumerator is disposed in the finally block. Changing the list while it is being
        // written makes List's enumerator throw InvalidOperationException.
        List<int>.Enumerator enumerator = cardguid.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                int current = enumerator.Current;
                // Field 2, Variant wire type: header byte 0x10 followed by the value, e.g. guid 7
                // gives bytes 10 07. A negative int32 is written as a ten-byte varint.
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                ProtoWriter.WriteInt32(current, dest);
            }
        }
        finally
        {
            ((IDisposable)enumerator).Dispose();
        }
    }

    /// <summary>
    /// Deserializes a CSCardDecompose by merging into obj, with the same lazy-creation rule as the
    /// other readers. It returns a non-null instance even for empty input.
    /// </summary>
    private static sanguoprotocol.CSCardDecompose Read(sanguoprotocol.CSCardDecompose obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardDecompose cSCardDecompose = new sanguoprotocol.CSCardDecompose();
                        ProtoBuf.ProtoReader.NoteObject(cSCardDecompose, source);
                        obj = cSCardDecompose;
                    }
                    obj.prototype = source.ReadInt32();
                    continue;
                // cardguid accepts the packed form as well as the unpacked form Write emits.
                // Values are appended to any list already on obj.
                case 2:
                {
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardDecompose cSCardDecompose2 = new sanguoprotocol.CSCardDecompose();
                        ProtoBuf.ProtoReader.NoteObject(cSCardDecompose2, source);
                        obj = cSCardDecompose2;
                    }
                    sanguoprotocol.CSCardDecompose cSCardDecompose3 = obj;
                    List<int> cardguid = cSCardDecompose3.cardguid;
                    List<int> list = cardguid;
                    if (cardguid == null)
                    {
                        cardguid = new List<int>();
                    }
                    // The wire type of the current header decides between the per-element loop and
                    // the length-delimited packed block.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            cardguid.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken num2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            cardguid.Add(source.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(num2, source);
                    }
                    // The property is assigned only when a new list was created because it was
                    // null.
                    List<int> list2 = (ReferenceEquals(list, cardguid) ? null : cardguid);
                    if (list2 != null)
                    {
                        cSCardDecompose3.cardguid = list2;
                    }
                    continue;
                }
            }
            // Unrecognised field numbers fall through to here, where their data is skipped.
            if (obj == null)
            {
                sanguoprotocol.CSCardDecompose cSCardDecompose4 = new sanguoprotocol.CSCardDecompose();
                ProtoBuf.ProtoReader.NoteObject(cSCardDecompose4, source);
                obj = cSCardDecompose4;
            }
            source.SkipField();
        }
        if (obj == null)
        {
            sanguoprotocol.CSCardDecompose cSCardDecompose5 = new sanguoprotocol.CSCardDecompose();
            ProtoBuf.ProtoReader.NoteObject(cSCardDecompose5, source);
            obj = cSCardDecompose5;
        }
        return obj;
    }

    /// <summary>
    /// Serializes a CSCardUpgrade as three varint fields, 1, 2 and 3, always written even when
    /// zero. For example, prototype 5, cardguid 7, levelnum 0 gives bytes 08 05 10 07 18 00.
    /// </summary>
    private static void Write(CSCardUpgrade obj, ProtoWriter dest)
    {
        // A subclass instance is rejected so no derived data is silently dropped.
        if (obj.GetType() != typeof(CSCardUpgrade))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CSCardUpgrade), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        int cardguid = obj.cardguid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(cardguid, dest);
        int levelnum = obj.levelnum;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(levelnum, dest);
    }

    /// <summary>
    /// Deserializes a CSCardUpgrade. Each of fields 1 to 3 overwrites its property, and missing
    /// fields keep the value already on obj or on the new instance.
    /// </summary>
    private static sanguoprotocol.CSCardUpgrade Read(sanguoprotocol.CSCardUpgrade obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardUpgrade cSCardUpgrade = new sanguoprotocol.CSCardUpgrade();
                        ProtoBuf.ProtoReader.NoteObject(cSCardUpgrade, source);
                        obj = cSCardUpgrade;
                    }
                    obj.prototype = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardUpgrade cSCardUpgrade2 = new sanguoprotocol.CSCardUpgrade();
                        ProtoBuf.ProtoReader.NoteObject(cSCardUpgrade2, source);
                        obj = cSCardUpgrade2;
                    }
                    obj.cardguid = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardUpgrade cSCardUpgrade3 = new sanguoprotocol.CSCardUpgrade();
                        ProtoBuf.ProtoReader.NoteObject(cSCardUpgrade3, source);
                        obj = cSCardUpgrade3;
                    }
                    obj.levelnum = source.ReadInt32();
                    continue;
            }
            // Only unknown field numbers reach here; the object is created if needed and the field
            // skipped.
            if (obj == null)
            {
                sanguoprotocol.CSCardUpgrade cSCardUpgrade4 = new sanguoprotocol.CSCardUpgrade();
                ProtoBuf.ProtoReader.NoteObject(cSCardUpgrade4, source);
                obj = cSCardUpgrade4;
            }
            source.SkipField();
        }
        // An empty input still yields a new CSCardUpgrade, never null.
        if (obj == null)
        {
            sanguoprotocol.CSCardUpgrade cSCardUpgrade5 = new sanguoprotocol.CSCardUpgrade();
            ProtoBuf.ProtoReader.NoteObject(cSCardUpgrade5, source);
            obj = cSCardUpgrade5;
        }
        return obj;
    }

    /// <summary>
    /// Serializes a CSCardAdvanced. Fields 1 and 2 are always written, and sacrificeCardList
    /// follows as field 3, one unpacked varint per element. A null or empty list writes nothing for
    /// field 3.
    /// </summary>
    private static void Write(CSCardAdvanced obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(CSCardAdvanced))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CSCardAdvanced), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        int advcardguid = obj.advcardguid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(advcardguid, dest);
        List<int> sacrificeCardList = obj.sacrificeCardList;
        if (sacrificeCardList == null)
        {
            // The return is safe only because field 3 is the last field; anything added later must
            // not come after it.
            return;
        }
        List<int>.Enumerator enumerator = sacrificeCardList.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                int current = enumerator.Current;
                // Header byte 0x18 marks field 3 Variant, so a list [4, 9] writes 18 04 18 09.
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(current, dest);
            }
        }
        finally
        {
            ((IDisposable)enumerator).Dispose();
        }
    }

    /// <summary>
    /// Deserializes a CSCardAdvanced by merging into obj. Fields 1 and 2 overwrite their
    /// properties, and field 3 values are appended to sacrificeCardList.
    /// </summary>
    private static sanguoprotocol.CSCardAdvanced Read(sanguoprotocol.CSCardAdvanced obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardAdvanced cSCardAdvanced = new sanguoprotocol.CSCardAdvanced();
                        ProtoBuf.ProtoReader.NoteObject(cSCardAdvanced, source);
                        obj = cSCardAdvanced;
                    }
                    obj.prototype = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardAdvanced cSCardAdvanced2 = new sanguoprotocol.CSCardAdvanced();
                        ProtoBuf.ProtoReader.NoteObject(cSCardAdvanced2, source);
                        obj = cSCardAdvanced2;
                    }
                    obj.advcardguid = source.ReadInt32();
                    continue;
                // Field 3 takes both encodings; consecutive unpacked entries are read in one run
                // through TryReadFieldHeader.
                case 3:
                {
                    if (obj == null)
                    {
                        sanguoprotocol.CSCardAdvanced cSCardAdvanced3 = new sanguoprotocol.CSCardAdvanced();
                        ProtoBuf.ProtoReader.NoteObject(cSCardAdvanced3, source);
                        obj = cSCardAdvanced3;
                    }
                    sanguoprotocol.CSCardAdvanced cSCardAdvanced4 = obj;
                    List<int> sacrificeCardList = cSCardAdvanced4.sacrificeCardList;
                    List<int> list = sacrificeCardList;
                    if (sacrificeCardList == null)
                    {
                        sacrificeCardList = new List<int>();
                    }
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            sacrificeCardList.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // The packed form reads varints until the length-prefixed block is
                        // consumed, then closes it with the matching token.
                        SubItemToken num2 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            sacrificeCardList.Add(source.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(num2, source);
                    }
                    // The list is written back to the object only when it did not exist before
                    // reading.
                    List<int> list2 = (ReferenceEquals(list, sacrificeCardList) ? null : sacrificeCardList);
                    if (list2 != null)
                    {
                        cSCardAdvanced4.sacrificeCardList = list2;
                    }
                    continue;
                }
            }
            // Field numbers other than 1 to 3 are skipped after making sure an instance exists.
            if (obj == null)
            {
                sanguoprotocol.CSCardAdvanced cSCardAdvanced5 = new sanguoprotocol.CSCardAdvanced();
                ProtoBuf.ProtoReader.NoteObject(cSCardAdvanced5, source);
                obj = cSCardAdvanced5;
            }
            source.SkipField();
        }
        if (obj == null)
        {
            sanguoprotocol.CSCardAdvanced cSCardAdvanced6 = new sanguoprotocol.CSCardAdvanced();
            ProtoBuf.ProtoReader.NoteObject(cSCardAdvanced6, source);
            obj = cSCardAdvanced6;
        }
        return obj;
    }

    /// <summary>
    /// Serializes an SCCardAdvSuccessResult as two varint fields, both always written; for example,
    /// prototype 2 and advcardguid 0 give 08 02 10 00.
    /// </summary>
    private static void Write(SCCardAdvSuccessResult obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SCCardAdvSuccessResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SCCardAdvSuccessResult), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        int advcardguid = obj.advcardguid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(advcardguid, dest);
    }

    /// <summary>
    /// Deserializes an SCCardAdvSuccessResult. Fields 1 and 2 overwrite their properties, and all
    /// other fields are skipped.
    /// </summary>
    private static sanguoprotocol.SCCardAdvSuccessResult Read(sanguoprotocol.SCCardAdvSuccessResult obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        sanguoprotocol.SCCardAdvSuccessResult cSCCardAdvSuccessResult = new sanguoprotocol.SCCardAdvSuccessResult();
                        ProtoBuf.ProtoReader.NoteObject(cSCCardAdvSuccessResult, source);
                        obj = cSCCardAdvSuccessResult;
                    }
                    obj.prototype = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        sanguoprotocol.SCCardAdvSuccessResult cSCCardAdvSuccessResult2 = new sanguoprotocol.SCCardAdvSuccessResult();
                        ProtoBuf.ProtoReader.NoteObject(cSCCardAdvSuccessResult2, source);
                        obj = cSCCardAdvSuccessResult2;
                    }
                    obj.advcardguid = source.ReadInt32();
                    continue;
            }
            if (obj == null)
            {
                sanguoprotocol.SCCardAdvSuccessResult cSCCardAdvSuccessResult3 = new sanguoprotocol.SCCardAdvSuccessResult();
                ProtoBuf.ProtoReader.NoteObject(cSCCardAdvSuccessResult3, source);
                obj = cSCCardAdvSuccessResult3;
            }
            source.SkipField();
        }
        // With no fields in the stream, a fresh registered instance is returned.
        if (obj == null)
        {
            sanguoprotocol.SCCardAdvSuccessResult cSCCardAdvSuccessResult4 = new sanguoprotocol.SCCardAdvSuccessResult();
            ProtoBuf.ProtoReader.NoteObject(cSCCardAdvSuccessResult4, source);
            obj = cSCCardAdvSuccessResult4;
        }
        return obj;
    }

    /// <summary>
    /// Serializes a CSLotteryCard. Fields 1 and 2 are always written, but times (field 3) is
    /// written only when non-zero.
    /// </summary>
    private static void Write(CSLotteryCard obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(CSLotteryCard))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(CSLotteryCard), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        int lotteryType = obj.lotteryType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(lotteryType, dest);
        int times = obj.times;
        // When times is 0 nothing is written. The reader then never assigns times, so a new object
        // keeps whatever value its constructor gives it. For example, times 10 writes 18 0A, and
        // times 0 writes nothing.
        if (times != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(times, dest);
        }
    }

    /// <summary>
    /// Deserializes a CSLotteryCard by merging fields 1 to 3 into obj. An absent times field leaves
    /// the property untouched.
    /// </summary>
    private static sanguoprotocol.CSLotteryCard Read(sanguoprotocol.CSLotteryCard obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null)
                    {
                        sanguoprotocol.CSLotteryCard cSLotteryCard = new sanguoprotocol.CSLotteryCard();
                        ProtoBuf.ProtoReader.NoteObject(cSLotteryCard, source);
                        obj = cSLotteryCard;
                    }
                    obj.prototype = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        sanguoprotocol.CSLotteryCard cSLotteryCard2 = new sanguoprotocol.CSLotteryCard();
                        ProtoBuf.ProtoReader.NoteObject(cSLotteryCard2, source);
                        obj = cSLotteryCard2;
                    }
                    obj.lotteryType = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                    {
                        sanguoprotocol.CSLotteryCard cSLotteryCard3 = new sanguoprotocol.CSLotteryCard();
                        ProtoBuf.ProtoReader.NoteObject(cSLotteryCard3, source);
                        obj = cSLotteryCard3;
                    }
                    obj.times = source.ReadInt32();
                    continue;
            }
            if (obj == null)
            {
                sanguoprotocol.CSLotteryCard cSLotteryCard4 = new sanguoprotocol.CSLotteryCard();
                ProtoBuf.ProtoReader.NoteObject(cSLotteryCard4, source);
                obj = cSLotteryCard4;
            }
            source.SkipField();
        }
        // An empty message yields a new CSLotteryCard, never null.
        if (obj == null)
        {
            sanguoprotocol.CSLotteryCard cSLotteryCard5 = new sanguoprotocol.CSLotteryCard();
            ProtoBuf.ProtoReader.NoteObject(cSLotteryCard5, source);
            obj = cSLotteryCard5;
        }
        return obj;
    }

    /// <summary>
    /// Serializes an SCLotteryCard. Fields 1 and 2 are always-written varints, and each lieCard
    /// entry becomes its own field-3 embedded message. A null list ends the method after field 2.
    /// </summary>
    private static void Write(SCLotteryCard obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(SCLotteryCard))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(SCLotteryCard), obj.GetType());
        }
        int prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(prototype, dest);
        int realcardguid = obj.realcardguid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(realcardguid, dest);
        List<OneCard> lieCard = obj.lieCard;
        if (lieCard == null)
        {
            return;
        }
        List<OneCard>.Enumerator enumerator = lieCard.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                OneCard current = enumerator.Current;
                // Field 3 uses the String wire type (header byte 0x1A) because each OneCard is
                // written as a length-delimited block.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                // StartSubItem opens the length-prefixed block and EndSubItem closes it with the
                // same token. Every Start must be paired with its End, or the writer's nesting is
                // left unbalanced.
                SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                // Overload resolution picks the OneCard Write of this partial class, which writes
                // the element's own fields inside the block.
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        finally
        {
            ((IDisposable)enumerator).Dispose();
        }
    }
}
