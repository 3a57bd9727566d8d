/*
 * Reads and writes a group of protobuf messages through protobuf-net: a room message holding two
 * nested player messages and a battle message, a client wrapper around a player and a room, market
 * entries, a market and its wrapper, and inventory items and bags. Each Write first checks the
 * exact runtime type. It then emits only non-default fields, in ascending field-number order,
 * wrapping nested messages and list elements in length-delimited sub-items. Each Read loops over
 * field headers until the reader reports the end of the current scope, dispatching on field number
 * and skipping unknown ones. Nested fields call the same-named overload for the field's type, so
 * each Write and its Read must agree on field numbers and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using ProtoBuf.Serializers;

using scg = global::System.Collections.Generic;
  public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Decodes a KungfuRoom from the current message or sub-item. When the caller passes an
    /// existing instance, the fields are merged into it: a scalar read later overwrites an earlier
    /// one, and a nested message is read into the instance the field already holds. ReadFieldHeader
    /// returns 0 at the end of the enclosing scope, which stops the loop. An empty payload falls
    /// through to the final block, so the result is never null.
    /// </summary>
    private static global::sanguoprotocol.KungfuRoom Read(global::sanguoprotocol.KungfuRoom value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            // This lazy-creation block opens every case. The object exists before any field is
            // set, even when that field is the first one on the wire. NoteObject registers the new
            // instance with the reader at the moment it is created.
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            // Field 1 is the only 64-bit field of this message. Fields 2, 5, 9 and 10 are Int32,
            // field 6 is UInt32 and field 7 is a bool.
            value.iRoomId = source.ReadInt64();
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iMasterServer = source.ReadInt32();
            break;
          }
          case 3: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            // The current kRed is handed to the nested reader, so a second field-3 occurrence
            // merges into the same player instead of replacing it.
            global::sanguoprotocol.KungfuRoom __FieldValueIn = value;
            global::sanguoprotocol.KungfuPlayer typed_Value = value.kRed;
            // StartSubItem confines the reader to the length-prefixed bytes of this field, and
            // EndSubItem with the same token must follow to restore the outer limit. Leaving
            // either out would misalign every later header.
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.KungfuPlayer __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            // Inside the switch, continue only moves on to the next header, just as break would.
            // It skips the assignment, so the field keeps its previous value when the nested
            // reader hands back null.
            if(__FieldValueOut == null) continue;

            __FieldValueIn.kRed = __FieldValueOut;
            break;
          }
          case 4: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.KungfuRoom __FieldValueIn = value;
            global::sanguoprotocol.KungfuPlayer typed_Value = value.kBlue;
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.KungfuPlayer __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            if(__FieldValueOut == null) continue;

            __FieldValueIn.kBlue = __FieldValueOut;
            break;
          }
          case 5: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iRoomState = source.ReadInt32();
            break;
          }
          case 6: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            // Read as unsigned, so wire values up to 4294967295 are kept without turning negative.
            value.iStateEndTime = source.ReadUInt32();
            break;
          }
          case 7: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.bFromWin = source.ReadBoolean();
            break;
          }
          case 8: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.KungfuRoom __FieldValueIn = value;
            // Same merge pattern as the two player fields, applied to the battle message held in
            // kBattleInfo.
            global::sanguoprotocol.BattleInfo typed_Value = value.kBattleInfo;
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.BattleInfo __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            if(__FieldValueOut == null) continue;

            __FieldValueIn.kBattleInfo = __FieldValueOut;
            break;
          }
          case 9: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iRandomSeed = source.ReadInt32();
            break;
          }
          case 10: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iBuzhenFinish = source.ReadInt32();
            break;
          }
          // Any number not listed, such as 11, is passed over by SkipField, which uses the
          // header's wire type to find how many bytes to skip. An object is still created, so a
          // payload made only of unknown fields yields an empty KungfuRoom rather than null.
          default: {
            if (value == null) {
              global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      // Reached with value still null only when no header was read at all, that is, on an empty
      // message or sub-item.
      if (value == null) {
        global::sanguoprotocol.KungfuRoom obj = new global::sanguoprotocol.KungfuRoom();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes an SCKungfuInfo. The type check throws both for a derived instance and for a
    /// mismatch, before anything is written. The callers in this file test the reference for null
    /// before calling. Null references and zero ints are left out, so the reader finds them absent
    /// and keeps its defaults.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCKungfuInfo a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.SCKungfuInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCKungfuInfo), a.GetType());
      
      global::sanguoprotocol.KungfuPlayer c;
      global::sanguoprotocol.KungfuRoom e;
      int i;
      SubItemToken d;
      // A nested message is sent with WireType.String, that is, length-delimited. Field 1 with
      // wire type 2 gives the tag byte (1 << 3) | 2 = 0x0A. StartSubItem and EndSubItem bracket
      // the nested Write so its body ends up behind a length prefix.
      if ((c = a.kMySelf) != null) {
        ProtoWriter.WriteFieldHeader(1, WireType.String, b);
        d = ProtoWriter.StartSubItem(c, b);
        Write(c, b);
        ProtoWriter.EndSubItem(d, b);
      }
      if ((e = a.kRoom) != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
        d = ProtoWriter.StartSubItem(e, b);
        Write(e, b);
        ProtoWriter.EndSubItem(d, b);
      }
      // Zero is the default and produces no bytes. A count of 5 produces tag 0x18 ((3 << 3) | 0)
      // followed by varint 0x05. A negative Int32 is sign-extended to a ten-byte varint.
      if ((i = a.kOnlineNumber) != 0) {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(i, b);
      }
      if ((i = a.iTheme) != 0) {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteInt32(i, b);
      }
    }
    /// <summary>
    /// Same decode loop as the room reader. Field 2 passes the existing kRoom to the KungfuRoom
    /// reader above, so repeated room fields merge into one instance, and fields 3 and 4 are plain
    /// Int32 values.
    /// </summary>
    private static global::sanguoprotocol.SCKungfuInfo Read(global::sanguoprotocol.SCKungfuInfo value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.SCKungfuInfo __FieldValueIn = value;
            global::sanguoprotocol.KungfuPlayer typed_Value = value.kMySelf;
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.KungfuPlayer __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            if(__FieldValueOut == null) continue;

            __FieldValueIn.kMySelf = __FieldValueOut;
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.SCKungfuInfo __FieldValueIn = value;
            global::sanguoprotocol.KungfuRoom typed_Value = value.kRoom;
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.KungfuRoom __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            if(__FieldValueOut == null) continue;

            __FieldValueIn.kRoom = __FieldValueOut;
            break;
          }
          case 3: {
            if (value == null) {
              global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.kOnlineNumber = source.ReadInt32();
            break;
          }
          case 4: {
            if (value == null) {
              global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iTheme = source.ReadInt32();
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.SCKungfuInfo obj = new global::sanguoprotocol.SCKungfuInfo();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes a MarketItem as two optional varints. For example, iCsvId 5 with iBuyCount 0 becomes
    /// just 0x08 0x05, and the omitted count decodes back as untouched.
    /// </summary>
    private static void Write(global::sanguoprotocol.MarketItem a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.MarketItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.MarketItem), a.GetType());
      
      int j;
      if ((j = a.iCsvId) != 0) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(j, b);
      }
      if ((j = a.iBuyCount) != 0) {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(j, b);
      }
    }
    /// <summary>
    /// Decodes a MarketItem. A field missing from the wire leaves the corresponding member as it
    /// was on the new or merged object, and a duplicate field keeps the last value read.
    /// </summary>
    private static global::sanguoprotocol.MarketItem Read(global::sanguoprotocol.MarketItem value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.MarketItem obj = new global::sanguoprotocol.MarketItem();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iCsvId = source.ReadInt32();
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.MarketItem obj = new global::sanguoprotocol.MarketItem();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iBuyCount = source.ReadInt32();
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.MarketItem obj = new global::sanguoprotocol.MarketItem();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.MarketItem obj = new global::sanguoprotocol.MarketItem();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes an SCSMarket in field order: scalars 1 to 4, the items list as field 5, then scalars
    /// 6 to 9. Every int that is 0 is left out.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCSMarket a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.SCSMarket)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCSMarket), a.GetType());
      
      scg::List<global::sanguoprotocol.MarketItem> d;
      int k;
      if ((k = a.iMarketCsvId) != 0) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iItemCount) != 0) {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iDiscount) != 0) {
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iOpen) != 0) {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      // Repeated messages are not packed. Each element gets its own field-5 header (tag 0x2A) and
      // its own length-delimited body, so three items produce three headers. A null list and an
      // empty list both write nothing, so a reader cannot tell them apart.
      if ((d = a.items) != null) {
        foreach (var h in d) {
          ProtoWriter.WriteFieldHeader(5, WireType.String, b);
          SubItemToken token = ProtoWriter.StartSubItem(h, b);
          Write(h, b);
          ProtoWriter.EndSubItem(token, b);
        }
      }
      if ((k = a.iTriggerType) != 0) {
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iLockPositionMask) != 0) {
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iDayRefreshCount) != 0) {
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
      if ((k = a.iDayBuyCount) != 0) {
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
        ProtoWriter.WriteInt32(k, b);
      }
    }
    /// <summary>
    /// Decodes an SCSMarket. Scalars follow the usual last-value-wins rule, and field 5 collects
    /// MarketItem elements into the items list.
    /// </summary>
    private static global::sanguoprotocol.SCSMarket Read(global::sanguoprotocol.SCSMarket value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iMarketCsvId = source.ReadInt32();
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iItemCount = source.ReadInt32();
            break;
          }
          case 3: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iDiscount = source.ReadInt32();
            break;
          }
          case 4: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iOpen = source.ReadInt32();
            break;
          }
          case 5: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.SCSMarket __FieldValueIn = value;
            // Elements are appended to the current items list, or to a new list when items is
            // null. __RawValue remembers which case applied.
            scg::List<global::sanguoprotocol.MarketItem> typed_Value = value.items;
            scg::List<global::sanguoprotocol.MarketItem> __RawValue = typed_Value;
            if (typed_Value == null) typed_Value = new scg::List<global::sanguoprotocol.MarketItem>();
            int field = source.FieldNumber;
            // The first element was announced by the header already consumed. TryReadFieldHeader
            // then consumes the next header only when it is field 5 again, so adjacent elements
            // are gathered in one pass. A later, non-adjacent field-5 run re-enters this case and
            // appends again.
            do {
              SubItemToken token = ProtoReader.StartSubItem(source);
              // Each element is read from default (null), so a fresh MarketItem is built every
              // time and never merged into the previous one. Because that reader always returns an
              // object, no null entries are added.
              global::sanguoprotocol.MarketItem obj = Read(default(global::sanguoprotocol.MarketItem), source);
              ProtoReader.EndSubItem(token, source);
              typed_Value.Add(obj);
            } while (source.TryReadFieldHeader(field));
            // A list that already existed was filled in place and is already attached, so this
            // yields null and the assignment is skipped. For example, with items null and 3
            // elements arriving, a new 3-entry list is assigned; with 2 existing entries and 3
            // arriving, the same list now holds 5.
            scg::List<global::sanguoprotocol.MarketItem> __FieldValueOut = ReferenceEquals(__RawValue, typed_Value) ? null : typed_Value;
            if (__FieldValueOut == null) continue;

            __FieldValueIn.items = __FieldValueOut;
            break;
          }
          case 6: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iTriggerType = source.ReadInt32();
            break;
          }
          case 7: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iLockPositionMask = source.ReadInt32();
            break;
          }
          case 8: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iDayRefreshCount = source.ReadInt32();
            break;
          }
          case 9: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iDayBuyCount = source.ReadInt32();
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.SCSMarket obj = new global::sanguoprotocol.SCSMarket();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes an SCSMarketInfo. The id list goes out unpacked, one field-1 varint per element, so
    /// ids 3 and 7 become 0x08 0x03 0x08 0x07. The market goes out as a field-2 sub-message through
    /// the SCSMarket writer above.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCSMarketInfo a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.SCSMarketInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCSMarketInfo), a.GetType());
      
      global::sanguoprotocol.SCSMarket e;
      scg::List<int> d;
      if ((d = a.iOpenSmarketIds) != null) {
        foreach (var h in d) {
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
          ProtoWriter.WriteInt32(h, b);
        }
      }
      if ((e = a.market) != null) {
        ProtoWriter.WriteFieldHeader(2, WireType.String, b);
        SubItemToken token = ProtoWriter.StartSubItem(e, b);
        Write(e, b);
        ProtoWriter.EndSubItem(token, b);
      }
    }
    /// <summary>
    /// Decodes an SCSMarketInfo. Field 2 merges into the existing market through the SCSMarket
    /// reader.
    /// </summary>
    private static global::sanguoprotocol.SCSMarketInfo Read(global::sanguoprotocol.SCSMarketInfo value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.SCSMarketInfo obj = new global::sanguoprotocol.SCSMarketInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.SCSMarketInfo __FieldValueIn = value;
            scg::List<int> typed_Value = value.iOpenSmarketIds;
            scg::List<int> __RawValue = typed_Value;
            if (typed_Value == null) typed_Value = new scg::List<int>();
            // Both encodings of a repeated int are accepted. A varint wire type means each element
            // has its own header, and the do-while gathers the adjacent ones. WireType.String
            // means the values are packed in one block: 3 and 7 as 0x0A 0x02 0x03 0x07, read until
            // HasSubValue reports the block is used up.
            if (source.WireType != WireType.String) {
              int field = source.FieldNumber;
              do {
                typed_Value.Add(source.ReadInt32());
              } while (source.TryReadFieldHeader(field));
            } else {
              SubItemToken token = ProtoReader.StartSubItem(source);
              while (ProtoReader.HasSubValue(WireType.Variant, source)) {
                typed_Value.Add(source.ReadInt32());
              }
              ProtoReader.EndSubItem(token, source);
            }
            // Same in-place rule as the other lists: a list that already existed is not
            // reassigned, and only a newly built one is stored.
            scg::List<int> __FieldValueOut = ReferenceEquals(__RawValue, typed_Value) ? null : typed_Value;
            if (__FieldValueOut == null) continue;

            __FieldValueIn.iOpenSmarketIds = __FieldValueOut;
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.SCSMarketInfo obj = new global::sanguoprotocol.SCSMarketInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.SCSMarketInfo __FieldValueIn = value;
            global::sanguoprotocol.SCSMarket typed_Value = value.market;
            SubItemToken token = ProtoReader.StartSubItem(source);
            global::sanguoprotocol.SCSMarket __FieldValueOut = Read(typed_Value, source);
            ProtoReader.EndSubItem(token, source);
            if(__FieldValueOut == null) continue;

            __FieldValueIn.market = __FieldValueOut;
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.SCSMarketInfo obj = new global::sanguoprotocol.SCSMarketInfo();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.SCSMarketInfo obj = new global::sanguoprotocol.SCSMarketInfo();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes an Item. Field 3 repeats ValueGroupInfo sub-messages unpacked, one header per
    /// element, through the ValueGroupInfo writer. A null or empty kAttr writes nothing.
    /// </summary>
    private static void Write(global::sanguoprotocol.Item a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.Item)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.Item), a.GetType());
      
      scg::List<global::sanguoprotocol.ValueGroupInfo> d;
      int j; bool i;
      if ((j = a.iGuid) != 0) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(j, b);
      }
      if ((j = a.iCsvId) != 0) {
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
        ProtoWriter.WriteInt32(j, b);
      }
      if ((d = a.kAttr) != null) {
        foreach (var h in d) {
          ProtoWriter.WriteFieldHeader(3, WireType.String, b);
          SubItemToken token = ProtoWriter.StartSubItem(h, b);
          Write(h, b);
          ProtoWriter.EndSubItem(token, b);
        }
      }
      // The assignment in the condition both captures and tests the flag. Only true is written, as
      // tag 0x20 followed by 0x01; false is the default and is left out.
      if ((i = a.bLocked)) {
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
        ProtoWriter.WriteBoolean(i, b);
      }
    }
    /// <summary>
    /// Decodes an Item. Ints and the flag overwrite on each occurrence, while kAttr elements are
    /// appended to the existing list or to a newly created one.
    /// </summary>
    private static global::sanguoprotocol.Item Read(global::sanguoprotocol.Item value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iGuid = source.ReadInt32();
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iCsvId = source.ReadInt32();
            break;
          }
          case 3: {
            if (value == null) {
              global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.Item __FieldValueIn = value;
            scg::List<global::sanguoprotocol.ValueGroupInfo> typed_Value = value.kAttr;
            scg::List<global::sanguoprotocol.ValueGroupInfo> __RawValue = typed_Value;
            if (typed_Value == null) typed_Value = new scg::List<global::sanguoprotocol.ValueGroupInfo>();
            int field = source.FieldNumber;
            do {
              SubItemToken token = ProtoReader.StartSubItem(source);
              // Each attribute is read from default (null), so it becomes a fresh ValueGroupInfo
              // rather than a merge into an earlier element.
              global::sanguoprotocol.ValueGroupInfo obj = Read(default(global::sanguoprotocol.ValueGroupInfo), source);
              ProtoReader.EndSubItem(token, source);
              typed_Value.Add(obj);
            } while (source.TryReadFieldHeader(field));
            // Same in-place rule: only a newly created list needs to be stored back into kItems'
            // sibling field kAttr.
            scg::List<global::sanguoprotocol.ValueGroupInfo> __FieldValueOut = ReferenceEquals(__RawValue, typed_Value) ? null : typed_Value;
            if (__FieldValueOut == null) continue;

            __FieldValueIn.kAttr = __FieldValueOut;
            break;
          }
          case 4: {
            if (value == null) {
              global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.bLocked = source.ReadBoolean();
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.Item obj = new global::sanguoprotocol.Item();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
    /// <summary>
    /// Encodes an ItemBag. Each Item is written through the Item writer above as its own field-2
    /// sub-message, so the bag's bytes nest the item bytes, which in turn nest the attribute
    /// sub-messages.
    /// </summary>
    private static void Write(global::sanguoprotocol.ItemBag a, ProtoWriter b) { if (a.GetType() != typeof(global::sanguoprotocol.ItemBag)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ItemBag), a.GetType());
      
      scg::List<global::sanguoprotocol.Item> e;
      int i;
      if ((i = a.iBagType) != 0) {
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
        ProtoWriter.WriteInt32(i, b);
      }
      if ((e = a.kItems) != null) {
        foreach (var h in e) {
          ProtoWriter.WriteFieldHeader(2, WireType.String, b);
          SubItemToken token = ProtoWriter.StartSubItem(h, b);
          Write(h, b);
          ProtoWriter.EndSubItem(token, b);
        }
      }
    }
    /// <summary>
    /// Mirrors the writer. Each field-2 element is decoded by the Item reader into a fresh Item and
    /// appended to kItems. Since the writer never sends an iBagType of 0, a zero leaves the member
    /// as the object already held it.
    /// </summary>
    private static global::sanguoprotocol.ItemBag Read(global::sanguoprotocol.ItemBag value, ProtoReader source) {
      for(int fieldNumber; (fieldNumber = source.ReadFieldHeader()) > 0; )
        switch (fieldNumber) {
          case 1: {
            if (value == null) {
              global::sanguoprotocol.ItemBag obj = new global::sanguoprotocol.ItemBag();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            value.iBagType = source.ReadInt32();
            break;
          }
          case 2: {
            if (value == null) {
              global::sanguoprotocol.ItemBag obj = new global::sanguoprotocol.ItemBag();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            global::sanguoprotocol.ItemBag __FieldValueIn = value;
            scg::List<global::sanguoprotocol.Item> typed_Value = value.kItems;
            scg::List<global::sanguoprotocol.Item> __RawValue = typed_Value;
            // A null kItems is replaced by a new list, and that new list is assigned once all
            // adjacent elements have been read.
            if (typed_Value == null) typed_Value = new scg::List<global::sanguoprotocol.Item>();
            int field = source.FieldNumber;
            do {
              SubItemToken token = ProtoReader.StartSubItem(source);
              global::sanguoprotocol.Item obj = Read(default(global::sanguoprotocol.Item), source);
              ProtoReader.EndSubItem(token, source);
              typed_Value.Add(obj);
            } while (source.TryReadFieldHeader(field));
            scg::List<global::sanguoprotocol.Item> __FieldValueOut = ReferenceEquals(__RawValue, typed_Value) ? null : typed_Value;
            if (__FieldValueOut == null) continue;

            __FieldValueIn.kItems = __FieldValueOut;
            break;
          }
          default: {
            if (value == null) {
              global::sanguoprotocol.ItemBag obj = new global::sanguoprotocol.ItemBag();
              ProtoReader.NoteObject(obj, source);
              value = obj;
            }
            source.SkipField();
            break;
          }
        }
      if (value == null) {
        global::sanguoprotocol.ItemBag obj = new global::sanguoprotocol.ItemBag();
        ProtoReader.NoteObject(obj, source);
        value = obj;
      }
      return value;
    }
  }
