public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes an SCSetBattleTroop from the current message or sub-message of reader, merging into
    /// obj when a caller passes an existing instance. Field 1 becomes battleType and field 2 is a
    /// nested TroopData; any other field number is skipped, so a sender that adds fields does not
    /// break this reader. The result is never null: an instance is created lazily on the first
    /// field, or at the end if the input held no fields at all.
    /// </summary>
    private static global::sanguoprotocol.SCSetBattleTroop Read(global::sanguoprotocol.SCSetBattleTroop obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields the next field number and 0 once the enclosing message or
        // sub-item ends, so the loop runs once per field on the wire, in wire order. A scalar
        // field that appears twice ends with the later value.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The instance is created only when the first field arrives, and
                        // NoteObject registers it with the reader right after construction and
                        // before any field is set. That way the reader's object tracking sees the
                        // same instance that is later returned.
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCSetBattleTroop scSetBattleTroop = new global::sanguoprotocol.SCSetBattleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(scSetBattleTroop, reader);
                            obj = scSetBattleTroop;
                        }
                        // The varint on the wire is read as a 32-bit int and overwrites whatever
                        // value the merged-into object held.
                        obj.battleType = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCSetBattleTroop scSetBattleTroop2 = new global::sanguoprotocol.SCSetBattleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(scSetBattleTroop2, reader);
                            obj = scSetBattleTroop2;
                        }
                        // The current troopData, possibly null, is handed to the TroopData read as
                        // its starting object instead of always starting from null, so an existing
                        // TroopData can receive the nested fields.
                        global::sanguoprotocol.SCSetBattleTroop message = obj;
                        global::sanguoprotocol.TroopData existing = obj.troopData;
                        // StartSubItem reads the length prefix and bounds the reader to that many
                        // bytes, so the nested read's header loop stops at the end of the
                        // TroopData. EndSubItem must follow with the same token to restore the
                        // outer bounds; without it the outer loop would keep reading inside the
                        // wrong limits.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::sanguoprotocol.TroopData troopData = global::sanguoSerializer.Read(existing, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        // troopData is assigned only when the nested read yields an object;
                        // otherwise the previous value stays. Both branches go straight on to the
                        // next header.
                        if (troopData != null)
                        {
                            message.troopData = troopData;
                            continue;
                        }
                        continue;
                    }
            }
            // Reached only for field numbers without a case. The instance is still created here,
            // so a message made up only of unknown fields still yields a non-null object.
            if (obj == null)
            {
                global::sanguoprotocol.SCSetBattleTroop scSetBattleTroop3 = new global::sanguoprotocol.SCSetBattleTroop();
                global::ProtoBuf.ProtoReader.NoteObject(scSetBattleTroop3, reader);
                obj = scSetBattleTroop3;
            }
            // SkipField uses the wire type from the header just read to step over the value: a
            // varint is skipped byte by byte, and a length-delimited field is skipped by its
            // prefix plus payload.
            reader.SkipField();
        }
        // Covers an empty message, such as zero bytes or a sub-item of length 0: no header is
        // read, so a default-constructed instance is returned with every field at the value its
        // constructor gives.
        if (obj == null)
        {
            global::sanguoprotocol.SCSetBattleTroop scSetBattleTroop4 = new global::sanguoprotocol.SCSetBattleTroop();
            global::ProtoBuf.ProtoReader.NoteObject(scSetBattleTroop4, reader);
            obj = scSetBattleTroop4;
        }
        return obj;
    }

    /// <summary>
    /// Encodes an SCChangeBattleTroopOrder. Field 1 is iBattleType as a varint, and field 2 repeats
    /// once per TroopData in troopData, each as a length-delimited nested message. These field
    /// numbers must stay in step with the matching Read overload below.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCChangeBattleTroopOrder obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. An instance of a derived class goes to
        // ThrowUnexpectedSubtype rather than being written with this layout, and a null obj throws
        // NullReferenceException at GetType.
        if (obj.GetType() != typeof(global::sanguoprotocol.SCChangeBattleTroopOrder))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCChangeBattleTroopOrder), obj.GetType());
        }
        // Zero is not written at all, so the reader sees no field 1 and keeps its own value. Any
        // non-zero value, including a negative one, is written as header byte 0x08 followed by the
        // varint: 300 becomes 0xAC 0x02, while -1 takes ten bytes because negative int32 values
        // are sign-extended to 64 bits.
        int num = obj.iBattleType;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        // A null list and an empty list both produce no bytes for field 2, so a reader cannot tell
        // them apart.
        if (obj.troopData != null)
        {
            // List enumeration throws InvalidOperationException if troopData is changed while the
            // loop runs, so the list must stay fixed during the write.
            using (global::System.Collections.Generic.List<global::sanguoprotocol.TroopData>.Enumerator enumerator = obj.troopData.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    global::sanguoprotocol.TroopData current = enumerator.Current;
                    // Each element gets its own header with wire type String, which protobuf uses
                    // for any length-delimited payload, here a nested message. The header byte for
                    // field 2 with this wire type is 0x12.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                    // The element's length is known only after the nested Write for the TroopData
                    // overload has finished, and EndSubItem completes the prefix from the token.
                    // Each StartSubItem must be paired with one EndSubItem, in order.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    global::sanguoSerializer.Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Decodes an SCChangeBattleTroopOrder, merging into obj when one is given. Field 1 sets
    /// iBattleType, and each field 2 adds one TroopData to troopData, appending to any list already
    /// present rather than replacing it.
    /// </summary>
    private static global::sanguoprotocol.SCChangeBattleTroopOrder Read(global::sanguoprotocol.SCChangeBattleTroopOrder obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCChangeBattleTroopOrder scChangeBattleTroopOrder = new global::sanguoprotocol.SCChangeBattleTroopOrder();
                            global::ProtoBuf.ProtoReader.NoteObject(scChangeBattleTroopOrder, reader);
                            obj = scChangeBattleTroopOrder;
                        }
                        // As with the other scalar cases, this overwrites iBattleType on a merged
                        // object only when field 1 is actually present on the wire.
                        obj.iBattleType = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCChangeBattleTroopOrder scChangeBattleTroopOrder2 = new global::sanguoprotocol.SCChangeBattleTroopOrder();
                            global::ProtoBuf.ProtoReader.NoteObject(scChangeBattleTroopOrder2, reader);
                            obj = scChangeBattleTroopOrder2;
                        }
                        // The existing list is reused when present. troopData keeps the original
                        // reference, possibly null, so that after the loop the code can tell
                        // whether it had to create a new list.
                        global::sanguoprotocol.SCChangeBattleTroopOrder message = obj;
                        global::System.Collections.Generic.List<global::sanguoprotocol.TroopData> list = message.troopData;
                        global::System.Collections.Generic.List<global::sanguoprotocol.TroopData> troopData = list;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::sanguoprotocol.TroopData>();
                        }
                        // The do-while reads the current element and then every directly following
                        // header with the same field number, so a run of n consecutive elements is
                        // handled in one visit to this case. A header with another number ends the
                        // run and is left for the outer loop.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Each element is read starting from null, so each becomes its own
                            // TroopData rather than merging into an earlier element.
                            global::sanguoprotocol.TroopData item = global::sanguoSerializer.Read((global::sanguoprotocol.TroopData)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // When merging into an object whose troopData already holds 2 items, the
                        // list is reused and 3 more are appended, giving 5; result is null and no
                        // assignment is needed. When troopData was null, a new list is made and
                        // stored. If field 2 shows up again after another field, this case runs
                        // again and appends to the list that is now stored.
                        global::System.Collections.Generic.List<global::sanguoprotocol.TroopData> result = (troopData == list) ? null : list;
                        if (result != null)
                        {
                            message.troopData = result;
                            continue;
                        }
                        continue;
                    }
            }
            // Unknown field numbers still force the instance into existence before being skipped,
            // as in every reader here.
            if (obj == null)
            {
                global::sanguoprotocol.SCChangeBattleTroopOrder scChangeBattleTroopOrder3 = new global::sanguoprotocol.SCChangeBattleTroopOrder();
                global::ProtoBuf.ProtoReader.NoteObject(scChangeBattleTroopOrder3, reader);
                obj = scChangeBattleTroopOrder3;
            }
            reader.SkipField();
        }
        // With no fields at all, troopData keeps whatever a new instance starts with; this method
        // itself does not create a list in that case.
        if (obj == null)
        {
            global::sanguoprotocol.SCChangeBattleTroopOrder scChangeBattleTroopOrder4 = new global::sanguoprotocol.SCChangeBattleTroopOrder();
            global::ProtoBuf.ProtoReader.NoteObject(scChangeBattleTroopOrder4, reader);
            obj = scChangeBattleTroopOrder4;
        }
        return obj;
    }

    /// <summary>
    /// Encodes CSTopteamBuyBetChance as two optional varints: iRegionId on field 1 and iSeasonId on
    /// field 2, each left out when zero. For example, iRegionId 0 with iSeasonId 5 produces only
    /// the two bytes 0x10 0x05.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSTopteamBuyBetChance obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSTopteamBuyBetChance))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSTopteamBuyBetChance), obj.GetType());
        }
        // Same exact-type and zero-omission rules as the other writers; a non-zero region writes
        // header 0x08 and then its varint.
        int num = obj.iRegionId;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = obj.iSeasonId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
    }

    /// <summary>
    /// Decodes CSTopteamBuyBetChance with the same lazy-creation and skip rules as the readers
    /// above. A field missing from the wire keeps the value already in obj, or the constructor's
    /// value on a new instance, so a zero left out by Write arrives as not set rather than as an
    /// explicit 0.
    /// </summary>
    private static global::sanguoprotocol.CSTopteamBuyBetChance Read(global::sanguoprotocol.CSTopteamBuyBetChance obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // Fields may arrive in any order; each header is dispatched by number, so field 2 before
        // field 1 decodes the same.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.CSTopteamBuyBetChance cSTopteamBuyBetChance = new global::sanguoprotocol.CSTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamBuyBetChance, reader);
                            obj = cSTopteamBuyBetChance;
                        }
                        obj.iRegionId = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.CSTopteamBuyBetChance cSTopteamBuyBetChance2 = new global::sanguoprotocol.CSTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamBuyBetChance2, reader);
                            obj = cSTopteamBuyBetChance2;
                        }
                        obj.iSeasonId = reader.ReadInt32();
                        continue;
                    }
            }
            if (obj == null)
            {
                global::sanguoprotocol.CSTopteamBuyBetChance cSTopteamBuyBetChance3 = new global::sanguoprotocol.CSTopteamBuyBetChance();
                global::ProtoBuf.ProtoReader.NoteObject(cSTopteamBuyBetChance3, reader);
                obj = cSTopteamBuyBetChance3;
            }
            // Unknown numbers, for example a field 3 sent by a newer peer, are stepped over and do
            // not affect iRegionId or iSeasonId.
            reader.SkipField();
        }
        // An empty payload, which is exactly what Write produces when both ids are zero, comes
        // back as a new instance here instead of null.
        if (obj == null)
        {
            global::sanguoprotocol.CSTopteamBuyBetChance cSTopteamBuyBetChance4 = new global::sanguoprotocol.CSTopteamBuyBetChance();
            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamBuyBetChance4, reader);
            obj = cSTopteamBuyBetChance4;
        }
        return obj;
    }

    /// <summary>
    /// Encodes SCTopteamBuyBetChance as up to four varint fields, numbered 1 to 4 in the order
    /// iRegionId, iSeasonId, iNewBuyChance and iTotalChance, each left out when zero. The matching
    /// Read dispatches by number, so the order on the wire is not significant to it.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCTopteamBuyBetChance obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCTopteamBuyBetChance))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTopteamBuyBetChance), obj.GetType());
        }
        int num = obj.iRegionId;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = obj.iSeasonId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        // The header byte is 0x18 for field 3 and 0x20 for field 4, so iNewBuyChance 1 and
        // iTotalChance 3 add 0x18 0x01 0x20 0x03 after whatever fields 1 and 2 wrote.
        int num3 = obj.iNewBuyChance;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        int num4 = obj.iTotalChance;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
    }

    /// <summary>
    /// Decodes SCTopteamBuyBetChance; numbers 1 to 4 map back to the same four fields that Write
    /// emits. Adding a field means adding a case here and a block in Write with the same number and
    /// wire type.
    /// </summary>
    private static global::sanguoprotocol.SCTopteamBuyBetChance Read(global::sanguoprotocol.SCTopteamBuyBetChance obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance = new global::sanguoprotocol.SCTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance, reader);
                            obj = sCTopteamBuyBetChance;
                        }
                        obj.iRegionId = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance2 = new global::sanguoprotocol.SCTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance2, reader);
                            obj = sCTopteamBuyBetChance2;
                        }
                        obj.iSeasonId = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance3 = new global::sanguoprotocol.SCTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance3, reader);
                            obj = sCTopteamBuyBetChance3;
                        }
                        obj.iNewBuyChance = reader.ReadInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance4 = new global::sanguoprotocol.SCTopteamBuyBetChance();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance4, reader);
                            obj = sCTopteamBuyBetChance4;
                        }
                        obj.iTotalChance = reader.ReadInt32();
                        continue;
                    }
            }
            // Any field number outside 1 to 4 is skipped after the instance is ensured, so unknown
            // data never reaches the four known fields.
            if (obj == null)
            {
                global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance5 = new global::sanguoprotocol.SCTopteamBuyBetChance();
                global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance5, reader);
                obj = sCTopteamBuyBetChance5;
            }
            reader.SkipField();
        }
        // For empty input, all four counters keep their constructor values.
        if (obj == null)
        {
            global::sanguoprotocol.SCTopteamBuyBetChance sCTopteamBuyBetChance6 = new global::sanguoprotocol.SCTopteamBuyBetChance();
            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamBuyBetChance6, reader);
            obj = sCTopteamBuyBetChance6;
        }
        return obj;
    }

    /// <summary>
    /// Encodes CSTopteamLikeTeam: iRegionId on field 1 and iTeamId on field 2, with zero values
    /// left out. An object with both fields zero serializes to no bytes at all.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSTopteamLikeTeam obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSTopteamLikeTeam))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSTopteamLikeTeam), obj.GetType());
        }
        int num = obj.iRegionId;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = obj.iTeamId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
    }

    /// <summary>
    /// Decodes CSTopteamLikeTeam. A zero-length input returns a new instance through the block at
    /// the end, which matches the empty encoding Write produces for an all-zero object.
    /// </summary>
    private static global::sanguoprotocol.CSTopteamLikeTeam Read(global::sanguoprotocol.CSTopteamLikeTeam obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.CSTopteamLikeTeam cSTopteamLikeTeam = new global::sanguoprotocol.CSTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamLikeTeam, reader);
                            obj = cSTopteamLikeTeam;
                        }
                        obj.iRegionId = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.CSTopteamLikeTeam cSTopteamLikeTeam2 = new global::sanguoprotocol.CSTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamLikeTeam2, reader);
                            obj = cSTopteamLikeTeam2;
                        }
                        obj.iTeamId = reader.ReadInt32();
                        continue;
                    }
            }
            if (obj == null)
            {
                global::sanguoprotocol.CSTopteamLikeTeam cSTopteamLikeTeam3 = new global::sanguoprotocol.CSTopteamLikeTeam();
                global::ProtoBuf.ProtoReader.NoteObject(cSTopteamLikeTeam3, reader);
                obj = cSTopteamLikeTeam3;
            }
            reader.SkipField();
        }
        if (obj == null)
        {
            global::sanguoprotocol.CSTopteamLikeTeam cSTopteamLikeTeam4 = new global::sanguoprotocol.CSTopteamLikeTeam();
            global::ProtoBuf.ProtoReader.NoteObject(cSTopteamLikeTeam4, reader);
            obj = cSTopteamLikeTeam4;
        }
        return obj;
    }

    /// <summary>
    /// Encodes SCTopteamLikeTeam with region, team, like count and error code on fields 1 to 4,
    /// each as a varint left out when zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCTopteamLikeTeam obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCTopteamLikeTeam))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTopteamLikeTeam), obj.GetType());
        }
        int num = obj.iRegionId;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = obj.iTeamId;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = obj.iLikeCount;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        // iErrorCode follows the same zero-omission rule as the other fields, so a zero code adds
        // nothing to the message and on the reading side looks the same as an absent one.
        int num4 = obj.iErrorCode;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
    }

    /// <summary>
    /// Decodes SCTopteamLikeTeam; cases 1 to 4 restore the four fields that Write emits, and any
    /// other number is skipped.
    /// </summary>
    private static global::sanguoprotocol.SCTopteamLikeTeam Read(global::sanguoprotocol.SCTopteamLikeTeam obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam = new global::sanguoprotocol.SCTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam, reader);
                            obj = sCTopteamLikeTeam;
                        }
                        obj.iRegionId = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam2 = new global::sanguoprotocol.SCTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam2, reader);
                            obj = sCTopteamLikeTeam2;
                        }
                        obj.iTeamId = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam3 = new global::sanguoprotocol.SCTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam3, reader);
                            obj = sCTopteamLikeTeam3;
                        }
                        obj.iLikeCount = reader.ReadInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam4 = new global::sanguoprotocol.SCTopteamLikeTeam();
                            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam4, reader);
                            obj = sCTopteamLikeTeam4;
                        }
                        obj.iErrorCode = reader.ReadInt32();
                        continue;
                    }
            }
            if (obj == null)
            {
                global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam5 = new global::sanguoprotocol.SCTopteamLikeTeam();
                global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam5, reader);
                obj = sCTopteamLikeTeam5;
            }
            reader.SkipField();
        }
        // A message with no fields, such as an all-zero SCTopteamLikeTeam from Write, still
        // decodes to a non-null instance.
        if (obj == null)
        {
            global::sanguoprotocol.SCTopteamLikeTeam sCTopteamLikeTeam6 = new global::sanguoprotocol.SCTopteamLikeTeam();
            global::ProtoBuf.ProtoReader.NoteObject(sCTopteamLikeTeam6, reader);
            obj = sCTopteamLikeTeam6;
        }
        return obj;
    }

    /// <summary>
    /// Encodes SCDailySignInfo: iCurMonthSignDayCount on field 1 and iLastSignTime on field 2, each
    /// a varint left out when zero.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCDailySignInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDailySignInfo))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCDailySignInfo), obj.GetType());
        }
        int num = obj.iCurMonthSignDayCount;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        // iLastSignTime is written with WriteInt32, so non-negative values take one to five bytes
        // and a negative value takes ten.
        int num2 = obj.iLastSignTime;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
    }

    /// <summary>
    /// Decodes SCDailySignInfo; field 1 fills iCurMonthSignDayCount and field 2 fills
    /// iLastSignTime, and the lazy-creation and skip rules match the other readers.
    /// </summary>
    private static global::sanguoprotocol.SCDailySignInfo Read(global::sanguoprotocol.SCDailySignInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCDailySignInfo sCDailySignInfo = new global::sanguoprotocol.SCDailySignInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(sCDailySignInfo, reader);
                            obj = sCDailySignInfo;
                        }
                        obj.iCurMonthSignDayCount = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SCDailySignInfo sCDailySignInfo2 = new global::sanguoprotocol.SCDailySignInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(sCDailySignInfo2, reader);
                            obj = sCDailySignInfo2;
                        }
                        obj.iLastSignTime = reader.ReadInt32();
                        continue;
                    }
            }
            if (obj == null)
            {
                global::sanguoprotocol.SCDailySignInfo sCDailySignInfo3 = new global::sanguoprotocol.SCDailySignInfo();
                global::ProtoBuf.ProtoReader.NoteObject(sCDailySignInfo3, reader);
                obj = sCDailySignInfo3;
            }
            reader.SkipField();
        }
        // For empty input, both counters keep their constructor values.
        if (obj == null)
        {
            global::sanguoprotocol.SCDailySignInfo sCDailySignInfo4 = new global::sanguoprotocol.SCDailySignInfo();
            global::ProtoBuf.ProtoReader.NoteObject(sCDailySignInfo4, reader);
            obj = sCDailySignInfo4;
        }
        return obj;
    }

    /// <summary>
    /// Encodes SimpleTroop as up to seven varint fields numbered 1 to 7 in the order iChief,
    /// iForward, iCounsellor, iAssistant, iMaid, iWeapon, iTrainingInfo. The list writer for
    /// CSSetSimpleTroop calls this overload for each element inside a sub-item.
    /// </summary>
    private static void Write(global::sanguoprotocol.SimpleTroop obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SimpleTroop))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SimpleTroop), obj.GetType());
        }
        // Each field is checked on its own, so only the non-zero ones appear: iChief 2 and iWeapon
        // 7 with the rest zero encode as 0x08 0x02 0x30 0x07.
        int num = obj.iChief;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int num2 = obj.iForward;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        int num3 = obj.iCounsellor;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, writer);
        }
        int num4 = obj.iAssistant;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, writer);
        }
        int num5 = obj.iMaid;
        if (num5 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num5, writer);
        }
        int num6 = obj.iWeapon;
        if (num6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, writer);
        }
        // Field 7 is the last one; its header byte is 0x38.
        int num7 = obj.iTrainingInfo;
        if (num7 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num7, writer);
        }
    }

    /// <summary>
    /// Decodes SimpleTroop. The CSSetSimpleTroop reader calls it with null inside a sub-item, so
    /// there it always builds a new instance, and the header loop ends at the sub-item's length.
    /// </summary>
    private static global::sanguoprotocol.SimpleTroop Read(global::sanguoprotocol.SimpleTroop obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop, reader);
                            obj = simpleTroop;
                        }
                        obj.iChief = reader.ReadInt32();
                        continue;
                    }
                case 2:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop2 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop2, reader);
                            obj = simpleTroop2;
                        }
                        obj.iForward = reader.ReadInt32();
                        continue;
                    }
                case 3:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop3 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop3, reader);
                            obj = simpleTroop3;
                        }
                        obj.iCounsellor = reader.ReadInt32();
                        continue;
                    }
                case 4:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop4 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop4, reader);
                            obj = simpleTroop4;
                        }
                        obj.iAssistant = reader.ReadInt32();
                        continue;
                    }
                case 5:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop5 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop5, reader);
                            obj = simpleTroop5;
                        }
                        obj.iMaid = reader.ReadInt32();
                        continue;
                    }
                case 6:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop6 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop6, reader);
                            obj = simpleTroop6;
                        }
                        obj.iWeapon = reader.ReadInt32();
                        continue;
                    }
                case 7:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.SimpleTroop simpleTroop7 = new global::sanguoprotocol.SimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop7, reader);
                            obj = simpleTroop7;
                        }
                        obj.iTrainingInfo = reader.ReadInt32();
                        continue;
                    }
            }
            // Any number outside 1 to 7 is skipped after the instance is ensured.
            if (obj == null)
            {
                global::sanguoprotocol.SimpleTroop simpleTroop8 = new global::sanguoprotocol.SimpleTroop();
                global::ProtoBuf.ProtoReader.NoteObject(simpleTroop8, reader);
                obj = simpleTroop8;
            }
            reader.SkipField();
        }
        // A zero-length SimpleTroop sub-item, which Write produces for an all-zero troop, still
        // gives a non-null element to add to the list.
        if (obj == null)
        {
            global::sanguoprotocol.SimpleTroop simpleTroop9 = new global::sanguoprotocol.SimpleTroop();
            global::ProtoBuf.ProtoReader.NoteObject(simpleTroop9, reader);
            obj = simpleTroop9;
        }
        return obj;
    }

    /// <summary>
    /// Encodes CSSetSimpleTroop as a repeated field 1, with one length-delimited SimpleTroop per
    /// element of kSimpleTroops, in list order.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSSetSimpleTroop obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSSetSimpleTroop))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSSetSimpleTroop), obj.GetType());
        }
        // A null list and an empty list both write nothing, so the reader sees no field 1 in
        // either case.
        if (obj.kSimpleTroops != null)
        {
            using (global::System.Collections.Generic.List<global::sanguoprotocol.SimpleTroop>.Enumerator enumerator = obj.kSimpleTroops.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    global::sanguoprotocol.SimpleTroop current = enumerator.Current;
                    // The header byte for field 1 with the length-delimited wire type is 0x0A, and
                    // it is repeated before every element.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested SimpleTroop Write so that the
                    // element's length prefix matches its bytes. For example, a troop with only
                    // iChief 2 gives 0x0A 0x02 0x08 0x02.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                    global::sanguoSerializer.Write(current, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }

    /// <summary>
    /// Decodes CSSetSimpleTroop, appending each field-1 SimpleTroop to kSimpleTroops. Like the
    /// other list reader, it reuses an existing list when merging and stores a new one only when it
    /// had to create one.
    /// </summary>
    private static global::sanguoprotocol.CSSetSimpleTroop Read(global::sanguoprotocol.CSSetSimpleTroop obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (obj == null)
                        {
                            global::sanguoprotocol.CSSetSimpleTroop cSSetSimpleTroop = new global::sanguoprotocol.CSSetSimpleTroop();
                            global::ProtoBuf.ProtoReader.NoteObject(cSSetSimpleTroop, reader);
                            obj = cSSetSimpleTroop;
                        }
                        global::sanguoprotocol.CSSetSimpleTroop message = obj;
                        // kSimpleTroops keeps the reference as it was on entry, possibly null, so
                        // the comparison after the loop can tell whether a new list was created.
                        global::System.Collections.Generic.List<global::sanguoprotocol.SimpleTroop> list = message.kSimpleTroops;
                        global::System.Collections.Generic.List<global::sanguoprotocol.SimpleTroop> kSimpleTroops = list;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::sanguoprotocol.SimpleTroop>();
                        }
                        // The loop reads this element and then every directly following field-1
                        // header, so a run of three consecutive troops is read in one pass through
                        // this case.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            // Each troop is bounded by its own length prefix, so the nested read
                            // cannot run into the next element.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::sanguoprotocol.SimpleTroop item = global::sanguoSerializer.Read((global::sanguoprotocol.SimpleTroop)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            list.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                        // A reused list is already referenced by message, so result is null and no
                        // assignment happens; only a newly created list is stored.
                        global::System.Collections.Generic.List<global::sanguoprotocol.SimpleTroop> result = (kSimpleTroops == list) ? null : list;
                        if (result != null)
                        {
                            message.kSimpleTroops = result;
                            continue;
                        }
                        continue;
                    }
            }
            if (obj == null)
            {
                global::sanguoprotocol.CSSetSimpleTroop cSSetSimpleTroop2 = new global::sanguoprotocol.CSSetSimpleTroop();
                global::ProtoBuf.ProtoReader.NoteObject(cSSetSimpleTroop2, reader);
                obj = cSSetSimpleTroop2;
            }
            // Unknown field numbers are stepped over without touching kSimpleTroops.
            reader.SkipField();
        }
        if (obj == null)
        {
            global::sanguoprotocol.CSSetSimpleTroop cSSetSimpleTroop3 = new global::sanguoprotocol.CSSetSimpleTroop();
            global::ProtoBuf.ProtoReader.NoteObject(cSSetSimpleTroop3, reader);
            obj = cSSetSimpleTroop3;
        }
        // The returned object is the merged instance when obj was passed in, or the one created by
        // this method otherwise.
        return obj;
    }
}
