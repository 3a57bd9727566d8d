/*
 * Reads and writes a group of global-war notification messages in the protobuf wire format, as
 * overloads on the shared serializer class. Each Write emits only members that are non-null or
 * non-zero, each under its field number. Each Read loops over field headers and merges values into
 * the instance it was given, creating one on first need, and it skips field numbers it does not
 * know. Nested payloads and GlobalWarPlayerBattleRltNode entries go through the matching overload
 * between StartSubItem and EndSubItem, which keeps length prefixes balanced. Repeated uint ids are
 * written one header per value but are read in both packed and unpacked form, and repeated fields
 * are appended to any list the target already holds.
 */
using sanguoprotocol;
    public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Merges one SSGlobalWarNotifyBuildingState from the reader into obj, or into a new
        /// instance when obj is null. Field 1 carries the building_state_info payload and field 2
        /// carries the all_players ids. The method returns a non-null object even when the stream
        /// holds no fields at all.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyBuildingState Read(global::sanguoprotocol.SSGlobalWarNotifyBuildingState obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item, and that
            // ends the loop. Each case must consume its whole field before continue, or the next
            // header read would start in the middle of a value.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            // The instance is created lazily and passed to NoteObject at once, so
                            // the reader's object tracking knows it before any nested read. Every
                            // case repeats this check because any field may arrive first.
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBuildingState target = obj;
                            // The current payload is handed to the nested Read so that it merges
                            // into it. If field 1 appears twice, both parts are combined instead
                            // of the second replacing the first.
                            global::sanguoprotocol.SCGlobalWarNotifyBuildingState existing = obj.building_state_info;
                            // StartSubItem reads the length prefix and limits the nested Read to
                            // that many bytes. EndSubItem must follow with the same token to
                            // restore the outer limit, so these calls must stay paired and in this
                            // order.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::sanguoprotocol.SCGlobalWarNotifyBuildingState result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Only a non-null result is stored, so this step never clears a
                            // payload the target already had.
                            if (result != null) target.building_state_info = result;
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBuildingState target = obj;
                            // The existing list is appended to, not replaced, and original
                            // remembers it so the code can later tell whether a new list was
                            // built. For example, if all_players already holds [5] and [7, 9]
                            // arrive, the same list object ends up as [5, 7, 9].
                            global::System.Collections.Generic.List<uint> list = target.all_players;
                            global::System.Collections.Generic.List<uint> original = list;
                            if (list == null) list = new global::System.Collections.Generic.List<uint>();
                            // WireType.String means the ids arrive packed: one length-delimited
                            // block of back-to-back varints. HasSubValue returns false once the
                            // block is used up, and that ends the loop.
                            if (reader.WireType == global::ProtoBuf.WireType.String)
                            {
                                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadUInt32());
                                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                            }
                            else
                            {
                                // In the unpacked form, the header already read belongs to the
                                // first value. TryReadFieldHeader consumes the next header only
                                // when it has the same field number, so a run of consecutive
                                // field-2 entries is read in one pass. For example, headers 2, 2,
                                // 3 yield two ids and leave field 3 to the outer loop.
                                int field = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadUInt32());
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // replacement is non-null only when the target had no list and a fresh
                            // one was built. Assigning it attaches that new list, while a list
                            // that already existed was filled in place and needs no assignment.
                            global::System.Collections.Generic.List<uint> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.all_players = replacement;
                            }
                        }
                        continue;

                    // Unknown field numbers are skipped according to their wire type, so a sender
                    // with extra fields still parses. The instance is created here as well, so a
                    // message holding only unknown fields still yields an object.
                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingState(), reader);
                        reader.SkipField();
                        continue;
                }
            // A message with no fields at all still produces a fresh, noted instance here, never
            // null.
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingState(), reader);
            return obj;
        }
        /// <summary>
        /// Writes player_state_info as a length-prefixed field 1 and all_players as repeated field
        /// 2. A null payload or a null list writes nothing for that field.
        /// </summary>
        static void Write(global::sanguoprotocol.SSGlobalWarNotifyPlayerState obj, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact message type is accepted. An instance of a derived type is passed to
            // ThrowUnexpectedSubtype instead of being written as this message.
            if (obj.GetType() != typeof(global::sanguoprotocol.SSGlobalWarNotifyPlayerState))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SSGlobalWarNotifyPlayerState), obj.GetType());
            global::sanguoprotocol.SCGlobalWarNotifyPlayerState player_state_info = obj.player_state_info;
            if (player_state_info != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem begins a length-delimited block whose length prefix is settled when
                // EndSubItem runs with the same token. The nested Write must run between the two
                // calls so its bytes fall inside the block.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(player_state_info, writer);
                sanguoSerializer.Write(player_state_info, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::System.Collections.Generic.List<uint> all_players = obj.all_players;
            if (all_players != null)
            {
                using (global::System.Collections.Generic.List<uint>.Enumerator enumerator = all_players.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        uint current = enumerator.Current;
                        // Ids are written unpacked, each with its own field-2 header. For example,
                        // all_players [3, 4] becomes header 2, varint 3, header 2, varint 4. An
                        // empty list writes nothing, so a reader cannot tell it apart from a null
                        // list.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(current, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the player-state notification with the same merge steps as the building-state
        /// reader, with player_state_info in field 1. Field 2 accepts both packed and unpacked ids,
        /// although the Write above emits only the unpacked form.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyPlayerState Read(global::sanguoprotocol.SSGlobalWarNotifyPlayerState obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyPlayerState target = obj;
                            global::sanguoprotocol.SCGlobalWarNotifyPlayerState existing = obj.player_state_info;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The payload's own overload reads only within the bounds set by
                            // StartSubItem, so it stops at the end of this field and not at the
                            // end of the outer message.
                            global::sanguoprotocol.SCGlobalWarNotifyPlayerState result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if (result != null) target.player_state_info = result;
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyPlayerState target = obj;
                            // If field-2 entries are separated by another field, the later run
                            // enters this case again and appends to the same list, so ids keep
                            // their arrival order across runs.
                            global::System.Collections.Generic.List<uint> list = target.all_players;
                            global::System.Collections.Generic.List<uint> original = list;
                            if (list == null) list = new global::System.Collections.Generic.List<uint>();
                            if (reader.WireType == global::ProtoBuf.WireType.String)
                            {
                                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadUInt32());
                                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                            }
                            else
                            {
                                int field = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadUInt32());
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // A list that existed before this field was read is left assigned as
                            // it was. Only a newly created list needs to be stored on the target.
                            global::System.Collections.Generic.List<uint> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.all_players = replacement;
                            }
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerState(), reader);
                        // SkipField consumes the value of the unknown field, so the next
                        // ReadFieldHeader starts at a field boundary.
                        reader.SkipField();
                        continue;
                }
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerState(), reader);
            return obj;
        }
        /// <summary>
        /// Writes global_war_stage_info as field 1, all_players as repeated field 2 and is_added as
        /// field 3. Each is written only when it is non-null or non-zero.
        /// </summary>
        static void Write(global::sanguoprotocol.SSGlobalWarNotifyStage obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::sanguoprotocol.SSGlobalWarNotifyStage))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SSGlobalWarNotifyStage), obj.GetType());
            global::sanguoprotocol.SCGlobalWarNotifyStage global_war_stage_info = obj.global_war_stage_info;
            if (global_war_stage_info != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(global_war_stage_info, writer);
                sanguoSerializer.Write(global_war_stage_info, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::System.Collections.Generic.List<uint> all_players = obj.all_players;
            if (all_players != null)
            {
                using (global::System.Collections.Generic.List<uint>.Enumerator enumerator = all_players.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        uint current = enumerator.Current;
                        // Each id gets its own header here too, so the packed branch in Read is
                        // never needed for output from this method.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(current, writer);
                    }
                }
            }
            uint is_added = obj.is_added;
            // Zero is left out of the stream. On Read, field 3 is then absent and is_added keeps
            // the value the instance already holds. For example, is_added 1 writes header 3 and
            // varint 1, while is_added 0 writes nothing.
            if (is_added != 0u)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(is_added, writer);
            }
        }
        /// <summary>
        /// Reads the stage notification. The payload and id list merge as in the other readers, and
        /// field 3 sets is_added directly.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyStage Read(global::sanguoprotocol.SSGlobalWarNotifyStage obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyStage(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyStage target = obj;
                            global::sanguoprotocol.SCGlobalWarNotifyStage existing = obj.global_war_stage_info;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // A stage payload already on the target is updated in place by the
                            // nested Read instead of being swapped for a new object.
                            global::sanguoprotocol.SCGlobalWarNotifyStage result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if (result != null) target.global_war_stage_info = result;
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyStage(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyStage target = obj;
                            global::System.Collections.Generic.List<uint> list = target.all_players;
                            global::System.Collections.Generic.List<uint> original = list;
                            // A new list is made only when the target has none. Otherwise ids are
                            // added to the list the caller already placed on the object.
                            if (list == null) list = new global::System.Collections.Generic.List<uint>();
                            if (reader.WireType == global::ProtoBuf.WireType.String)
                            {
                                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadUInt32());
                                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                            }
                            else
                            {
                                int field = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadUInt32());
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // The same-reference test decides whether a list was created in this
                            // call. Only that case leads to an assignment.
                            global::System.Collections.Generic.List<uint> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.all_players = replacement;
                            }
                        }
                        continue;
                    case 3: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyStage(), reader);
                            // ReadUInt32 decodes a varint. If field 3 appears more than once, each
                            // later value overwrites the earlier one, so the last one wins.
                            obj.is_added = reader.ReadUInt32();
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyStage(), reader);
                        // Skipped fields leave the object unchanged apart from its creation.
                        reader.SkipField();
                        continue;
                }
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyStage(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the player-battle notification, which has a single member: battle_info as
        /// length-prefixed field 1, left out when null.
        /// </summary>
        static void Write(global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle), obj.GetType());
            global::sanguoprotocol.SCGlobalWarNotifyPlayerBattle battle_info = obj.battle_info;
            if (battle_info != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(battle_info, writer);
                // Calls the overload for the payload type, so that type's own field rules apply
                // inside this block.
                sanguoSerializer.Write(battle_info, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        /// <summary>
        /// Reads the player-battle notification. Only field 1 is recognised, and it merges into any
        /// existing battle_info; all other fields are skipped.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle Read(global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle target = obj;
                            global::sanguoprotocol.SCGlobalWarNotifyPlayerBattle existing = obj.battle_info;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::sanguoprotocol.SCGlobalWarNotifyPlayerBattle result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // A null result leaves the existing battle_info untouched.
                            if (result != null) target.battle_info = result;
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle(), reader);
                        reader.SkipField();
                        continue;
                }
            // A stream with no field 1 still returns an instance, with battle_info left as
            // construction set it.
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyPlayerBattle(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the conquest notification: conquere_info as length-prefixed field 1 and
        /// all_players as one field-2 varint per id.
        /// </summary>
        static void Write(global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState), obj.GetType());
            global::sanguoprotocol.SCGlobalWarNotifyBuildingConquereState conquere_info = obj.conquere_info;
            if (conquere_info != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(conquere_info, writer);
                sanguoSerializer.Write(conquere_info, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            // A null list writes nothing, and so does an empty one, since the loop body never
            // runs.
            global::System.Collections.Generic.List<uint> all_players = obj.all_players;
            if (all_players != null)
            {
                using (global::System.Collections.Generic.List<uint>.Enumerator enumerator = all_players.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        uint current = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                        global::ProtoBuf.ProtoWriter.WriteUInt32(current, writer);
                    }
                }
            }
        }
        /// <summary>
        /// Reads the conquest notification. conquere_info merges via its own overload, and the ids
        /// are appended from packed or unpacked input.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState Read(global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState target = obj;
                            global::sanguoprotocol.SCGlobalWarNotifyBuildingConquereState existing = obj.conquere_info;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The existing conquere_info is passed in, so repeated field-1 blocks
                            // combine into one payload.
                            global::sanguoprotocol.SCGlobalWarNotifyBuildingConquereState result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if (result != null) target.conquere_info = result;
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState target = obj;
                            global::System.Collections.Generic.List<uint> list = target.all_players;
                            global::System.Collections.Generic.List<uint> original = list;
                            if (list == null) list = new global::System.Collections.Generic.List<uint>();
                            // This branch handles a packed block. The else branch handles entries
                            // that each carry a header, which is what the Write above emits.
                            if (reader.WireType == global::ProtoBuf.WireType.String)
                            {
                                global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader)) list.Add(reader.ReadUInt32());
                                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                            }
                            else
                            {
                                int field = reader.FieldNumber;
                                do
                                {
                                    list.Add(reader.ReadUInt32());
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // When the target already had a list, it was grown in place and
                            // nothing is reassigned here.
                            global::System.Collections.Generic.List<uint> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.all_players = replacement;
                            }
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState(), reader);
                        reader.SkipField();
                        continue;
                }
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBuildingConquereState(), reader);
            return obj;
        }
        /// <summary>
        /// Writes player_id as field 1 and round_contribution as field 2, each only when non-zero.
        /// For example, player_id 12 with round_contribution 0 writes just header 1 and varint 12.
        /// </summary>
        static void Write(global::sanguoprotocol.GlobalWarPlayerBattleRltNode obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::sanguoprotocol.GlobalWarPlayerBattleRltNode))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.GlobalWarPlayerBattleRltNode), obj.GetType());
            uint player_id = obj.player_id;
            if (player_id != 0u)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(player_id, writer);
            }
            uint round_contribution = obj.round_contribution;
            if (round_contribution != 0u)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(round_contribution, writer);
            }
        }
        /// <summary>
        /// Reads a battle-result entry. The battle-result reader calls this with obj null, so each
        /// call builds a new node. A field missing from the stream leaves that member at the value
        /// the node was constructed with.
        /// </summary>
        static global::sanguoprotocol.GlobalWarPlayerBattleRltNode Read(global::sanguoprotocol.GlobalWarPlayerBattleRltNode obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.GlobalWarPlayerBattleRltNode(), reader);
                            // A repeated field 1 overwrites player_id, so the last value read
                            // wins.
                            obj.player_id = reader.ReadUInt32();
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.GlobalWarPlayerBattleRltNode(), reader);
                            // round_contribution is read the same way, as a varint into a uint.
                            obj.round_contribution = reader.ReadUInt32();
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.GlobalWarPlayerBattleRltNode(), reader);
                        // Unknown fields inside a node are skipped within the node's sub-item
                        // bounds and do not affect the enclosing battle result.
                        reader.SkipField();
                        continue;
                }
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.GlobalWarPlayerBattleRltNode(), reader);
            return obj;
        }
        /// <summary>
        /// Writes the battle result: battle_rlt_info in field 1, winners in field 2, losers in
        /// field 3, then winner_score in field 4 and loser_score in field 5.
        /// </summary>
        static void Write(global::sanguoprotocol.SSGlobalWarNotifyBattleRlt obj, global::ProtoBuf.ProtoWriter writer)
        {
            if (obj.GetType() != typeof(global::sanguoprotocol.SSGlobalWarNotifyBattleRlt))
                ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SSGlobalWarNotifyBattleRlt), obj.GetType());
            global::sanguoprotocol.SCGlobalWarNotifyBattleRlt battle_rlt_info = obj.battle_rlt_info;
            if (battle_rlt_info != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(battle_rlt_info, writer);
                sanguoSerializer.Write(battle_rlt_info, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> win_players = obj.win_players;
            if (win_players != null)
            {
                using (global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode>.Enumerator enumerator = win_players.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        global::sanguoprotocol.GlobalWarPlayerBattleRltNode current = enumerator.Current;
                        // Message elements cannot be packed, so each node gets its own field-2
                        // header and length prefix. For example, two winners produce two field-2
                        // sub-messages in list order.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                        sanguoSerializer.Write(current, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> lose_players = obj.lose_players;
            if (lose_players != null)
            {
                using (global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode>.Enumerator enumerator = lose_players.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        global::sanguoprotocol.GlobalWarPlayerBattleRltNode current = enumerator.Current;
                        // Losers use field 3 in the same way. The reader tells the two lists apart
                        // only by this field number.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(current, writer);
                        sanguoSerializer.Write(current, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                    }
                }
            }
            uint winner_score = obj.winner_score;
            // A score of zero is left out. After a round trip, the field is absent and the target
            // keeps its prior value.
            if (winner_score != 0u)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(winner_score, writer);
            }
            uint loser_score = obj.loser_score;
            if (loser_score != 0u)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteUInt32(loser_score, writer);
            }
        }
        /// <summary>
        /// Reads the battle result. The payload merges, nodes are appended to win_players or
        /// lose_players by field number, and the two scores are read as varints.
        /// </summary>
        static global::sanguoprotocol.SSGlobalWarNotifyBattleRlt Read(global::sanguoprotocol.SSGlobalWarNotifyBattleRlt obj, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber)
                {
                    case 1: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBattleRlt target = obj;
                            global::sanguoprotocol.SCGlobalWarNotifyBattleRlt existing = obj.battle_rlt_info;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::sanguoprotocol.SCGlobalWarNotifyBattleRlt result = sanguoSerializer.Read(existing, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if (result != null) target.battle_rlt_info = result;
                        }
                        continue;
                    case 2: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBattleRlt target = obj;
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> list = target.win_players;
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> original = list;
                            // There is no packed branch here because message elements are always
                            // length-delimited. The first element's header has already been read
                            // when the loop body starts.
                            if (list == null) list = new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode>();
                            {
                                int field = reader.FieldNumber;
                                do
                                {
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // A null instance is passed so that each element becomes a new
                                    // node instead of merging into an earlier one. For example, if
                                    // the list already holds one node and two field-2 entries
                                    // arrive, it ends with three nodes.
                                    global::sanguoprotocol.GlobalWarPlayerBattleRltNode item = sanguoSerializer.Read((global::sanguoprotocol.GlobalWarPlayerBattleRltNode)null, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    list.Add(item);
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // A freshly built winners list is stored on the target; an existing
                            // list already received the nodes directly.
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.win_players = replacement;
                            }
                        }
                        continue;
                    case 3: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                            global::sanguoprotocol.SSGlobalWarNotifyBattleRlt target = obj;
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> list = target.lose_players;
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> original = list;
                            if (list == null) list = new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode>();
                            {
                                int field = reader.FieldNumber;
                                do
                                {
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                    // Loser entries are read the same way, each into a new node
                                    // and in wire order.
                                    global::sanguoprotocol.GlobalWarPlayerBattleRltNode item = sanguoSerializer.Read((global::sanguoprotocol.GlobalWarPlayerBattleRltNode)null, reader);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    list.Add(item);
                                }
                                while (reader.TryReadFieldHeader(field));
                            }
                            // As with winners, reassignment happens only when the target started
                            // with no list.
                            global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerBattleRltNode> replacement = original == list ? null : list;
                            if (replacement != null)
                            {
                                target.lose_players = replacement;
                            }
                        }
                        continue;
                    case 4: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                            // winner_score takes the last field-4 value in the stream.
                            obj.winner_score = reader.ReadUInt32();
                        }
                        continue;
                    case 5: {
                            if (obj == null)
                                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                            // loser_score follows the same last-value-wins rule for field 5.
                            obj.loser_score = reader.ReadUInt32();
                        }
                        continue;

                    default:
                        if (obj == null)
                            ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
                        // Field numbers above 5, or any others not handled, are skipped so the
                        // remaining fields can still be read.
                        reader.SkipField();
                        continue;
                }
            // An empty battle-result message still yields a new, noted instance with both lists
            // left as construction set them.
            if (obj == null)
                ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SSGlobalWarNotifyBattleRlt(), reader);
            return obj;
        }
    }
