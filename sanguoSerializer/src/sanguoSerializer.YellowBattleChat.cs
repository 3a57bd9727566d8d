/*
 * Converts the game's protocol messages to and from the protobuf wire format as static overloads
 * inside a protobuf-net TypeModel. Read overloads decode GMPlatformAccountQueryResult, the
 * yellow-battle messages and ChatItem; Write overloads encode the yellow-battle messages, ChatItem
 * and ChatMsg. Each Write emits fields in ascending field-number order and wraps every nested
 * message between StartSubItem and EndSubItem around the element type's own Write. Each Read loops
 * over field headers until ReadFieldHeader returns zero, dispatching on the field number and
 * calling the element type's Read for nested messages. Field numbers and wire types in a Write
 * must match its Read, or the other side will skip or misread the data.
 */
#pragma warning disable 1591
public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
    
    /// <summary>
    /// Decodes into obj, or into a new instance when obj is null; the instance is created on the
    /// first header, and the check after the loop gives an empty message one too.
    /// </summary>
    private static global::sanguoprotocol.GMPlatformAccountQueryResult Read(global::sanguoprotocol.GMPlatformAccountQueryResult obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    // ReadFieldHeader returns zero at the end of the message or of the current sub-item, which
    // ends the loop; any positive value is a field number to dispatch.
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    // Every case builds the instance lazily and registers it through NoteObject,
                    // so even a message holding only unknown fields yields a registered object.
                    if(null == obj) { obj = new global::sanguoprotocol.GMPlatformAccountQueryResult(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    string typed_strAccountID = reader.ReadString();
                    // If field 1 appears more than once in the stream, each occurrence overwrites
                    // strAccountID, so the last one wins.
                    if(null!=typed_strAccountID){obj.strAccountID = typed_strAccountID;}
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.GMPlatformAccountQueryResult(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // The original reference is kept in list_typed_kServerPlayerList so the property
                // is only reassigned when a new list had to be created; an existing list is
                // appended to in place and keeps its earlier values.
                global::System.Collections.Generic.List<int> typed_kServerPlayerList = obj.kServerPlayerList; var list_typed_kServerPlayerList = typed_kServerPlayerList;
                if(typed_kServerPlayerList==null) typed_kServerPlayerList = new global::System.Collections.Generic.List<int>();
                // Field 2 accepts both encodings of a repeated int: wire type String means a
                // packed, length-prefixed run of varints, and any other wire type means one varint
                // per field header.
                if(reader.WireType == ProtoBuf.WireType.String) {
                    ProtoBuf.SubItemToken stoken_typed_kServerPlayerList = ProtoBuf.ProtoReader.StartSubItem(reader);
                    while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) typed_kServerPlayerList.Add(reader.ReadInt32());
                    ProtoBuf.ProtoReader.EndSubItem(stoken_typed_kServerPlayerList, reader);
                } else {
                    // The current field number is saved so TryReadFieldHeader consumes following
                    // headers only while they repeat field 2; a later, non-adjacent field 2
                    // re-enters this case and appends to the same list.
                    int number_typed_kServerPlayerList = reader.FieldNumber;
                    do typed_kServerPlayerList.Add(reader.ReadInt32()); while(reader.TryReadFieldHeader(number_typed_kServerPlayerList));
                }
                if(!object.ReferenceEquals(list_typed_kServerPlayerList, typed_kServerPlayerList)) { obj.kServerPlayerList = typed_kServerPlayerList; }
                break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.GMPlatformAccountQueryResult(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Unknown field numbers are skipped according to their wire type, so messages
                    // carrying extra fields still decode.
                    reader.SkipField();
                    break;
            }
        // A message with no fields never enters a case, so the instance is made here; the method
        // therefore returns a non-null object in every path.
        if (obj == null) { obj = new global::sanguoprotocol.GMPlatformAccountQueryResult(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// obj must be non-null because GetType is called on it first, and an instance of any subclass
    /// is rejected through ThrowUnexpectedSubtype, so only the exact type is written.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCYellowBattlePlayerRecord obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.SCYellowBattlePlayerRecord)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCYellowBattlePlayerRecord), obj.GetType());
    // nRank and nKilledWarriors are written even when zero, unlike the zero-skipping fields of
    // SCYellowBattlePlayerInfo and ChatMsg; nRank = 0 still costs two bytes, header 08 and value
    // 00.
    int num_nRank = obj.nRank;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(num_nRank, writer);
        string str_sName = obj.sName;
        // A null sName writes nothing, while an empty string is still written as header 12
        // followed by length 00.
        if(str_sName != null)
        {
         ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(str_sName, writer);
        }
    int num_nKilledWarriors = obj.nKilledWarriors;
    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(num_nKilledWarriors, writer);
    }
    /// <summary>
    /// Decodes the three fields of a player record; SCYellowBattleActivityInfo calls it with a null
    /// obj for each field 3 element, so each record gets its own instance.
    /// </summary>
    private static global::sanguoprotocol.SCYellowBattlePlayerRecord Read(global::sanguoprotocol.SCYellowBattlePlayerRecord obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerRecord(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // A negative nRank travels as a ten-byte varint, the standard int32 encoding,
                    // and ReadInt32 returns it to its 32-bit value.
                    obj.nRank = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerRecord(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    string typed_sName = reader.ReadString();
                    if(null!=typed_sName){obj.sName = typed_sName;}
                    break;
                case 3:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerRecord(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nKilledWarriors = reader.ReadInt32();
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerRecord(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.SCYellowBattlePlayerRecord(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes nVersion as field 1 and nZhanli as field 2, both always present, then each player
    /// record as a separate field 3 entry, so n records produce n length-prefixed sub-messages.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCYellowBattleActivityInfo obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.SCYellowBattleActivityInfo)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCYellowBattleActivityInfo), obj.GetType());
        global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattlePlayerRecord> list_playerRecord = obj.playerRecord;
        int num_nVersion = obj.nVersion;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_nVersion, writer);
        long num_nZhanli = obj.nZhanli;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        // nZhanli is a 64-bit field here, read back with ReadInt64; a value such as 3000000000
        // fits this field but not the 32-bit nZhanli of SCYellowBattleOneNotice.
        ProtoBuf.ProtoWriter.WriteInt64(num_nZhanli, writer);
        // A null list writes no field 3 at all, so after decoding it looks the same as an empty
        // list.
        if(list_playerRecord != null)
        {
            // Each element must be non-null, because the nested Write calls GetType on it before
            // writing anything.
            for (int i = 0; i < list_playerRecord.Count; i++)
            {
                global::sanguoprotocol.SCYellowBattlePlayerRecord record = list_playerRecord[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                // StartSubItem and EndSubItem bracket the nested record, header 1A for field 3, so
                // the writer can emit its length prefix; they must stay paired around the nested
                // Write call.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(record, writer);
                Write(record, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Decodes an activity info; every field 3 entry is read as a nested SCYellowBattlePlayerRecord
    /// and appended to playerRecord.
    /// </summary>
    private static global::sanguoprotocol.SCYellowBattleActivityInfo Read(global::sanguoprotocol.SCYellowBattleActivityInfo obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleActivityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nVersion = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleActivityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nZhanli = reader.ReadInt64();
                    break;
                case 3:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleActivityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // An existing playerRecord list is appended to rather than replaced, so reading
                // into a reused obj adds records after those it already holds.
                global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattlePlayerRecord> typed_playerRecord = obj.playerRecord;
                if(typed_playerRecord == null) typed_playerRecord = new global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattlePlayerRecord>();
                // A do-while is used because ReadFieldHeader has already consumed the first
                // element's header; the saved number lets TryReadFieldHeader pull in the adjacent
                // field 3 headers that follow.
                int number_typed_playerRecord = reader.FieldNumber;
                do {
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read's loop sees header zero at the element's end;
                    // EndSubItem then restores the outer limit.
                    ProtoBuf.SubItemToken token_playerRecord = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Casting null to the record type selects that Read overload and makes it
                    // build a fresh instance for this element.
                    global::sanguoprotocol.SCYellowBattlePlayerRecord item_playerRecord = Read((global::sanguoprotocol.SCYellowBattlePlayerRecord)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token_playerRecord, reader);
                    typed_playerRecord.Add(item_playerRecord);
                } while (reader.TryReadFieldHeader(number_typed_playerRecord));
                if(typed_playerRecord != null) { obj.playerRecord = typed_playerRecord; }
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleActivityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.SCYellowBattleActivityInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// nFatigue and nKilledWarriors are always written, but nLeftTime only when non-zero, so a zero
    /// left time leaves field 3 absent on the wire.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCYellowBattlePlayerInfo obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.SCYellowBattlePlayerInfo)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCYellowBattlePlayerInfo), obj.GetType());
    int num_nFatigue = obj.nFatigue;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(num_nFatigue, writer);
    int num_nKilledWarriors = obj.nKilledWarriors;
    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(num_nKilledWarriors, writer);
        int num_nLeftTime = obj.nLeftTime; if(num_nLeftTime != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_nLeftTime, writer);
        }
    }
    /// <summary>
    /// Decodes the three int fields; when field 3 is absent, nLeftTime is never assigned and keeps
    /// whatever value the new or passed-in instance already had.
    /// </summary>
    private static global::sanguoprotocol.SCYellowBattlePlayerInfo Read(global::sanguoprotocol.SCYellowBattlePlayerInfo obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nFatigue = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nKilledWarriors = reader.ReadInt32();
                    break;
                case 3:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nLeftTime = reader.ReadInt32();
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattlePlayerInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.SCYellowBattlePlayerInfo(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a 32-bit nZhanli as field 1 every time and sName as field 2 only when non-null; these
    /// notices are nested as field 2 of SCYellowBattleNotices.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCYellowBattleOneNotice obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.SCYellowBattleOneNotice)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCYellowBattleOneNotice), obj.GetType());
    int num_nZhanli = obj.nZhanli;
    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
    ProtoBuf.ProtoWriter.WriteInt32(num_nZhanli, writer);
        string str_sName = obj.sName;
        if(str_sName != null)
        {
         ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(str_sName, writer);
        }
    }
    /// <summary>
    /// Decodes one notice; SCYellowBattleNotices calls it with a null obj for each element, so
    /// every notice is a separate instance.
    /// </summary>
    private static global::sanguoprotocol.SCYellowBattleOneNotice Read(global::sanguoprotocol.SCYellowBattleOneNotice obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleOneNotice(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nZhanli = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleOneNotice(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    string typed_sName = reader.ReadString();
                    if(null!=typed_sName){obj.sName = typed_sName;}
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleOneNotice(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.SCYellowBattleOneNotice(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes nVersion, header 08, in every case, then each notice as its own length-prefixed field
    /// 2 sub-message with header 12; a null kNotice writes only the version.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCYellowBattleNotices obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.SCYellowBattleNotices)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCYellowBattleNotices), obj.GetType());
        global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattleOneNotice> list_kNotice = obj.kNotice;
        int num_nVersion = obj.nVersion;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_nVersion, writer);
        if(list_kNotice != null)
        {
            for (int i = 0; i < list_kNotice.Count; i++)
            {
                global::sanguoprotocol.SCYellowBattleOneNotice oneNotice = list_kNotice[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(oneNotice, writer);
                Write(oneNotice, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    private static global::sanguoprotocol.SCYellowBattleNotices Read(global::sanguoprotocol.SCYellowBattleNotices obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleNotices(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.nVersion = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleNotices(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // Notices are appended to the list already on obj, and a later, separated run of
                // field 2 headers re-enters this case and extends the same list.
                global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattleOneNotice> typed_kNotice = obj.kNotice;
                if(typed_kNotice == null) typed_kNotice = new global::System.Collections.Generic.List<global::sanguoprotocol.SCYellowBattleOneNotice>();
                int number_typed_kNotice = reader.FieldNumber;
                // Each pass reads one length-prefixed notice through the notice Read overload and
                // keeps looping while the next header is field 2 again.
                do {
                    ProtoBuf.SubItemToken token_kNotice = ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::sanguoprotocol.SCYellowBattleOneNotice item_kNotice = Read((global::sanguoprotocol.SCYellowBattleOneNotice)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token_kNotice, reader);
                    typed_kNotice.Add(item_kNotice);
                } while (reader.TryReadFieldHeader(number_typed_kNotice));
                if(typed_kNotice != null) { obj.kNotice = typed_kNotice; }
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.SCYellowBattleNotices(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.SCYellowBattleNotices(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// iType is written as field 1 only when non-zero, and the raw item bytes as field 2 whenever
    /// the array is non-null; an empty array is still sent as header 12 and length 00.
    /// </summary>
    private static void Write(global::sanguoprotocol.ChatItem obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.ChatItem)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ChatItem), obj.GetType());
        int num_iType = obj.iType; if(num_iType != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iType, writer);
        }
        byte[] buffer_item = obj.item;
        if(buffer_item != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteBytes(buffer_item, writer);
        }
    }
    /// <summary>
    /// Decodes a ChatItem, building the instance lazily on the first header like the other Read
    /// overloads.
    /// </summary>
    private static global::sanguoprotocol.ChatItem Read(global::sanguoprotocol.ChatItem obj, ProtoBuf.ProtoReader reader) {
        int fieldNumber;
    while((fieldNumber = reader.ReadFieldHeader()) > 0)
            switch (fieldNumber) { 
                case 1:
                    if(null == obj) { obj = new global::sanguoprotocol.ChatItem(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.iType = reader.ReadInt32();
                    break;
                case 2:
                    if(null == obj) { obj = new global::sanguoprotocol.ChatItem(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // AppendBytes receives the current item array, so repeated occurrences of
                    // field 2 are concatenated instead of the later one replacing the earlier;
                    // when item is null the result is just the bytes read.
                    byte[] typed_item = ProtoBuf.ProtoReader.AppendBytes(obj.item, reader);
                    if(null!=typed_item){obj.item = typed_item;}
                    break;
                default:
                    if(null == obj) { obj = new global::sanguoprotocol.ChatItem(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.SkipField();
                    break;
            }
        if (obj == null) { obj = new global::sanguoprotocol.ChatItem(); ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Encodes a ChatMsg in field order 1 to 21: scalars are written only when non-zero, strings
    /// and the avatar only when non-null, and each list element by element with one header per
    /// element.
    /// </summary>
    private static void Write(global::sanguoprotocol.ChatMsg obj, ProtoBuf.ProtoWriter writer) {
        if(obj.GetType() != typeof(global::sanguoprotocol.ChatMsg)) ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ChatMsg), obj.GetType());
        // The three lists and the avatar are read into locals once at the start, and the steps
        // below use these locals instead of reading the properties again.
        global::System.Collections.Generic.List<int> list_iParams = obj.iParams;
        global::System.Collections.Generic.List<global::sanguoprotocol.ChatItem> list_items = obj.items;
        global::System.Collections.Generic.List<string> list_strParams = obj.strParams;
        global::sanguoprotocol.SelfAvatar val_avatarInfo = obj.avatarInfo;
        // For example iChatType = 0 and iSrcID = 5 produce no field 1 and then bytes 10 05, since
        // the field 2 header is (2 << 3) | 0 = 16.
        int num_iChatType = obj.iChatType; if(num_iChatType != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iChatType, writer);
        }
        int num_iSrcID = obj.iSrcID; if(num_iSrcID != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iSrcID, writer);
        }
        int num_iTargetID = obj.iTargetID; if(num_iTargetID != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iTargetID, writer);
        }
        string str_strSrcName = obj.strSrcName;
        if(str_strSrcName != null)
        {
         ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(str_strSrcName, writer);
        }
        string str_strTargetName = obj.strTargetName;
        if(str_strTargetName != null)
        {
         ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(str_strTargetName, writer);
        }
        string str_strContent = obj.strContent;
        if(str_strContent != null)
        {
         ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(str_strContent, writer);
        }
        int num_iHeadCardID = obj.iHeadCardID; if(num_iHeadCardID != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iHeadCardID, writer);
        }
        int num_iZhanliLevel = obj.iZhanliLevel; if(num_iZhanliLevel != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iZhanliLevel, writer);
        }
        int num_iRankType = obj.iRankType; if(num_iRankType != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iRankType, writer);
        }
        int num_iRankNum = obj.iRankNum; if(num_iRankNum != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iRankNum, writer);
        }
        int num_iServerID = obj.iServerID; if(num_iServerID != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iServerID, writer);
        }
        int num_iZhangong = obj.iZhangong; if(num_iZhangong != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iZhangong, writer);
        }
        // Each ChatItem becomes its own field 13 sub-message with header (13 << 3) | 2 = 106, and
        // the StartSubItem and EndSubItem pair supplies its length prefix.
        if(list_items != null)
        {
            for (int i = 0; i < list_items.Count; i++)
            {
                global::sanguoprotocol.ChatItem item = list_items[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // iParams is written unpacked: the values 1 and 2 become 70 01 70 02, a field 14 header
        // before each element, and elements equal to zero are still written.
        if(list_iParams != null)
        {
            for (int i = 0; i < list_iParams.Count; i++)
            {
                int iParam = list_iParams[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(iParam, writer);
            }
        }
        // iChatTime and iRecordID are 64-bit and go through WriteInt64, but like the 32-bit
        // scalars they are omitted when zero.
        long num_iChatTime = obj.iChatTime; if(num_iChatTime != default(long)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(num_iChatTime, writer);
        }
        long num_iRecordID = obj.iRecordID; if(num_iRecordID != default(long)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(num_iRecordID, writer);
        }
        int num_iFaction = obj.iFaction; if(num_iFaction != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iFaction, writer);
        }
        int num_iOfficer = obj.iOfficer; if(num_iOfficer != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iOfficer, writer);
        }
        // Each string in strParams gets its own field 19 header, so empty strings still keep their
        // position in the sequence.
        if(list_strParams != null)
        {            for (int i = 0; i < list_strParams.Count; i++)
            {
                string strParam = list_strParams[i];
         ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
         ProtoBuf.ProtoWriter.WriteString(strParam, writer);
            }
        }
        // The avatar is nested as field 20, whose header (20 << 3) | 2 = 162 needs two varint
        // bytes, A2 01; the SelfAvatar Write overload writes its contents.
        if(val_avatarInfo != null) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token_avatarInfo = ProtoBuf.ProtoWriter.StartSubItem(val_avatarInfo, writer);
        Write(val_avatarInfo, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token_avatarInfo, writer);
        }
        // iTargetServer is the last field, 21, and like the other scalars it is omitted when zero,
        // so decoding leaves it unassigned.
        int num_iTargetServer = obj.iTargetServer; if(num_iTargetServer != default(int)) {
        ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(num_iTargetServer, writer);
        }
    }
}

#pragma warning restore 1591
