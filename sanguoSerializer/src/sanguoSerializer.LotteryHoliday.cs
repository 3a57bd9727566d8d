/*
 * Converts a set of sanguoprotocol message objects to and from the protocol buffers wire format,
 * with one private static Write and/or Read overload per message type, chosen by overload
 * resolution on the argument's static type. Each Read pulls field headers from the ProtoReader
 * until the current message or sub-item ends. It creates the target object lazily, assigns scalar
 * fields, appends to repeated int lists in either packed or unpacked form, and skips field numbers
 * it has no case for. Each Write first rejects any runtime type other than its exact type, then
 * emits fields in ascending field-number order. Nested messages are framed by
 * StartSubItem/EndSubItem around a recursive Write or Read, and every token opened must be closed
 * on the same reader or writer before the outer loop resumes.
 */
#pragma warning disable 1591

public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Reads an SCLotteryCard, merging into instance when one is passed in or creating it when the
  /// first field arrives. Fields 1 and 2 are plain Int32 varints, so if either appears twice the
  /// later value wins. Field 3 is a repeated OneCard sub-message. Every path assigns instance
  /// before returning, so the result is never null.
  /// </summary>
  private static global::sanguoprotocol.SCLotteryCard Read(global::sanguoprotocol.SCLotteryCard instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    // ReadFieldHeader returns the next field number, and a value of zero or less ends the loop,
    // which is how the end of the stream or of the enclosing sub-item's length is detected.
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          // The object is built only when a field actually arrives, and NoteObject registers it
          // with the reader right after construction, before any field is filled. Every case
          // repeats this guard because any field number can come first.
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCLotteryCard();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.prototype = reader.ReadInt32();
          break;
        case 2:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCLotteryCard();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.realcardguid = reader.ReadInt32();
          break;
        case 3:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCLotteryCard();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          // An existing lieCard list is kept and appended to, so decoding into a populated object
          // merges rather than replaces. A new list is assigned back only when the old one was
          // null, which the reference comparison with __oldInstance3 detects.
          var oldInstance3 = instance.lieCard;
          var __oldInstance3 = oldInstance3; if (oldInstance3 == null) oldInstance3 = new global::System.Collections.Generic.List<global::sanguoprotocol.OneCard>();
           // OneCard items are always length-delimited, so there is no packed branch. Each item is
           // bracketed by StartSubItem/EndSubItem and read into a fresh object, since null is
           // passed. TryReadFieldHeader keeps the loop going while the next header repeats field
           // 3, so three consecutive field-3 entries append three cards in one pass.
           int num4 = reader.FieldNumber; do { global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(reader); var item3 = Read((global::sanguoprotocol.OneCard)null, reader); global::ProtoBuf.ProtoReader.EndSubItem(token3, reader); oldInstance3.Add(item3); } while (reader.TryReadFieldHeader(num4)); var __newValue4 = __oldInstance3 == oldInstance3 ? null : oldInstance3; if (__newValue4 != null) instance.lieCard = __newValue4;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCLotteryCard();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          // SkipField consumes fields this reader has no case for, so they do not stop decoding.
          // The object is still created first, so a message made only of such fields returns a
          // non-null result.
          reader.SkipField();
          break;
      }
    }
    // Reached when no field arrived at all, for example in a zero-length sub-item. The result is
    // an object holding only what its constructor sets.
    if (instance == null)
    {
      instance = new global::sanguoprotocol.SCLotteryCard();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes a CSReqMixerLottery: activity_id as field 1, followed by each card_list entry as its
  /// own field-2 varint.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSReqMixerLottery instance, global::ProtoBuf.ProtoWriter writer) {
    // Any instance whose runtime type is a subclass rather than exactly CSReqMixerLottery goes to
    // ThrowUnexpectedSubtype instead of being written; the empty branch is the accepted case.
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.CSReqMixerLottery))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqMixerLottery), instance.GetType());
    // Unlike the other scalars in this file, field 1 is written with no default check, so an
    // activity_id of 0 still produces the two bytes 0x08 0x00, where 0x08 is (1 << 3) | Variant.
    int val1 = instance.activity_id;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
    // A null card_list writes nothing, and so does an empty one. Both look the same on the wire,
    // so the reader cannot tell them apart.
    if (instance.card_list != null)
    {
      global::System.Collections.Generic.List<int> headids = instance.card_list;
      for (int val = 0; val < headids.Count; val++) {
        int bodyMember = headids[val];
        // Elements are written unpacked, each with its own header. For [5, 7] the bytes are 0x10
        // 0x05 0x10 0x07, where 0x10 is field 2 shifted left three bits combined with wire type
        // Variant (0). Duplicates are written as they stand.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(bodyMember, writer);
      }
    }
  }

  /// <summary>
  /// Reads a CSReqMixerLottery. activity_id is overwritten on each occurrence, and card_list
  /// accepts both encodings of a repeated int field.
  /// </summary>
  private static global::sanguoprotocol.CSReqMixerLottery Read(global::sanguoprotocol.CSReqMixerLottery instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.CSReqMixerLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.activity_id = reader.ReadInt32();
          break;
        case 2:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.CSReqMixerLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          // As with lieCard, an existing card_list is appended to rather than replaced, and a new
          // list is stored only when the field was null.
          var oldInstance2 = instance.card_list;
          var __oldInstance2 = oldInstance2; if (oldInstance2 == null) oldInstance2 = new global::System.Collections.Generic.List<int>();
           // A non-String wire type means unpacked values, read while TryReadFieldHeader sees
           // field 2 again. A String (length-delimited) wire type means packed, and HasSubValue
           // keeps reading varints until the sub-item's length is used up. For example, 0x12 0x02
           // 0x05 0x07 decodes packed to [5, 7], the same list as the unpacked bytes that Write
           // produces.
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num1 = reader.FieldNumber; do { oldInstance2.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num1)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance2.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue3 = __oldInstance2 == oldInstance2 ? null : oldInstance2; if (__newValue3 != null) instance.card_list = __newValue3;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.CSReqMixerLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    if (instance == null)
    {
      instance = new global::sanguoprotocol.CSReqMixerLottery();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes only field 1. An activity_id of 0 is omitted entirely, so a zero value serializes to an
  /// empty message.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSReqSheetLottery instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.CSReqSheetLottery))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqSheetLottery), instance.GetType());
    int val1 = instance.activity_id;
    // Comparing with default(int) is the zero test that decides whether the field appears at all.
    if (val1 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
    }
  }

  /// <summary>
  /// Single-field reader. A missing field 1 leaves activity_id at whatever the new or passed-in
  /// object already holds, which is how a written 0 comes back.
  /// </summary>
  private static global::sanguoprotocol.CSReqSheetLottery Read(global::sanguoprotocol.CSReqSheetLottery instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.CSReqSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.activity_id = reader.ReadInt32();
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.CSReqSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    if (instance == null)
    {
      instance = new global::sanguoprotocol.CSReqSheetLottery();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes the nested card as field 1, then sheet_id, rewarded_cell_idxs, lucy_count and
  /// rewarded_bingo_idxs as fields 2 to 5. Zero scalars and null lists are omitted.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCSheetLottery instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCSheetLottery))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCSheetLottery), instance.GetType());
    // The card is a length-delimited sub-message with header byte 0x0A, that is (1 << 3) | String.
    // StartSubItem and EndSubItem bracket the body written by the card's own Write overload so the
    // writer can emit its length prefix, and the token must go back to EndSubItem on the same
    // writer.
    if (instance.card != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.card, writer);
      Write(instance.card, writer);
      global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // Each scalar below is written only when non-zero, so a receiver merging into an existing
    // object keeps its old value for any field that has dropped to zero.
    int val2 = instance.sheet_id;
    if (val2 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val2, writer);
    }
    // Both index lists are written unpacked, like card_list above, with one field-3 or field-5
    // header per element.
    if (instance.rewarded_cell_idxs != null)
    {
      global::System.Collections.Generic.List<int> index = instance.rewarded_cell_idxs;
      for (int index2 = 0; index2 < index.Count; index2++) {
        int index1 = index[index2];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(index1, writer);
      }
    }
    // lucy_count uses header byte 0x20, that is (4 << 3) | Variant, and is skipped when zero.
    int val4 = instance.lucy_count;
    if (val4 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val4, writer);
    }
    if (instance.rewarded_bingo_idxs != null)
    {
      global::System.Collections.Generic.List<int> index = instance.rewarded_bingo_idxs;
      for (int index2 = 0; index2 < index.Count; index2++) {
        int index1 = index[index2];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(index1, writer);
      }
    }
  }

  /// <summary>
  /// Reads an SCSheetLottery field by field. Scalars are overwritten on each occurrence, and the
  /// nested card and both index lists are merged into any existing values.
  /// </summary>
  private static global::sanguoprotocol.SCSheetLottery Read(global::sanguoprotocol.SCSheetLottery instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          // The card is read into the existing card object when there is one, so fields absent
          // from the incoming sub-message keep their old values. The result is assigned back only
          // when it is non-null.
          var oldInstance1 = instance.card;
          global::ProtoBuf.SubItemToken token1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
          var __newValue1 = Read(oldInstance1, reader);
          global::ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (__newValue1 != null) instance.card = __newValue1;
          break;
        case 2:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.sheet_id = reader.ReadInt32();
          break;
        case 3:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          var oldInstance3 = instance.rewarded_cell_idxs;
          var __oldInstance3 = oldInstance3; if (oldInstance3 == null) oldInstance3 = new global::System.Collections.Generic.List<int>();
           // Same packed/unpacked handling as card_list, keyed to field 3, with values appended to
           // any existing rewarded_cell_idxs.
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num1 = reader.FieldNumber; do { oldInstance3.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num1)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance3.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue4 = __oldInstance3 == oldInstance3 ? null : oldInstance3; if (__newValue4 != null) instance.rewarded_cell_idxs = __newValue4;
          break;
        case 4:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.lucy_count = reader.ReadInt32();
          break;
        case 5:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          var oldInstance5 = instance.rewarded_bingo_idxs;
          var __oldInstance5 = oldInstance5; if (oldInstance5 == null) oldInstance5 = new global::System.Collections.Generic.List<int>();
           // Field 5 repeats that logic for rewarded_bingo_idxs. If the field appears in two
           // separate runs within one message, the second run appends to the list the first run
           // stored, because the field then holds it.
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num5 = reader.FieldNumber; do { oldInstance5.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num5)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance5.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue6 = __oldInstance5 == oldInstance5 ? null : oldInstance5; if (__newValue6 != null) instance.rewarded_bingo_idxs = __newValue6;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCSheetLottery();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    if (instance == null)
    {
      instance = new global::sanguoprotocol.SCSheetLottery();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes nine int fields in order 1 to 9, each only when non-zero, then shop_ids as unpacked
  /// field 10. Headers for field numbers up to 15 fit in one byte, so field 10 is 0x50, that is (10
  /// &lt;&lt; 3) | 0.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCHolidayInfo instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCHolidayInfo))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCHolidayInfo), instance.GetType());
    // Skipping zeros keeps the message short. It also means a receiver merging into an existing
    // SCHolidayInfo keeps its previous value for any counter that is now zero.
    int val1 = instance.self_jifen;
    if (val1 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
    }
    int val2 = instance.self_guild_contribution;
    if (val2 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val2, writer);
    }
    int val3 = instance.guild_contribution;
    if (val3 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val3, writer);
    }
    int val4 = instance.guild_rewarded;
    if (val4 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val4, writer);
    }
    int val5 = instance.server_contribution;
    if (val5 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val5, writer);
    }
    int val6 = instance.server_rewarded;
    if (val6 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val6, writer);
    }
    int val7 = instance.left_challenge_count;
    if (val7 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val7, writer);
    }
    int val8 = instance.cur_challenge_buy_count;
    if (val8 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val8, writer);
    }
    int val9 = instance.unlock_mapid;
    if (val9 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val9, writer);
    }
    // A null or empty shop_ids adds no bytes. Otherwise each id is emitted in list order with its
    // own 0x50 header.
    if (instance.shop_ids != null)
    {
      global::System.Collections.Generic.List<int> headids = instance.shop_ids;
      for (int val = 0; val < headids.Count; val++) {
        int bodyMember = headids[val];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(bodyMember, writer);
      }
    }
  }

  /// <summary>
  /// Reads an SCHolidayInfo. Each scalar case overwrites its field, so if a field number appears
  /// twice the later value wins, and fields 11 and above fall to SkipField.
  /// </summary>
  private static global::sanguoprotocol.SCHolidayInfo Read(global::sanguoprotocol.SCHolidayInfo instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.self_jifen = reader.ReadInt32();
          break;
        case 2:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.self_guild_contribution = reader.ReadInt32();
          break;
        case 3:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.guild_contribution = reader.ReadInt32();
          break;
        case 4:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.guild_rewarded = reader.ReadInt32();
          break;
        case 5:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.server_contribution = reader.ReadInt32();
          break;
        case 6:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.server_rewarded = reader.ReadInt32();
          break;
        case 7:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.left_challenge_count = reader.ReadInt32();
          break;
        case 8:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.cur_challenge_buy_count = reader.ReadInt32();
          break;
        case 9:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.unlock_mapid = reader.ReadInt32();
          break;
        case 10:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          var oldInstance10 = instance.shop_ids;
          var __oldInstance10 = oldInstance10; if (oldInstance10 == null) oldInstance10 = new global::System.Collections.Generic.List<int>();
           // shop_ids uses the same dual handling: the packed form starts with header byte 0x52,
           // that is (10 << 3) | String, and the unpacked form with 0x50. Values append to any
           // existing list.
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num10 = reader.FieldNumber; do { oldInstance10.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num10)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance10.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue11 = __oldInstance10 == oldInstance10 ? null : oldInstance10; if (__newValue11 != null) instance.shop_ids = __newValue11;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    // An empty message yields a fresh registered SCHolidayInfo rather than null.
    if (instance == null)
    {
      instance = new global::sanguoprotocol.SCHolidayInfo();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes only box_ids, as unpacked field 1, so a null or empty list produces an empty message.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCHolidayGiftBoxInfo instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCHolidayGiftBoxInfo))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCHolidayGiftBoxInfo), instance.GetType());
    // Each entry becomes header 0x08 followed by its varint, in list order.
    if (instance.box_ids != null)
    {
      global::System.Collections.Generic.List<int> headids = instance.box_ids;
      for (int val = 0; val < headids.Count; val++) {
        int bodyMember = headids[val];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(bodyMember, writer);
      }
    }
  }

  /// <summary>
  /// Reads box_ids from field 1 in either encoding. An empty message returns a new object holding
  /// whatever the constructor leaves in box_ids.
  /// </summary>
  private static global::sanguoprotocol.SCHolidayGiftBoxInfo Read(global::sanguoprotocol.SCHolidayGiftBoxInfo instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayGiftBoxInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          var oldInstance1 = instance.box_ids;
          var __oldInstance1 = oldInstance1; if (oldInstance1 == null) oldInstance1 = new global::System.Collections.Generic.List<int>();
           // Header byte 0x0A selects the packed branch and 0x08 the unpacked one. Both append to
           // an existing box_ids list.
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num1 = reader.FieldNumber; do { oldInstance1.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num1)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance1.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue2 = __oldInstance1 == oldInstance1 ? null : oldInstance1; if (__newValue2 != null) instance.box_ids = __newValue2;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.SCHolidayGiftBoxInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    if (instance == null)
    {
      instance = new global::sanguoprotocol.SCHolidayGiftBoxInfo();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes goodType and count as fields 1 and 2 when non-zero, and each param entry as unpacked
  /// field 3. The SCNormalRewardInfo writer calls this for every element of its goods list.
  /// </summary>
  private static void Write(global::sanguoprotocol.stGoods instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.stGoods))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.stGoods), instance.GetType());
    // WriteInt32 emits an Int32 varint, and under standard protobuf int32 encoding a negative
    // value such as -1 takes ten bytes, while 1 takes one.
    int val1 = instance.goodType;
    if (val1 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val1, writer);
    }
    int val2 = instance.count;
    if (val2 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val2, writer);
    }
    // A null param list writes nothing; each present entry gets its own 0x18 header, that is (3 <<
    // 3) | Variant.
    if (instance.param != null)
    {
      global::System.Collections.Generic.List<int> headids = instance.param;
      for (int val = 0; val < headids.Count; val++) {
        int bodyMember = headids[val];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(bodyMember, writer);
      }
    }
  }

  /// <summary>
  /// Reads a stGoods. goodType and count are overwritten on each occurrence, and param is appended
  /// to.
  /// </summary>
  private static global::sanguoprotocol.stGoods Read(global::sanguoprotocol.stGoods instance, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num) {
        case 1:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.stGoods();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.goodType = reader.ReadInt32();
          break;
        case 2:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.stGoods();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          instance.count = reader.ReadInt32();
          break;
        case 3:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.stGoods();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          // param accepts packed (0x1A) or unpacked (0x18) data. For example, 0x1A 0x03 0x01 0x02
          // 0x03 appends 1, 2 and 3.
          var oldInstance3 = instance.param;
          var __oldInstance3 = oldInstance3; if (oldInstance3 == null) oldInstance3 = new global::System.Collections.Generic.List<int>();
           if (reader.WireType != global::ProtoBuf.WireType.String) { int num1 = reader.FieldNumber; do { oldInstance3.Add(reader.ReadInt32()); } while (reader.TryReadFieldHeader(num1)); } else { global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader); while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) oldInstance3.Add(reader.ReadInt32()); global::ProtoBuf.ProtoReader.EndSubItem(token, reader); } var __newValue4 = __oldInstance3 == oldInstance3 ? null : oldInstance3; if (__newValue4 != null) instance.param = __newValue4;
          break;
        default:
          if (instance == null)
          {
            instance = new global::sanguoprotocol.stGoods();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
          }
          reader.SkipField();
          break;
      }
    }
    if (instance == null)
    {
      instance = new global::sanguoprotocol.stGoods();
      global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
    }
    return instance;
  }

  /// <summary>
  /// Writes each goods element as its own length-delimited field-1 sub-message through the stGoods
  /// Write overload, then nRewardSource as field 2 when it is non-zero.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCNormalRewardInfo instance, global::ProtoBuf.ProtoWriter writer) {
    if (global::System.Object.ReferenceEquals(instance.GetType(), typeof(global::sanguoprotocol.SCNormalRewardInfo))) {
    }
    else
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCNormalRewardInfo), instance.GetType());
    // A null goods list skips straight to nRewardSource.
    if (instance.goods != null)
    {
      global::System.Collections.Generic.List<global::sanguoprotocol.stGoods> headids = instance.goods;
      for (int val = 0; val < headids.Count; val++) {
        global::sanguoprotocol.stGoods bodyMember = headids[val];
        // Message elements cannot be packed, so a list of three goods yields three separate
        // 0x0A-prefixed sub-messages in list order. Each is framed by its own
        // StartSubItem/EndSubItem pair.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
        var token = global::ProtoBuf.ProtoWriter.StartSubItem(bodyMember, writer);
        Write(bodyMember, writer);
        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    // nRewardSource goes out with header 0x10 and is absent from the output when it is 0.
    int val7 = instance.nRewardSource;
    if (val7 != default(int)) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      global::ProtoBuf.ProtoWriter.WriteInt32(val7, writer);
    }
  }

}

#pragma warning restore 1591
