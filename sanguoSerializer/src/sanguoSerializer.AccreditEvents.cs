/*
 * Provides static Read and Write routines that turn message types from the sanguoprotocol
 * namespace to and from the protobuf wire format, as part of a TypeModel subclass. Each Read loops
 * over field headers, switches on the field number, creates its object on first need, registers it
 * with the reader, and skips field numbers it does not know. Repeated fields are appended to the
 * list already on the object, or to a new list that is then assigned back. Each Write first
 * rejects subclasses, then emits a header and a value per field; nested messages go through
 * StartSubItem/EndSubItem and the matching overload. Some writers emit every scalar, while others
 * leave out scalars equal to zero.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class sanguoSerializer
    : TypeModel
{
    /// <summary>
    /// Reads an SCAccreditCardInfo. Fields 1 and 4 are repeated nested messages, field 2 is a
    /// single uint, and field 3 is a repeated uint that may arrive packed or unpacked. A null obj
    /// means a new instance is created; otherwise fields are merged into the given one. The result
    /// is never null.
    /// </summary>
    private static sanguoprotocol.SCAccreditCardInfo Read(sanguoprotocol.SCAccreditCardInfo obj, ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the next field number, or 0 when the current message or stream
        // ends, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The instance is created only when the first field arrives, and
                        // NoteObject records it with the reader before any nested reads take
                        // place.
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
                        // tail keeps the list reference the object already held, so the code can
                        // later tell whether a fresh list was allocated. An existing list is
                        // appended to in place rather than replaced.
                        List<sanguoprotocol.AccreditCardNode> list = obj.AccreditCards, tail = list;
                        if (list == null) list = new List<sanguoprotocol.AccreditCardNode>();
                        int field = source.FieldNumber;
                        // The first element's header has already been consumed by ReadFieldHeader.
                        // TryReadFieldHeader consumes the next header only if it carries the same
                        // field number, so three back-to-back field-1 entries are read in one pass
                        // of this loop.
                        do {
                            
                            // StartSubItem limits the reader to the length-prefixed nested
                            // message. EndSubItem checks that the message was fully consumed and
                            // restores the outer limit, so the two calls must always be paired
                            // around the nested Read.
                            var tok = ProtoReader.StartSubItem(source);
                            // Passing null makes the nested Read build a new AccreditCardNode for
                            // each element instead of merging into an existing one.
                            var value = Read((sanguoprotocol.AccreditCardNode)null, source);
                            ProtoReader.EndSubItem(tok, source);
                            
                            list.Add(value);
                        } while (source.TryReadFieldHeader(field));
                        // Assignment is needed only when the list was newly allocated. If field 1
                        // appears again later, after other fields, this case runs again and
                        // appends to the list that was just assigned.
                        List<sanguoprotocol.AccreditCardNode> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.AccreditCards = tmp;
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
                        // A scalar field that appears more than once is simply overwritten, so the
                        // last value read wins.
                        obj.event_count = source.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
                        List<uint> list = obj.reward_counts, tail = list;
                        if (list == null) list = new List<uint>();
                        // WireType.String here means packed encoding: one length-delimited block
                        // holding consecutive varints. Any other wire type means each element has
                        // its own header. Both forms are accepted, so either encoding of the same
                        // list reads to the same values.
                        if (source.WireType != global::ProtoBuf.WireType.String) {
                            int field = source.FieldNumber;
                            do {
                                list.Add(source.ReadUInt32());
                            } while (source.TryReadFieldHeader(field));
                        } else {
                            var tok = ProtoReader.StartSubItem(source);
                            // HasSubValue stays true while bytes remain inside the packed block.
                            // For example, a block holding the varints 5, 7 and 9 adds three
                            // entries before EndSubItem is called.
                            while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                list.Add(source.ReadUInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        // When obj.reward_counts was already non-null, tail equals list and
                        // nothing is reassigned, because the values were added to the existing
                        // list.
                        List<uint> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.reward_counts = tmp;
                        continue;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
                        // Reads the second repeated nested message field in the same way as field
                        // 1, with one new AccreditMapNode per element.
                        List<sanguoprotocol.AccreditMapNode> list = obj.AccreditMaps, tail = list;
                        if (list == null) list = new List<sanguoprotocol.AccreditMapNode>();
                        int field = source.FieldNumber;
                        do {
                            
                            var tok = ProtoReader.StartSubItem(source);
                            // The nested Read resolves to the AccreditMapNode overload through the
                            // typed null cast.
                            var value = Read((sanguoprotocol.AccreditMapNode)null, source);
                            ProtoReader.EndSubItem(tok, source);
                            
                            list.Add(value);
                        } while (source.TryReadFieldHeader(field));
                        List<sanguoprotocol.AccreditMapNode> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.AccreditMaps = tmp;
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
                        // Unknown field numbers are skipped using their wire type, so extra fields
                        // from a sender do not cause an error. The object is still created even if
                        // only unknown fields arrive.
                        source.SkipField();
                        continue;
                    }
            }
        }
        // A message with no fields at all still produces a fresh instance here, which is why
        // callers never receive null.
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditCardInfo(), source);
        return obj;
    }

    /// <summary>
    /// Writes a CSReqCompleteEvent. Both fields are written every time, even when zero, so a zero
    /// value is carried on the wire explicitly. obj must be non-null, because obj.GetType() is
    /// called on it first.
    /// </summary>
    private static void Write(sanguoprotocol.CSReqCompleteEvent obj, ProtoWriter dest)
    {
        // Only the exact type is accepted. A subclass instance is rejected, because this writer
        // knows only this type's two fields and would silently drop anything more.
        if (obj.GetType() != typeof(sanguoprotocol.CSReqCompleteEvent)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqCompleteEvent), obj.GetType());
        // Field 1 is written as a varint: WriteFieldHeader must come before each value, since the
        // header carries the field number and the wire type that the reader dispatches on.
        uint val1_2 = obj.event_owner; ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest);
        uint val5_6 = obj.post_event; ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val5_6, dest);
    }

    /// <summary>
    /// Reads a CSReqCompleteEvent field by field; fields 1 and 2 mirror what the matching Write
    /// emits.
    /// </summary>
    private static sanguoprotocol.CSReqCompleteEvent Read(sanguoprotocol.CSReqCompleteEvent obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqCompleteEvent(), source);
                        obj.event_owner = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqCompleteEvent(), source);
                        obj.post_event = source.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqCompleteEvent(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqCompleteEvent(), source);
        return obj;
    }

    /// <summary>
    /// Writes an SCNotifyEventShow with both uint fields emitted unconditionally, in field-number
    /// order.
    /// </summary>
    private static void Write(sanguoprotocol.SCNotifyEventShow obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.SCNotifyEventShow)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyEventShow), obj.GetType());
        uint val1_2 = obj.event_show; ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest);
        uint val2_3 = obj.status; ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val2_3, dest);
    }

    /// <summary>
    /// Reads an SCNotifyEventShow. Repeated occurrences of a field overwrite earlier ones, and
    /// unknown fields are skipped.
    /// </summary>
    private static sanguoprotocol.SCNotifyEventShow Read(sanguoprotocol.SCNotifyEventShow obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCNotifyEventShow(), source);
                        obj.event_show = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCNotifyEventShow(), source);
                        obj.status = source.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCNotifyEventShow(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCNotifyEventShow(), source);
        return obj;
    }

    /// <summary>
    /// Writes the single event_count field of a CSReqGetCompleteEventRewards, even when it is zero.
    /// </summary>
    private static void Write(sanguoprotocol.CSReqGetCompleteEventRewards obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.CSReqGetCompleteEventRewards)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGetCompleteEventRewards), obj.GetType());
        uint val1_2 = obj.event_count; ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest);
    }

    /// <summary>
    /// Reads a CSReqGetCompleteEventRewards. Only field 1 is recognised, and anything else is
    /// skipped.
    /// </summary>
    private static sanguoprotocol.CSReqGetCompleteEventRewards Read(sanguoprotocol.CSReqGetCompleteEventRewards obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqGetCompleteEventRewards(), source);
                        obj.event_count = source.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqGetCompleteEventRewards(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqGetCompleteEventRewards(), source);
        return obj;
    }

    /// <summary>
    /// Writes events in unpacked form, with a separate field-1 header before each element. A null
    /// list and an empty list both write nothing, so the reader cannot tell them apart.
    /// </summary>
    private static void Write(sanguoprotocol.SCAccreditEventList obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.SCAccreditEventList)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCAccreditEventList), obj.GetType());
        List<uint> val1_2 = obj.events;
        if (val1_2 != null) {
            List<uint>.Enumerator en = val1_2.GetEnumerator();
            while (en.MoveNext()) { uint item = en.Current; ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(item, dest); }
        }
    }

    /// <summary>
    /// Reads an SCAccreditEventList. Its repeated uint field accepts both the unpacked form that
    /// the matching Write produces and the packed form.
    /// </summary>
    private static sanguoprotocol.SCAccreditEventList Read(sanguoprotocol.SCAccreditEventList obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditEventList(), source);
                        // New values are appended after any the object already holds when obj is
                        // passed in non-null.
                        List<uint> list = obj.events, tail = list;
                        if (list == null) list = new List<uint>();
                        if (source.WireType != global::ProtoBuf.WireType.String) {
                            int field = source.FieldNumber;
                            do {
                                list.Add(source.ReadUInt32());
                            } while (source.TryReadFieldHeader(field));
                        } else {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                list.Add(source.ReadUInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        List<uint> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.events = tmp;
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditEventList(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditEventList(), source);
        return obj;
    }

    /// <summary>
    /// Writes an AccreditBatchRewardUnit. Fields equal to zero are left out entirely, and the Read
    /// below leaves an absent field unassigned.
    /// </summary>
    private static void Write(sanguoprotocol.AccreditBatchRewardUnit obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.AccreditBatchRewardUnit)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.AccreditBatchRewardUnit), obj.GetType());
        uint val1_2 = obj.res_type;
        if (val1_2 != 0) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest); }
        uint val2_3 = obj.count;
        if (val2_3 != 0) { ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val2_3, dest); }
    }

    /// <summary>
    /// Reads an AccreditBatchRewardUnit. It is also called for each nested unit read from
    /// SCAccreditBatchCompleteEvents field 2.
    /// </summary>
    private static sanguoprotocol.AccreditBatchRewardUnit Read(sanguoprotocol.AccreditBatchRewardUnit obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.AccreditBatchRewardUnit(), source);
                        obj.res_type = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.AccreditBatchRewardUnit(), source);
                        obj.count = source.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.AccreditBatchRewardUnit(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.AccreditBatchRewardUnit(), source);
        return obj;
    }

    /// <summary>
    /// Writes an SCAccreditBatchCompleteEvents. The count is left out when zero, and each reward
    /// unit is written as its own length-delimited field-2 entry.
    /// </summary>
    private static void Write(sanguoprotocol.SCAccreditBatchCompleteEvents obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.SCAccreditBatchCompleteEvents)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCAccreditBatchCompleteEvents), obj.GetType());
        uint val1_2 = obj.batch_event_count;
        if (val1_2 != 0) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest); }
        List<sanguoprotocol.AccreditBatchRewardUnit> val2_3 = obj.event_rewards;
        if (val2_3 != null) {
            List<sanguoprotocol.AccreditBatchRewardUnit>.Enumerator en = val2_3.GetEnumerator();
            // StartSubItem reserves room for the nested message's length prefix, the
            // AccreditBatchRewardUnit overload writes the body, and EndSubItem fills in the final
            // length. The three calls must stay in this order for every element.
            while (en.MoveNext()) { sanguoprotocol.AccreditBatchRewardUnit item = en.Current; ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest); var tok = ProtoWriter.StartSubItem(item, dest); Write(item, dest); ProtoWriter.EndSubItem(tok, dest); }
        }
    }

    /// <summary>
    /// Reads an SCAccreditBatchCompleteEvents. Field 2 collects nested units into event_rewards,
    /// using the same append-or-allocate pattern as the lists above.
    /// </summary>
    private static sanguoprotocol.SCAccreditBatchCompleteEvents Read(sanguoprotocol.SCAccreditBatchCompleteEvents obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditBatchCompleteEvents(), source);
                        obj.batch_event_count = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditBatchCompleteEvents(), source);
                        // An existing event_rewards list is kept and extended, and a new list is
                        // assigned only when the object had none.
                        List<sanguoprotocol.AccreditBatchRewardUnit> list = obj.event_rewards, tail = list;
                        if (list == null) list = new List<sanguoprotocol.AccreditBatchRewardUnit>();
                        int field = source.FieldNumber;
                        do {
                            
                            var tok = ProtoReader.StartSubItem(source);
                            // Each element is read from inside its own sub-item bounds, so a
                            // malformed unit cannot read past its own length prefix.
                            var value = Read((sanguoprotocol.AccreditBatchRewardUnit)null, source);
                            ProtoReader.EndSubItem(tok, source);
                            
                            list.Add(value);
                        } while (source.TryReadFieldHeader(field));
                        List<sanguoprotocol.AccreditBatchRewardUnit> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.event_rewards = tmp;
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditBatchCompleteEvents(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCAccreditBatchCompleteEvents(), source);
        return obj;
    }

    /// <summary>
    /// Writes an SCCardTransferInfo, leaving out each of its four uint fields whose value is zero.
    /// </summary>
    private static void Write(sanguoprotocol.SCCardTransferInfo obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.SCCardTransferInfo)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCCardTransferInfo), obj.GetType());
        uint val1_2 = obj.hammer;
        if (val1_2 != 0) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest); }
        uint val2_3 = obj.gear;
        if (val2_3 != 0) { ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val2_3, dest); }
        uint val3_3 = obj.blood;
        if (val3_3 != 0) { ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val3_3, dest); }
        uint val4_3 = obj.hammer_time;
        if (val4_3 != 0) { ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val4_3, dest); }
    }

    /// <summary>
    /// Reads an SCCardTransferInfo. Fields 1 to 4 map one-to-one onto the properties that the
    /// matching Write emits.
    /// </summary>
    private static sanguoprotocol.SCCardTransferInfo Read(sanguoprotocol.SCCardTransferInfo obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
                        obj.hammer = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
                        obj.gear = source.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
                        obj.blood = source.ReadUInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
                        obj.hammer_time = source.ReadUInt32();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCCardTransferInfo(), source);
        return obj;
    }

    /// <summary>
    /// Writes an SCTransferCardToBlood. It mixes 32-bit fields, an unpacked repeated uint list in
    /// field 4, and two 64-bit fields; zero scalars are left out.
    /// </summary>
    private static void Write(sanguoprotocol.SCTransferCardToBlood obj, ProtoWriter dest)
    {
        if (obj.GetType() != typeof(sanguoprotocol.SCTransferCardToBlood)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCTransferCardToBlood), obj.GetType());
        uint val1_2 = obj.blood;
        if (val1_2 != 0) { ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val1_2, dest); }
        uint val2_3 = obj.card_soul;
        if (val2_3 != 0) { ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val2_3, dest); }
        uint val3_3 = obj.is_crit;
        if (val3_3 != 0) { ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(val3_3, dest); }
        // card_guids is written one header per element; a null list writes nothing for field 4.
        List<uint> val4_3 = obj.card_guids;
        if (val4_3 != null) {
            List<uint>.Enumerator en = val4_3.GetEnumerator();
            while (en.MoveNext()) { uint item = en.Current; ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt32(item, dest); }
        }
        // Fields 5 and 6 are 64-bit varints. The Read below must use ReadUInt64 for them, or
        // values above the 32-bit range would not fit.
        ulong val5_3 = obj.global_blood;
        if (val5_3 != 0) { ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt64(val5_3, dest); }
        ulong val6_3 = obj.global_card_soul;
        if (val6_3 != 0) { ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest); ProtoWriter.WriteUInt64(val6_3, dest); }
    }

    /// <summary>
    /// Reads an SCTransferCardToBlood. Scalars overwrite, while card_guids accepts packed or
    /// unpacked data and appends to any existing list.
    /// </summary>
    private static sanguoprotocol.SCTransferCardToBlood Read(sanguoprotocol.SCTransferCardToBlood obj, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        obj.blood = source.ReadUInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        obj.card_soul = source.ReadUInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        obj.is_crit = source.ReadUInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        // The same tail check as above means card_guids is reassigned only when a
                        // new list was created.
                        List<uint> list = obj.card_guids, tail = list;
                        if (list == null) list = new List<uint>();
                        // A packed card_guids block with two varints adds two entries, and two
                        // separate field-4 entries in unpacked form also add two.
                        if (source.WireType != global::ProtoBuf.WireType.String) {
                            int field = source.FieldNumber;
                            do {
                                list.Add(source.ReadUInt32());
                            } while (source.TryReadFieldHeader(field));
                        } else {
                            var tok = ProtoReader.StartSubItem(source);
                            while (ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                list.Add(source.ReadUInt32());
                            ProtoReader.EndSubItem(tok, source);
                        }
                        List<uint> tmp = tail == list ? null : list;
                        if (tmp == null) continue;
                        obj.card_guids = tmp;
                        continue;
                    }
                case 5:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        // ReadUInt64 matches the WriteUInt64 used for this field, so the full
                        // 64-bit value round-trips.
                        obj.global_blood = source.ReadUInt64();
                        continue;
                    }
                case 6:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        obj.global_card_soul = source.ReadUInt64();
                        continue;
                    }
                default:
                    {
                        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
                        source.SkipField();
                        continue;
                    }
            }
        }
        // With no fields present, an empty SCTransferCardToBlood is still created and returned.
        if (obj == null) ProtoReader.NoteObject(obj = new sanguoprotocol.SCTransferCardToBlood(), source);
        return obj;
    }
}
