/*
 * Converts guild-related protocol messages between their object form and the protobuf wire format,
 * as part of a partial TypeModel subclass. Each Write overload checks that the object is exactly
 * the expected type, then emits every field in field-number order: numeric fields always, strings
 * only when non-null, and lists as one header per element. Each Read overload loops over field
 * headers until the reader reports the end of the message. It creates the target object lazily on
 * the first header, or after the loop if none arrived, and skips unknown fields. Nested messages
 * and the guild list in SCGuildList go through StartSubItem/EndSubItem pairs and call the matching
 * Read or Write overload for the inner type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel {
    /// <summary>
    /// Fills a GuildApplicantInfo from the reader, merging into obj when one is passed and building
    /// a new instance otherwise. Field numbers map to uid (1), name (2), level (3), fighting (4),
    /// total_contribution (5), friend_warrior (6) and the nested avatarinfo message (7). The result
    /// is never null: a message with no fields at all still yields a fresh default instance from
    /// the check after the loop.
    /// </summary>
    private static sanguoprotocol.GuildApplicantInfo Read(sanguoprotocol.GuildApplicantInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, which ends
        // the loop. Fields may arrive in any order. If a scalar field number repeats, the later
        // value overwrites the earlier one because each branch simply assigns.
        while ((field = reader.ReadFieldHeader()) > 0) {
            // The nested "not equal" tests act as a switch on the field number: each else branch
            // handles one known field, and the innermost branch handles every number not listed.
            // For example, field 4 fails the tests for 1, 2 and 3, then takes the else of the
            // fourth test and lands on the fighting assignment.
            if (field != 1) {
                if (field != 2) {
                    if (field != 3) {
                        if (field != 4) {
                            if (field != 5) {
                                if (field != 6) {
                                    if (field != 7) {
                                        // Even an unrecognised field forces the object into
                                        // existence, so the caller gets an instance whenever any
                                        // header was read. This holds even if none of the headers
                                        // matched a known field.
                                        if (obj == null) {
                                            sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                                            // The new instance is registered with the reader
                                            // before any of its fields are set. The same
                                            // create-then-note sequence is repeated in every
                                            // branch so that whichever field comes first triggers
                                            // it exactly once.
                                            ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        // Unknown field numbers are consumed and discarded
                                        // according to their wire type, so newer senders can add
                                        // fields without breaking this reader.
                                        reader.SkipField();
                                    } else {
                                        if (obj == null) {
                                            sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                                            ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        // The target reference is captured before the nested read,
                                        // so the assignment below writes to the same instance even
                                        // though obj itself is not touched by the sub-read.
                                        sanguoprotocol.GuildApplicantInfo target = obj;
                                        // Passing the existing avatar lets the nested Read merge
                                        // new fields into it rather than replace it. If the field
                                        // appears twice, the second occurrence updates the
                                        // instance produced by the first.
                                        sanguoprotocol.SelfAvatar current = obj.avatarinfo;
                                        sanguoprotocol.SelfAvatar avatar;
                                        // Field 7 is a length-delimited nested message.
                                        // StartSubItem limits the reader to its length so the
                                        // inner Read loop stops at the inner message's end instead
                                        // of consuming the outer fields. The token must be handed
                                        // back to EndSubItem to restore the outer bounds.
                                        SubItemToken token = ProtoReader.StartSubItem(reader);
                                        // This resolves to the Read overload for SelfAvatar, which
                                        // follows the same lazy-create pattern. When current is
                                        // null, that overload builds and returns a new avatar.
                                        avatar = Read(current, reader);
                                        ProtoReader.EndSubItem(token, reader);
                                        // A null result leaves avatarinfo as it was and moves on
                                        // to the next header. The sub-item has already been closed
                                        // at this point, so skipping the assignment does not
                                        // unbalance the reader.
                                        if (avatar == null) {
                                            continue;
                                        }
                                        target.avatarinfo = avatar;
                                    }
                                } else {
                                    if (obj == null) {
                                        sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                                        ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    // friend_warrior is field 6 here. In GuildMemberInfo the same
                                    // member name is field 13, so numbers must not be copied
                                    // between message types.
                                    obj.friend_warrior = reader.ReadUInt32();
                                }
                            } else {
                                if (obj == null) {
                                    sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                                    ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                // total_contribution is read as a 64-bit unsigned varint, unlike
                                // the 32-bit counters around it. A value above 4294967295
                                // therefore survives the round trip here.
                                obj.total_contribution = reader.ReadUInt64();
                            }
                        } else {
                            if (obj == null) {
                                sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                                ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.fighting = reader.ReadUInt32();
                        }
                    } else {
                        if (obj == null) {
                            sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.level = reader.ReadUInt32();
                    }
                } else {
                    if (obj == null) {
                        sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    sanguoprotocol.GuildApplicantInfo target = obj;
                    // Strings are length-delimited. A null result keeps the existing name and
                    // continues with the next header instead of clearing the field.
                    string value = reader.ReadString();
                    if (value == null) {
                        continue;
                    }
                    target.name = value;
                }
            } else {
                if (obj == null) {
                    sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.uid = reader.ReadUInt32();
            }
        }
        // This covers an empty input, such as a zero-length sub-message: the loop body never ran,
        // so the instance is created and noted here.
        if (obj == null) {
            sanguoprotocol.GuildApplicantInfo created = new sanguoprotocol.GuildApplicantInfo();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Serialises a GuildDetailInfo as fields 1 to 14 in ascending order. It does not write the
    /// outer header or length; callers such as the SCGuildList writer wrap it in a sub-item.
    /// </summary>
    private static void Write(sanguoprotocol.GuildDetailInfo obj, ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted. An instance of a derived class is rejected through
        // ThrowUnexpectedSubtype rather than being written with a partial field set.
        if (obj.GetType() != typeof(sanguoprotocol.GuildDetailInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildDetailInfo), obj.GetType());
        }
        uint id = obj.id;
        // Numeric fields are written unconditionally, so a zero id still costs a header and a
        // one-byte varint. The header encodes (field << 3) | wire type; for field 1 as Variant
        // that is (1 << 3) | 0 = 8.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(id, writer);
        string name = obj.name;
        // Null strings are omitted entirely, and the reader then leaves the member at its default.
        // An empty but non-null string is still written, as a header plus a zero length.
        if (name != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        uint level = obj.level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
        string desc = obj.desc;
        if (desc != null) {
            // desc and notice use fields 4 and 5 with the String wire type, which protobuf uses
            // for any length-delimited payload. For field 4 the header works out to (4 << 3) | 2 =
            // 34.
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(desc, writer);
        }
        string notice = obj.notice;
        if (notice != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(notice, writer);
        }
        uint exp = obj.exp;
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(exp, writer);
        ulong money = obj.money;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        // money is the only 64-bit field in this message. WriteUInt64 pairs with ReadUInt64 on
        // field 7 in the Read overload below.
        ProtoBuf.ProtoWriter.WriteUInt64(money, writer);
        uint memCount = obj.mem_count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(memCount, writer);
        uint masterUid = obj.master_uid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(masterUid, writer);
        uint totalFighting = obj.total_fighting;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(totalFighting, writer);
        uint ranking = obj.ranking;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(ranking, writer);
        string masterName = obj.master_name;
        if (masterName != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(masterName, writer);
        }
        // labels is written unpacked: every element repeats the field-13 header. An empty list
        // writes nothing, the same as a null list, so the reader cannot distinguish the two.
        List<uint> labels = obj.labels;
        if (labels != null) {
            using (List<uint>.Enumerator enumerator = labels.GetEnumerator()) {
                while (enumerator.MoveNext()) {
                    uint label = enumerator.Current;
                    // Each element's header is (13 << 3) | 0 = 104, followed by the varint value.
                    // A list [3, 5] becomes four bytes: 104, 3, 104, 5.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(label, writer);
                }
            }
        }
        // win_count comes after the repeated labels in the output. The reader does not depend on
        // this order, since it dispatches on each header independently.
        uint winCount = obj.win_count;
        ProtoBuf.ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(winCount, writer);
    }

    /// <summary>
    /// Fills a GuildDetailInfo from the reader using the same field numbers as the Write overload
    /// above, including both encodings of the repeated labels field. As with the other readers, the
    /// returned object is never null, and an existing obj is updated in place.
    /// </summary>
    private static sanguoprotocol.GuildDetailInfo Read(sanguoprotocol.GuildDetailInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        // Each iteration consumes exactly one field. The labels branch may consume several
        // consecutive field-13 entries before returning to this test.
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field != 1) {
                if (field != 2) {
                    if (field != 3) {
                        if (field != 4) {
                            if (field != 5) {
                                if (field != 6) {
                                    if (field != 7) {
                                        if (field != 8) {
                                            if (field != 9) {
                                                if (field != 10) {
                                                    if (field != 11) {
                                                        if (field != 12) {
                                                            if (field != 13) {
                                                                // Field 14 is the last known number. Anything
                                                                // larger, and any number not matched above, reaches
                                                                // the skip branch.
                                                                if (field != 14) {
                                                                    if (obj == null) {
                                                                        sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                                        ProtoReader.NoteObject(created, reader);
                                                                        obj = created;
                                                                    }
                                                                    // Skipping keeps unknown fields from aborting the
                                                                    // read. The object is still created first so an
                                                                    // all-unknown message returns an instance.
                                                                    reader.SkipField();
                                                                } else {
                                                                    if (obj == null) {
                                                                        sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                                        ProtoReader.NoteObject(created, reader);
                                                                        obj = created;
                                                                    }
                                                                    obj.win_count = reader.ReadUInt32();
                                                                }
                                                            } else {
                                                                if (obj == null) {
                                                                    sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                                    ProtoReader.NoteObject(created, reader);
                                                                    obj = created;
                                                                }
                                                                sanguoprotocol.GuildDetailInfo target = obj;
                                                                // result ends up null when the existing list was
                                                                // extended in place, and holds the new list when one
                                                                // had to be created. This decides whether
                                                                // target.labels needs reassigning.
                                                                List<uint> result;
                                                                // original keeps the reference found on the object,
                                                                // so the identity comparison below can tell whether
                                                                // list was replaced.
                                                                List<uint> list = target.labels;
                                                                List<uint> original = list;
                                                                // When the object has no list yet, a fresh one is
                                                                // built. Values are appended to whichever list is in
                                                                // hand, so incoming labels add to existing ones
                                                                // rather than replacing them.
                                                                if (list == null) {
                                                                    list = new List<uint>();
                                                                }
                                                                // Repeated numbers can arrive in two forms. A
                                                                // Variant wire type means one value per header,
                                                                // which is the form the Write overload produces. The
                                                                // String wire type means a packed block: one header,
                                                                // a length, then back-to-back varints.
                                                                if (reader.WireType != WireType.String) {
                                                                    // The current field number is captured so the loop
                                                                    // can keep reading while the very next header
                                                                    // repeats it. Only an adjacent run is gathered here;
                                                                    // a later, separated field 13 is handled by a new
                                                                    // pass through this branch and still appends.
                                                                    int fieldNumber = reader.FieldNumber;
                                                                    // The do/while reads the value whose header was
                                                                    // already consumed before trying for another. For
                                                                    // bytes 104, 3, 104, 5, 8 the list gains 3 and 5,
                                                                    // then TryReadFieldHeader sees field 1 and stops,
                                                                    // leaving that header for the outer loop.
                                                                    do {
                                                                        list.Add(reader.ReadUInt32());
                                                                    } while (reader.TryReadFieldHeader(fieldNumber));
                                                                } else {
                                                                    // In packed form the payload is treated as a
                                                                    // sub-item, so its length bounds the loop below.
                                                                    SubItemToken token = ProtoReader.StartSubItem(reader);
                                                                    // HasSubValue reports whether bytes remain inside
                                                                    // the packed block. For a payload of the two bytes 3
                                                                    // and 5 this adds 3 and 5 and then stops; a
                                                                    // zero-length block adds nothing.
                                                                    while (ProtoReader.HasSubValue(WireType.Variant, reader)) {
                                                                        list.Add(reader.ReadUInt32());
                                                                    }
                                                                    // Closing the sub-item returns the reader to the
                                                                    // outer message just after the packed block.
                                                                    ProtoReader.EndSubItem(token, reader);
                                                                }
                                                                // If the existing list was reused, its items were
                                                                // added in place and nothing needs assigning. For
                                                                // example, with labels already [1], an incoming 2
                                                                // yields [1, 2] in the same list, so result is null.
                                                                result = original == list ? null : list;
                                                                // The continue skips only the reassignment; the
                                                                // values read are kept. When labels started as null,
                                                                // result is the new list and is stored on the
                                                                // object.
                                                                if (result == null) {
                                                                    continue;
                                                                }
                                                                target.labels = result;
                                                            }
                                                        } else {
                                                            if (obj == null) {
                                                                sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                                ProtoReader.NoteObject(created, reader);
                                                                obj = created;
                                                            }
                                                            sanguoprotocol.GuildDetailInfo target = obj;
                                                            // master_name (field 12) follows the same rule as
                                                            // the other strings: a null read keeps the previous
                                                            // value.
                                                            string value = reader.ReadString();
                                                            if (value == null) {
                                                                continue;
                                                            }
                                                            target.master_name = value;
                                                        }
                                                    } else {
                                                        if (obj == null) {
                                                            sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                            ProtoReader.NoteObject(created, reader);
                                                            obj = created;
                                                        }
                                                        obj.ranking = reader.ReadUInt32();
                                                    }
                                                } else {
                                                    if (obj == null) {
                                                        sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                        ProtoReader.NoteObject(created, reader);
                                                        obj = created;
                                                    }
                                                    obj.total_fighting = reader.ReadUInt32();
                                                }
                                            } else {
                                                if (obj == null) {
                                                    sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                    ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                obj.master_uid = reader.ReadUInt32();
                                            }
                                        } else {
                                            if (obj == null) {
                                                sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                                ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            obj.mem_count = reader.ReadUInt32();
                                        }
                                    } else {
                                        if (obj == null) {
                                            sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                            ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        // money is decoded as a 64-bit varint, matching
                                        // WriteUInt64 on field 7.
                                        obj.money = reader.ReadUInt64();
                                    }
                                } else {
                                    if (obj == null) {
                                        sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                        ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    obj.exp = reader.ReadUInt32();
                                }
                            } else {
                                if (obj == null) {
                                    sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                    ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                sanguoprotocol.GuildDetailInfo target = obj;
                                string value = reader.ReadString();
                                if (value == null) {
                                    continue;
                                }
                                target.notice = value;
                            }
                        } else {
                            if (obj == null) {
                                sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                                ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            sanguoprotocol.GuildDetailInfo target = obj;
                            string value = reader.ReadString();
                            if (value == null) {
                                continue;
                            }
                            target.desc = value;
                        }
                    } else {
                        if (obj == null) {
                            sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.level = reader.ReadUInt32();
                    }
                } else {
                    if (obj == null) {
                        sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    sanguoprotocol.GuildDetailInfo target = obj;
                    string value = reader.ReadString();
                    if (value == null) {
                        continue;
                    }
                    target.name = value;
                }
            } else {
                if (obj == null) {
                    sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                // Field 1 is handled in the outermost else, so the most common leading field needs
                // only one comparison.
                obj.id = reader.ReadUInt32();
            }
        }
        // An empty payload never enters the loop. This check still guarantees a non-null, noted
        // instance for the caller.
        if (obj == null) {
            sanguoprotocol.GuildDetailInfo created = new sanguoprotocol.GuildDetailInfo();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Serialises a GuildMemberInfo as fields 1 to 13 in ascending order, writing numbers
    /// unconditionally and strings only when non-null. The caller provides the surrounding
    /// length-delimited framing.
    /// </summary>
    private static void Write(sanguoprotocol.GuildMemberInfo obj, ProtoBuf.ProtoWriter writer) {
        // Rejects any derived type, so the field list below always matches the exact runtime type
        // being written.
        if (obj.GetType() != typeof(sanguoprotocol.GuildMemberInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildMemberInfo), obj.GetType());
        }
        uint uid = obj.uid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(uid, writer);
        string name = obj.name;
        if (name != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        uint guildId = obj.guild_id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(guildId, writer);
        uint level = obj.level;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(level, writer);
        uint fighting = obj.fighting;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(fighting, writer);
        // visiting_list and visited_list are single strings on fields 6 and 7, not repeated
        // fields. Each is written once, and only when it is not null.
        string visitingList = obj.visiting_list;
        if (visitingList != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(visitingList, writer);
        }
        string visitedList = obj.visited_list;
        if (visitedList != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(visitedList, writer);
        }
        // Both contribution counters, fields 8 and 9, are 64-bit, matching the ReadUInt64 calls in
        // the Read overload.
        ulong totalContribution = obj.total_contribution;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt64(totalContribution, writer);
        ulong curContribution = obj.cur_contribution;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt64(curContribution, writer);
        // title, last_online_time and last_donate_time are plain 32-bit unsigned values. They are
        // written as-is, with no conversion applied.
        uint title = obj.title;
        ProtoBuf.ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(title, writer);
        uint lastOnlineTime = obj.last_online_time;
        ProtoBuf.ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(lastOnlineTime, writer);
        uint lastDonateTime = obj.last_donate_time;
        ProtoBuf.ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(lastDonateTime, writer);
        uint friendWarrior = obj.friend_warrior;
        ProtoBuf.ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(friendWarrior, writer);
    }

    /// <summary>
    /// Fills a GuildMemberInfo from the reader with the same field numbers as its Write overload.
    /// It merges into an existing obj if given and never returns null.
    /// </summary>
    private static sanguoprotocol.GuildMemberInfo Read(sanguoprotocol.GuildMemberInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field != 1) {
                if (field != 2) {
                    if (field != 3) {
                        if (field != 4) {
                            if (field != 5) {
                                if (field != 6) {
                                    if (field != 7) {
                                        if (field != 8) {
                                            if (field != 9) {
                                                if (field != 10) {
                                                    if (field != 11) {
                                                        if (field != 12) {
                                                            // Field 13 carries friend_warrior in this message.
                                                            // Every number above 13 falls through to the skip
                                                            // branch.
                                                            if (field != 13) {
                                                                if (obj == null) {
                                                                    sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                                    ProtoReader.NoteObject(created, reader);
                                                                    obj = created;
                                                                }
                                                                // Unknown fields are skipped after the object
                                                                // exists, so a message carrying only unrecognised
                                                                // fields still produces an instance.
                                                                reader.SkipField();
                                                            } else {
                                                                if (obj == null) {
                                                                    sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                                    ProtoReader.NoteObject(created, reader);
                                                                    obj = created;
                                                                }
                                                                obj.friend_warrior = reader.ReadUInt32();
                                                            }
                                                        } else {
                                                            if (obj == null) {
                                                                sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                                ProtoReader.NoteObject(created, reader);
                                                                obj = created;
                                                            }
                                                            obj.last_donate_time = reader.ReadUInt32();
                                                        }
                                                    } else {
                                                        if (obj == null) {
                                                            sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                            ProtoReader.NoteObject(created, reader);
                                                            obj = created;
                                                        }
                                                        obj.last_online_time = reader.ReadUInt32();
                                                    }
                                                } else {
                                                    if (obj == null) {
                                                        sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                        ProtoReader.NoteObject(created, reader);
                                                        obj = created;
                                                    }
                                                    obj.title = reader.ReadUInt32();
                                                }
                                            } else {
                                                if (obj == null) {
                                                    sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                    ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                // cur_contribution is field 9, and
                                                // total_contribution below is field 8. Both are read
                                                // as 64-bit, so a mismatch with the writer's order
                                                // would swap the values silently.
                                                obj.cur_contribution = reader.ReadUInt64();
                                            }
                                        } else {
                                            if (obj == null) {
                                                sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                                ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            obj.total_contribution = reader.ReadUInt64();
                                        }
                                    } else {
                                        if (obj == null) {
                                            sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                            ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        sanguoprotocol.GuildMemberInfo target = obj;
                                        // A null read leaves visited_list untouched. A repeated
                                        // field 7 replaces the earlier string instead of
                                        // concatenating it.
                                        string value = reader.ReadString();
                                        if (value == null) {
                                            continue;
                                        }
                                        target.visited_list = value;
                                    }
                                } else {
                                    if (obj == null) {
                                        sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                        ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    sanguoprotocol.GuildMemberInfo target = obj;
                                    string value = reader.ReadString();
                                    if (value == null) {
                                        continue;
                                    }
                                    target.visiting_list = value;
                                }
                            } else {
                                if (obj == null) {
                                    sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                    ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.fighting = reader.ReadUInt32();
                            }
                        } else {
                            if (obj == null) {
                                sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                                ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            obj.level = reader.ReadUInt32();
                        }
                    } else {
                        if (obj == null) {
                            sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.guild_id = reader.ReadUInt32();
                    }
                } else {
                    if (obj == null) {
                        sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    sanguoprotocol.GuildMemberInfo target = obj;
                    string value = reader.ReadString();
                    if (value == null) {
                        continue;
                    }
                    target.name = value;
                }
            } else {
                if (obj == null) {
                    sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.uid = reader.ReadUInt32();
            }
        }
        // This ensures a default instance when the member payload had no fields.
        if (obj == null) {
            sanguoprotocol.GuildMemberInfo created = new sanguoprotocol.GuildMemberInfo();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Serialises a GuildNewsInfo as fields 1 to 9. The seven numeric fields are always present,
    /// and op_name and char_name only when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.GuildNewsInfo obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(sanguoprotocol.GuildNewsInfo)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildNewsInfo), obj.GetType());
        }
        // news_id is field 1 and written even when it is zero. A reader of this output therefore
        // always sets it, rather than relying on the type's default.
        uint newsId = obj.news_id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(newsId, writer);
        uint opType = obj.op_type;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(opType, writer);
        uint opUid = obj.op_uid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(opUid, writer);
        // op_name is field 4 and char_name is field 6. The numeric char_uid sits between them at
        // field 5, so the output interleaves the two kinds.
        string opName = obj.op_name;
        if (opName != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(opName, writer);
        }
        uint charUid = obj.char_uid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(charUid, writer);
        string charName = obj.char_name;
        if (charName != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(charName, writer);
        }
        uint opTime = obj.op_time;
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(opTime, writer);
        uint newsData = obj.news_data;
        ProtoBuf.ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(newsData, writer);
        // news_data and news_data1 are independent 32-bit fields, 8 and 9. Each is written
        // separately with its own header.
        uint newsData1 = obj.news_data1;
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteUInt32(newsData1, writer);
    }

    /// <summary>
    /// Fills a GuildNewsInfo from the reader for fields 1 to 9, merging into obj if supplied. It
    /// always returns an instance, even for an empty message.
    /// </summary>
    private static sanguoprotocol.GuildNewsInfo Read(sanguoprotocol.GuildNewsInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field != 1) {
                if (field != 2) {
                    if (field != 3) {
                        if (field != 4) {
                            if (field != 5) {
                                if (field != 6) {
                                    if (field != 7) {
                                        if (field != 8) {
                                            // Field 9 sets news_data1. Any number it fails to
                                            // match is skipped in the branch below.
                                            if (field != 9) {
                                                if (obj == null) {
                                                    sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                                    ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                reader.SkipField();
                                            } else {
                                                if (obj == null) {
                                                    sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                                    ProtoReader.NoteObject(created, reader);
                                                    obj = created;
                                                }
                                                // A repeated field 9 overwrites the earlier value,
                                                // as with every scalar field in these readers.
                                                obj.news_data1 = reader.ReadUInt32();
                                            }
                                        } else {
                                            if (obj == null) {
                                                sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                                ProtoReader.NoteObject(created, reader);
                                                obj = created;
                                            }
                                            obj.news_data = reader.ReadUInt32();
                                        }
                                    } else {
                                        if (obj == null) {
                                            sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                            ProtoReader.NoteObject(created, reader);
                                            obj = created;
                                        }
                                        obj.op_time = reader.ReadUInt32();
                                    }
                                } else {
                                    if (obj == null) {
                                        sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                        ProtoReader.NoteObject(created, reader);
                                        obj = created;
                                    }
                                    sanguoprotocol.GuildNewsInfo target = obj;
                                    // char_name keeps its previous value when the read yields
                                    // null.
                                    string value = reader.ReadString();
                                    if (value == null) {
                                        continue;
                                    }
                                    target.char_name = value;
                                }
                            } else {
                                if (obj == null) {
                                    sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                    ProtoReader.NoteObject(created, reader);
                                    obj = created;
                                }
                                obj.char_uid = reader.ReadUInt32();
                            }
                        } else {
                            if (obj == null) {
                                sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                                ProtoReader.NoteObject(created, reader);
                                obj = created;
                            }
                            sanguoprotocol.GuildNewsInfo target = obj;
                            string value = reader.ReadString();
                            if (value == null) {
                                continue;
                            }
                            target.op_name = value;
                        }
                    } else {
                        if (obj == null) {
                            sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                            ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.op_uid = reader.ReadUInt32();
                    }
                } else {
                    if (obj == null) {
                        sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                        ProtoReader.NoteObject(created, reader);
                        obj = created;
                    }
                    obj.op_type = reader.ReadUInt32();
                }
            } else {
                if (obj == null) {
                    sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
                    ProtoReader.NoteObject(created, reader);
                    obj = created;
                }
                obj.news_id = reader.ReadUInt32();
            }
        }
        // The same final guard as the other readers: an empty payload still returns a noted
        // default object.
        if (obj == null) {
            sanguoprotocol.GuildNewsInfo created = new sanguoprotocol.GuildNewsInfo();
            ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Serialises an SCGuildList. Field 1 holds the guild records as repeated nested messages, and
    /// field 2 holds guild ids as repeated unpacked varints. Either list is omitted when it is null
    /// or empty.
    /// </summary>
    private static void Write(sanguoprotocol.SCGuildList obj, ProtoBuf.ProtoWriter writer) {
        // An exact-type check, as in the other writers, rejects derived instances before any bytes
        // are written.
        if (obj.GetType() != typeof(sanguoprotocol.SCGuildList)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildList), obj.GetType());
        }
        // Each GuildDetailInfo is written as its own length-delimited entry under field 1, in list
        // order.
        List<sanguoprotocol.GuildDetailInfo> guildInfos = obj.guild_infos;
        if (guildInfos != null) {
            using (List<sanguoprotocol.GuildDetailInfo>.Enumerator guildEnumerator = guildInfos.GetEnumerator()) {
                while (guildEnumerator.MoveNext()) {
                    sanguoprotocol.GuildDetailInfo info = guildEnumerator.Current;
                    // The header uses the String wire type because a nested message is
                    // length-delimited: (1 << 3) | 2 = 10.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // StartSubItem opens the length-prefixed region for this element and receives
                    // the object itself. The returned token must go to the matching EndSubItem.
                    SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(info, writer);
                    // This calls the GuildDetailInfo overload above, which writes only the inner
                    // fields and relies on the sub-item for framing.
                    Write(info, writer);
                    // Closing the sub-item fixes the length of the element just written, before
                    // the next element's header is emitted.
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // applied_guilds is written unpacked: each id repeats the field-2 header, (2 << 3) | 0 =
        // 16. A list [7, 9] produces 16, 7, 16, 9.
        List<uint> appliedGuilds = obj.applied_guilds;
        if (appliedGuilds != null) {
            using (List<uint>.Enumerator appliedEnumerator = appliedGuilds.GetEnumerator()) {
                while (appliedEnumerator.MoveNext()) {
                    uint guildId = appliedEnumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteUInt32(guildId, writer);
                }
            }
        }
    }
}
