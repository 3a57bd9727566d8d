/*
 * Converts the protocol message types in this file to and from the protobuf wire format through
 * static Read/Write overload pairs, one pair per message type, dispatched by argument type. Each
 * Read loops over field headers until the reader reports zero, creates the target object only when
 * the first field arrives, and fills members by field number. Each Write first rejects any
 * subclass and then emits every field with its header. Nested messages and repeated message lists
 * are wrapped in StartSubItem/EndSubItem and handled by calling the matching Read or Write
 * overload recursively.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Fills an SSResProduceEnemyMsg from the reader, merging into obj when one is passed. There is
    /// no case for field number 3, so a field 3 on the wire falls to default and is skipped.
    /// </summary>
    private static global::sanguoprotocol.SSResProduceEnemyMsg Read(global::sanguoprotocol.SSResProduceEnemyMsg obj, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The object is created only when a field actually arrives, so a caller-supplied
            // instance is updated in place rather than replaced. NoteObject registers the new
            // instance with the reader right after construction, before any of its fields are
            // read.
            if (obj == null)
            {
                obj = new global::sanguoprotocol.SSResProduceEnemyMsg();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.targetPlayerID = reader.ReadInt32(); break;
                case 2: obj.fromGetSoul = reader.ReadInt32(); break;
                case 4: obj.fromWin = reader.ReadBoolean(); break;
                case 5: {
                    // The current enemyInfo is passed into the EnemyItem overload of Read, so the
                    // nested fields merge into the existing object. StartSubItem confines that
                    // read to the length-delimited payload, and EndSubItem moves the reader back
                    // to the outer message. The member is assigned only when the result is
                    // non-null.
                    global::sanguoprotocol.SSResProduceEnemyMsg newObj = obj; global::sanguoprotocol.EnemyItem oldObj = obj.enemyInfo; SubItemToken token = ProtoReader.StartSubItem(reader); global::sanguoprotocol.EnemyItem item = Read(oldObj, reader); ProtoReader.EndSubItem(token, reader); if (item != null) newObj.enemyInfo = item;
                } break;
                case 6: obj.targetTaskId = reader.ReadInt32(); break;
                case 7: obj.targetTaskLevel = reader.ReadInt32(); break;
                // Field numbers with no case are skipped instead of failing, so a message that
                // carries extra fields still parses.
                default: reader.SkipField(); break;
            }
        }
        // Handles an empty message or sub-item: with no headers the loop never runs, so a default
        // instance is built here and the method never returns null.
        if (obj == null)
        {
            obj = new global::sanguoprotocol.SSResProduceEnemyMsg();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes a ReservedDataAsset as two repeated, unpacked fields. The exact-type check throws for
    /// a derived instance, because only the base type's members would be written.
    /// </summary>
    private static void Write(global::sanguoprotocol.ReservedDataAsset obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.ReservedDataAsset))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ReservedDataAsset), obj.GetType());
        // A null list writes nothing, and so does an empty one. Each element gets its own header,
        // so [5, 7] is written as header 1, varint 5, header 1, varint 7.
        if (obj.Int32Data != null)
        {
            {
                List<int> list = obj.Int32Data;
                foreach (int item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(item, writer);
                }
            }
        }
        if (obj.Int64Data != null)
        {
            {
                List<long> list = obj.Int64Data;
                foreach (long item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads a ReservedDataAsset and appends any values to the lists already on obj.
    /// </summary>
    private static global::sanguoprotocol.ReservedDataAsset Read(global::sanguoprotocol.ReservedDataAsset obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.ReservedDataAsset();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: {
                    // Accepts both encodings of field 1. In the unpacked form, values are read one
                    // per header, and TryReadFieldHeader(endFor) keeps consuming as long as the
                    // next header has the same field number. In the packed form (wire type
                    // String), varints are read until the sub-item is exhausted. When the list
                    // already existed it is extended in place and is not reassigned; tmp2 is set
                    // to null in that case so that only a newly created list is stored. For
                    // example, an existing [1] followed by wire values 2 and 3 becomes [1, 2, 3].
                    global::sanguoprotocol.ReservedDataAsset newObj = obj; List<int> list = newObj.Int32Data; var tmp = list; if (list == null) list = new List<int>(); if (reader.WireType != WireType.String) { int endFor = reader.FieldNumber; do list.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(endFor)); } else { SubItemToken token = ProtoReader.StartSubItem(reader); while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt32()); ProtoReader.EndSubItem(token, reader); } var tmp2 = list; if (tmp == tmp2) tmp2 = null; if (tmp2 != null) newObj.Int32Data = tmp2;
                } break;
                case 2: {
                    // Same packed-or-unpacked handling as field 1, but with 64-bit values going
                    // into Int64Data.
                    global::sanguoprotocol.ReservedDataAsset newObj = obj; List<long> list = newObj.Int64Data; var tmp = list; if (list == null) list = new List<long>(); if (reader.WireType != WireType.String) { int endFor = reader.FieldNumber; do list.Add(reader.ReadInt64()); while (reader.TryReadFieldHeader(endFor)); } else { SubItemToken token = ProtoReader.StartSubItem(reader); while (ProtoReader.HasSubValue(WireType.Variant, reader)) list.Add(reader.ReadInt64()); ProtoReader.EndSubItem(token, reader); } var tmp2 = list; if (tmp == tmp2) tmp2 = null; if (tmp2 != null) newObj.Int64Data = tmp2;
                } break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.ReservedDataAsset();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Both members are written even when they are zero, so every serialized node carries headers 1
    /// and 2.
    /// </summary>
    private static void Write(global::sanguoprotocol.ChallengeDataNode obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.ChallengeDataNode))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ChallengeDataNode), obj.GetType());
        int _iIndex = obj.iIndex;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_iIndex, writer);
        int _iValue = obj.iValue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_iValue, writer);
    }
    /// <summary>
    /// Reads one ChallengeDataNode. Callers that read lists of nodes pass null here, so each
    /// element becomes a fresh instance.
    /// </summary>
    private static global::sanguoprotocol.ChallengeDataNode Read(global::sanguoprotocol.ChallengeDataNode obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.ChallengeDataNode();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.iIndex = reader.ReadInt32(); break;
                case 2: obj.iValue = reader.ReadInt32(); break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.ChallengeDataNode();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the challenge count and then three repeated lists of ChallengeDataNode under fields
    /// 2, 3 and 4. Each element is a separate length-delimited sub-message, and a null list is left
    /// out entirely.
    /// </summary>
    private static void Write(global::sanguoprotocol.ChallengeDataAsset obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.ChallengeDataAsset))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.ChallengeDataAsset), obj.GetType());
        int _iChallengeCount = obj.iChallengeCount;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_iChallengeCount, writer);
        if (obj.ChallengeLevels != null)
        {
            {
                List<sanguoprotocol.ChallengeDataNode> list = obj.ChallengeLevels;
                foreach (sanguoprotocol.ChallengeDataNode item in list)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested write so that the length
                    // prefix of the length-delimited payload is produced around the node's fields.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        if (obj.ChallengeItems != null)
        {
            {
                List<sanguoprotocol.ChallengeDataNode> list = obj.ChallengeItems;
                foreach (sanguoprotocol.ChallengeDataNode item in list)
                {
                    ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        if (obj.ChallengeMaxLevelRecords != null)
        {
            {
                List<sanguoprotocol.ChallengeDataNode> list = obj.ChallengeMaxLevelRecords;
                foreach (sanguoprotocol.ChallengeDataNode item in list)
                {
                    ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
    }
    /// <summary>
    /// Reads a ChallengeDataAsset, appending nodes to any lists that obj already holds.
    /// </summary>
    private static global::sanguoprotocol.ChallengeDataAsset Read(global::sanguoprotocol.ChallengeDataAsset obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.ChallengeDataAsset();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.iChallengeCount = reader.ReadInt32(); break;
                case 2: {
                    // Each consecutive field-2 entry is read as its own sub-message into a new
                    // node, because null is passed to Read, and is then appended. The do/while
                    // stops at the first header with a different number. If field 2 appears again
                    // later, this case runs again and appends to the same list, because the list
                    // has been stored on newObj by then. An empty sub-message still adds a default
                    // node, since Read never returns null.
                    global::sanguoprotocol.ChallengeDataAsset newObj = obj; List<sanguoprotocol.ChallengeDataNode> list = newObj.ChallengeLevels; var tmp = list; if (list == null) list = new List<sanguoprotocol.ChallengeDataNode>(); int endFor = reader.FieldNumber; do { List<sanguoprotocol.ChallengeDataNode> newList = list; SubItemToken token = ProtoReader.StartSubItem(reader); global::sanguoprotocol.ChallengeDataNode item = Read((global::sanguoprotocol.ChallengeDataNode)null, reader); ProtoReader.EndSubItem(token, reader); newList.Add(item); } while (reader.TryReadFieldHeader(endFor)); var tmp2 = list; if (tmp == tmp2) tmp2 = null; if (tmp2 != null) newObj.ChallengeLevels = tmp2;
                } break;
                case 3: {
                    // Same list handling as field 2, filling ChallengeItems from field 3.
                    global::sanguoprotocol.ChallengeDataAsset newObj = obj; List<sanguoprotocol.ChallengeDataNode> list = newObj.ChallengeItems; var tmp = list; if (list == null) list = new List<sanguoprotocol.ChallengeDataNode>(); int endFor = reader.FieldNumber; do { List<sanguoprotocol.ChallengeDataNode> newList = list; SubItemToken token = ProtoReader.StartSubItem(reader); global::sanguoprotocol.ChallengeDataNode item = Read((global::sanguoprotocol.ChallengeDataNode)null, reader); ProtoReader.EndSubItem(token, reader); newList.Add(item); } while (reader.TryReadFieldHeader(endFor)); var tmp2 = list; if (tmp == tmp2) tmp2 = null; if (tmp2 != null) newObj.ChallengeItems = tmp2;
                } break;
                case 4: {
                    // Same list handling as field 2, filling ChallengeMaxLevelRecords from field
                    // 4.
                    global::sanguoprotocol.ChallengeDataAsset newObj = obj; List<sanguoprotocol.ChallengeDataNode> list = newObj.ChallengeMaxLevelRecords; var tmp = list; if (list == null) list = new List<sanguoprotocol.ChallengeDataNode>(); int endFor = reader.FieldNumber; do { List<sanguoprotocol.ChallengeDataNode> newList = list; SubItemToken token = ProtoReader.StartSubItem(reader); global::sanguoprotocol.ChallengeDataNode item = Read((global::sanguoprotocol.ChallengeDataNode)null, reader); ProtoReader.EndSubItem(token, reader); newList.Add(item); } while (reader.TryReadFieldHeader(endFor)); var tmp2 = list; if (tmp == tmp2) tmp2 = null; if (tmp2 != null) newObj.ChallengeMaxLevelRecords = tmp2;
                } break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.ChallengeDataAsset();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes the single index field unconditionally, so a zero index still appears on the wire.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSChallengeIndex obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSChallengeIndex))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSChallengeIndex), obj.GetType());
        int _nChallengeIndex = obj.nChallengeIndex;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_nChallengeIndex, writer);
    }
    /// <summary>
    /// Reads a CSChallengeIndex. An empty payload yields a default instance rather than null.
    /// </summary>
    private static global::sanguoprotocol.CSChallengeIndex Read(global::sanguoprotocol.CSChallengeIndex obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.CSChallengeIndex();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.nChallengeIndex = reader.ReadInt32(); break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.CSChallengeIndex();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// All three fields are emitted even when they are zero, in field order 1 to 3.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSPvPFindTarget obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.CSPvPFindTarget))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSPvPFindTarget), obj.GetType());
        int _prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_prototype, writer);
        int _pvptype = obj.pvptype;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_pvptype, writer);
        int _targetid = obj.targetid;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_targetid, writer);
    }
    /// <summary>
    /// Reads a CSPvPFindTarget. If a field number appears more than once, the last value read wins,
    /// because each case simply overwrites the member.
    /// </summary>
    private static global::sanguoprotocol.CSPvPFindTarget Read(global::sanguoprotocol.CSPvPFindTarget obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.CSPvPFindTarget();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.prototype = reader.ReadInt32(); break;
                case 2: obj.pvptype = reader.ReadInt32(); break;
                case 3: obj.targetid = reader.ReadInt32(); break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.CSPvPFindTarget();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// The first four members are 32-bit varints. lastreqpvpbattletime is a long, so it goes
    /// through WriteInt64 under field 5.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCPVPBattleRankInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCPVPBattleRankInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCPVPBattleRankInfo), obj.GetType());
        int _prototype = obj.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_prototype, writer);
        int _battlerankvalue = obj.battlerankvalue;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_battlerankvalue, writer);
        int _battlecountmax = obj.battlecountmax;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_battlecountmax, writer);
        int _battlecount = obj.battlecount;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_battlecount, writer);
        long _lastreqpvpbattletime = obj.lastreqpvpbattletime;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt64(_lastreqpvpbattletime, writer);
    }
    /// <summary>
    /// Reads an SCPVPBattleRankInfo. Field 5 must be read with ReadInt64 to match the writer,
    /// because a 32-bit read could not hold a value that needs more than 32 bits.
    /// </summary>
    private static global::sanguoprotocol.SCPVPBattleRankInfo Read(global::sanguoprotocol.SCPVPBattleRankInfo obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.SCPVPBattleRankInfo();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.prototype = reader.ReadInt32(); break;
                case 2: obj.battlerankvalue = reader.ReadInt32(); break;
                case 3: obj.battlecountmax = reader.ReadInt32(); break;
                case 4: obj.battlecount = reader.ReadInt32(); break;
                case 5: obj.lastreqpvpbattletime = reader.ReadInt64(); break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.SCPVPBattleRankInfo();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Writes the four scalar fields unconditionally. kTroopInfo is written only when it is
    /// non-null, as a nested sub-message under field 5.
    /// </summary>
    private static void Write(global::sanguoprotocol.SPvPWarriorInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SPvPWarriorInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SPvPWarriorInfo), obj.GetType());
        int _csvcardid = obj.csvcardid;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_csvcardid, writer);
        int _ilevel = obj.ilevel;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_ilevel, writer);
        int _iLevelAdvance = obj.iLevelAdvance;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_iLevelAdvance, writer);
        int _iZhanli = obj.iZhanli;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(_iZhanli, writer);
        global::sanguoprotocol.OneCard _kTroopInfo = obj.kTroopInfo;
        if (_kTroopInfo != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(_kTroopInfo, writer);
            Write(_kTroopInfo, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
    }
    /// <summary>
    /// Reads an SPvPWarriorInfo. When field 5 is absent, kTroopInfo keeps whatever value obj
    /// already had.
    /// </summary>
    private static global::sanguoprotocol.SPvPWarriorInfo Read(global::sanguoprotocol.SPvPWarriorInfo obj, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (obj == null)
            {
                obj = new global::sanguoprotocol.SPvPWarriorInfo();
                ProtoReader.NoteObject(obj, reader);
            }
            switch (field)
            {
                case 1: obj.csvcardid = reader.ReadInt32(); break;
                case 2: obj.ilevel = reader.ReadInt32(); break;
                case 3: obj.iLevelAdvance = reader.ReadInt32(); break;
                case 4: obj.iZhanli = reader.ReadInt32(); break;
                case 5: {
                    // The existing kTroopInfo is handed to the OneCard overload of Read, so
                    // repeated or partial field-5 payloads merge into one object instead of
                    // replacing it.
                    global::sanguoprotocol.SPvPWarriorInfo newObj = obj; global::sanguoprotocol.OneCard oldObj = obj.kTroopInfo; SubItemToken token = ProtoReader.StartSubItem(reader); global::sanguoprotocol.OneCard item = Read(oldObj, reader); ProtoReader.EndSubItem(token, reader); if (item != null) newObj.kTroopInfo = item;
                } break;
                default: reader.SkipField(); break;
            }
        }
        if (obj == null)
        {
            obj = new global::sanguoprotocol.SPvPWarriorInfo();
            ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }

    /// <summary>
    /// Unlike the other writers here, this one omits a field whose value is 0, so an instance whose
    /// two members are both zero produces an empty payload.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCPvpPlunderInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCPvpPlunderInfo))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCPvpPlunderInfo), obj.GetType());
        int _csvTaskId = obj.csvTaskId;
        // Only a non-zero task id is written. A value of 0 is never placed on the wire.
        if (_csvTaskId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_csvTaskId, writer);
        }
        int _maxLevel = obj.maxLevel;
        // maxLevel follows the same rule: it is written only when non-zero.
        if (_maxLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(_maxLevel, writer);
        }
    }
}
