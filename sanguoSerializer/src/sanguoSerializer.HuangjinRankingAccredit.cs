/*
 * Encodes and decodes a group of protocol buffer messages with protobuf-net's ProtoWriter and
 * ProtoReader: Write overloads emit a message's fields by number, and Read overloads build or fill
 * an instance from a reader. Nested messages and list elements are written by calling the overload
 * for the element's type between StartSubItem and EndSubItem, so a container such as
 * SCGuildHuangjinRankingInfo drives the writes of its GuildHuangjinRankingNode items. Each Read
 * walks field headers until the current message ends, creates its target only when needed,
 * registers it with NoteObject, appends repeated fields to any list already on the object, and
 * skips field numbers it does not know.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Writes fields 1 to 5 in ascending order; the scalar fields are written only when they differ
    /// from zero or false, so an all-default instance with null lists produces no bytes at all.
    /// </summary>
    private static void Write(CompetitorTeamInfo obj, ProtoWriter dest) {
        // Only the exact type is accepted, because the field layout below is fixed for this class
        // and a subclass's extra members would be silently lost; a subtype makes
        // ThrowUnexpectedSubtype raise instead.
        if (obj.GetType() != typeof(CompetitorTeamInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(CompetitorTeamInfo), obj.GetType());
        uint tmp = obj.startTime;
        // A zero time is omitted from the stream, so a reader keeps whatever value a freshly
        // constructed CompetitorTeamInfo holds for this field rather than receiving an explicit
        // zero.
        if (tmp != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(tmp, dest);
        }
        tmp = obj.endTime;
        if (tmp != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteUInt32(tmp, dest);
        }
        List<CompetitorTeam> teamList = obj.teamList;
        object listValue;
        ProtoBuf.SubItemToken tok;
        // A null list writes nothing, and an empty list also writes nothing, so a reader cannot
        // tell the two apart.
        if (teamList != null) {
            listValue = teamList;
            foreach (CompetitorTeam item in ((List<CompetitorTeam>)listValue)) {
                // Each team gets its own field-3 header with length-delimited wire type, so three
                // teams produce three separate field-3 records rather than one packed block;
                // StartSubItem and EndSubItem must pair around the nested write so the writer can
                // emit the element's length.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        List<CompetitorTeamMember> freeMembers = obj.freeMembers;
        if (freeMembers != null) {
            listValue = freeMembers;
            foreach (CompetitorTeamMember item in ((List<CompetitorTeamMember>)listValue)) {
                // Free members use the same one-record-per-element layout as teams, but under
                // field 4, and are written after all teams.
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
        // A false flag is omitted, so only true ever appears on the wire as field 5.
        if (obj.fromQuery) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(obj.fromQuery, dest);
        }
    }
    /// <summary>
    /// Returns the object passed in, filled from the stream, or a new one when obj is null; fields
    /// are applied in the order they arrive, so a scalar field that appears twice ends with its
    /// last value.
    /// </summary>
    private static CompetitorTeamInfo Read(CompetitorTeamInfo obj, ProtoReader source) {
        int fieldNumber;
        // ReadFieldHeader returns zero or less when the current message or sub-item is exhausted,
        // which ends the loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                // The target is created only when the first field arrives and is registered with
                // NoteObject at once, so the reader's object tracking sees it before any nested
                // read can refer back to it.
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.startTime = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.endTime = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 3) {
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                CompetitorTeamInfo psn_teamList = obj;
                // An existing list is reused and new items are appended to it, so reading into an
                // object that already holds two teams and a stream with three yields five teams;
                // newVal keeps the original reference for the comparison further down.
                List<CompetitorTeam> oldVal = psn_teamList.teamList, newVal = oldVal;
                if (oldVal == null) {
                    oldVal = new List<CompetitorTeam>();
                }
                // The field number is captured so the loop below keeps consuming records only
                // while the next header carries the same number.
                int readerField_teamList = source.FieldNumber;
                do {
                    ProtoBuf.SubItemToken sub_token = ProtoReader.StartSubItem(source);
                    CompetitorTeam tmp = Read((CompetitorTeam)null, source);
                    ProtoReader.EndSubItem(sub_token, source);
                    oldVal.Add(tmp);
                } while (source.TryReadFieldHeader(readerField_teamList));
                // The list is assigned back only when a new one was created; an existing list was
                // already modified in place.
                List<CompetitorTeam> combined = (newVal == oldVal) ? null : oldVal;
                if (combined != null) {
                    psn_teamList.teamList = combined;
                }
                continue;
            } else if (fieldNumber == 4) {
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                CompetitorTeamInfo psn_freeMembers = obj;
                // Free members follow the same merge rule as teams: items are appended to any
                // existing list, and a new list is stored only when the field was null.
                List<CompetitorTeamMember> oldVal = psn_freeMembers.freeMembers, newVal = oldVal;
                if (oldVal == null) {
                    oldVal = new List<CompetitorTeamMember>();
                }
                int readerField_freeMembers = source.FieldNumber;
                do {
                    ProtoBuf.SubItemToken sub_token = ProtoReader.StartSubItem(source);
                    CompetitorTeamMember tmp = Read((CompetitorTeamMember)null, source);
                    ProtoReader.EndSubItem(sub_token, source);
                    oldVal.Add(tmp);
                } while (source.TryReadFieldHeader(readerField_freeMembers));
                List<CompetitorTeamMember> combined = (newVal == oldVal) ? null : oldVal;
                if (combined != null) {
                    psn_freeMembers.freeMembers = combined;
                }
                continue;
            } else if (fieldNumber == 5) {
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                // ReadBoolean treats any nonzero varint as true.
                obj.fromQuery = source.ReadBoolean();
                continue;
            } else {
                // Unknown field numbers still force creation of the target, so an input made only
                // of unknown fields still yields an instance.
                if (obj == null) {
                    CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                // SkipField discards the unknown field's payload using its wire type, so fields
                // added by newer senders are ignored rather than failing the read.
                source.SkipField();
            }
        }
        
        // An empty message reaches here with obj still null, so Read never returns null and always
        // returns an instance of its own type.
        if (obj == null) {
            CompetitorTeamInfo __tmpObj = new CompetitorTeamInfo();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Unlike CompetitorTeamInfo, the numeric fields here are written even when zero, so a ranking
    /// of 0 still produces a field-1 record; only name can be omitted.
    /// </summary>
    private static void Write(GuildHuangjinRankingNode obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(GuildHuangjinRankingNode)) TypeModel.ThrowUnexpectedSubtype(typeof(GuildHuangjinRankingNode), obj.GetType());

        uint tmp = obj.ranking;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
        string tmp_name = obj.name;
        // A null name is left out of the stream, while an empty string is written as a zero-length
        // field 2.
        if (tmp_name != null) {
            object value = tmp_name;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString((string)value, dest);
        }

        tmp = obj.huangjin_member_count;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.huangjin_total_killed;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
    }
    /// <summary>
    /// Follows the same lazy-create, skip-unknown loop as the other Read overloads; it is also
    /// called with an existing node when self_guild_info is merged.
    /// </summary>
    private static GuildHuangjinRankingNode Read(GuildHuangjinRankingNode obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.ranking = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                GuildHuangjinRankingNode prop_name = obj;
                string newVal = source.ReadString();
                // A null result leaves the current name untouched instead of clearing it.
                if (newVal != null) {
                    prop_name.name = newVal;
                }
                continue;
            } else if (fieldNumber == 3) {
                if (obj == null) {
                    GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                // The two counters are read as plain unsigned 32-bit varints with no range checks
                // beyond what ReadUInt32 enforces.
                obj.huangjin_member_count = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 4) {
                if (obj == null) {
                    GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.huangjin_total_killed = source.ReadUInt32();
                continue;
            } else {
                if (obj == null) {
                    GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            GuildHuangjinRankingNode __tmpObj = new GuildHuangjinRankingNode();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes every ranking node as its own field-1 record first, then the optional self entry as
    /// field 2.
    /// </summary>
    private static void Write(SCGuildHuangjinRankingInfo obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(SCGuildHuangjinRankingInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(SCGuildHuangjinRankingInfo), obj.GetType());
        List<GuildHuangjinRankingNode> rankings = obj.rankings;
        object listValue;
        ProtoBuf.SubItemToken tok;
        if (rankings != null) {
            listValue = rankings;
            foreach (GuildHuangjinRankingNode item in ((List<GuildHuangjinRankingNode>)listValue)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }

        // The guild's own entry is written as a single nested message and only when present; a
        // null value leaves field 2 out entirely.
        GuildHuangjinRankingNode tmp = obj.self_guild_info;
        if (tmp != null) {
            object value = tmp;
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            tok = ProtoWriter.StartSubItem(value, dest);
                Write((GuildHuangjinRankingNode)value, dest);
            ProtoWriter.EndSubItem(tok, dest);
        }
    }
    /// <summary>
    /// Rankings are appended to any list already present; self_guild_info is merged into the
    /// existing node rather than replaced.
    /// </summary>
    private static SCGuildHuangjinRankingInfo Read(SCGuildHuangjinRankingInfo obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    SCGuildHuangjinRankingInfo __tmpObj = new SCGuildHuangjinRankingInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                SCGuildHuangjinRankingInfo psn_rankings = obj;
                // Same append-or-create rule as the other repeated fields: the list is stored back
                // only when it was newly created here.
                List<GuildHuangjinRankingNode> oldVal = psn_rankings.rankings, newVal = oldVal;
                if (oldVal == null) {
                    oldVal = new List<GuildHuangjinRankingNode>();
                }
                int readerField_rankings = source.FieldNumber;
                do {
                    ProtoBuf.SubItemToken sub_token = ProtoReader.StartSubItem(source);
                    GuildHuangjinRankingNode tmp = Read((GuildHuangjinRankingNode)null, source);
                    ProtoReader.EndSubItem(sub_token, source);
                    oldVal.Add(tmp);
                } while (source.TryReadFieldHeader(readerField_rankings));
                List<GuildHuangjinRankingNode> combined = (newVal == oldVal) ? null : oldVal;
                if (combined != null) {
                    psn_rankings.rankings = combined;
                }
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    SCGuildHuangjinRankingInfo __tmpObj = new SCGuildHuangjinRankingInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                SCGuildHuangjinRankingInfo psn_self_guild_info = obj;
                // The current node, possibly null, is passed into Read so fields in the stream
                // overwrite only what they contain; with a null value Read creates a fresh node.
                object oldVal = psn_self_guild_info.self_guild_info;
                object newVal = ProtoReader.StartSubItem(source);
                object newValTmp = Read((GuildHuangjinRankingNode)oldVal, source);
                // EndSubItem must receive the token from the matching StartSubItem; newVal is
                // reused first for the token and then for the read result.
                ProtoReader.EndSubItem((ProtoBuf.SubItemToken)newVal, source);
                newVal = newValTmp;
                // Read never returns null, so the assignment always happens; for an existing node
                // it stores the same reference back.
                if (newVal != null) {
                    psn_self_guild_info.self_guild_info = (GuildHuangjinRankingNode)newVal;
                }
                continue;
            } else {
                if (obj == null) {
                    SCGuildHuangjinRankingInfo __tmpObj = new SCGuildHuangjinRankingInfo();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            SCGuildHuangjinRankingInfo __tmpObj = new SCGuildHuangjinRankingInfo();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Both identifiers are always written, zeros included, as fields 1 and 2.
    /// </summary>
    private static void Write(AccreditCardRequestNode obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(AccreditCardRequestNode)) TypeModel.ThrowUnexpectedSubtype(typeof(AccreditCardRequestNode), obj.GetType());

        uint tmp = obj.map_id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.card_guid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
    }
    /// <summary>
    /// Fields may arrive in any order; a repeated field number overwrites the earlier value.
    /// </summary>
    private static AccreditCardRequestNode Read(AccreditCardRequestNode obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    AccreditCardRequestNode __tmpObj = new AccreditCardRequestNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.map_id = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    AccreditCardRequestNode __tmpObj = new AccreditCardRequestNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.card_guid = source.ReadUInt32();
                continue;
            } else {
                if (obj == null) {
                    AccreditCardRequestNode __tmpObj = new AccreditCardRequestNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            AccreditCardRequestNode __tmpObj = new AccreditCardRequestNode();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// A request carries only a list of nodes; a null or empty list writes an empty message.
    /// </summary>
    private static void Write(CSReqAccreditCard obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(CSReqAccreditCard)) TypeModel.ThrowUnexpectedSubtype(typeof(CSReqAccreditCard), obj.GetType());
        List<AccreditCardRequestNode> AccreditRequests = obj.AccreditRequests;
        if (AccreditRequests != null) {
            object listValue = AccreditRequests;
            foreach (AccreditCardRequestNode item in ((List<AccreditCardRequestNode>)listValue)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                ProtoBuf.SubItemToken tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
    }
    /// <summary>
    /// Nodes from every field-1 record are appended in stream order to any existing
    /// AccreditRequests list.
    /// </summary>
    private static CSReqAccreditCard Read(CSReqAccreditCard obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    CSReqAccreditCard __tmpObj = new CSReqAccreditCard();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                CSReqAccreditCard psn_AccreditRequests = obj;
                List<AccreditCardRequestNode> oldVal = psn_AccreditRequests.AccreditRequests, newVal = oldVal;
                if (oldVal == null) {
                    oldVal = new List<AccreditCardRequestNode>();
                }
                int readerField_AccreditRequests = source.FieldNumber;
                // Each element is read from a fresh null target inside its own sub-item bounds, so
                // one element's fields cannot run into the next.
                do {
                    ProtoBuf.SubItemToken sub_token = ProtoReader.StartSubItem(source);
                    AccreditCardRequestNode tmp = Read((AccreditCardRequestNode)null, source);
                    ProtoReader.EndSubItem(sub_token, source);
                    oldVal.Add(tmp);
                } while (source.TryReadFieldHeader(readerField_AccreditRequests));
                List<AccreditCardRequestNode> combined = (newVal == oldVal) ? null : oldVal;
                if (combined != null) {
                    psn_AccreditRequests.AccreditRequests = combined;
                }
                continue;
            } else {
                if (obj == null) {
                    CSReqAccreditCard __tmpObj = new CSReqAccreditCard();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            CSReqAccreditCard __tmpObj = new CSReqAccreditCard();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes the four identifiers as fields 1 to 4, always including zero values.
    /// </summary>
    private static void Write(AccreditCardNode obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(AccreditCardNode)) TypeModel.ThrowUnexpectedSubtype(typeof(AccreditCardNode), obj.GetType());

        uint tmp = obj.map_id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.card_guid;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.card_id;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.event_id;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
    }
    /// <summary>
    /// Fields 1 to 4 map to map_id, card_guid, card_id and event_id; other numbers are skipped.
    /// </summary>
    private static AccreditCardNode Read(AccreditCardNode obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    AccreditCardNode __tmpObj = new AccreditCardNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.map_id = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    AccreditCardNode __tmpObj = new AccreditCardNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.card_guid = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 3) {
                if (obj == null) {
                    AccreditCardNode __tmpObj = new AccreditCardNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.card_id = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 4) {
                if (obj == null) {
                    AccreditCardNode __tmpObj = new AccreditCardNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.event_id = source.ReadUInt32();
                continue;
            } else {
                if (obj == null) {
                    AccreditCardNode __tmpObj = new AccreditCardNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            AccreditCardNode __tmpObj = new AccreditCardNode();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Both fields are always written, so a map with an event_count of zero still carries an
    /// explicit field 2.
    /// </summary>
    private static void Write(AccreditMapNode obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(AccreditMapNode)) TypeModel.ThrowUnexpectedSubtype(typeof(AccreditMapNode), obj.GetType());

        uint tmp = obj.map_id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);

        tmp = obj.event_count;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
    }
    /// <summary>
    /// Same pattern as the other node readers: lazy creation, last value wins for a repeated field,
    /// unknown fields skipped.
    /// </summary>
    private static AccreditMapNode Read(AccreditMapNode obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            if (fieldNumber == 1) {
                if (obj == null) {
                    AccreditMapNode __tmpObj = new AccreditMapNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.map_id = source.ReadUInt32();
                continue;
            } else if (fieldNumber == 2) {
                if (obj == null) {
                    AccreditMapNode __tmpObj = new AccreditMapNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                obj.event_count = source.ReadUInt32();
                continue;
            } else {
                if (obj == null) {
                    AccreditMapNode __tmpObj = new AccreditMapNode();
                    ProtoReader.NoteObject(__tmpObj, source);
                    obj = __tmpObj;
                }
                source.SkipField();
            }
        }
        
        if (obj == null) {
            AccreditMapNode __tmpObj = new AccreditMapNode();
            ProtoReader.NoteObject(__tmpObj, source);
            obj = __tmpObj;
        }
        return obj;
    }
    /// <summary>
    /// Writes cards as field 1, the event count as field 2, reward counts as field 3 and maps as
    /// field 4; the lists are omitted when null.
    /// </summary>
    private static void Write(SCAccreditCardInfo obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(SCAccreditCardInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(SCAccreditCardInfo), obj.GetType());
        List<AccreditCardNode> AccreditCards = obj.AccreditCards;
        object listValue;
        ProtoBuf.SubItemToken tok;
        if (AccreditCards != null) {
            listValue = AccreditCards;
            foreach (AccreditCardNode item in ((List<AccreditCardNode>)listValue)) {
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }

        // The event count is always written, even when zero, unlike the optional scalars in
        // CompetitorTeamInfo.
        uint tmp = obj.event_count;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteUInt32(tmp, dest);
        List<uint> reward_counts = obj.reward_counts;
        if (reward_counts != null) {
            listValue = reward_counts;
            // Reward counts are written unpacked: each value gets its own field-3 varint header,
            // so a list of 10, 20 yields two field-3 records rather than one length-delimited
            // block.
            foreach (uint item in ((List<uint>)listValue)) {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteUInt32(item, dest);
            }
        }
        List<AccreditMapNode> AccreditMaps = obj.AccreditMaps;
        if (AccreditMaps != null) {
            listValue = AccreditMaps;
            // Map entries are written after all reward counts, each as a separate length-delimited
            // field-4 record.
            foreach (AccreditMapNode item in ((List<AccreditMapNode>)listValue)) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                tok = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(tok, dest);
            }
        }
    }
}
