/*
 * Converts six sanguoprotocol message types to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader, as part of the sanguoSerializer type model;
 * ArenaBattleInfo gets only a reader here. Each Write checks the exact runtime type and then emits
 * fields in ascending field-number order. Nested messages and list elements are framed by
 * StartSubItem/EndSubItem and passed to the matching Write overload. Each Read loops over field
 * headers until the current message ends, merges values into the instance it was given (or a new
 * one), skips unknown field numbers and never returns null.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

    public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges one ArenaBattleInfo message from source into instance, or into a new object when
        /// instance is null, and returns it. Scalar fields are last-wins: if field 3 arrives twice,
        /// first with 100 and then with 250, iZhanli ends as 250. Repeated fields 6, 7 and 8 append
        /// to the lists already on the instance instead of replacing them.
        /// </summary>
        private static sanguoprotocol.ArenaBattleInfo Read(sanguoprotocol.ArenaBattleInfo instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 when the current message or sub-item has no more bytes,
            // which ends the loop. Any positive field number selects a case, so fields are
            // accepted in any order.
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    // Each case creates the instance before it reads anything, so NoteObject
                    // registers the new object with the reader ahead of any nested content. The
                    // guard is repeated in every case because any field may be the first one to
                    // arrive.
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    // Reads a plain varint, which matches DataFormat.TwosComplement. A negative
                    // value on the wire takes ten bytes, but it still decodes to the same int.
                    instance.iType = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    instance.iParam = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    instance.iZhanli = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    instance.iArenaLevel = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    {
                        string strName = source.ReadString();
                        // Only a non-null result replaces strName. If the read yields null, the
                        // value the instance already held stays.
                        if (strName != null)
                        {
                            instance.strName = strName;
                        }
                    }
                    break;
                case 6:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    {
                        List<int> __pbn__source = instance.iCardID;
                        // Reading starts from the existing list so that values append: with
                        // iCardID already [7] and a stream carrying 8 and 9, the result is [7, 8,
                        // 9]. The old reference is kept to tell later whether a new list had to be
                        // made.
                        List<int> iCardID_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<int>();
                        }
                        // Repeated ints are accepted in both encodings. Unpacked, each element is
                        // its own Variant field. Packed, one length-delimited block
                        // (WireType.String) holds the varints back to back.
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            // The do-while consumes the element whose header was just read.
                            // TryReadFieldHeader then takes the next header only when it carries
                            // the same field number, so a run of field 6 entries is read in one
                            // pass. A different field ends the run and is left for the outer loop.
                            int __pbn__subLenSource = source.FieldNumber;
                            do
                            {
                                __pbn__source.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        }
                        else
                        {
                            // StartSubItem limits reading to the packed block's length.
                            // HasSubValue stays true while bytes remain, so the block 01 02 03
                            // yields three Adds. EndSubItem restores the outer message's limit and
                            // must follow the loop.
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) __pbn__source.Add(source.ReadInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        }
                        // The property is assigned only when a fresh list was created because it
                        // was null. An existing list has already been filled in place.
                        if (__pbn__source != iCardID_old)
                        {
                            instance.iCardID = __pbn__source;
                        }
                    }
                    
                    break;
                case 7:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    {
                        // Uses the same append-and-reuse scheme as field 6. The two int lists are
                        // filled independently, so nothing here keeps iCardID and iCardAdvLevel
                        // the same length.
                        List<int> __pbn__source = instance.iCardAdvLevel;
                        List<int> iCardAdvLevel_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<int>();
                        }
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int __pbn__subLenSource = source.FieldNumber;
                            do
                            {
                                __pbn__source.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) __pbn__source.Add(source.ReadInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        }
                        if (__pbn__source != iCardAdvLevel_old)
                        {
                            instance.iCardAdvLevel = __pbn__source;
                        }
                    }
                    
                    break;
                case 8:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    {
                        List<global::sanguoprotocol.OneCard> __pbn__source = instance.kTroopInfo;
                        List<global::sanguoprotocol.OneCard> kTroopInfo_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<global::sanguoprotocol.OneCard>();
                        }
                        // OneCard elements are always length-delimited messages and never packed,
                        // so there is no wire-type branch here. Only the same-number run loop is
                        // used.
                        int __pbn__subLenSource = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null gives every element a fresh OneCard rather than merging
                            // into a previous one. The surrounding StartSubItem/EndSubItem stop
                            // the nested Read at the element's length, and the item is added only
                            // after EndSubItem succeeds.
                            global::sanguoprotocol.OneCard item = global::sanguoSerializer.Read((global::sanguoprotocol.OneCard)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                            __pbn__source.Add(item);
                        } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        if (__pbn__source != kTroopInfo_old)
                        {
                            instance.kTroopInfo = __pbn__source;
                        }
                    }
                    
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
                    // A field number other than 1 to 8 is skipped according to its wire type, so a
                    // message carrying extra fields still reads.
                    source.SkipField();
                    break;
            }
            // An empty message or zero-length sub-item never enters the switch. This line still
            // produces a default ArenaBattleInfo, so the return value is never null.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaBattleInfo(), source);
            return instance;

        }

        /// <summary>
        /// Writes fields 1 to 7 in order. iZhanli and iTotalValue are always written, even when 0.
        /// strName, guildName and avatarInfo are omitted when null, and playerID and avatarID are
        /// omitted when 0. instance must be non-null, because GetType is called on it first.
        /// </summary>
        private static void Write(sanguoprotocol.ArenaTotalRankData instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Any runtime type other than exactly ArenaTotalRankData makes ThrowUnexpectedSubtype
            // throw before any bytes are written.
            if (instance.GetType() != typeof(global::sanguoprotocol.ArenaTotalRankData))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ArenaTotalRankData), instance.GetType());
            }

            {
                int __pbn__iZhanli = instance.iZhanli;
                // The tag for field 1 as a varint is (1 << 3) | 0 = 0x08. An iZhanli of 300 then
                // follows as the varint bytes 0xAC 0x02.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iZhanli, dest);
            }
            {
                int __pbn__iTotalValue = instance.iTotalValue;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iTotalValue, dest);
            }
            if (instance.strName != null)
            {
                // WireType.String means a length-prefixed UTF-8 string. An empty string is still
                // written as a tag plus zero length, while null writes nothing at all.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(instance.strName, dest);
            }
            if (instance.guildName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(instance.guildName, dest);
            }
            {
                int __pbn__playerID = instance.playerID;
                // A zero playerID writes no bytes. The reader leaves playerID at 0 when field 5 is
                // absent, so zero still reads back as zero on a fresh instance.
                if (__pbn__playerID != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__playerID, dest);
                }
            }
            {
                int __pbn__avatarID = instance.avatarID;
                if (__pbn__avatarID != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__avatarID, dest);
                }
            }
            {
                global::sanguoprotocol.SelfAvatar __pbn__avatarInfo = instance.avatarInfo;
                if (__pbn__avatarInfo != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem reserves the length prefix for the nested SelfAvatar, and
                    // EndSubItem fills it in once the nested Write has finished. The three calls
                    // must stay in this order.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(__pbn__avatarInfo, dest);
                    global::sanguoSerializer.Write(__pbn__avatarInfo, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Mirrors the writer above: fields 1, 2, 5 and 6 are last-wins ints. Fields 3 and 4
        /// replace the strings only with non-null results, and field 7 merges into the existing
        /// avatarInfo. The method returns the merged or newly created instance.
        /// </summary>
        private static global::sanguoprotocol.ArenaTotalRankData Read(sanguoprotocol.ArenaTotalRankData instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    instance.iZhanli = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    instance.iTotalValue = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    {
                        string strName = source.ReadString();
                        if (strName != null)
                        {
                            instance.strName = strName;
                        }
                    }
                    break;
                case 4:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    {
                        string guildName = source.ReadString();
                        if (guildName != null)
                        {
                            instance.guildName = guildName;
                        }
                    }
                    break;
                case 5:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    instance.playerID = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    instance.avatarID = source.ReadInt32();
                    break;
                case 7:
                    {
                        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                        // The current avatarInfo is passed into the nested Read, so a second field
                        // 7 merges into the same SelfAvatar instead of replacing it. When
                        // avatarInfo is null, the nested Read receives null.
                        global::sanguoprotocol.SelfAvatar __pbn__avatarInfo = instance.avatarInfo;
                        global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::sanguoprotocol.SelfAvatar avatarInfo_new = global::sanguoSerializer.Read(__pbn__avatarInfo, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        // Assigns only a non-null result, so a null from the nested Read leaves
                        // the previous avatarInfo untouched.
                        if (avatarInfo_new != null)
                        {
                            instance.avatarInfo = avatarInfo_new;
                        }
                    }
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
                    source.SkipField();
                    break;
            }
            // A message with no fields still yields a default ArenaTotalRankData rather than null.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRankData(), source);
            return instance;

        }

        /// <summary>
        /// Writes each kTotalRank entry as its own field 1 sub-message. iMyRank is always written,
        /// and iCloseTime is omitted when 0. A null list and an empty list both write nothing for
        /// field 1, so both read back on a fresh instance as its initial empty list.
        /// </summary>
        private static void Write(sanguoprotocol.ArenaTotalRank instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::sanguoprotocol.ArenaTotalRank))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ArenaTotalRank), instance.GetType());
            }

            {
                List<global::sanguoprotocol.ArenaTotalRankData> kTotalRank = instance.kTotalRank;
                if (kTotalRank != null)
                {
                    using (List<global::sanguoprotocol.ArenaTotalRankData>.Enumerator en = kTotalRank.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            // A header is written for each element before its sub-item, so three
                            // entries produce three separate field 1 records. The reader's
                            // same-number loop gathers these back into one list.
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                            global::sanguoprotocol.ArenaTotalRankData elem = en.Current;
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(elem, dest);
                                global::sanguoSerializer.Write(elem, dest);
                                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                            }

                        } //foreach
                    }
                }

            }
            {
                int __pbn__iMyRank = instance.iMyRank;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iMyRank, dest);
            }
            {
                uint __pbn__iCloseTime = instance.iCloseTime;
                // A value of 0 is skipped. Other uint values go through WriteUInt32 as plain
                // varints, so values above int.MaxValue take five bytes and need no sign handling.
                if (__pbn__iCloseTime != default(uint))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteUInt32(__pbn__iCloseTime, dest);
                }
            }
        }

        /// <summary>
        /// Merges an ArenaTotalRank from source. Every field 1 record is decoded into a new
        /// ArenaTotalRankData and appended to kTotalRank in wire order. iMyRank and iCloseTime are
        /// last-wins.
        /// </summary>
        private static global::sanguoprotocol.ArenaTotalRank Read(sanguoprotocol.ArenaTotalRank instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRank(), source);
                    {
                        List<global::sanguoprotocol.ArenaTotalRankData> __pbn__source = instance.kTotalRank;
                        List<global::sanguoprotocol.ArenaTotalRankData> kTotalRank_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<global::sanguoprotocol.ArenaTotalRankData>();
                        }
                        // A run of consecutive field 1 records is read in one pass. Records split
                        // up by other fields come back through this case again and are appended to
                        // the same list.
                        int __pbn__subLenSource = source.FieldNumber;
                        do
                        {
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The null argument makes each rank entry a new object. The nested
                            // Read stops at the entry's length because of the surrounding
                            // StartSubItem and EndSubItem.
                            global::sanguoprotocol.ArenaTotalRankData item = global::sanguoSerializer.Read((global::sanguoprotocol.ArenaTotalRankData)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                            __pbn__source.Add(item);
                        } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        if (__pbn__source != kTotalRank_old)
                        {
                            instance.kTotalRank = __pbn__source;
                        }
                    }
                    
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRank(), source);
                    instance.iMyRank = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRank(), source);
                    instance.iCloseTime = source.ReadUInt32();
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRank(), source);
                    source.SkipField();
                    break;
            }
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.ArenaTotalRank(), source);
            return instance;

        }

        /// <summary>
        /// Every int field is skipped when 0, strName when null, and kTroopInfo when null.
        /// kTroopInfo is framed as a nested PVPRegister sub-message. An instance with every value
        /// at its default therefore writes zero bytes.
        /// </summary>
        private static void Write(sanguoprotocol.RuneLevelBattleInfo instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::sanguoprotocol.RuneLevelBattleInfo))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.RuneLevelBattleInfo), instance.GetType());
            }

            {
                int __pbn__iType = instance.iType;
                if (__pbn__iType != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iType, dest);
                }
            }
            {
                int __pbn__iLevel = instance.iLevel;
                if (__pbn__iLevel != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iLevel, dest);
                }
            }
            {
                int __pbn__iParam = instance.iParam;
                if (__pbn__iParam != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iParam, dest);
                }
            }
            {
                int __pbn__iZhanli = instance.iZhanli;
                if (__pbn__iZhanli != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iZhanli, dest);
                }
            }
            if (instance.strName != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(instance.strName, dest);
            }
            {
                global::sanguoprotocol.PVPRegister kTroopInfo = instance.kTroopInfo;
                if (kTroopInfo != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(kTroopInfo, dest);
                    global::sanguoSerializer.Write(kTroopInfo, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Mirrors the RuneLevelBattleInfo writer. Fields 1 to 4 are last-wins ints, field 5
        /// replaces strName only with a non-null string, and field 6 merges into the PVPRegister
        /// already held.
        /// </summary>
        private static global::sanguoprotocol.RuneLevelBattleInfo Read(sanguoprotocol.RuneLevelBattleInfo instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    instance.iType = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    instance.iLevel = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    instance.iParam = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    instance.iZhanli = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    {
                        string strName = source.ReadString();
                        if (strName != null)
                        {
                            instance.strName = strName;
                        }
                    }
                    break;
                case 6:
                    {
                        if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                        global::sanguoprotocol.PVPRegister __pbn__kTroopInfo = instance.kTroopInfo;
                        global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested Read receives the existing kTroopInfo, possibly null, and the
                        // check after it keeps the old value if the nested Read returns null. This
                        // is the same merge rule as avatarInfo in ArenaTotalRankData.
                        global::sanguoprotocol.PVPRegister kTroopInfo_new = global::sanguoSerializer.Read(__pbn__kTroopInfo, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        if (kTroopInfo_new != null)
                        {
                            instance.kTroopInfo = kTroopInfo_new;
                        }
                    }
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
                    source.SkipField();
                    break;
            }
            // An empty message returns a fresh RuneLevelBattleInfo whose ints are 0 and whose
            // references are null.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelBattleInfo(), source);
            return instance;

        }

        /// <summary>
        /// Writes five int fields, numbered 1 to 5, and omits each one when it is 0. With iCurLevel
        /// 2 and iMaxLevel 10 and the rest 0, the output is 0x08 0x02 0x10 0x0A.
        /// </summary>
        private static void Write(sanguoprotocol.RuneLevelInfo instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::sanguoprotocol.RuneLevelInfo))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.RuneLevelInfo), instance.GetType());
            }

            {
                int __pbn__iCurLevel = instance.iCurLevel;
                if (__pbn__iCurLevel != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iCurLevel, dest);
                }
            }
            {
                int __pbn__iMaxLevel = instance.iMaxLevel;
                if (__pbn__iMaxLevel != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iMaxLevel, dest);
                }
            }
            {
                int __pbn__iResetCount = instance.iResetCount;
                if (__pbn__iResetCount != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iResetCount, dest);
                }
            }
            {
                int __pbn__iFailCount = instance.iFailCount;
                if (__pbn__iFailCount != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iFailCount, dest);
                }
            }
            {
                int __pbn__iSeasonEndTime = instance.iSeasonEndTime;
                if (__pbn__iSeasonEndTime != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(__pbn__iSeasonEndTime, dest);
                }
            }
        }

        /// <summary>
        /// Reads fields 1 to 5 with last-wins ints. An absent field keeps whatever the passed
        /// instance held. Because the writer omits zeros, merging into an instance with iFailCount
        /// 3 after the sender set it to 0 leaves iFailCount at 3.
        /// </summary>
        private static global::sanguoprotocol.RuneLevelInfo Read(sanguoprotocol.RuneLevelInfo instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    instance.iCurLevel = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    instance.iMaxLevel = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    instance.iResetCount = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    instance.iFailCount = source.ReadInt32();
                    break;
                case 5:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    instance.iSeasonEndTime = source.ReadInt32();
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
                    source.SkipField();
                    break;
            }
            // An empty message yields a new RuneLevelInfo with all five values at 0, which matches
            // what the writer emits for that state.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelInfo(), source);
            return instance;

        }

        /// <summary>
        /// Writes every element of kLevels and then of kShowCards as its own unpacked varint field.
        /// For example, kLevels [3, 5] becomes 0x08 0x03 0x08 0x05. A null list writes nothing for
        /// its field.
        /// </summary>
        private static void Write(sanguoprotocol.RuneLevelShowInfo instance, global::ProtoBuf.ProtoWriter dest)
        {
            if (instance.GetType() != typeof(global::sanguoprotocol.RuneLevelShowInfo))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.RuneLevelShowInfo), instance.GetType());
            }

            {
                List<int> kLevels = instance.kLevels;
                if (kLevels != null)
                {
                    using (List<int>.Enumerator en = kLevels.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                            int elem = en.Current;
                            global::ProtoBuf.ProtoWriter.WriteInt32(elem, dest);
                        }//foreach
                    }
                }

            }
            {
                List<int> kShowCards = instance.kShowCards;
                if (kShowCards != null)
                {
                    using (List<int>.Enumerator en = kShowCards.GetEnumerator())
                    {
                        while (en.MoveNext())
                        {
                            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                            int elem = en.Current;
                            global::ProtoBuf.ProtoWriter.WriteInt32(elem, dest);
                        }//foreach
                    }
                }

            }
        }

        /// <summary>
        /// Accepts field 1 and field 2 in either packed or unpacked form and appends the values to
        /// kLevels and kShowCards. Elements keep their wire order within each list.
        /// </summary>
        private static global::sanguoprotocol.RuneLevelShowInfo Read(sanguoprotocol.RuneLevelShowInfo instance, global::ProtoBuf.ProtoReader source)
        {
            int fieldNumber;
            while ((fieldNumber = source.ReadFieldHeader()) > 0) switch(fieldNumber) {
                case 1:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelShowInfo(), source);
                    {
                        List<int> __pbn__source = instance.kLevels;
                        List<int> kLevels_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<int>();
                        }
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int __pbn__subLenSource = source.FieldNumber;
                            do
                            {
                                __pbn__source.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) __pbn__source.Add(source.ReadInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        }
                        if (__pbn__source != kLevels_old)
                        {
                            instance.kLevels = __pbn__source;
                        }
                    }
                    
                    break;
                case 2:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelShowInfo(), source);
                    {
                        List<int> __pbn__source = instance.kShowCards;
                        List<int> kShowCards_old = __pbn__source;
                        if (__pbn__source == null)
                        {
                            __pbn__source = new List<int>();
                        }
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            int __pbn__subLenSource = source.FieldNumber;
                            do
                            {
                                __pbn__source.Add(source.ReadInt32());
                            } while (source.TryReadFieldHeader(__pbn__subLenSource));
                        }
                        else
                        {
                            global::ProtoBuf.SubItemToken tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) __pbn__source.Add(source.ReadInt32());
                            global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        }
                        if (__pbn__source != kShowCards_old)
                        {
                            instance.kShowCards = __pbn__source;
                        }
                    }
                    break;
                default:
                    if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelShowInfo(), source);
                    source.SkipField();
                    break;
            }
            // With no fields present, this returns a new RuneLevelShowInfo, whose lists start out
            // empty.
            if (instance == null) global::ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.RuneLevelShowInfo(), source);
            return instance;
        }

    }

