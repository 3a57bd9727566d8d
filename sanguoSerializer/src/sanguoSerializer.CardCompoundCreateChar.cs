public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
    ///<remarks>message sanguoprotocol.SCNormalRewardInfo</remarks>
    private static sanguoprotocol.SCNormalRewardInfo Read(sanguoprotocol.SCNormalRewardInfo obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Headers are read one at a time until ReadFieldHeader returns zero, which marks the end
        // of this message or of the enclosing sub-item. Each case writes into obj, so a non-null
        // obj that is passed in gets merged into rather than replaced by a new instance.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>repeated stGoods goods</remarks>
            case 1:
                // The instance is created on the first field seen and registered with NoteObject
                // straight away, before any of its fields are set, so the reader can track it
                // while nested goods items are still being read.
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCNormalRewardInfo(), source);
                // tmp_goods and list__tmp_goods start as the same reference. Only when the
                // property was null does tmp_goods get a fresh list, and the reference test after
                // the loop detects exactly that case.
                var tmp_goods = obj.goods;
                var list__tmp_goods = tmp_goods;
                if (tmp_goods == null) tmp_goods = new System.Collections.Generic.List<sanguoprotocol.stGoods>();
                // The current field number is kept so the loop below goes on consuming entries
                // only while the next header carries that same number.
                int argfnum__tmp_goods = source.FieldNumber;
                // Each repeated item is its own length-delimited entry. StartSubItem limits
                // reading to that entry so the nested Read stops at its end, and EndSubItem closes
                // it and returns to the outer message. For example, two back-to-back field-1
                // entries run the body twice and add two items.
                do
                {
                    var token__tmp_goods = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The typed null selects the stGoods overload and asks it to build a new item
                    // rather than merge into an existing one.
                    var item__tmp_goods = Read((sanguoprotocol.stGoods)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token__tmp_goods, source);
                    tmp_goods.Add(item__tmp_goods);
                } while (source.TryReadFieldHeader(argfnum__tmp_goods));
                // If the property already held a list, the items were appended to it in place and
                // nothing needs assigning, so only a list created above is stored. Field-1 entries
                // that appear later, after other fields, re-enter this case and append to the same
                // list.
                var obj__tmp_goods = (object.ReferenceEquals(list__tmp_goods, tmp_goods) ? null : tmp_goods);
                if (obj__tmp_goods != null)
                    obj.goods = obj__tmp_goods;
                continue;
            ///<remarks>required int32 nRewardSource</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCNormalRewardInfo(), source);
                // The required remark is not checked by this reader. If field 2 never arrives,
                // nRewardSource keeps whatever value the object had before reading.
                obj.nRewardSource = source.ReadInt32();
                continue;
            default:
                // Unknown field numbers are skipped according to their wire type, so messages
                // carrying extra fields still decode. The instance is created first so that a
                // message made only of unknown fields still yields an object.
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCNormalRewardInfo(), source);
                source.SkipField();
                continue;
        }
        // An empty message reaches this point with obj still null, so a blank instance is created
        // here. The method therefore never returns null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCNormalRewardInfo(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSCardSmritiRequest</remarks>
    private static void Write(sanguoprotocol.CSCardSmritiRequest obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a subclass makes ThrowUnexpectedSubtype
        // throw before any byte is written.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSCardSmritiRequest)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSCardSmritiRequest), obj.GetType());
        {
            // Required fields are written unconditionally, zero included, in ascending field
            // order. The header packs the number and wire type as (number << 3) | type, so field 1
            // as a varint gives tag byte 0x08, and a value of 150 then follows as 0x96 0x01.
            int tmp3 = obj.nOutCardGuid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        {
            // Field 2 as a varint gives tag byte 0x10. A zero guid is still written as 0x10 0x00.
            int tmp4 = obj.nInCardGuid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
        }
        {
            int tmp5 = obj.nSmritiLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp5, dest);
        }
        {
            // nSmritiType is optional and is written only when it is non-zero. A zero is left off
            // the wire, so a reader sees the field as absent and keeps the value its object
            // already had.
            int tmp6 = obj.nSmritiType;
            if (tmp6 != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
            }
        }
    }
    ///<remarks>message sanguoprotocol.CSCardSmritiRequest</remarks>
    private static sanguoprotocol.CSCardSmritiRequest Read(sanguoprotocol.CSCardSmritiRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Fields may arrive in any order because the switch matches by number. A stream that sends
        // field 4 before field 1 fills the same properties.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 nOutCardGuid</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
                // Each case overwrites its property. If the same field number arrives twice, the
                // last value read is the one kept.
                obj.nOutCardGuid = source.ReadInt32();
                continue;
            ///<remarks>required int32 nInCardGuid</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
                obj.nInCardGuid = source.ReadInt32();
                continue;
            ///<remarks>required int32 nSmritiLevel</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
                obj.nSmritiLevel = source.ReadInt32();
                continue;
            ///<remarks>optional int32 nSmritiType</remarks>
            case 4:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
                // When field 4 is absent, nSmritiType is never assigned and keeps its constructed
                // or passed-in value. This matches the writer, which omits zero.
                obj.nSmritiType = source.ReadInt32();
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
                // Skipping unknown numbers keeps the reader positioned at the next header, so
                // later known fields are still read.
                source.SkipField();
                continue;
        }
        // An empty payload yields a fresh instance here instead of null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardSmritiRequest(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSCardAdvStarRequest</remarks>
    private static void Write(sanguoprotocol.CSCardAdvStarRequest obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check rejects subclass instances before any field is written.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSCardAdvStarRequest)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSCardAdvStarRequest), obj.GetType());
        {
            // All three fields are required and written even when zero. Field numbers 1 to 3
            // produce the tag bytes 0x08, 0x10 and 0x18.
            int tmp7 = obj.nparentCardGuid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp7, dest);
        }
        {
            int tmp8 = obj.nextraCardGuid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp8, dest);
        }
        {
            int tmp9 = obj.targetCardCsvId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp9, dest);
        }
    }
    ///<remarks>message sanguoprotocol.CSCardAdvStarRequest</remarks>
    private static sanguoprotocol.CSCardAdvStarRequest Read(sanguoprotocol.CSCardAdvStarRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Reading stops at the end marker or sub-item limit. Properties missing from the stream
        // keep the values the object had before reading.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 nparentCardGuid</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardAdvStarRequest(), source);
                obj.nparentCardGuid = source.ReadInt32();
                continue;
            ///<remarks>required int32 nextraCardGuid</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardAdvStarRequest(), source);
                obj.nextraCardGuid = source.ReadInt32();
                continue;
            ///<remarks>required int32 targetCardCsvId</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardAdvStarRequest(), source);
                obj.targetCardCsvId = source.ReadInt32();
                continue;
            default:
                // An unknown field is skipped by its wire type, and the loop then continues with
                // the next header.
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardAdvStarRequest(), source);
                source.SkipField();
                continue;
        }
        // A payload with no fields still produces a new, default-valued instance.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardAdvStarRequest(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSCardCompoundRequest</remarks>
    private static void Write(sanguoprotocol.CSCardCompoundRequest obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSCardCompoundRequest)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSCardCompoundRequest), obj.GetType());
        {
            // The single required field is written even when it is zero. An nCardIndex of 0
            // encodes as the two bytes 0x08 0x00, and 5 encodes as 0x08 0x05.
            int tmp10 = obj.nCardIndex;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp10, dest);
        }
    }
    ///<remarks>message sanguoprotocol.CSCardCompoundRequest</remarks>
    private static sanguoprotocol.CSCardCompoundRequest Read(sanguoprotocol.CSCardCompoundRequest obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // A zero-length payload skips the loop entirely and falls through to the creation below.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 nCardIndex</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardCompoundRequest(), source);
                obj.nCardIndex = source.ReadInt32();
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardCompoundRequest(), source);
                source.SkipField();
                continue;
        }
        // The method never returns null, even when no field was present.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCardCompoundRequest(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSCreateChar</remarks>
    private static void Write(sanguoprotocol.CSCreateChar obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSCreateChar)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSCreateChar), obj.GetType());
        {
            // prototype and avatar are written unconditionally as varints. A negative int32 is
            // sign-extended and takes ten bytes on the wire under the protobuf varint encoding.
            int tmp11 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp11, dest);
        }
        {
            int tmp12 = obj.avatar;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp12, dest);
        }
        {
            // name uses the length-delimited wire type: header byte 0x1A (field 3, type 2), then
            // the UTF-8 byte length, then the bytes. A null name writes no field at all, while an
            // empty string writes 0x1A 0x00.
            string tmp13 = obj.name;
            if (tmp13 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp13, dest);
            }
        }
    }
    ///<remarks>message sanguoprotocol.CSCreateChar</remarks>
    private static sanguoprotocol.CSCreateChar Read(sanguoprotocol.CSCreateChar obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Each case fills its property by field number, and duplicates overwrite earlier values.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 prototype</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCreateChar(), source);
                obj.prototype = source.ReadInt32();
                continue;
            ///<remarks>required int32 avatar</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCreateChar(), source);
                obj.avatar = source.ReadInt32();
                continue;
            ///<remarks>required string name</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCreateChar(), source);
                // The string replaces name only when ReadString gives a non-null value. Otherwise
                // the earlier value stays.
                var typed_tmp35 = source.ReadString();
                if (typed_tmp35 != null)
                    obj.name = typed_tmp35;
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCreateChar(), source);
                source.SkipField();
                continue;
        }
        // If no field arrived, a blank instance is returned instead of null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSCreateChar(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.SCCreateCharResult</remarks>
    private static void Write(sanguoprotocol.SCCreateCharResult obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SCCreateCharResult)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCCreateCharResult), obj.GetType());
        {
            // Both fields are required and written even when zero, so a reply always carries
            // prototype and result on the wire.
            int tmp14 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp14, dest);
        }
        {
            int tmp15 = obj.result;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp15, dest);
        }
    }
    ///<remarks>message sanguoprotocol.SCCreateCharResult</remarks>
    private static sanguoprotocol.SCCreateCharResult Read(sanguoprotocol.SCCreateCharResult obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Unknown fields fall to the default case. A reply with extra numbers still decodes its
        // prototype and result.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 prototype</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCCreateCharResult(), source);
                obj.prototype = source.ReadInt32();
                continue;
            ///<remarks>required int32 result</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCCreateCharResult(), source);
                // result is taken as a plain int32 with no range check, so any value the sender
                // encodes is stored as is.
                obj.result = source.ReadInt32();
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCCreateCharResult(), source);
                source.SkipField();
                continue;
        }
        // An empty reply yields a new instance rather than null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCCreateCharResult(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSPickFirstCard</remarks>
    private static void Write(sanguoprotocol.CSPickFirstCard obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSPickFirstCard)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSPickFirstCard), obj.GetType());
        {
            // Field 1 then field 2 are written unconditionally. A prototype of 1 with a cardcsvid
            // of 2 encodes as 0x08 0x01 0x10 0x02.
            int tmp16 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp16, dest);
        }
        {
            int tmp17 = obj.cardcsvid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp17, dest);
        }
    }
    ///<remarks>message sanguoprotocol.CSPickFirstCard</remarks>
    private static sanguoprotocol.CSPickFirstCard Read(sanguoprotocol.CSPickFirstCard obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Fields are matched by number, and properties absent from the stream keep their previous
        // values.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 prototype</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSPickFirstCard(), source);
                obj.prototype = source.ReadInt32();
                continue;
            ///<remarks>required int32 cardcsvid</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSPickFirstCard(), source);
                obj.cardcsvid = source.ReadInt32();
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSPickFirstCard(), source);
                source.SkipField();
                continue;
        }
        // The method never returns null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSPickFirstCard(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.CSReqShopBuy</remarks>
    private static void Write(sanguoprotocol.CSReqShopBuy obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.CSReqShopBuy)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqShopBuy), obj.GetType());
        {
            int tmp18 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp18, dest);
        }
        {
            // goodstype is written unconditionally as a varint with tag byte 0x10.
            int tmp19 = obj.goodstype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp19, dest);
        }
        {
            // goodsid here is a string, while the goodsid of SCShopCardData is an int32, so a
            // value moving between the two messages needs converting. A null goodsid writes no
            // field 3.
            string tmp20 = obj.goodsid;
            if (tmp20 != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(tmp20, dest);
            }
        }
    }
    ///<remarks>message sanguoprotocol.CSReqShopBuy</remarks>
    private static sanguoprotocol.CSReqShopBuy Read(sanguoprotocol.CSReqShopBuy obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Each case fills its property by field number, and unknown numbers are skipped.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 prototype</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqShopBuy(), source);
                obj.prototype = source.ReadInt32();
                continue;
            ///<remarks>required int32 goodstype</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqShopBuy(), source);
                obj.goodstype = source.ReadInt32();
                continue;
            ///<remarks>required string goodsid</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqShopBuy(), source);
                // goodsid is replaced only when ReadString yields a non-null value.
                var typed_tmp51 = source.ReadString();
                if (typed_tmp51 != null)
                    obj.goodsid = typed_tmp51;
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqShopBuy(), source);
                source.SkipField();
                continue;
        }
        // If no field was read, a blank instance is returned.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.CSReqShopBuy(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.SCShopCardData</remarks>
    private static void Write(sanguoprotocol.SCShopCardData obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SCShopCardData)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCShopCardData), obj.GetType());
        {
            // All seven fields are required and written in order 1 to 7 without a default check.
            // An all-zero record therefore takes 14 bytes: one tag byte and one zero byte per
            // field.
            int tmp21 = obj.cardStatus;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp21, dest);
        }
        {
            int tmp22 = obj.goodsid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp22, dest);
        }
        {
            int tmp23 = obj.guid;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp23, dest);
        }
        {
            int tmp24 = obj.cardID;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp24, dest);
        }
        {
            int tmp25 = obj.cardLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp25, dest);
        }
        {
            int tmp26 = obj.cardAdvLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp26, dest);
        }
        {
            int tmp27 = obj.consumeCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp27, dest);
        }
    }
    ///<remarks>message sanguoprotocol.SCShopCardData</remarks>
    private static sanguoprotocol.SCShopCardData Read(sanguoprotocol.SCShopCardData obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Reading these seven fields by number means the order on the wire does not matter. Any
        // field that is not sent keeps its earlier value.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 cardStatus</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.cardStatus = source.ReadInt32();
                continue;
            ///<remarks>required int32 goodsid</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.goodsid = source.ReadInt32();
                continue;
            ///<remarks>required int32 guid</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                // guid is read as int32, matching the writer's WriteInt32 for field 3.
                obj.guid = source.ReadInt32();
                continue;
            ///<remarks>required int32 cardID</remarks>
            case 4:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.cardID = source.ReadInt32();
                continue;
            ///<remarks>required int32 cardLevel</remarks>
            case 5:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.cardLevel = source.ReadInt32();
                continue;
            ///<remarks>required int32 cardAdvLevel</remarks>
            case 6:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.cardAdvLevel = source.ReadInt32();
                continue;
            ///<remarks>required int32 consumeCount</remarks>
            case 7:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                obj.consumeCount = source.ReadInt32();
                continue;
            default:
                // Extra fields from a sender are skipped, and known fields after them are still
                // read.
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
                source.SkipField();
                continue;
        }
        // When a card sub-item is empty, this still creates an instance, so the list in
        // SCRechargeReward never receives a null element.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCShopCardData(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.SCRechargeReward</remarks>
    private static void Write(sanguoprotocol.SCRechargeReward obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SCRechargeReward)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCRechargeReward), obj.GetType());
        {
            int tmp59 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp59, dest);
        }
        {
            // rspType is written as field 2 even when it is zero.
            int tmp60 = obj.rspType;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp60, dest);
        }
        {
            // For cards, a null list writes nothing and so does an empty one. Otherwise each item
            // gets its own field-3 header with the length-delimited wire type, not a packed block,
            // so two cards produce two separate field-3 entries.
            var tmp61 = obj.cards;
            if (tmp61 != null)
            {
                { // tmp61 = obj.cards
                    foreach (var item in tmp61)
                    {
                        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                        // StartSubItem and EndSubItem wrap the nested Write so that the card's
                        // bytes are preceded by their length.
                        var tmp = ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        // This call resolves to the SCShopCardData overload above, which writes
                        // all seven card fields and throws for subclass items.
                        Write(item, dest);
                        ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
                    }
                }
            }
        }
        {
            // totalRecharge is written after the list, so field 4 follows every field-3 entry on
            // the wire.
            int tmp62 = obj.totalRecharge;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp62, dest);
        }
    }
    ///<remarks>message sanguoprotocol.SCRechargeReward</remarks>
    private static sanguoprotocol.SCRechargeReward Read(sanguoprotocol.SCRechargeReward obj, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // Fields are matched by number in any order, and properties absent from the stream keep
        // their previous values.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) switch (fieldNumber)
        {
            ///<remarks>required int32 prototype</remarks>
            case 1:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
                obj.prototype = source.ReadInt32();
                continue;
            ///<remarks>required int32 rspType</remarks>
            case 2:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
                obj.rspType = source.ReadInt32();
                continue;
            ///<remarks>repeated SCShopCardData cards</remarks>
            case 3:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
                // The same aliasing as for goods applies. An existing cards list is appended to in
                // place, and only a newly created list is assigned back.
                var tmp63 = obj.cards;
                var list__tmp63 = tmp63;
                if (tmp63 == null) tmp63 = new System.Collections.Generic.List<sanguoprotocol.SCShopCardData>();
                // Consecutive field-3 entries are read in this single do/while. A field-3 entry
                // that arrives later re-enters this case and appends to the same list.
                int argfnum__tmp63 = source.FieldNumber;
                do
                {
                    var token__tmp63 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The typed null picks the SCShopCardData reader and makes it create a fresh
                    // card for each entry.
                    var item__tmp63 = Read((sanguoprotocol.SCShopCardData)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token__tmp63, source);
                    tmp63.Add(item__tmp63);
                } while (source.TryReadFieldHeader(argfnum__tmp63));
                // The reference test stores the list only when it was created here. A list that
                // was already present has already received the new cards.
                var obj__tmp63 = (object.ReferenceEquals(list__tmp63, tmp63) ? null : tmp63);
                if (obj__tmp63 != null)
                    obj.cards = obj__tmp63;
                continue;
            ///<remarks>required int32 totalRecharge</remarks>
            case 4:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
                // totalRecharge is read as int32, matching field 4 of the writer.
                obj.totalRecharge = source.ReadInt32();
                continue;
            default:
                if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
                source.SkipField();
                continue;
        }
        // An empty message yields a new instance, so callers never receive null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new sanguoprotocol.SCRechargeReward(), source);
        return obj;
    }

    ///<remarks>message sanguoprotocol.SCDataGuide</remarks>
    private static void Write(sanguoprotocol.SCDataGuide obj, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check throws for any subclass before writing.
        if (object.ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SCDataGuide)) == false) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDataGuide), obj.GetType());
        {
            // Both fields are required and written even when zero, as tag bytes 0x08 and 0x10 each
            // followed by a varint.
            int tmp68 = obj.prototype;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp68, dest);
        }
        {
            // nGuideData is a single int32 written as field 2. A value of 300 encodes as 0x10 0xAC
            // 0x02.
            int tmp69 = obj.nGuideData;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp69, dest);
        }
    }

}
