/*
 * Converts several sanguoprotocol message types to and from the protocol buffers wire format using
 * protobuf-net's ProtoWriter and ProtoReader, as part of the sanguoSerializer type model. Each
 * Write overload first checks that the object is exactly the declared type. It then emits the
 * fields in field-number order, skipping zero, false and null values, and nests messages as
 * length-delimited sub-items through the matching Write overload. Each Read overload loops over
 * field headers until the reader reports none, creates the target object on the first field it
 * sees, and appends repeated fields to any list already present. Unknown field numbers are
 * skipped, and a message with no fields still yields a new empty instance, so Read never returns
 * null. Nested messages make Write and Read call other overloads recursively, with StartSubItem
 * and EndSubItem around each nested call.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Serializes an SCItemAssets. Each bag in kBags becomes its own field-1 length-delimited
    /// entry, then iOpType and bSpecialEffect follow only when they differ from their defaults. An
    /// instance with a null or empty list, zero and false produces no bytes at all.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCItemAssets value, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact runtime type passes; an instance of any subclass makes
        // ThrowUnexpectedSubtype raise before anything is written.
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCItemAssets))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCItemAssets), value.GetType()); }
        List<global::sanguoprotocol.ItemBag> kBags = value.kBags;
        // A null list is skipped and, like an empty one, emits no field-1 entries.
        if (kBags != null)
        {
            int index = 0;
            // Count is taken once before the loop, and elements are visited by index in list
            // order, which is the order Read appends them back.
            int count = kBags.Count;
            while(index < count)
            {
                global::sanguoprotocol.ItemBag item = kBags[index];
                // Each element gets its own header with WireType.String, the length-delimited type
                // used for embedded messages; repeated messages are never packed, so three bags
                // produce three field-1 headers.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // StartSubItem and EndSubItem must be paired around the nested Write so the writer
                // can supply the length prefix for the bag's bytes; the token ties the two calls
                // together.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
                index++;
            }
        }
        int iOpType = value.iOpType;
        // Zero is the default and is not written. A negative value such as -1 is still written,
        // and as a varint Int32 it takes ten bytes under the protocol buffers encoding.
        if (iOpType != 0){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iOpType, writer);}
        bool bSpecialEffect = value.bSpecialEffect;
        // Only true is written; when false is left out, a reader that finds no field 3 keeps
        // whatever bSpecialEffect the object already had.
        if (bSpecialEffect == true){ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(bSpecialEffect, writer);}
    }
    /// <summary>
    /// Deserializes into value, or into a new instance when value is null, and returns the
    /// populated object; the caller must use the returned reference because a null argument is
    /// replaced.
    /// </summary>
    private static global::sanguoprotocol.SCItemAssets Read(global::sanguoprotocol.SCItemAssets value, ProtoBuf.ProtoReader reader)
    {
        int header;
        // ReadFieldHeader returns the next field number, and zero or less once the current message
        // or sub-item is exhausted, which ends the loop.
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            // Cases match on field number only, so fields may arrive in any order, and a later
            // occurrence of a scalar field overwrites an earlier one.
            switch (header)
            {
                case 1:
                {
                    // Every case creates the object lazily so an instance exists before any member
                    // is assigned; NoteObject registers the new instance with the reader right
                    // after construction.
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCItemAssets created = new global::sanguoprotocol.SCItemAssets();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::sanguoprotocol.SCItemAssets target = value;
                    // The existing list is kept in original so the code can tell afterwards
                    // whether it appended in place or built a new list that still needs assigning.
                    List<global::sanguoprotocol.ItemBag> list = target.kBags;
                    List<global::sanguoprotocol.ItemBag> original = list;
                    if (list == null)
                    {
                        list = new List<global::sanguoprotocol.ItemBag>();
                    }
                    // FieldNumber is remembered so that TryReadFieldHeader below consumes the next
                    // header only when it repeats field 1.
                    int fieldNumber = reader.FieldNumber;
                    // The do-while reads a run of consecutive field-1 entries in one pass. If
                    // other fields come in between, a later field-1 header enters this case again
                    // and keeps appending; for example, bag A, then opType, then bag B yields [A,
                    // B].
                    do
                    {
                        // Each bag is a length-delimited sub-message. StartSubItem limits the
                        // reader to that length so the nested Read's header loop stops at the
                        // bag's end instead of reading the parent's fields, and EndSubItem returns
                        // to the parent.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::sanguoprotocol.ItemBag item = Read((global::sanguoprotocol.ItemBag)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // single is null when the object's own list was appended to, and holds the new
                    // list otherwise. For example, a null kBags with two bags read gives a new
                    // two-item list that is assigned, while an existing one-item list simply grows
                    // to three.
                    List<global::sanguoprotocol.ItemBag> single = (object.ReferenceEquals(original, list))
                        ? null
                        : list;
                    // Assignment happens only for a newly built list, so an existing list
                    // reference held elsewhere stays the same object.
                    if (single == null) { }
                    else { target.kBags = single; }
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCItemAssets created = new global::sanguoprotocol.SCItemAssets();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iOpType = reader.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCItemAssets created = new global::sanguoprotocol.SCItemAssets();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.bSpecialEffect = reader.ReadBoolean();
                    continue;
                }
            }
            // Reached only for a field number no case handled; the object is still created so that
            // a message containing only unknown fields returns an instance.
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCItemAssets created = new global::sanguoprotocol.SCItemAssets();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            // SkipField discards the unknown field according to its wire type, so messages that
            // carry extra field numbers can still be read.
            reader.SkipField();
        }
        // A message with no fields at all leaves value null after the loop, so this final check
        // makes Read return a new default instance instead of null.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCItemAssets created = new global::sanguoprotocol.SCItemAssets();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes a CashGiftBagItem as up to five varint Int32 fields, numbered 1 to 5 in this
    /// order, each omitted when zero; an item that is all zeros becomes a sub-message of length
    /// zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.CashGiftBagItem value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.CashGiftBagItem))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CashGiftBagItem), value.GetType()); }
        int id = value.id;
        if (id != 0){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);}
        // The same rule covers every field here: the value is read into a local once, and header
        // and value are written together only when non-zero, so a header is never left without its
        // value.
        int finishTime = value.finishTime;
        if (finishTime != 0){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(finishTime, writer);}
        int buyCount = value.buyCount;
        if (buyCount != 0){ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(buyCount, writer);}
        int iRegionBuyCount = value.iRegionBuyCount;
        if (iRegionBuyCount != 0){ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iRegionBuyCount, writer);}
        int iRewardRecord = value.iRewardRecord;
        if (iRewardRecord != 0){ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iRewardRecord, writer);}
    }
    /// <summary>
    /// Reads a CashGiftBagItem field by field, with each of the five cases reading one Int32 into
    /// its member. Fields absent from the stream keep the values the instance had on entry, or the
    /// constructor's values when a new instance is made.
    /// </summary>
    private static global::sanguoprotocol.CashGiftBagItem Read(global::sanguoprotocol.CashGiftBagItem value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.id = reader.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.finishTime = reader.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.buyCount = reader.ReadInt32();
                    continue;
                }
                case 4:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iRegionBuyCount = reader.ReadInt32();
                    continue;
                }
                case 5:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iRewardRecord = reader.ReadInt32();
                    continue;
                }
            }
            // Unknown numbers, such as a sixth field, fall through the switch to here and are
            // skipped after the instance is ensured.
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // Returning a new instance here means a zero-length item sub-message still adds a real
        // element to the caller's list rather than a null.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.CashGiftBagItem created = new global::sanguoprotocol.CashGiftBagItem();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes an SCCashGiftBagList. Each CashGiftBagItem in list becomes a field-1 sub-message
    /// written through the CashGiftBagItem overload above, followed by isDayFirstLogin as field 2
    /// only when true.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCCashGiftBagList value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCCashGiftBagList))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCCashGiftBagList), value.GetType()); }
        List<global::sanguoprotocol.CashGiftBagItem> list = value.list;
        if (list != null)
        {
            int index = 0;
            int count = list.Count;
            while(index < count)
            {
                global::sanguoprotocol.CashGiftBagItem item = list[index];
                // The header precedes each item, so n items produce n groups of header, length and
                // body; for example, two all-zero items yield two headers, each with length zero.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token from StartSubItem must be the one passed to EndSubItem after the
                // nested Write, which closes the item's length-delimited block.
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
                index++;
            }
        }
        bool isDayFirstLogin = value.isDayFirstLogin;
        // False is the default and is not sent.
        if (isDayFirstLogin == true){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(isDayFirstLogin, writer);}
    }
    /// <summary>
    /// Reads an SCCashGiftBagList, building each element with the CashGiftBagItem Read overload
    /// above and appending it to list; isDayFirstLogin arrives as field 2.
    /// </summary>
    private static global::sanguoprotocol.SCCashGiftBagList Read(global::sanguoprotocol.SCCashGiftBagList value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCCashGiftBagList created = new global::sanguoprotocol.SCCashGiftBagList();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::sanguoprotocol.SCCashGiftBagList target = value;
                    // An existing list is extended rather than replaced, so reading into a
                    // pre-filled object keeps its earlier items ahead of the new ones.
                    List<global::sanguoprotocol.CashGiftBagItem> list = target.list;
                    List<global::sanguoprotocol.CashGiftBagItem> original = list;
                    if (list == null)
                    {
                        list = new List<global::sanguoprotocol.CashGiftBagItem>();
                    }
                    // Consecutive field-1 entries are consumed in the inner loop;
                    // TryReadFieldHeader leaves any different header for the outer loop to read.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        // StartSubItem bounds the reader to this item's length, so the
                        // CashGiftBagItem Read loop ends at the item boundary and EndSubItem
                        // resumes the list.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Starting from null, the item reader builds and returns a new
                        // CashGiftBagItem even for an empty sub-message, so no null entries are
                        // added.
                        global::sanguoprotocol.CashGiftBagItem item = Read((global::sanguoprotocol.CashGiftBagItem)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(item);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    // A non-null single signals a list created above; if it is the same reference
                    // as original, the object's list already holds the items.
                    List<global::sanguoprotocol.CashGiftBagItem> single = (object.ReferenceEquals(original, list))
                        ? null
                        : list;
                    if (single == null) { }
                    else { target.list = single; }
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCCashGiftBagList created = new global::sanguoprotocol.SCCashGiftBagList();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.isDayFirstLogin = reader.ReadBoolean();
                    continue;
                }
            }
            // Unknown field numbers land here after the switch; the instance is ensured first and
            // the field is then skipped.
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCCashGiftBagList created = new global::sanguoprotocol.SCCashGiftBagList();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // Covers an empty message and makes the return value non-null.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCCashGiftBagList created = new global::sanguoprotocol.SCCashGiftBagList();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes SCBattleArrayInfo as two varint Int32 fields and a boolean, each omitted at its
    /// default of zero or false.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCBattleArrayInfo value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCBattleArrayInfo))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCBattleArrayInfo), value.GetType()); }
        int battleArrayRank = value.battleArrayRank;
        // Because zero is not sent, a zero rank round-trips only if the reading object's member
        // already holds zero.
        if (battleArrayRank != 0){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(battleArrayRank, writer);}
        int enhanceMultiPower = value.enhanceMultiPower;
        if (enhanceMultiPower != 0){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(enhanceMultiPower, writer);}
        bool levelChanged = value.levelChanged;
        if (levelChanged == true){ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(levelChanged, writer);}
    }
    /// <summary>
    /// Reads SCBattleArrayInfo with one case per field; the instance is created on the first field
    /// seen, and numbers other than 1 to 3 are skipped.
    /// </summary>
    private static global::sanguoprotocol.SCBattleArrayInfo Read(global::sanguoprotocol.SCBattleArrayInfo value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCBattleArrayInfo created = new global::sanguoprotocol.SCBattleArrayInfo();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.battleArrayRank = reader.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCBattleArrayInfo created = new global::sanguoprotocol.SCBattleArrayInfo();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.enhanceMultiPower = reader.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCBattleArrayInfo created = new global::sanguoprotocol.SCBattleArrayInfo();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // ReadBoolean interprets the varint that WriteBoolean produced; since the
                    // Write above only ever sends true, a present field 3 from it sets
                    // levelChanged to true.
                    value.levelChanged = reader.ReadBoolean();
                    continue;
                }
            }
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCBattleArrayInfo created = new global::sanguoprotocol.SCBattleArrayInfo();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // A message with no fields still produces a default SCBattleArrayInfo.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCBattleArrayInfo created = new global::sanguoprotocol.SCBattleArrayInfo();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes SCTreasureLottery. iOpType and iLuckyPoint are written as optional varints, and
    /// the kItems and iItemPos integer lists as repeated fields 2 and 4, with one header per value.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCTreasureLottery value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCTreasureLottery))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTreasureLottery), value.GetType()); }
        int iOpType = value.iOpType;
        if (iOpType != 0){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iOpType, writer);}
        List<int> kItems = value.kItems;
        if (kItems != null)
        {
            // Values are written unpacked, each with its own field-2 header. For example, kItems
            // [5, 0, 7] writes three headers, and the zero is kept because list elements are not
            // filtered like scalar defaults.
            foreach (int val in kItems)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
           }
        }
        int iLuckyPoint = value.iLuckyPoint;
        if (iLuckyPoint != 0){ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iLuckyPoint, writer);}
        // iItemPos is written after iLuckyPoint, so field numbers go out in ascending order 1 to 4
        // even though the lists and scalars alternate.
        List<int> iItemPos = value.iItemPos;
        if (iItemPos != null)
        {
            // Each position gets its own field-4 header; a null list is skipped and an empty list
            // writes nothing.
            foreach (int val in iItemPos)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
           }
        }
    }
    /// <summary>
    /// Reads SCTreasureLottery. The two int list fields accept both the unpacked form the Write
    /// above produces and the packed form, appending to any list already on the object.
    /// </summary>
    private static global::sanguoprotocol.SCTreasureLottery Read(global::sanguoprotocol.SCTreasureLottery value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iOpType = reader.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::sanguoprotocol.SCTreasureLottery target = value;
                    List<int> list = target.kItems;
                    List<int> original = list;
                    if (list == null)
                    {
                        list = new List<int>();
                    }
                    // A length-delimited wire type means the values are packed into one block; any
                    // other wire type is treated as one unpacked value per header.
                    if (reader.WireType != WireType.String)
                    {
                        // In the unpacked form, one Int32 is read and reading continues while the
                        // next header is again field 2; for example, headers 2, 2, 3 read two
                        // values and leave field 3 for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        // In the packed form, StartSubItem limits reading to the block's length
                        // and HasSubValue reports whether varint data remains inside it, so a
                        // block of three varints adds three values and an empty block adds none.
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            list.Add(reader.ReadInt32());
                        }
                        // EndSubItem runs after the block is drained so the reader resumes at the
                        // next field of the message.
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    // As with message lists, only a newly created list needs assigning back.
                    List<int> single = (object.ReferenceEquals(original, list))
                        ? null
                        : list;
                    if (single == null) { }
                    else { target.kItems = single; }
                    continue;
                }
                case 3:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iLuckyPoint = reader.ReadInt32();
                    continue;
                }
                case 4:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // iItemPos uses the same packed-or-unpacked logic as kItems under field 4, and
                    // the two lists fill independently even if their entries are mixed together in
                    // the stream.
                    global::sanguoprotocol.SCTreasureLottery target = value;
                    List<int> list = target.iItemPos;
                    List<int> original = list;
                    if (list == null)
                    {
                        list = new List<int>();
                    }
                    if (reader.WireType != WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            list.Add(reader.ReadInt32());
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    {
                        SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(WireType.Variant, reader))
                        {
                            list.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    List<int> single = (object.ReferenceEquals(original, list))
                        ? null
                        : list;
                    if (single == null) { }
                    else { target.iItemPos = single; }
                    continue;
                }
            }
            // Any field number other than 1 to 4 reaches here and is skipped.
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // An empty message returns a new default instance.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCTreasureLottery created = new global::sanguoprotocol.SCTreasureLottery();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes SelfAvatar as three optional varint Int32 fields for icon, icon type and frame,
    /// numbered 1 to 3 and omitted when zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.SelfAvatar value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SelfAvatar))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SelfAvatar), value.GetType()); }
        int iAvatarIcon = value.iAvatarIcon;
        if (iAvatarIcon != 0){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iAvatarIcon, writer);}
        int iAvatarIconType = value.iAvatarIconType;
        if (iAvatarIconType != 0){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iAvatarIconType, writer);}
        int iAvatarFrame = value.iAvatarFrame;
        if (iAvatarFrame != 0){ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iAvatarFrame, writer);}
    }
    /// <summary>
    /// Reads SelfAvatar. Each present field overwrites its member, absent fields keep their prior
    /// values, and unknown numbers are skipped.
    /// </summary>
    private static global::sanguoprotocol.SelfAvatar Read(global::sanguoprotocol.SelfAvatar value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SelfAvatar created = new global::sanguoprotocol.SelfAvatar();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iAvatarIcon = reader.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SelfAvatar created = new global::sanguoprotocol.SelfAvatar();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iAvatarIconType = reader.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SelfAvatar created = new global::sanguoprotocol.SelfAvatar();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.iAvatarFrame = reader.ReadInt32();
                    continue;
                }
            }
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SelfAvatar created = new global::sanguoprotocol.SelfAvatar();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // A SelfAvatar sub-message of length zero still yields an instance here.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SelfAvatar created = new global::sanguoprotocol.SelfAvatar();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes SCAvatarInfo as two raw byte fields; a null array is omitted, while an empty
    /// array is still written as a header with length zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCAvatarInfo value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCAvatarInfo))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCAvatarInfo), value.GetType()); }
        byte[] arrAvatarIcon = value.arrAvatarIcon;
        if (arrAvatarIcon == null){}
        else
        {ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // WriteBytes emits the length followed by the bytes unchanged; the array contents are not
        // interpreted here.
        ProtoWriter.WriteBytes(arrAvatarIcon, writer);}
        byte[] arrAvatarFrame = value.arrAvatarFrame;
        if (arrAvatarFrame == null){}
        else
        {ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        ProtoWriter.WriteBytes(arrAvatarFrame, writer);}
    }
    /// <summary>
    /// Reads SCAvatarInfo's two byte fields with AppendBytes, so repeated occurrences of the same
    /// field combine into one array.
    /// </summary>
    private static global::sanguoprotocol.SCAvatarInfo Read(global::sanguoprotocol.SCAvatarInfo value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCAvatarInfo created = new global::sanguoprotocol.SCAvatarInfo();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::sanguoprotocol.SCAvatarInfo target = value;
                    // AppendBytes receives the current array and returns it extended with the
                    // field's bytes. For example, an existing 4-byte arrAvatarIcon plus a 3-byte
                    // field gives a 7-byte array, and a null current value gives just the 3 bytes
                    // read.
                    byte[] single = ProtoBuf.ProtoReader.AppendBytes(value.arrAvatarIcon, reader);
                    // The result is stored back only when AppendBytes returns an array.
                    if (single == null){}
                    else { target.arrAvatarIcon = single; }
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCAvatarInfo created = new global::sanguoprotocol.SCAvatarInfo();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    global::sanguoprotocol.SCAvatarInfo target = value;
                    // Frame bytes follow the same append rule under field 2, independent of the
                    // icon bytes.
                    byte[] single = ProtoBuf.ProtoReader.AppendBytes(value.arrAvatarFrame, reader);
                    if (single == null){}
                    else { target.arrAvatarFrame = single; }
                    continue;
                }
            }
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCAvatarInfo created = new global::sanguoprotocol.SCAvatarInfo();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // A message with no fields still returns a default instance, never null.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCAvatarInfo created = new global::sanguoprotocol.SCAvatarInfo();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes SCAvatarHint as two booleans, each written only when true; a hint with both flags
    /// false serializes to zero bytes.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCAvatarHint value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.SCAvatarHint))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCAvatarHint), value.GetType()); }
        bool bNewAvatarIcon = value.bNewAvatarIcon;
        if (bNewAvatarIcon == true){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(bNewAvatarIcon, writer);}
        bool bNewAvatarFrame = value.bNewAvatarFrame;
        if (bNewAvatarFrame == true){ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(bNewAvatarFrame, writer);}
    }
    /// <summary>
    /// Reads SCAvatarHint's two flags. A missing flag leaves the member as it was, so a reused
    /// instance with a flag already set keeps it set unless the stream carries that field.
    /// </summary>
    private static global::sanguoprotocol.SCAvatarHint Read(global::sanguoprotocol.SCAvatarHint value, ProtoBuf.ProtoReader reader)
    {
        int header;
        while ((header = reader.ReadFieldHeader()) > 0)
        {
            switch (header)
            {
                case 1:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCAvatarHint created = new global::sanguoprotocol.SCAvatarHint();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.bNewAvatarIcon = reader.ReadBoolean();
                    continue;
                }
                case 2:
                {
                    if (object.ReferenceEquals(value, null))
                    {
                        global::sanguoprotocol.SCAvatarHint created = new global::sanguoprotocol.SCAvatarHint();
                        ProtoBuf.ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    value.bNewAvatarFrame = reader.ReadBoolean();
                    continue;
                }
            }
            if (object.ReferenceEquals(value, null))
            {
                global::sanguoprotocol.SCAvatarHint created = new global::sanguoprotocol.SCAvatarHint();
                ProtoBuf.ProtoReader.NoteObject(created, reader);
                value = created;
            }
            reader.SkipField();
        }
        // A zero-length hint message still returns an instance.
        if (object.ReferenceEquals(value, null))
        {
            global::sanguoprotocol.SCAvatarHint created = new global::sanguoprotocol.SCAvatarHint();
            ProtoBuf.ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Serializes a DateRoom. The room id is field 1, the kRed and kBlue GlobalPlayer messages are
    /// fields 2 and 3, every viewer in kViewer is a repeated field 4, and kBattleInfo is field 5;
    /// null members and a zero id are omitted.
    /// </summary>
    private static void Write(global::sanguoprotocol.DateRoom value, ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(value.GetType(), typeof(global::sanguoprotocol.DateRoom))) { }
        else { TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.DateRoom), value.GetType()); }
        int iRoomId = value.iRoomId;
        if (iRoomId != 0){ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(iRoomId, writer);}
        global::sanguoprotocol.GlobalPlayer kRed = value.kRed;
        // A null kRed writes nothing; a present one is wrapped in a length-delimited sub-item and
        // written by the GlobalPlayer overload.
        if (kRed == null){}
        else
        {ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
        // This token is closed by EndSubItem before the next field starts, so the sub-items for
        // red, blue, viewers and battle info follow one another rather than nesting.
        SubItemToken token = ProtoWriter.StartSubItem(kRed, writer);
        Write(kRed, writer);
        ProtoWriter.EndSubItem(token, writer);}
        global::sanguoprotocol.GlobalPlayer kBlue = value.kBlue;
        if (kBlue == null){}
        else
        {ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
        // kBlue uses field 3 with the same sub-item framing, so red and blue are told apart by
        // field number alone.
        SubItemToken token = ProtoWriter.StartSubItem(kBlue, writer);
        Write(kBlue, writer);
        ProtoWriter.EndSubItem(token, writer);}
        List<global::sanguoprotocol.GlobalPlayer> kViewer = value.kViewer;
        if (kViewer != null)
        {
            // Viewers are written as one field-4 entry each, in list order; an empty or null
            // kViewer writes none.
            int index = 0;
            int count = kViewer.Count;
            while(index < count)
            {
                global::sanguoprotocol.GlobalPlayer item = kViewer[index];
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
                index++;
            }
        }
        // kBattleInfo comes last, as field 5, written through the BattleInfo overload only when
        // present.
        global::sanguoprotocol.BattleInfo kBattleInfo = value.kBattleInfo;
        if (kBattleInfo == null){}
        else
        {ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
        SubItemToken token = ProtoWriter.StartSubItem(kBattleInfo, writer);
        Write(kBattleInfo, writer);
        ProtoWriter.EndSubItem(token, writer);}
    }

}
