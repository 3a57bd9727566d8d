/*
 * Encodes and decodes eight sanguoprotocol message types to and from the protobuf wire format by
 * calling protobuf-net's ProtoWriter and ProtoReader directly. Each type has a Write that emits
 * its fields in ascending field-number order and a Read that loops over field headers, sets the
 * matching member and skips unknown numbers. The two asset containers nest their element types:
 * their Write and Read wrap each element in a length-prefixed sub-item and call the element's own
 * Write or Read inside it. Every Read returns a non-null object: it either fills the one passed in
 * or creates a new one and registers it with the reader through NoteObject.
 */
using System;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Fields 1 to 5 are always written as varint Int32 values, so a zero still appears on the wire;
  /// only strNote and iCashGiftBagId are conditional. As in standard protobuf int32 encoding, a
  /// negative value written this way takes ten bytes.
  /// </summary>
  private static void Write(sanguoprotocol.CSReqBuyGoods obj, ProtoBuf.ProtoWriter dest)
  {
    // The type must match exactly. A subclass instance makes ThrowUnexpectedSubtype raise, because
    // this writer emits only the fields of the declared class.
    if (obj.GetType() != typeof (sanguoprotocol.CSReqBuyGoods))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.CSReqBuyGoods), obj.GetType());
    int num1 = obj.iGoodsId;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
    int num2 = obj.iGoodsCount;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    int num3 = obj.iPlatformMoney;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    int num4 = obj.iPlatformType;
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
    int num5 = obj.iZoneID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
    string str = obj.strNote;
    // A null strNote is left out entirely, while an empty string is still written as field 6 with
    // length zero, so the reader can tell the two apart.
    if (str != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(str, dest);
    }
    int num6 = obj.iCashGiftBagId;
    // iCashGiftBagId is sent only when non-zero, so a reader gets 0 whether the sender had 0 or
    // left it unset. The early return works only because this is the last field; a field added
    // after it would be skipped whenever the id is 0.
    if (num6 == 0)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
  }

  /// <summary>
  /// Reads until ReadFieldHeader returns 0, which marks the end of the message or of the enclosing
  /// sub-item. When obj is non-null, incoming fields are merged onto it, so a member absent from
  /// the stream keeps its value. For example, a stream holding only field 2 with value 5 leaves
  /// iGoodsId unchanged and sets iGoodsCount to 5.
  /// </summary>
  private static sanguoprotocol.CSReqBuyGoods Read(sanguoprotocol.CSReqBuyGoods obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          // The object is created lazily on the first header, whatever its field number.
          // NoteObject registers the new instance with the reader before any member is filled.
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iGoodsId = source.ReadInt32();
          continue;
        case 2:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iGoodsCount = source.ReadInt32();
          continue;
        case 3:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iPlatformMoney = source.ReadInt32();
          continue;
        case 4:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iPlatformType = source.ReadInt32();
          continue;
        case 5:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iZoneID = source.ReadInt32();
          continue;
        case 6:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          sanguoprotocol.CSReqBuyGoods csReqBuyGoods1 = obj;
          string str = source.ReadString();
          // A null read leaves any existing strNote untouched instead of clearing it.
          if (str == null)
            continue;
          csReqBuyGoods1.strNote = str;
          continue;
        case 7:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iCashGiftBagId = source.ReadInt32();
          continue;
        // Unknown field numbers are consumed with SkipField so the reader stays aligned on the
        // next header. The object is still created, so a message holding only unknown fields
        // yields a non-null result.
        default:
          if (obj == null)
          {
            obj = new sanguoprotocol.CSReqBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          continue;
      }
    }
    // A message with no headers at all still yields a fresh default object, so callers never
    // receive null.
    if (obj == null)
    {
      sanguoprotocol.CSReqBuyGoods csReqBuyGoods2 = new sanguoprotocol.CSReqBuyGoods();
      ProtoBuf.ProtoReader.NoteObject(csReqBuyGoods2, source);
      obj = csReqBuyGoods2;
    }
    return obj;
  }

  /// <summary>
  /// Fields 1 to 3 are always written; the two strings go out as fields 4 and 5 only when non-null.
  /// </summary>
  private static void Write(sanguoprotocol.SCRltBuyGoods obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.SCRltBuyGoods))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.SCRltBuyGoods), obj.GetType());
    int num1 = obj.iGoodsId;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
    int num2 = obj.iGoodsCount;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    int num3 = obj.iPlatformMoney;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    string str1 = obj.strNote;
    if (str1 != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(str1, dest);
    }
    string str2 = obj.strCooOrderSerial;
    // The early return is correct only while strCooOrderSerial stays the last field written.
    if (str2 == null)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
    ProtoBuf.ProtoWriter.WriteString(str2, dest);
  }

  /// <summary>
  /// Works like the CSReqBuyGoods reader: lazy creation on the first header, merging onto a
  /// supplied object, null strings ignored and unknown fields skipped.
  /// </summary>
  private static sanguoprotocol.SCRltBuyGoods Read(sanguoprotocol.SCRltBuyGoods obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iGoodsId = source.ReadInt32();
          continue;
        case 2:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iGoodsCount = source.ReadInt32();
          continue;
        case 3:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iPlatformMoney = source.ReadInt32();
          continue;
        case 4:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          sanguoprotocol.SCRltBuyGoods scRltBuyGoods1 = obj;
          string str1 = source.ReadString();
          if (str1 == null)
            continue;
          scRltBuyGoods1.strNote = str1;
          continue;
        case 5:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          sanguoprotocol.SCRltBuyGoods scRltBuyGoods2 = obj;
          string str2 = source.ReadString();
          if (str2 == null)
            continue;
          scRltBuyGoods2.strCooOrderSerial = str2;
          continue;
        default:
          if (obj == null)
          {
            obj = new sanguoprotocol.SCRltBuyGoods();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          continue;
      }
    }
    if (obj == null)
    {
      sanguoprotocol.SCRltBuyGoods scRltBuyGoods3 = new sanguoprotocol.SCRltBuyGoods();
      ProtoBuf.ProtoReader.NoteObject(scRltBuyGoods3, source);
      obj = scRltBuyGoods3;
    }
    return obj;
  }

  /// <summary>
  /// A null strCommand produces a message with no fields at all. Read turns that back into a new
  /// GMCommand whose strCommand is not assigned.
  /// </summary>
  private static void Write(sanguoprotocol.GMCommand obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.GMCommand))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.GMCommand), obj.GetType());
    string str = obj.strCommand;
    if (str == null)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
    ProtoBuf.ProtoWriter.WriteString(str, dest);
  }

  private static sanguoprotocol.GMCommand Read(sanguoprotocol.GMCommand obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      // Only field 1 is recognised, so this if/else takes the place of the switch used by the
      // other readers.
      if (num == 1)
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.GMCommand();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        sanguoprotocol.GMCommand gmCommand = obj;
        string str = source.ReadString();
        if (str != null)
          gmCommand.strCommand = str;
      }
      else
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.GMCommand();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        source.SkipField();
      }
    }
    if (obj == null)
    {
      sanguoprotocol.GMCommand gmCommand = new sanguoprotocol.GMCommand();
      ProtoBuf.ProtoReader.NoteObject(gmCommand, source);
      obj = gmCommand;
    }
    return obj;
  }

  /// <summary>
  /// iStartTime is a 64-bit value, written with WriteInt64 to match ReadInt64 in the reader.
  /// </summary>
  private static void Write(sanguoprotocol.ActivityPlayerData obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.ActivityPlayerData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.ActivityPlayerData), obj.GetType());
    int num1 = obj.iID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
    long num2 = obj.iStartTime;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
    // iParam is written unpacked: each element gets its own field-3 header. For [4, 7] the output
    // is header 3, 4, header 3, 7. A null list and an empty list both write nothing for field 3,
    // and both read back as no elements. The early return relies on iParam being the last field.
    List<int> intList = obj.iParam;
    if (intList == null)
      return;
    using (List<int>.Enumerator enumerator = intList.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        int num3 = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
      }
    }
  }

  /// <summary>
  /// Field 3 may arrive packed or unpacked, and the reader handles both. Scalars overwrite, but
  /// list elements are appended to any list the object already holds.
  /// </summary>
  private static sanguoprotocol.ActivityPlayerData Read(sanguoprotocol.ActivityPlayerData obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iID = source.ReadInt32();
          continue;
        case 2:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iStartTime = source.ReadInt64();
          continue;
        case 3:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          sanguoprotocol.ActivityPlayerData activityPlayerData1 = obj;
          // iParam1 begins as the object's current list, and list1 keeps that reference so the
          // comparison after reading can tell whether a new list was created here.
          List<int> iParam1 = activityPlayerData1.iParam;
          List<int> list1 = iParam1;
          if (iParam1 == null)
            iParam1 = new System.Collections.Generic.List<int>();
          // A varint header means unpacked elements. One value is read, then TryReadFieldHeader
          // consumes the next header only if it carries the same field number, so a run of
          // consecutive field-3 entries is gathered in one pass without going back to the switch.
          if (source.WireType != ProtoBuf.WireType.String)
          {
            int fieldNumber = source.FieldNumber;
            do
            {
              iParam1.Add(source.ReadInt32());
            }
            while (source.TryReadFieldHeader(fieldNumber));
          }
          else
          {
            // A String wire type means a packed block. StartSubItem limits reading to the block's
            // length, HasSubValue stays true until that length is used up, and EndSubItem restores
            // the outer limit.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
              iParam1.Add(source.ReadInt32());
            ProtoBuf.ProtoReader.EndSubItem(token, source);
          }
          // The list is assigned back only when it was created here; an existing list has already
          // been appended to in place. Merging [1, 2] with an incoming 3 therefore gives [1, 2, 3]
          // in the same list instance.
          List<int> intList1 = list1 == iParam1 ? null : iParam1;
          if (intList1 == null)
            continue;
          activityPlayerData1.iParam = intList1;
          continue;
        default:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          continue;
      }
    }
    if (obj == null)
    {
      sanguoprotocol.ActivityPlayerData activityPlayerData2 = new sanguoprotocol.ActivityPlayerData();
      ProtoBuf.ProtoReader.NoteObject(activityPlayerData2, source);
      obj = activityPlayerData2;
    }
    return obj;
  }

  private static void Write(sanguoprotocol.ActivityAsset obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.ActivityAsset))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.ActivityAsset), obj.GetType());
    // Each element becomes one field-1 entry with a length-prefixed body. StartSubItem opens the
    // length scope, the element's own Write fills it and EndSubItem closes it. These three calls
    // must stay in this order and balanced, or the prefix and the body will not match.
    List<sanguoprotocol.ActivityPlayerData> list = obj.kActivityAsset;
    if (list == null)
      return;
    using (List<sanguoprotocol.ActivityPlayerData>.Enumerator enumerator = list.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        sanguoprotocol.ActivityPlayerData obj1 = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj1, dest);
        sanguoSerializer.Write(obj1, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
  }

  /// <summary>
  /// Only field 1 is recognised. It holds ActivityPlayerData elements, which are appended to
  /// kActivityAsset, so reading into an object that already has elements extends its list.
  /// </summary>
  private static sanguoprotocol.ActivityAsset Read(sanguoprotocol.ActivityAsset obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      if (num == 1)
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.ActivityAsset();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        sanguoprotocol.ActivityAsset activityAsset = obj;
        List<sanguoprotocol.ActivityPlayerData> kActivityAsset1 = activityAsset.kActivityAsset;
        List<sanguoprotocol.ActivityPlayerData> list = kActivityAsset1;
        if (kActivityAsset1 == null)
          kActivityAsset1 = new System.Collections.Generic.List<sanguoprotocol.ActivityPlayerData>();
        // Each field-1 entry is a nested message. StartSubItem bounds the reader to that element's
        // length, and EndSubItem returns to the outer message before the next header is tried.
        int fieldNumber = source.FieldNumber;
        do
        {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          // Passing null makes the element reader build a fresh ActivityPlayerData each time, so
          // elements are never merged into one another.
          sanguoprotocol.ActivityPlayerData activityPlayerData = sanguoSerializer.Read((sanguoprotocol.ActivityPlayerData) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          kActivityAsset1.Add(activityPlayerData);
        }
        while (source.TryReadFieldHeader(fieldNumber));
        // As with iParam, the list is written back only when it was newly created; otherwise the
        // elements were already added to the existing list.
        List<sanguoprotocol.ActivityPlayerData> activityPlayerDataList = list == kActivityAsset1 ? null : kActivityAsset1;
        if (activityPlayerDataList == null)
          continue;
        activityAsset.kActivityAsset = activityPlayerDataList;
      }
      else
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.ActivityAsset();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        source.SkipField();
      }
    }
    if (obj == null)
    {
      sanguoprotocol.ActivityAsset activityAsset = new sanguoprotocol.ActivityAsset();
      ProtoBuf.ProtoReader.NoteObject(activityAsset, source);
      obj = activityAsset;
    }
    return obj;
  }

  /// <summary>
  /// All four fields are written unconditionally as varint Int32, so zeros appear on the wire.
  /// byteStepRewardedFlag is read and written as a full Int32, so its value is not limited to one
  /// byte.
  /// </summary>
  private static void Write(sanguoprotocol.AccumulationActivityPlayerData obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.AccumulationActivityPlayerData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.AccumulationActivityPlayerData), obj.GetType());
    int num1 = obj.iActivityId;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
    int num2 = obj.iAccumulationAmount;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    int num3 = obj.iRewardedTimes;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    int num4 = obj.byteStepRewardedFlag;
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
  }

  /// <summary>
  /// Each recognised field overwrites its member. If a field number repeats in the stream, the last
  /// value read wins.
  /// </summary>
  private static sanguoprotocol.AccumulationActivityPlayerData Read(sanguoprotocol.AccumulationActivityPlayerData obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
          {
            obj = new sanguoprotocol.AccumulationActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iActivityId = source.ReadInt32();
          continue;
        case 2:
          if (obj == null)
          {
            obj = new sanguoprotocol.AccumulationActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iAccumulationAmount = source.ReadInt32();
          continue;
        case 3:
          if (obj == null)
          {
            obj = new sanguoprotocol.AccumulationActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iRewardedTimes = source.ReadInt32();
          continue;
        case 4:
          if (obj == null)
          {
            obj = new sanguoprotocol.AccumulationActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.byteStepRewardedFlag = source.ReadInt32();
          continue;
        default:
          if (obj == null)
          {
            obj = new sanguoprotocol.AccumulationActivityPlayerData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          continue;
      }
    }
    if (obj == null)
    {
      sanguoprotocol.AccumulationActivityPlayerData activityPlayerData = new sanguoprotocol.AccumulationActivityPlayerData();
      ProtoBuf.ProtoReader.NoteObject(activityPlayerData, source);
      obj = activityPlayerData;
    }
    return obj;
  }

  /// <summary>
  /// The same nesting scheme as ActivityAsset: one length-prefixed field-1 sub-item per element,
  /// each filled by the AccumulationActivityPlayerData writer.
  /// </summary>
  private static void Write(sanguoprotocol.AccumulationActivityAsset obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.AccumulationActivityAsset))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.AccumulationActivityAsset), obj.GetType());
    List<sanguoprotocol.AccumulationActivityPlayerData> list = obj.kAccumulationActivityAsset;
    if (list == null)
      return;
    using (List<sanguoprotocol.AccumulationActivityPlayerData>.Enumerator enumerator = list.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        sanguoprotocol.AccumulationActivityPlayerData obj1 = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj1, dest);
        sanguoSerializer.Write(obj1, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
  }

  /// <summary>
  /// Gathers consecutive field-1 entries into kAccumulationActivityAsset. Each entry is decoded as
  /// its own bounded sub-item into a new AccumulationActivityPlayerData.
  /// </summary>
  private static sanguoprotocol.AccumulationActivityAsset Read(sanguoprotocol.AccumulationActivityAsset obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      if (num == 1)
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.AccumulationActivityAsset();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        sanguoprotocol.AccumulationActivityAsset accumulationActivityAsset = obj;
        List<sanguoprotocol.AccumulationActivityPlayerData> assetActivity1 = accumulationActivityAsset.kAccumulationActivityAsset;
        List<sanguoprotocol.AccumulationActivityPlayerData> list = assetActivity1;
        if (assetActivity1 == null)
          assetActivity1 = new System.Collections.Generic.List<sanguoprotocol.AccumulationActivityPlayerData>();
        int fieldNumber = source.FieldNumber;
        do
        {
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          sanguoprotocol.AccumulationActivityPlayerData activityPlayerData = sanguoSerializer.Read((sanguoprotocol.AccumulationActivityPlayerData) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          assetActivity1.Add(activityPlayerData);
        }
        while (source.TryReadFieldHeader(fieldNumber));
        // The assignment happens only when the list was created during this read; an existing list
        // already holds the appended elements.
        List<sanguoprotocol.AccumulationActivityPlayerData> assetActivityList = list == assetActivity1 ? null : assetActivity1;
        if (assetActivityList == null)
          continue;
        accumulationActivityAsset.kAccumulationActivityAsset = assetActivityList;
      }
      else
      {
        if (obj == null)
        {
          obj = new sanguoprotocol.AccumulationActivityAsset();
          ProtoBuf.ProtoReader.NoteObject(obj, source);
        }
        source.SkipField();
      }
    }
    if (obj == null)
    {
      sanguoprotocol.AccumulationActivityAsset accumulationActivityAsset = new sanguoprotocol.AccumulationActivityAsset();
      ProtoBuf.ProtoReader.NoteObject(accumulationActivityAsset, source);
      obj = accumulationActivityAsset;
    }
    return obj;
  }

  /// <summary>
  /// Fields 1 to 4 are always written. Fields 5 to 8 are left out when null, zero or false, so for
  /// inextopentime, inextclosetime and bNeccessary a reader cannot tell a default value from an
  /// absent one.
  /// </summary>
  private static void Write(sanguoprotocol.ActivityInfoData obj, ProtoBuf.ProtoWriter dest)
  {
    if (obj.GetType() != typeof (sanguoprotocol.ActivityInfoData))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.ActivityInfoData), obj.GetType());
    int num1 = obj.iID;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num1, dest);
    int num2 = obj.iType;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    long num3 = obj.iStartTime;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
    long num4 = obj.iCloseTime;
    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
    byte[] buffer = obj.exBuffer;
    // exBuffer is written as a length-delimited byte field. An empty non-null array is still
    // written, with length zero.
    if (buffer != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteBytes(buffer, dest);
    }
    long num5 = obj.inextopentime;
    // inextopentime and inextclosetime are sent only when non-zero, unlike iStartTime and
    // iCloseTime, which are always written.
    if (num5 != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(num5, dest);
    }
    long num6 = obj.inextclosetime;
    if (num6 != 0L)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt64(num6, dest);
    }
    bool flag = obj.bNeccessary;
    // bNeccessary is written only when true. The early return is correct only while this stays the
    // last field.
    if (!flag)
      return;
    ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
    ProtoBuf.ProtoWriter.WriteBoolean(flag, dest);
  }

  /// <summary>
  /// Reads scalar and time fields by overwriting them. Field 5 is the one exception: its bytes
  /// accumulate rather than replace.
  /// </summary>
  private static sanguoprotocol.ActivityInfoData Read(sanguoprotocol.ActivityInfoData obj, ProtoBuf.ProtoReader source)
  {
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iID = source.ReadInt32();
          continue;
        case 2:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iType = source.ReadInt32();
          continue;
        case 3:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iStartTime = source.ReadInt64();
          continue;
        case 4:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.iCloseTime = source.ReadInt64();
          continue;
        case 5:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          sanguoprotocol.ActivityInfoData activityInfoData1 = obj;
          // AppendBytes adds the incoming bytes to the end of the existing exBuffer instead of
          // replacing it. Two field-5 entries of 3 and 2 bytes give a 5-byte buffer, and reading
          // into an object that already holds a buffer extends it.
          byte[] numArray1 = ProtoBuf.ProtoReader.AppendBytes(obj.exBuffer, source);
          if (numArray1 == null)
            continue;
          activityInfoData1.exBuffer = numArray1;
          continue;
        case 6:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.inextopentime = source.ReadInt64();
          continue;
        case 7:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.inextclosetime = source.ReadInt64();
          continue;
        case 8:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          obj.bNeccessary = source.ReadBoolean();
          continue;
        default:
          if (obj == null)
          {
            obj = new sanguoprotocol.ActivityInfoData();
            ProtoBuf.ProtoReader.NoteObject(obj, source);
          }
          source.SkipField();
          continue;
      }
    }
    // No headers at all still gives a default ActivityInfoData, so the result is never null.
    if (obj == null)
    {
      sanguoprotocol.ActivityInfoData activityInfoData2 = new sanguoprotocol.ActivityInfoData();
      ProtoBuf.ProtoReader.NoteObject(activityInfoData2, source);
      obj = activityInfoData2;
    }
    return obj;
  }
}
