/*
 * Converts remote-player protocol messages to and from protocol-buffer wire format with
 * protobuf-net's reader and writer. The messages are a position diff, a list of removed player
 * ids, a player summary with optional avatar, a compact card record, a detailed player profile and
 * a list of added players. Each Write rejects subtypes, then emits fields in ascending number.
 * Each Read loops over field headers until the reader reports none, creating its object lazily and
 * skipping unknown numbers. Nested messages pass through StartSubItem/EndSubItem pairs and recurse
 * into the Write or Read overload matching their static type.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::ProtoBuf;

public sealed partial class sanguoSerializer : pb::Meta.TypeModel {
    /// <summary>
    /// Fills player id, x and z destination and level from fields 1 to 4. It writes into the passed
    /// instance or, when that is null, into one created at the first field seen. A field number
    /// that appears twice overwrites the earlier value, so the last occurrence wins. Called with
    /// null and an empty stream, it still returns a new default object, so callers never get null
    /// back.
    /// </summary>
    private static global::sanguoprotocol.SCViewPositionDiffData Read(global::sanguoprotocol.SCViewPositionDiffData instance, pb::ProtoReader source) {
        int field;
        // ReadFieldHeader returns zero at the end of the data or of the enclosing sub-item, which
        // ends the loop; any positive value is a field number to dispatch on.
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    // Creation waits for the first field so that a caller-supplied instance is
                    // merged into rather than replaced; NoteObject records the new object with the
                    // reader before any member is set.
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPositionDiffData();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.playerid = source.ReadInt32();
                    break;
                }
                case 2: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPositionDiffData();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // Fields 2 and 3 are 32-bit floats, read with ReadSingle; the message carries
                    // only x and z coordinates.
                    instance.destposx = source.ReadSingle();
                    break;
                }
                case 3: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPositionDiffData();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.destposz = source.ReadSingle();
                    break;
                }
                case 4: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPositionDiffData();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.zhanLevel = source.ReadInt32();
                    break;
                }
                // An unknown field number is skipped, yet it still forces an instance to exist, so
                // a message holding only unrecognised fields decodes to a default object instead
                // of failing.
                default: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPositionDiffData();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        // Reached when the stream held no fields at all, for example a zero-length sub-item;
        // returning a fresh object keeps the result non-null.
        if (instance == null) {
            instance = new global::sanguoprotocol.SCViewPositionDiffData();
            pb::ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Emits each id as its own field-1 varint rather than as one packed block, and a null or empty
    /// list writes nothing. For ids [7, 300] the output is header 0x08, byte 7, header 0x08, then
    /// the two varint bytes of 300. Negative ids cost ten bytes each, because protobuf encodes a
    /// negative int32 varint sign-extended to 64 bits.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCViewPlayerRemoveList instance, pb::ProtoWriter sink) {
        // Only the exact type is accepted; a derived instance throws here instead of being written
        // without its extra members.
        if (instance.GetType() != typeof(global::sanguoprotocol.SCViewPlayerRemoveList)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCViewPlayerRemoveList), instance.GetType());
        System.Collections.Generic.List<int> tmpplayerid = instance.playerid;
        if (tmpplayerid != null) {
            foreach(int propertyval in tmpplayerid) {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            }
        }
    }
    /// <summary>
    /// Collects field-1 ids into playerid, appending to any list the instance already holds instead
    /// of replacing it: with an existing [1] and incoming 5 and 6, the result is [1, 5, 6]. Both
    /// the packed form and the one-value-per-field form are accepted. Both may appear in the same
    /// stream, since every occurrence of field 1 re-enters this case.
    /// </summary>
    private static global::sanguoprotocol.SCViewPlayerRemoveList Read(global::sanguoprotocol.SCViewPlayerRemoveList instance, pb::ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPlayerRemoveList();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // The original reference is kept so that, after reading, the code can tell
                    // whether it appended to an existing list or built a new one that must still
                    // be stored.
                    global::sanguoprotocol.SCViewPlayerRemoveList _instance = instance;
                    System.Collections.Generic.List<int> tmpplayerid = _instance.playerid;
                    System.Collections.Generic.List<int> original_tmpplayerid = (tmpplayerid);
                    if (tmpplayerid == null) tmpplayerid = new System.Collections.Generic.List<int>();
                    // A length-delimited wire type means the ids arrive packed inside one
                    // sub-item; any other wire type means a single varint per field header.
                    if (source.WireType == pb::WireType.String) {
                        pb::SubItemToken token_tmpplayerid = pb::ProtoReader.StartSubItem(source);
                        // HasSubValue keeps returning true until the sub-item's declared length is
                        // consumed, so the packed block's byte count, not a value count, bounds
                        // this loop.
                        while (pb::ProtoReader.HasSubValue(pb::WireType.Variant, source)) {
                            tmpplayerid.Add(source.ReadInt32());
                        }
                        // EndSubItem takes the token from the matching StartSubItem and restores
                        // the outer message's reading limit, so later headers are read from the
                        // enclosing message again.
                        pb::ProtoReader.EndSubItem(token_tmpplayerid, source);
                    }
                    else {
                        // The value for the header already read is consumed first.
                        // TryReadFieldHeader then advances only when the next header is again this
                        // field number, so a run of consecutive ids is read in one pass and any
                        // other header is left for the outer loop.
                        int fieldNumber = field;
                        do {
                            tmpplayerid.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    // When the existing list was reused, the ids were appended in place and
                    // nothing needs storing, so the expression yields null; only a newly created
                    // list is assigned back. Example: playerid null and stream 5, 6 gives a new
                    // list [5, 6] that is stored.
                    System.Collections.Generic.List<int> finaltmpplayerid = (original_tmpplayerid == tmpplayerid) ? null : tmpplayerid;
                    if (finaltmpplayerid != null) {
                        _instance.playerid = finaltmpplayerid;
                    }
                    break;
                }
                default: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCViewPlayerRemoveList();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // Since only field 1 is known, this branch is also where an instance is first
                    // created for a stream that holds only other field numbers.
                    source.SkipField();
                    break;
                }
            }
        }
        // An empty stream yields a new object whose playerid is whatever the type starts with.
        if (instance == null) {
            instance = new global::sanguoprotocol.SCViewPlayerRemoveList();
            pb::ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes fields 1 to 7 in order. The five int fields are written even when zero, so each costs
    /// at least two bytes. The name and the nested avatar are written only when non-null, which
    /// lets the reader tell an absent value from a present one.
    /// </summary>
    private static void Write(global::sanguoprotocol.RemotePlayerInfo instance, pb::ProtoWriter sink) {
        if (instance.GetType() != typeof(global::sanguoprotocol.RemotePlayerInfo)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.RemotePlayerInfo), instance.GetType());
        // playerid
        {   int propertyval = instance.playerid;
                // The field-1 varint header is the single byte 0x08, that is (1 << 3) | 0,
                // followed by playerid as a varint; a zero still writes one value byte.
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // zhanLevel
        {   int propertyval = instance.zhanLevel;
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // avatarid
        {   int propertyval = instance.avatarid;
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // playername
        {   string propertyval = instance.playername;
            if (propertyval != null) {
                // Strings use the length-delimited wire type: the header is followed by the byte
                // length and the UTF-8 text.
                pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.String, sink);
                pb::ProtoWriter.WriteString(propertyval, sink);
            }
        }
        // coreWarriorCardId
        {   int propertyval = instance.coreWarriorCardId;
                pb::ProtoWriter.WriteFieldHeader(5, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // coreWarriorSkillId
        {   int propertyval = instance.coreWarriorSkillId;
                pb::ProtoWriter.WriteFieldHeader(6, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // avatarInfo
        {   global::sanguoprotocol.SelfAvatar propertyval = instance.avatarInfo;
            if (propertyval != null) {
                pb::ProtoWriter.WriteFieldHeader(7, pb::WireType.String, sink);
                // StartSubItem opens a length-prefixed block for the nested avatar and returns a
                // token. The recursive Write fills the block, and EndSubItem, given the same
                // token, closes it with its final length. Calls must nest in this order for the
                // prefix to match the content.
                pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                Write(propertyval, sink);
                pb::ProtoWriter.EndSubItem(token_propertyval, sink);
            }
        }
    }
    /// <summary>
    /// Reads a player summary field by field, with the same lazy creation and last-value-wins
    /// behaviour for scalar fields; the name and avatar are assigned only when the read produces a
    /// non-null value.
    /// </summary>
    private static global::sanguoprotocol.RemotePlayerInfo Read(global::sanguoprotocol.RemotePlayerInfo instance, pb::ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.playerid = source.ReadInt32();
                    break;
                }
                case 2: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.zhanLevel = source.ReadInt32();
                    break;
                }
                case 3: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.avatarid = source.ReadInt32();
                    break;
                }
                case 4: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.RemotePlayerInfo _instance = instance;
                    // ReadString decodes the length-delimited text; the null test means only a
                    // non-null value ever replaces the existing name.
                    string tmpplayername = source.ReadString();
                    string finaltmpplayername = tmpplayername;
                    if (finaltmpplayername != null) {
                        _instance.playername = finaltmpplayername;
                    }
                    break;
                }
                case 5: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.coreWarriorCardId = source.ReadInt32();
                    break;
                }
                case 6: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.coreWarriorSkillId = source.ReadInt32();
                    break;
                }
                // The current avatarInfo is handed to the nested Read, so a second field 7, or an
                // avatar already on the instance, is updated in place rather than discarded; the
                // result is stored only when non-null.
                case 7: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.RemotePlayerInfo _instance = instance;
                    global::sanguoprotocol.SelfAvatar tmpavatarInfo = instance.avatarInfo;
                    // Confines the nested Read to the avatar's own length, so it stops at the
                    // block end instead of consuming the outer message's later fields.
                    pb::SubItemToken token_tmpavatarInfo = pb::ProtoReader.StartSubItem(source);
                    global::sanguoprotocol.SelfAvatar finaltmpavatarInfo = Read(tmpavatarInfo, source);
                    pb::ProtoReader.EndSubItem(token_tmpavatarInfo, source);
                    if (finaltmpavatarInfo != null) {
                        _instance.avatarInfo = finaltmpavatarInfo;
                    }
                    break;
                }
                default: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.RemotePlayerInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (instance == null) {
            instance = new global::sanguoprotocol.RemotePlayerInfo();
            pb::ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes card id, level and advancement level as fields 1 to 3, always, even when zero. An
    /// all-zero card still takes six bytes, because each header (0x08, 0x10, 0x18) and each zero
    /// varint take one byte.
    /// </summary>
    private static void Write(global::sanguoprotocol.ShrinkedCard instance, pb::ProtoWriter sink) {
        if (instance.GetType() != typeof(global::sanguoprotocol.ShrinkedCard)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ShrinkedCard), instance.GetType());
        // iCardCSVId
        {   int propertyval = instance.iCardCSVId;
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iCardLvl
        {   int propertyval = instance.iCardLvl;
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iCardAdvLvl
        {   int propertyval = instance.iCardAdvLvl;
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
    }
    /// <summary>
    /// Called with null for each repeated card entry, so each decoded ShrinkedCard is a new object;
    /// unknown field numbers are skipped, so a record carrying extra numbers still decodes.
    /// </summary>
    private static global::sanguoprotocol.ShrinkedCard Read(global::sanguoprotocol.ShrinkedCard instance, pb::ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.ShrinkedCard();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iCardCSVId = source.ReadInt32();
                    break;
                }
                case 2: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.ShrinkedCard();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iCardLvl = source.ReadInt32();
                    break;
                }
                case 3: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.ShrinkedCard();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iCardAdvLvl = source.ReadInt32();
                    break;
                }
                default: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.ShrinkedCard();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (instance == null) {
            instance = new global::sanguoprotocol.ShrinkedCard();
            pb::ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the profile in field order 1 to 15. The eight leading ints are always written, and
    /// the three card lists go out as one length-delimited entry per element. challengeDisable is
    /// written only when non-zero, and the two strings and the avatar only when non-null. A null
    /// list and an empty list both produce no bytes, so the reader cannot tell them apart.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCRemotePlayerDetailedInfo instance, pb::ProtoWriter sink) {
        if (instance.GetType() != typeof(global::sanguoprotocol.SCRemotePlayerDetailedInfo)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCRemotePlayerDetailedInfo), instance.GetType());
        // iRemotePlayerID
        {   int propertyval = instance.iRemotePlayerID;
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // strRemotePlayerName
        {   string propertyval = instance.strRemotePlayerName;
            if (propertyval != null) {
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.String, sink);
                pb::ProtoWriter.WriteString(propertyval, sink);
            }
        }
        // iTechGong
        {   int propertyval = instance.iTechGong;
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iTechQiang
        {   int propertyval = instance.iTechQiang;
                pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iTechQi
        {   int propertyval = instance.iTechQi;
                pb::ProtoWriter.WriteFieldHeader(5, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iZhanValue
        {   int propertyval = instance.iZhanValue;
                pb::ProtoWriter.WriteFieldHeader(6, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iZhanLvl
        {   int propertyval = instance.iZhanLvl;
                pb::ProtoWriter.WriteFieldHeader(7, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // iArenaLvl
        {   int propertyval = instance.iArenaLvl;
                pb::ProtoWriter.WriteFieldHeader(8, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            
        }
        // kShrinkedCardsInfo
        {   System.Collections.Generic.List<global::sanguoprotocol.ShrinkedCard> propertyvals = instance.kShrinkedCardsInfo;
            if (propertyvals != null) {
                foreach(global::sanguoprotocol.ShrinkedCard propertyval in propertyvals) {
                    // Each card carries its own field-9 header and length prefix; repeated message
                    // fields cannot be packed, so three cards produce three separate entries.
                    pb::ProtoWriter.WriteFieldHeader(9, pb::WireType.String, sink);
                    pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                    Write(propertyval, sink);
                    pb::ProtoWriter.EndSubItem(token_propertyval, sink);
                }
            }
        }
        // kTroopInfo
        {   System.Collections.Generic.List<global::sanguoprotocol.OneCard> propertyvals = instance.kTroopInfo;
            if (propertyvals != null) {
                foreach(global::sanguoprotocol.OneCard propertyval in propertyvals) {
                    // Troop cards go through the OneCard overload chosen by static type; the same
                    // overload serves the mercenary list under field 14.
                    pb::ProtoWriter.WriteFieldHeader(10, pb::WireType.String, sink);
                    pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                    Write(propertyval, sink);
                    pb::ProtoWriter.EndSubItem(token_propertyval, sink);
                }
            }
        }
        // challengeDisable
        {   int propertyval = instance.challengeDisable;
            // A zero challengeDisable is omitted entirely, so the reader leaves the field at the
            // value its target already had; for a fresh object that is the type's initial value.
            if (propertyval != default(int)) {
                pb::ProtoWriter.WriteFieldHeader(11, pb::WireType.Variant, sink);
                pb::ProtoWriter.WriteInt32(propertyval, sink);
            }
        }
        // guildName
        {   string propertyval = instance.guildName;
            if (propertyval != null) {
                pb::ProtoWriter.WriteFieldHeader(12, pb::WireType.String, sink);
                pb::ProtoWriter.WriteString(propertyval, sink);
            }
        }
        // avatarinfo
        {   global::sanguoprotocol.SelfAvatar propertyval = instance.avatarinfo;
            // The avatar reuses the SelfAvatar Write that RemotePlayerInfo also uses, here under
            // field 13 instead of 7.
            if (propertyval != null) {
                pb::ProtoWriter.WriteFieldHeader(13, pb::WireType.String, sink);
                pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                Write(propertyval, sink);
                pb::ProtoWriter.EndSubItem(token_propertyval, sink);
            }
        }
        // kMercenaryTroopInfo
        {   System.Collections.Generic.List<global::sanguoprotocol.OneCard> propertyvals = instance.kMercenaryTroopInfo;
            if (propertyvals != null) {
                foreach(global::sanguoprotocol.OneCard propertyval in propertyvals) {
                    pb::ProtoWriter.WriteFieldHeader(14, pb::WireType.String, sink);
                    pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                    Write(propertyval, sink);
                    pb::ProtoWriter.EndSubItem(token_propertyval, sink);
                }
            }
        }
        // strPlanName
        {   string propertyval = instance.strPlanName;
            // The plan name is the last field written; a null name leaves field 15 absent.
            if (propertyval != null) {
                pb::ProtoWriter.WriteFieldHeader(15, pb::WireType.String, sink);
                pb::ProtoWriter.WriteString(propertyval, sink);
            }
        }
    }
    /// <summary>
    /// Reads the detailed profile into the given or a lazily created instance. Scalars and strings
    /// overwrite, the three card lists append to any lists already present, and the avatar is
    /// merged into the current one. Field 11 is read whatever its value, even though the writer
    /// omits zero.
    /// </summary>
    private static global::sanguoprotocol.SCRemotePlayerDetailedInfo Read(global::sanguoprotocol.SCRemotePlayerDetailedInfo instance, pb::ProtoReader source) {
        int field;
        while ((field = source.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iRemotePlayerID = source.ReadInt32();
                    break;
                }
                case 2: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    string tmpstrRemotePlayerName = source.ReadString();
                    string finaltmpstrRemotePlayerName = tmpstrRemotePlayerName;
                    if (finaltmpstrRemotePlayerName != null) {
                        _instance.strRemotePlayerName = finaltmpstrRemotePlayerName;
                    }
                    break;
                }
                case 3: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iTechGong = source.ReadInt32();
                    break;
                }
                case 4: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iTechQiang = source.ReadInt32();
                    break;
                }
                case 5: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iTechQi = source.ReadInt32();
                    break;
                }
                case 6: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iZhanValue = source.ReadInt32();
                    break;
                }
                case 7: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iZhanLvl = source.ReadInt32();
                    break;
                }
                case 8: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    instance.iArenaLvl = source.ReadInt32();
                    break;
                }
                case 9: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // Uses the same append-or-create scheme as the id list: the original reference
                    // decides below whether the list must be stored.
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    System.Collections.Generic.List<global::sanguoprotocol.ShrinkedCard> tmpkShrinkedCardsInfo = _instance.kShrinkedCardsInfo;
                    System.Collections.Generic.List<global::sanguoprotocol.ShrinkedCard> original_tmpkShrinkedCardsInfo = (tmpkShrinkedCardsInfo);
                    if (tmpkShrinkedCardsInfo == null) tmpkShrinkedCardsInfo = new System.Collections.Generic.List<global::sanguoprotocol.ShrinkedCard>();
                    {
                        // Each entry is its own sub-item, and TryReadFieldHeader keeps the loop
                        // going only while the next header is field 9 again, so adjacent cards are
                        // collected in one pass. A non-adjacent later field 9 re-enters this case
                        // and appends to the list stored by the first pass.
                        int fieldNumber = field;
                        do {
                            pb::SubItemToken token_new_tmpkShrinkedCardsInfo = pb::ProtoReader.StartSubItem(source);
                            // Passing null makes Read create a new card per entry instead of
                            // merging successive entries into one object.
                            global::sanguoprotocol.ShrinkedCard new_tmpkShrinkedCardsInfo = Read((global::sanguoprotocol.ShrinkedCard)null, source);
                            pb::ProtoReader.EndSubItem(token_new_tmpkShrinkedCardsInfo, source);
                            tmpkShrinkedCardsInfo.Add(new_tmpkShrinkedCardsInfo);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    // Null when the existing list was appended in place; otherwise the list just
                    // created is stored. With no list on the instance and two adjacent field-9
                    // entries, a new two-element list is assigned.
                    System.Collections.Generic.List<global::sanguoprotocol.ShrinkedCard> finaltmpkShrinkedCardsInfo = (original_tmpkShrinkedCardsInfo == tmpkShrinkedCardsInfo) ? null : tmpkShrinkedCardsInfo;
                    if (finaltmpkShrinkedCardsInfo != null) {
                        _instance.kShrinkedCardsInfo = finaltmpkShrinkedCardsInfo;
                    }
                    break;
                }
                case 10: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> tmpkTroopInfo = _instance.kTroopInfo;
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> original_tmpkTroopInfo = (tmpkTroopInfo);
                    if (tmpkTroopInfo == null) tmpkTroopInfo = new System.Collections.Generic.List<global::sanguoprotocol.OneCard>();
                    {
                        int fieldNumber = field;
                        do {
                            pb::SubItemToken token_new_tmpkTroopInfo = pb::ProtoReader.StartSubItem(source);
                            // Troop entries are decoded through the OneCard Read overload, each as
                            // a new object within its own length limit.
                            global::sanguoprotocol.OneCard new_tmpkTroopInfo = Read((global::sanguoprotocol.OneCard)null, source);
                            pb::ProtoReader.EndSubItem(token_new_tmpkTroopInfo, source);
                            tmpkTroopInfo.Add(new_tmpkTroopInfo);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> finaltmpkTroopInfo = (original_tmpkTroopInfo == tmpkTroopInfo) ? null : tmpkTroopInfo;
                    if (finaltmpkTroopInfo != null) {
                        _instance.kTroopInfo = finaltmpkTroopInfo;
                    }
                    break;
                }
                case 11: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // Any value is accepted here, including an explicit zero that the matching
                    // Write never emits.
                    instance.challengeDisable = source.ReadInt32();
                    break;
                }
                case 12: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    string tmpguildName = source.ReadString();
                    string finaltmpguildName = tmpguildName;
                    if (finaltmpguildName != null) {
                        _instance.guildName = finaltmpguildName;
                    }
                    break;
                }
                case 13: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    global::sanguoprotocol.SelfAvatar tmpavatarinfo = instance.avatarinfo;
                    pb::SubItemToken token_tmpavatarinfo = pb::ProtoReader.StartSubItem(source);
                    // As with RemotePlayerInfo's avatar, the existing avatarinfo is passed in for
                    // merging, and the result replaces it only when non-null.
                    global::sanguoprotocol.SelfAvatar finaltmpavatarinfo = Read(tmpavatarinfo, source);
                    pb::ProtoReader.EndSubItem(token_tmpavatarinfo, source);
                    if (finaltmpavatarinfo != null) {
                        _instance.avatarinfo = finaltmpavatarinfo;
                    }
                    break;
                }
                case 14: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> tmpkMercenaryTroopInfo = _instance.kMercenaryTroopInfo;
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> original_tmpkMercenaryTroopInfo = (tmpkMercenaryTroopInfo);
                    if (tmpkMercenaryTroopInfo == null) tmpkMercenaryTroopInfo = new System.Collections.Generic.List<global::sanguoprotocol.OneCard>();
                    {
                        // Mercenary troop cards follow the same append-or-create path as field 10,
                        // but into their own list, so troop and mercenary entries never mix.
                        int fieldNumber = field;
                        do {
                            pb::SubItemToken token_new_tmpkMercenaryTroopInfo = pb::ProtoReader.StartSubItem(source);
                            global::sanguoprotocol.OneCard new_tmpkMercenaryTroopInfo = Read((global::sanguoprotocol.OneCard)null, source);
                            pb::ProtoReader.EndSubItem(token_new_tmpkMercenaryTroopInfo, source);
                            tmpkMercenaryTroopInfo.Add(new_tmpkMercenaryTroopInfo);
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                    System.Collections.Generic.List<global::sanguoprotocol.OneCard> finaltmpkMercenaryTroopInfo = (original_tmpkMercenaryTroopInfo == tmpkMercenaryTroopInfo) ? null : tmpkMercenaryTroopInfo;
                    if (finaltmpkMercenaryTroopInfo != null) {
                        _instance.kMercenaryTroopInfo = finaltmpkMercenaryTroopInfo;
                    }
                    break;
                }
                case 15: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    global::sanguoprotocol.SCRemotePlayerDetailedInfo _instance = instance;
                    string tmpstrPlanName = source.ReadString();
                    string finaltmpstrPlanName = tmpstrPlanName;
                    // Field 15 is stored only when the read string is non-null, in line with the
                    // writer's omission of a null name.
                    if (finaltmpstrPlanName != null) {
                        _instance.strPlanName = finaltmpstrPlanName;
                    }
                    break;
                }
                default: {
                    if (instance == null) {
                        instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    source.SkipField();
                    break;
                }
            }
        }
        if (instance == null) {
            instance = new global::sanguoprotocol.SCRemotePlayerDetailedInfo();
            pb::ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    /// <summary>
    /// Writes each added player as a field-1 length-delimited entry through the RemotePlayerInfo
    /// Write above. A null or empty list yields zero bytes, and each entry goes through that
    /// Write's exact-type check.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCViewPlayerAddList instance, pb::ProtoWriter sink) {
        if (instance.GetType() != typeof(global::sanguoprotocol.SCViewPlayerAddList)) pb::Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCViewPlayerAddList), instance.GetType());
        System.Collections.Generic.List<global::sanguoprotocol.RemotePlayerInfo> tmpchangedlist = instance.changedlist;
        if (tmpchangedlist != null) {
            foreach(global::sanguoprotocol.RemotePlayerInfo propertyval in tmpchangedlist) {
                // The header byte is 0x0A, that is (1 << 3) | 2, marking a length-delimited entry,
                // unlike the 0x08 varint header used for ids in the remove list.
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, sink);
                pb::SubItemToken token_propertyval = pb::ProtoWriter.StartSubItem(propertyval, sink);
                Write(propertyval, sink);
                pb::ProtoWriter.EndSubItem(token_propertyval, sink);
            }
        }
    }
}

#endregion
#pragma warning restore 1591, 0612, 3021
