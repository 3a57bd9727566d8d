/*
 * Encodes and decodes several sanguoprotocol message types in the protobuf wire format, as
 * overloads on the partial sanguoSerializer type model built on protobuf-net's ProtoWriter and
 * ProtoReader. Each Write first rejects any instance whose runtime type is not exactly the
 * declared one, then emits its fields in ascending field-number order. Each Read loops over field
 * headers, creates its target object when the first header arrives, and skips unknown field
 * numbers. Nested messages and repeated entries are framed as length-delimited sub-items: a
 * container's Write calls the element's Write between StartSubItem and EndSubItem, and its Read
 * calls the element's Read with a null target between the matching reader calls. Every Read
 * returns a non-null object, even for empty input.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Decodes one SCRechargeBackAsset. A non-null value is updated in place, so fields absent from
    /// the input keep their current values; a null value gets a fresh object on the first header
    /// seen, whatever its number.
    /// </summary>
    private static sanguoprotocol.SCRechargeBackAsset Read(sanguoprotocol.SCRechargeBackAsset value, ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number and returns 0 once the current sub-item or
        // the stream is exhausted, so the loop consumes exactly one message's fields in whatever
        // order they arrive.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created inside each case rather than before the loop, so
                    // NoteObject registers it with the reader at the moment the first field
                    // arrives; every Read overload below repeats this pattern in each case.
                    if (value == null)
                    {
                        sanguoprotocol.SCRechargeBackAsset exInstance = new sanguoprotocol.SCRechargeBackAsset();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    value.iFirstActivityID = source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        sanguoprotocol.SCRechargeBackAsset exInstance1 = new sanguoprotocol.SCRechargeBackAsset();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    value.bRecharged = source.ReadBoolean();
                    break;
                case 3:
                    if (value == null)
                    {
                        sanguoprotocol.SCRechargeBackAsset exInstance2 = new sanguoprotocol.SCRechargeBackAsset();
                        ProtoReader.NoteObject(exInstance2, source);
                        value = exInstance2;
                    }
                    value.iAcitivityID = source.ReadInt32();
                    break;
                case 4:
                    if (value == null)
                    {
                        sanguoprotocol.SCRechargeBackAsset exInstance3 = new sanguoprotocol.SCRechargeBackAsset();
                        ProtoReader.NoteObject(exInstance3, source);
                        value = exInstance3;
                    }
                    // Field 4 holds length-delimited bytes, and AppendBytes joins the new payload
                    // onto whatever bitFlag already holds. If field 4 occurs twice, first with 2
                    // bytes and then with 3, bitFlag ends up 5 bytes long rather than being
                    // replaced.
                    var tmp = value;
                    var temp = ProtoReader.AppendBytes(value.bitFlag, source);
                    // If AppendBytes returns null, bitFlag is left as it was.
                    if (null != temp)
                        tmp.bitFlag = temp;
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.SCRechargeBackAsset exInstance4 = new sanguoprotocol.SCRechargeBackAsset();
                        ProtoReader.NoteObject(exInstance4, source);
                        value = exInstance4;
                    }
                    // SkipField consumes the unknown field's payload according to its wire type,
                    // so the loop stays aligned on the next header instead of misreading the
                    // payload as a header.
                    source.SkipField();
                    break;
            }
        }
        // Reached when the input had no fields at all, such as an empty sub-item, and value was
        // null; creating the object here means the caller never receives null.
        if (value == null)
        {
            sanguoprotocol.SCRechargeBackAsset exInstance5 = new sanguoprotocol.SCRechargeBackAsset();
            ProtoReader.NoteObject(exInstance5, source);
            value = exInstance5;
        }
        return value;
    }
    /// <summary>
    /// Encodes SCLunaCardData as four varint fields, 1 to 4. All four are written unconditionally,
    /// so false and 0 still cost bytes: bPaid = false emits header 0x08 followed by 0x00.
    /// </summary>
    private static void Write(sanguoprotocol.SCLunaCardData instance, ProtoWriter dest)
    {
        // Only the exact type passes: a derived instance makes ThrowUnexpectedSubtype throw, and a
        // null instance throws NullReferenceException at the GetType call.
        if (instance.GetType() != typeof(sanguoprotocol.SCLunaCardData))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCLunaCardData), instance.GetType());
        }
        bool bPaid = instance.bPaid;
        // A header packs field number and wire type as (field << 3) | type. Field 1 with Variant
        // (0) gives the single byte 0x08, and field 2 gives 0x10.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(bPaid, dest);
        int iActivityID = instance.iActivityID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        // WriteInt32 sign-extends negative values, so an iActivityID of -1 takes ten varint bytes,
        // while 300 takes two (0xAC 0x02).
        ProtoWriter.WriteInt32(iActivityID, dest);
        long iBuyEndTime = instance.iBuyEndTime;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        // iBuyEndTime and iCDEndTime are 64-bit values written as plain varints rather than
        // zigzag, so negative values also cost ten bytes.
        ProtoWriter.WriteInt64(iBuyEndTime, dest);
        long iCDEndTime = instance.iCDEndTime;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt64(iCDEndTime, dest);
    }

    /// <summary>
    /// Decodes SCLunaCardData with the same lazy-creation loop. Its field numbers and read types
    /// mirror the Write overload above, so changing a number or type in one requires the same
    /// change in the other.
    /// </summary>
    private static sanguoprotocol.SCLunaCardData Read(sanguoprotocol.SCLunaCardData value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardData exInstance = new sanguoprotocol.SCLunaCardData();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    value.bPaid = source.ReadBoolean();
                    break;
                case 2:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardData exInstance1 = new sanguoprotocol.SCLunaCardData();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    value.iActivityID = source.ReadInt32();
                    break;
                case 3:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardData exInstance2 = new sanguoprotocol.SCLunaCardData();
                        ProtoReader.NoteObject(exInstance2, source);
                        value = exInstance2;
                    }
                    value.iBuyEndTime = source.ReadInt64();
                    break;
                case 4:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardData exInstance3 = new sanguoprotocol.SCLunaCardData();
                        ProtoReader.NoteObject(exInstance3, source);
                        value = exInstance3;
                    }
                    value.iCDEndTime = source.ReadInt64();
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardData exInstance4 = new sanguoprotocol.SCLunaCardData();
                        ProtoReader.NoteObject(exInstance4, source);
                        value = exInstance4;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.SCLunaCardData exInstance5 = new sanguoprotocol.SCLunaCardData();
            ProtoReader.NoteObject(exInstance5, source);
            value = exInstance5;
        }
        return value;
    }
    /// <summary>
    /// Encodes SCLunaCardAsset as a repeated, unpacked field 1. Each list entry gets its own
    /// header, 0x0A (field 1, wire type String), followed by a length-prefixed SCLunaCardData.
    /// </summary>
    private static void Write(sanguoprotocol.SCLunaCardAsset instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SCLunaCardAsset))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCLunaCardAsset), instance.GetType());
        }
        List<sanguoprotocol.SCLunaCardData> kLunaCardDatas = instance.kLunaCardDatas;
        // A null list writes nothing, which a reader cannot tell apart from an empty list. The
        // early return drops nothing else only because this list is the last field written.
        if (kLunaCardDatas == null)
        {
            return;
        }
        // Entries are not checked for null, so a null element is passed on to StartSubItem and
        // Write rather than skipped.
        foreach (sanguoprotocol.SCLunaCardData scLunaCardDatum in kLunaCardDatas)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem opens a length-delimited section whose length EndSubItem settles once
            // the nested Write returns. The token ties the two calls together, so they must stay
            // paired around exactly one nested Write.
            SubItemToken subItemToken = ProtoWriter.StartSubItem(scLunaCardDatum, dest);
            Write(scLunaCardDatum, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
        }
    }

    /// <summary>
    /// Decodes SCLunaCardAsset; field 1 entries are appended to kLunaCardDatas, and any other field
    /// number is skipped.
    /// </summary>
    private static sanguoprotocol.SCLunaCardAsset Read(sanguoprotocol.SCLunaCardAsset value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardAsset exInstance = new sanguoprotocol.SCLunaCardAsset();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    // The list the object already holds is kept, and new entries are appended to
                    // it. Reading into a value whose list already has entries therefore extends
                    // that list instead of replacing it.
                    sanguoprotocol.SCLunaCardAsset sCLunaCardAsset = value;
                    List<sanguoprotocol.SCLunaCardData> kLunaCardDatas = sCLunaCardAsset.kLunaCardDatas;
                    List<sanguoprotocol.SCLunaCardData> list = kLunaCardDatas;
                    // A new list is created only when none exists. The variable list still holds
                    // the original reference (null in that case), so the check after the loop can
                    // tell the two cases apart.
                    if (kLunaCardDatas == null)
                    {
                        kLunaCardDatas = new List<sanguoprotocol.SCLunaCardData>();
                    }
                    // The current field number is saved so the do/while can consume a run of
                    // consecutive field-1 entries without going back through the switch.
                    int fieldNumber = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only if it carries the same
                    // field number, and otherwise leaves it for the outer ReadFieldHeader. For
                    // headers 1, 1, 1, 2 this loop runs three times, then field 2 goes to the
                    // default branch.
                    do
                    {
                        // Each entry is read inside its own sub-item. Passing null to Read forces
                        // a fresh SCLunaCardData per entry, and the inner field loop ends at the
                        // sub-item's boundary instead of running into the next entry.
                        SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                        sanguoprotocol.SCLunaCardData sCLunaCardDatum = Read((sanguoprotocol.SCLunaCardData)null, source);
                        ProtoReader.EndSubItem(subItemToken, source);
                        kLunaCardDatas.Add(sCLunaCardDatum);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // When the original list was reused, list equals kLunaCardDatas and the result
                    // is null, so nothing is assigned; only a newly created list is stored. If
                    // field 1 appears again after some other field, this case runs again, finds
                    // the stored list, and appends to it in place.
                    List<sanguoprotocol.SCLunaCardData> scLunaCardDatas1 = list == kLunaCardDatas ? null : kLunaCardDatas;
                    if (scLunaCardDatas1 == null)
                    {
                        break;
                    }
                    sCLunaCardAsset.kLunaCardDatas = scLunaCardDatas1;
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.SCLunaCardAsset exInstance1 = new sanguoprotocol.SCLunaCardAsset();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.SCLunaCardAsset exInstance2 = new sanguoprotocol.SCLunaCardAsset();
            ProtoReader.NoteObject(exInstance2, source);
            value = exInstance2;
        }
        return value;
    }
    /// <summary>
    /// Encodes SCGiftPackageItem. Fields 1 and 2 are always written, while fields 3 and 4 are left
    /// out when checkConditionOK is false or endTime is 0.
    /// </summary>
    private static void Write(sanguoprotocol.SCGiftPackageItem instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SCGiftPackageItem))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGiftPackageItem), instance.GetType());
        }
        int nPackageID = instance.nPackageID;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(nPackageID, dest);
        // BoughtCount is unsigned and always written, so a count of 0 still costs two bytes (0x10
        // 0x00).
        uint boughtCount = instance.BoughtCount;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(boughtCount, dest);
        bool checkConditionOK = instance.checkConditionOK;
        // Leaving out a false flag saves two bytes (0x18 0x00). On reading, an absent field 3
        // leaves checkConditionOK at whatever the newly built object holds.
        if (checkConditionOK)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(checkConditionOK, dest);
        }
        uint endTime = instance.endTime;
        // endTime follows the same rule: 0 is not written, so a reader cannot tell 0 from an
        // absent field. A value of 1 costs header 0x20 plus one byte.
        if (endTime != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(endTime, dest);
        }
    }

    /// <summary>
    /// Decodes SCGiftPackageItem. The four cases mirror the Write overload, and fields 3 and 4 are
    /// simply left untouched when absent, because the writer may omit them.
    /// </summary>
    private static sanguoprotocol.SCGiftPackageItem Read(sanguoprotocol.SCGiftPackageItem value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackageItem exInstance = new sanguoprotocol.SCGiftPackageItem();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    value.nPackageID = source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackageItem exInstance1 = new sanguoprotocol.SCGiftPackageItem();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    value.BoughtCount = source.ReadUInt32();
                    break;
                case 3:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackageItem exInstance2 = new sanguoprotocol.SCGiftPackageItem();
                        ProtoReader.NoteObject(exInstance2, source);
                        value = exInstance2;
                    }
                    value.checkConditionOK = source.ReadBoolean();
                    break;
                case 4:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackageItem exInstance3 = new sanguoprotocol.SCGiftPackageItem();
                        ProtoReader.NoteObject(exInstance3, source);
                        value = exInstance3;
                    }
                    value.endTime = source.ReadUInt32();
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackageItem exInstance4 = new sanguoprotocol.SCGiftPackageItem();
                        ProtoReader.NoteObject(exInstance4, source);
                        value = exInstance4;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.SCGiftPackageItem exInstance5 = new sanguoprotocol.SCGiftPackageItem();
            ProtoReader.NoteObject(exInstance5, source);
            value = exInstance5;
        }
        return value;
    }
    /// <summary>
    /// Encodes SCGiftPackgeAsset: autoSend as field 1, only when true, then each gift item as its
    /// own length-delimited field 2 entry.
    /// </summary>
    private static void Write(sanguoprotocol.SCGiftPackgeAsset instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SCGiftPackgeAsset))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGiftPackgeAsset), instance.GetType());
        }
        bool autoSend = instance.autoSend;
        if (autoSend)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(autoSend, dest);
        }
        List<sanguoprotocol.SCGiftPackageItem> giftItems = instance.giftItems;
        // The early return skips only the list because giftItems is the last field. A field
        // written after it would need the guarded form used for Weapon below, or it would be lost
        // whenever the list is null.
        if (giftItems == null)
        {
            return;
        }
        foreach (sanguoprotocol.SCGiftPackageItem scGiftPackageItem in giftItems)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(scGiftPackageItem, dest);
            Write(scGiftPackageItem, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
        }
    }

    /// <summary>
    /// Decodes SCGiftPackgeAsset. Runs of field 2 use the same reuse-or-create list handling as
    /// SCLunaCardAsset, and field 1 is read as a bool.
    /// </summary>
    private static sanguoprotocol.SCGiftPackgeAsset Read(sanguoprotocol.SCGiftPackgeAsset value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackgeAsset exInstance = new sanguoprotocol.SCGiftPackgeAsset();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    value.autoSend = source.ReadBoolean();
                    break;
                case 2:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackgeAsset exInstance1 = new sanguoprotocol.SCGiftPackgeAsset();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    sanguoprotocol.SCGiftPackgeAsset sCGiftPackgeAsset = value;
                    List<sanguoprotocol.SCGiftPackageItem> giftItems = sCGiftPackgeAsset.giftItems;
                    List<sanguoprotocol.SCGiftPackageItem> list = giftItems;
                    if (giftItems == null)
                    {
                        giftItems = new List<sanguoprotocol.SCGiftPackageItem>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                        sanguoprotocol.SCGiftPackageItem sCGiftPackageItem = Read((sanguoprotocol.SCGiftPackageItem)null, source);
                        ProtoReader.EndSubItem(subItemToken, source);
                        giftItems.Add(sCGiftPackageItem);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    // As with kLunaCardDatas, giftItems is assigned back only when it was created
                    // here; an existing list is extended in place.
                    List<sanguoprotocol.SCGiftPackageItem> scGiftPackageItems1 = list == giftItems ? null : giftItems;
                    if (scGiftPackageItems1 == null)
                    {
                        break;
                    }
                    sCGiftPackgeAsset.giftItems = scGiftPackageItems1;
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.SCGiftPackgeAsset exInstance2 = new sanguoprotocol.SCGiftPackgeAsset();
                        ProtoReader.NoteObject(exInstance2, source);
                        value = exInstance2;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.SCGiftPackgeAsset exInstance3 = new sanguoprotocol.SCGiftPackgeAsset();
            ProtoReader.NoteObject(exInstance3, source);
            value = exInstance3;
        }
        return value;
    }
    /// <summary>
    /// Encodes RepeatBattleResult: three int32 varints are always written, then two repeated
    /// message fields, Weapon as field 4 and resources as field 5, each entry in its own sub-item.
    /// </summary>
    private static void Write(sanguoprotocol.RepeatBattleResult instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.RepeatBattleResult))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.RepeatBattleResult), instance.GetType());
        }
        int index = instance.index;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(index, dest);
        int iCardID = instance.iCardID;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(iCardID, dest);
        int iCardSoup = instance.iCardSoup;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(iCardSoup, dest);
        List<sanguoprotocol.OneMagicWeapon> weapon = instance.Weapon;
        // Weapon is guarded with an if rather than an early return because resources still has to
        // be written after it. A null Weapon just emits no field-4 entries.
        if (weapon != null)
        {
            foreach (sanguoprotocol.OneMagicWeapon oneMagicWeapon in weapon)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                SubItemToken subItemToken = ProtoWriter.StartSubItem(oneMagicWeapon, dest);
                Write(oneMagicWeapon, dest);
                ProtoWriter.EndSubItem(subItemToken, dest);
            }
        }
        List<sanguoprotocol.stGoods> resources = instance.resources;
        // resources is the last field, so returning on null here drops nothing else.
        if (resources == null)
        {
            return;
        }
        foreach (sanguoprotocol.stGoods stGood in resources)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken subItemToken1 = ProtoWriter.StartSubItem(stGood, dest);
            Write(stGood, dest);
            ProtoWriter.EndSubItem(subItemToken1, dest);
        }
    }

    /// <summary>
    /// Decodes RepeatBattleResult. Fields 4 and 5 each collect runs of sub-items into their own
    /// list, and interleaved entries still land in the right list because each later run reuses the
    /// list stored by the earlier one.
    /// </summary>
    private static sanguoprotocol.RepeatBattleResult Read(sanguoprotocol.RepeatBattleResult value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    value.index = source.ReadInt32();
                    break;
                case 2:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance1 = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    value.iCardID = source.ReadInt32();
                    break;
                case 3:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance2 = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance2, source);
                        value = exInstance2;
                    }
                    value.iCardSoup = source.ReadInt32();
                    break;
                case 4:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance3 = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance3, source);
                        value = exInstance3;
                    }
                    sanguoprotocol.RepeatBattleResult repeatBattleResult = value;
                    List<sanguoprotocol.OneMagicWeapon> weapon = repeatBattleResult.Weapon;
                    List<sanguoprotocol.OneMagicWeapon> list = weapon;
                    if (weapon == null)
                    {
                        weapon = new List<sanguoprotocol.OneMagicWeapon>();
                    }
                    // Tracing headers 4, 4, 5, 4: the first run adds two weapons and stores the
                    // new list, field 5 fills resources, and the final field-4 entry is appended
                    // to the stored Weapon list without reassignment.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                        sanguoprotocol.OneMagicWeapon oneMagicWeapon = Read((sanguoprotocol.OneMagicWeapon)null, source);
                        ProtoReader.EndSubItem(subItemToken, source);
                        weapon.Add(oneMagicWeapon);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    List<sanguoprotocol.OneMagicWeapon> oneMagicWeapons1 = list == weapon ? null : weapon;
                    if (oneMagicWeapons1 == null)
                    {
                        break;
                    }
                    repeatBattleResult.Weapon = oneMagicWeapons1;
                    break;
                case 5:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance4 = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance4, source);
                        value = exInstance4;
                    }
                    sanguoprotocol.RepeatBattleResult repeatBattleResult1 = value;
                    List<sanguoprotocol.stGoods> resources = repeatBattleResult1.resources;
                    List<sanguoprotocol.stGoods> list1 = resources;
                    if (resources == null)
                    {
                        resources = new List<sanguoprotocol.stGoods>();
                    }
                    int fieldNumber1 = source.FieldNumber;
                    do
                    {
                        SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
                        // Each goods entry is read with a null target, so every entry is a
                        // separate stGoods object.
                        sanguoprotocol.stGoods stGood = Read((sanguoprotocol.stGoods)null, source);
                        ProtoReader.EndSubItem(subItemToken1, source);
                        resources.Add(stGood);
                    }
                    while (source.TryReadFieldHeader(fieldNumber1));
                    List<sanguoprotocol.stGoods> stGoods1 = list1 == resources ? null : resources;
                    if (stGoods1 == null)
                    {
                        break;
                    }
                    repeatBattleResult1.resources = stGoods1;
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResult exInstance5 = new sanguoprotocol.RepeatBattleResult();
                        ProtoReader.NoteObject(exInstance5, source);
                        value = exInstance5;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.RepeatBattleResult exInstance6 = new sanguoprotocol.RepeatBattleResult();
            ProtoReader.NoteObject(exInstance6, source);
            value = exInstance6;
        }
        return value;
    }
    /// <summary>
    /// Encodes RepeatBattleResultList as repeated field 1. Each RepeatBattleResult is nested in its
    /// own sub-item, which in turn nests its weapon and goods sub-items.
    /// </summary>
    private static void Write(sanguoprotocol.RepeatBattleResultList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.RepeatBattleResultList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.RepeatBattleResultList), instance.GetType());
        }
        List<sanguoprotocol.RepeatBattleResult> kResult = instance.kResult;
        if (kResult == null)
        {
            return;
        }
        foreach (sanguoprotocol.RepeatBattleResult repeatBattleResult in kResult)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken subItemToken = ProtoWriter.StartSubItem(repeatBattleResult, dest);
            Write(repeatBattleResult, dest);
            ProtoWriter.EndSubItem(subItemToken, dest);
        }
    }

    /// <summary>
    /// Decodes RepeatBattleResultList. Each field-1 entry is read by the RepeatBattleResult
    /// overload with a null target, so no two entries share an object.
    /// </summary>
    private static sanguoprotocol.RepeatBattleResultList Read(sanguoprotocol.RepeatBattleResultList value, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResultList exInstance = new sanguoprotocol.RepeatBattleResultList();
                        ProtoReader.NoteObject(exInstance, source);
                        value = exInstance;
                    }
                    sanguoprotocol.RepeatBattleResultList repeatBattleResultList = value;
                    List<sanguoprotocol.RepeatBattleResult> kResult = repeatBattleResultList.kResult;
                    List<sanguoprotocol.RepeatBattleResult> list = kResult;
                    if (kResult == null)
                    {
                        kResult = new List<sanguoprotocol.RepeatBattleResult>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        SubItemToken subItemToken = ProtoReader.StartSubItem(source);
                        sanguoprotocol.RepeatBattleResult repeatBattleResult = Read((sanguoprotocol.RepeatBattleResult)null, source);
                        ProtoReader.EndSubItem(subItemToken, source);
                        kResult.Add(repeatBattleResult);
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                    List<sanguoprotocol.RepeatBattleResult> repeatBattleResults1 = list == kResult ? null : kResult;
                    if (repeatBattleResults1 == null)
                    {
                        break;
                    }
                    repeatBattleResultList.kResult = repeatBattleResults1;
                    break;
                default:
                    if (value == null)
                    {
                        sanguoprotocol.RepeatBattleResultList exInstance1 = new sanguoprotocol.RepeatBattleResultList();
                        ProtoReader.NoteObject(exInstance1, source);
                        value = exInstance1;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (value == null)
        {
            sanguoprotocol.RepeatBattleResultList exInstance2 = new sanguoprotocol.RepeatBattleResultList();
            ProtoReader.NoteObject(exInstance2, source);
            value = exInstance2;
        }
        return value;
    }
    /// <summary>
    /// Encodes GuildApplicantInfo. Numeric fields 1 and 3 to 6 are always written, name (field 2)
    /// only when non-null, and avatarinfo (field 7) as a nested sub-item only when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.GuildApplicantInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.GuildApplicantInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildApplicantInfo), instance.GetType());
        }
        uint uid = instance.uid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(uid, dest);
        string name = instance.name;
        // A null name is omitted, while an empty string still produces header 0x12 followed by a
        // zero length, so the two cases differ on the wire.
        if (name != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(name, dest);
        }
        uint level = instance.level;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(level, dest);
        uint fighting = instance.fighting;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(fighting, dest);
        ulong total_contribution = instance.total_contribution;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        // total_contribution is an unsigned 64-bit varint that can take up to ten bytes; 127 fits
        // in one byte, while 128 takes two (0x80 0x01).
        ProtoWriter.WriteUInt64(total_contribution, dest);
        uint friend_warrior = instance.friend_warrior;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(friend_warrior, dest);
        sanguoprotocol.SelfAvatar avatarinfo = instance.avatarinfo;
        // avatarinfo is the last field, so a null value can end the method here; a field added
        // after it would need an if block instead.
        if (avatarinfo == null)
        {
            return;
        }
        ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
        SubItemToken subItemToken = ProtoWriter.StartSubItem(avatarinfo, dest);
        // The SelfAvatar Write runs between StartSubItem and EndSubItem, so its bytes are counted
        // in field 7's length prefix.
        Write(avatarinfo, dest);
        ProtoWriter.EndSubItem(subItemToken, dest);
    }
}
