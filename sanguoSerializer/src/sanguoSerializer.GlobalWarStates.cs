/*
 * Encodes and decodes four global-war messages in protobuf wire format, with one static Write and
 * one static Read per message type, as part of a TypeModel. Each Write first checks the exact
 * runtime type. It then emits fields in ascending field-number order, leaving out scalars that are
 * zero and references that are null; the two pair-node scores are the exception and are always
 * written. Each Read loops over field headers until the current message or sub-message ends,
 * dispatches on the field number, and creates its target object only when it first needs it.
 * Nested messages go through the matching Write/Read pair inside a length-prefixed sub-item: a
 * pair node carries two room infos, and a building node carries one conquest state. Every Read
 * merges into the instance passed in, or into a new one when given null, and never returns null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Writes only the player's fields. Any enclosing header and length prefix are the caller's
	/// job, as the pair-node and building-node writers below show with StartSubItem.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarPlayerState a, ProtoWriter b)
	{
		// Only the exact type is accepted; a subclass instance is handed to ThrowUnexpectedSubtype
		// before any field is written.
		if (a.GetType() != typeof(sanguoprotocol.GlobalWarPlayerState))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarPlayerState), a.GetType());
		}
		// A zero value counts as absent and produces no bytes. For example, player_id 300 is
		// written as header byte 0x08 (field 1, varint) followed by 0xAC 0x02, while player_id 0
		// writes nothing, so a reader keeps whatever value its target object already held.
		uint player_id = a.player_id;
		if (player_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt32(player_id, b);
		}
		uint from_building_id = a.from_building_id;
		if (from_building_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteUInt32(from_building_id, b);
		}
		uint to_building_id = a.to_building_id;
		if (to_building_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteUInt32(to_building_id, b);
		}
		uint state = a.state;
		if (state != 0U)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteUInt32(state, b);
		}
		uint state_left_time = a.state_left_time;
		if (state_left_time != 0U)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(state_left_time, b);
		}
		uint room_id = a.room_id;
		if (room_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteUInt32(room_id, b);
		}
		uint target_id = a.target_id;
		if (target_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteUInt32(target_id, b);
		}
		uint tired_layer = a.tired_layer;
		if (tired_layer != 0U)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteUInt32(tired_layer, b);
		}
		// A null list writes nothing, and an empty list writes nothing because the loop body never
		// runs.
		List<uint> path_nodes = a.path_nodes;
		if (path_nodes != null)
		{
			using (List<uint>.Enumerator enumerator = path_nodes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					uint num = enumerator.Current;
					// Elements are written unpacked, one header per element, with zeros included.
					// For example, [2, 0] becomes 0x48 0x02 0x48 0x00, since field 9 with wire
					// type varint gives header 0x48.
					ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
					ProtoWriter.WriteUInt32(num, b);
				}
			}
		}
		// Only null is skipped. An empty string is still written, as header 0x52 (field 10,
		// length-delimited) followed by length 0.
		string player_name = a.player_name;
		if (player_name != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, b);
			ProtoWriter.WriteString(player_name, b);
		}
		uint battle_count = a.battle_count;
		if (battle_count != 0U)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
			ProtoWriter.WriteUInt32(battle_count, b);
		}
		uint buy_battle_count = a.buy_battle_count;
		if (buy_battle_count != 0U)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
			ProtoWriter.WriteUInt32(buy_battle_count, b);
		}
		uint fighting = a.fighting;
		if (fighting != 0U)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
			ProtoWriter.WriteUInt32(fighting, b);
		}
		uint round_contribution = a.round_contribution;
		if (round_contribution != 0U)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
			ProtoWriter.WriteUInt32(round_contribution, b);
		}
		uint buff_id = a.buff_id;
		if (buff_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
			ProtoWriter.WriteUInt32(buff_id, b);
		}
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0 or less, which marks the end of the data or of
	/// the enclosing sub-item. When an existing object is passed in, the data merges into it:
	/// fields present on the wire overwrite, absent fields keep their old values, and path nodes
	/// are appended. Reading a field never depends on any other field having been read first.
	/// </summary>
	private static sanguoprotocol.GlobalWarPlayerState Read(sanguoprotocol.GlobalWarPlayerState a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// Lazy creation, repeated in every branch: the object is built only when a field
				// arrives, and it is registered with NoteObject right after construction and
				// before any field is set.
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState, b);
					a = globalWarPlayerState;
				}
				// If field 1 appears more than once, each occurrence assigns again, so the last
				// value on the wire wins. The other scalar branches behave the same way.
				a.player_id = b.ReadUInt32();
			}
			else if (num == 2)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState2 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState2, b);
					a = globalWarPlayerState2;
				}
				a.from_building_id = b.ReadUInt32();
			}
			else if (num == 3)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState3 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState3, b);
					a = globalWarPlayerState3;
				}
				a.to_building_id = b.ReadUInt32();
			}
			else if (num == 4)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState4 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState4, b);
					a = globalWarPlayerState4;
				}
				a.state = b.ReadUInt32();
			}
			else if (num == 5)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState5 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState5, b);
					a = globalWarPlayerState5;
				}
				a.state_left_time = b.ReadUInt32();
			}
			else if (num == 6)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState6 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState6, b);
					a = globalWarPlayerState6;
				}
				a.room_id = b.ReadUInt32();
			}
			else if (num == 7)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState7 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState7, b);
					a = globalWarPlayerState7;
				}
				a.target_id = b.ReadUInt32();
			}
			else if (num == 8)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState8 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState8, b);
					a = globalWarPlayerState8;
				}
				a.tired_layer = b.ReadUInt32();
			}
			else if (num == 9)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState9 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState9, b);
					a = globalWarPlayerState9;
				}
				// list keeps the original reference. A null list is replaced by a fresh local one,
				// and the comparison further down decides whether that new list must be stored
				// back on the object.
				sanguoprotocol.GlobalWarPlayerState globalWarPlayerState10 = a;
				List<uint> path_nodes = globalWarPlayerState10.path_nodes;
				List<uint> list = path_nodes;
				if (path_nodes == null)
				{
					path_nodes = new List<uint>();
				}
				// Both encodings are accepted here. A length-delimited field 9 is a packed run,
				// read until its sub-item ends; a varint field 9 is the unpacked form that Write
				// produces.
				if (b.WireType == WireType.String)
				{
					SubItemToken subItemToken = ProtoReader.StartSubItem(b);
					// HasSubValue returns true while bytes remain before the sub-item's end, and
					// each packed element is a single varint.
					while (ProtoReader.HasSubValue(WireType.Variant, b))
					{
						path_nodes.Add(b.ReadUInt32());
					}
					ProtoReader.EndSubItem(subItemToken, b);
				}
				else
				{
					// Consecutive unpacked entries are read in one pass, because
					// TryReadFieldHeader advances only when the next header is field 9 again. If
					// another field sits between entries, the loop exits, and a later field 9
					// comes back into this branch and appends to the same list.
					int fieldNumber = b.FieldNumber;
					do
					{
						path_nodes.Add(b.ReadUInt32());
					}
					while (b.TryReadFieldHeader(fieldNumber));
				}
				// The property is set only when a new list was created; otherwise the elements
				// were added in place. For example, an existing list [4] read with entries 7 and 9
				// ends as [4, 7, 9], not [7, 9].
				List<uint> list2 = ((list == path_nodes) ? null : path_nodes);
				if (list2 != null)
				{
					globalWarPlayerState10.path_nodes = list2;
				}
			}
			else if (num == 10)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState11 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState11, b);
					a = globalWarPlayerState11;
				}
				sanguoprotocol.GlobalWarPlayerState globalWarPlayerState12 = a;
				// If ReadString returns null, the name already on the object is left as it is.
				string text = b.ReadString();
				if (text != null)
				{
					globalWarPlayerState12.player_name = text;
				}
			}
			else if (num == 11)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState13 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState13, b);
					a = globalWarPlayerState13;
				}
				a.battle_count = b.ReadUInt32();
			}
			else if (num == 12)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState14 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState14, b);
					a = globalWarPlayerState14;
				}
				a.buy_battle_count = b.ReadUInt32();
			}
			else if (num == 13)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState15 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState15, b);
					a = globalWarPlayerState15;
				}
				a.fighting = b.ReadUInt32();
			}
			else if (num == 14)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState16 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState16, b);
					a = globalWarPlayerState16;
				}
				a.round_contribution = b.ReadUInt32();
			}
			else if (num == 15)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState17 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState17, b);
					a = globalWarPlayerState17;
				}
				a.buff_id = b.ReadUInt32();
			}
			else
			{
				// Field numbers other than 1 to 15 are passed to SkipField and their data is not
				// kept by this method, though the target object is still created.
				if (a == null)
				{
					sanguoprotocol.GlobalWarPlayerState globalWarPlayerState18 = new sanguoprotocol.GlobalWarPlayerState();
					ProtoReader.NoteObject(globalWarPlayerState18, b);
					a = globalWarPlayerState18;
				}
				b.SkipField();
			}
		}
		// A message with no fields at all still yields a new, registered object, so callers always
		// receive an instance.
		if (a == null)
		{
			sanguoprotocol.GlobalWarPlayerState globalWarPlayerState19 = new sanguoprotocol.GlobalWarPlayerState();
			ProtoReader.NoteObject(globalWarPlayerState19, b);
			a = globalWarPlayerState19;
		}
		return a;
	}

	/// <summary>
	/// Only field numbers 1 and 5 are used; the reader below skips numbers 2 to 4 if they appear.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarRoomSimpleInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(sanguoprotocol.GlobalWarRoomSimpleInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarRoomSimpleInfo), a.GetType());
		}
		uint room_id = a.room_id;
		if (room_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt32(room_id, b);
		}
		// A zero total is omitted, so a reader merging into an existing object keeps that object's
		// previous total.
		uint total_fighting = a.total_fighting;
		if (total_fighting != 0U)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(total_fighting, b);
		}
	}

	/// <summary>
	/// Follows the same merge and lazy-creation pattern as the player-state reader, with only two
	/// known fields; every other number goes to SkipField.
	/// </summary>
	private static sanguoprotocol.GlobalWarRoomSimpleInfo Read(sanguoprotocol.GlobalWarRoomSimpleInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo = new sanguoprotocol.GlobalWarRoomSimpleInfo();
					ProtoReader.NoteObject(globalWarRoomSimpleInfo, b);
					a = globalWarRoomSimpleInfo;
				}
				a.room_id = b.ReadUInt32();
			}
			else if (num == 5)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo2 = new sanguoprotocol.GlobalWarRoomSimpleInfo();
					ProtoReader.NoteObject(globalWarRoomSimpleInfo2, b);
					a = globalWarRoomSimpleInfo2;
				}
				a.total_fighting = b.ReadUInt32();
			}
			else
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo3 = new sanguoprotocol.GlobalWarRoomSimpleInfo();
					ProtoReader.NoteObject(globalWarRoomSimpleInfo3, b);
					a = globalWarRoomSimpleInfo3;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo4 = new sanguoprotocol.GlobalWarRoomSimpleInfo();
			ProtoReader.NoteObject(globalWarRoomSimpleInfo4, b);
			a = globalWarRoomSimpleInfo4;
		}
		return a;
	}

	/// <summary>
	/// Writes two nested room summaries as sub-messages, then four varints. Either nested room that
	/// is null is left out entirely.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarPairNode a, ProtoWriter b)
	{
		if (a.GetType() != typeof(sanguoprotocol.GlobalWarPairNode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarPairNode), a.GetType());
		}
		sanguoprotocol.GlobalWarRoomSimpleInfo room_info_a = a.room_info_a;
		if (room_info_a != null)
		{
			// The nested room info is framed as field 1 with the length-delimited wire type.
			// StartSubItem opens the length prefix and EndSubItem closes it, with the nested
			// fields written by the room-info writer in between.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// The same token must be passed to EndSubItem after the inner Write, so that the
			// prefix covers exactly the inner fields.
			SubItemToken subItemToken = ProtoWriter.StartSubItem(room_info_a, b);
			sanguoSerializer.Write(room_info_a, b);
			ProtoWriter.EndSubItem(subItemToken, b);
		}
		sanguoprotocol.GlobalWarRoomSimpleInfo room_info_b = a.room_info_b;
		if (room_info_b != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken subItemToken2 = ProtoWriter.StartSubItem(room_info_b, b);
			sanguoSerializer.Write(room_info_b, b);
			ProtoWriter.EndSubItem(subItemToken2, b);
		}
		// Unlike every other scalar in this document, the two scores are written even when zero.
		// For example, battle_score_a 0 still becomes 0x18 0x00.
		uint battle_score_a = a.battle_score_a;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
		ProtoWriter.WriteUInt32(battle_score_a, b);
		uint battle_score_b = a.battle_score_b;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
		ProtoWriter.WriteUInt32(battle_score_b, b);
		// stage_idx and stage_end_time go back to the usual rule of being omitted when zero.
		uint stage_idx = a.stage_idx;
		if (stage_idx != 0U)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(stage_idx, b);
		}
		uint stage_end_time = a.stage_end_time;
		if (stage_end_time != 0U)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteUInt32(stage_end_time, b);
		}
	}

	/// <summary>
	/// Fields 1 and 2 are sub-messages decoded through the room-info reader; fields 3 to 6 are
	/// varints assigned directly.
	/// </summary>
	private static sanguoprotocol.GlobalWarPairNode Read(sanguoprotocol.GlobalWarPairNode a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode, b);
					a = globalWarPairNode;
				}
				// The current room_info_a is passed in, so a repeated field 1 merges into the same
				// instance rather than replacing it. The nested Read stops at the boundary that
				// StartSubItem set, and EndSubItem then returns the reader to the outer message.
				sanguoprotocol.GlobalWarPairNode globalWarPairNode2 = a;
				sanguoprotocol.GlobalWarRoomSimpleInfo room_info_a = a.room_info_a;
				SubItemToken subItemToken = ProtoReader.StartSubItem(b);
				sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo = sanguoSerializer.Read(room_info_a, b);
				ProtoReader.EndSubItem(subItemToken, b);
				// The room-info reader always returns an instance: the old one when room_info_a
				// was set, a new one otherwise.
				if (globalWarRoomSimpleInfo != null)
				{
					globalWarPairNode2.room_info_a = globalWarRoomSimpleInfo;
				}
			}
			else if (num == 2)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode3 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode3, b);
					a = globalWarPairNode3;
				}
				sanguoprotocol.GlobalWarPairNode globalWarPairNode4 = a;
				// Field 2 follows the same merge-into-existing path for the second room.
				sanguoprotocol.GlobalWarRoomSimpleInfo room_info_b = a.room_info_b;
				SubItemToken subItemToken2 = ProtoReader.StartSubItem(b);
				sanguoprotocol.GlobalWarRoomSimpleInfo globalWarRoomSimpleInfo2 = sanguoSerializer.Read(room_info_b, b);
				ProtoReader.EndSubItem(subItemToken2, b);
				if (globalWarRoomSimpleInfo2 != null)
				{
					globalWarPairNode4.room_info_b = globalWarRoomSimpleInfo2;
				}
			}
			else if (num == 3)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode5 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode5, b);
					a = globalWarPairNode5;
				}
				a.battle_score_a = b.ReadUInt32();
			}
			else if (num == 4)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode6 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode6, b);
					a = globalWarPairNode6;
				}
				a.battle_score_b = b.ReadUInt32();
			}
			else if (num == 5)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode7 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode7, b);
					a = globalWarPairNode7;
				}
				a.stage_idx = b.ReadUInt32();
			}
			else if (num == 6)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode8 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode8, b);
					a = globalWarPairNode8;
				}
				a.stage_end_time = b.ReadUInt32();
			}
			else
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarPairNode globalWarPairNode9 = new sanguoprotocol.GlobalWarPairNode();
					ProtoReader.NoteObject(globalWarPairNode9, b);
					a = globalWarPairNode9;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			sanguoprotocol.GlobalWarPairNode globalWarPairNode10 = new sanguoprotocol.GlobalWarPairNode();
			ProtoReader.NoteObject(globalWarPairNode10, b);
			a = globalWarPairNode10;
		}
		return a;
	}

	/// <summary>
	/// Writes the five conquest counters as varints in field-number order, leaving out any that are
	/// zero.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarBuildingConquereState a, ProtoWriter b)
	{
		if (a.GetType() != typeof(sanguoprotocol.GlobalWarBuildingConquereState))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarBuildingConquereState), a.GetType());
		}
		uint building_id = a.building_id;
		if (building_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt32(building_id, b);
		}
		uint conquere_player_count = a.conquere_player_count;
		if (conquere_player_count != 0U)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteUInt32(conquere_player_count, b);
		}
		uint left_length = a.left_length;
		if (left_length != 0U)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteUInt32(left_length, b);
		}
		uint speed = a.speed;
		if (speed != 0U)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteUInt32(speed, b);
		}
		uint total_length = a.total_length;
		if (total_length != 0U)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(total_length, b);
		}
	}

	/// <summary>
	/// Mirrors the Write above. When called with a null target, an empty sub-message yields a new
	/// object with all five counters at zero.
	/// </summary>
	private static sanguoprotocol.GlobalWarBuildingConquereState Read(sanguoprotocol.GlobalWarBuildingConquereState a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState, b);
					a = globalWarBuildingConquereState;
				}
				a.building_id = b.ReadUInt32();
			}
			else if (num == 2)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState2 = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState2, b);
					a = globalWarBuildingConquereState2;
				}
				a.conquere_player_count = b.ReadUInt32();
			}
			else if (num == 3)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState3 = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState3, b);
					a = globalWarBuildingConquereState3;
				}
				a.left_length = b.ReadUInt32();
			}
			else if (num == 4)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState4 = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState4, b);
					a = globalWarBuildingConquereState4;
				}
				a.speed = b.ReadUInt32();
			}
			else if (num == 5)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState5 = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState5, b);
					a = globalWarBuildingConquereState5;
				}
				a.total_length = b.ReadUInt32();
			}
			else
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState6 = new sanguoprotocol.GlobalWarBuildingConquereState();
					ProtoReader.NoteObject(globalWarBuildingConquereState6, b);
					a = globalWarBuildingConquereState6;
				}
				b.SkipField();
			}
		}
		if (a == null)
		{
			sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState7 = new sanguoprotocol.GlobalWarBuildingConquereState();
			ProtoReader.NoteObject(globalWarBuildingConquereState7, b);
			a = globalWarBuildingConquereState7;
		}
		return a;
	}

	/// <summary>
	/// Writes eight varint fields, skipping zeros, and then the conquest state as length-delimited
	/// field 9 using the conquest writer above; a null conquere_info writes nothing for field 9.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarBuildingStateNode a, ProtoWriter b)
	{
		if (a.GetType() != typeof(sanguoprotocol.GlobalWarBuildingStateNode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarBuildingStateNode), a.GetType());
		}
		uint building_id = a.building_id;
		if (building_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteUInt32(building_id, b);
		}
		uint building_state = a.building_state;
		if (building_state != 0U)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteUInt32(building_state, b);
		}
		uint building_state_left_time = a.building_state_left_time;
		if (building_state_left_time != 0U)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteUInt32(building_state_left_time, b);
		}
		uint room_id_a = a.room_id_a;
		if (room_id_a != 0U)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteUInt32(room_id_a, b);
		}
		uint player_count_a = a.player_count_a;
		if (player_count_a != 0U)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteUInt32(player_count_a, b);
		}
		uint room_id_b = a.room_id_b;
		if (room_id_b != 0U)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteUInt32(room_id_b, b);
		}
		uint player_count_b = a.player_count_b;
		if (player_count_b != 0U)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteUInt32(player_count_b, b);
		}
		uint owner_room_id = a.owner_room_id;
		if (owner_room_id != 0U)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteUInt32(owner_room_id, b);
		}
		// Field 9 is written last, so the nested conquest data always follows the scalar fields
		// produced by this writer.
		sanguoprotocol.GlobalWarBuildingConquereState conquere_info = a.conquere_info;
		if (conquere_info != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, b);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(conquere_info, b);
			sanguoSerializer.Write(conquere_info, b);
			ProtoWriter.EndSubItem(subItemToken, b);
		}
	}

	/// <summary>
	/// Fields 1 to 8 are plain assignments. Field 9 is decoded by the conquest reader inside its
	/// own sub-item.
	/// </summary>
	private static sanguoprotocol.GlobalWarBuildingStateNode Read(sanguoprotocol.GlobalWarBuildingStateNode a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode, b);
					a = globalWarBuildingStateNode;
				}
				a.building_id = b.ReadUInt32();
			}
			else if (num == 2)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode2 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode2, b);
					a = globalWarBuildingStateNode2;
				}
				a.building_state = b.ReadUInt32();
			}
			else if (num == 3)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode3 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode3, b);
					a = globalWarBuildingStateNode3;
				}
				a.building_state_left_time = b.ReadUInt32();
			}
			else if (num == 4)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode4 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode4, b);
					a = globalWarBuildingStateNode4;
				}
				a.room_id_a = b.ReadUInt32();
			}
			else if (num == 5)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode5 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode5, b);
					a = globalWarBuildingStateNode5;
				}
				a.player_count_a = b.ReadUInt32();
			}
			else if (num == 6)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode6 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode6, b);
					a = globalWarBuildingStateNode6;
				}
				a.room_id_b = b.ReadUInt32();
			}
			else if (num == 7)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode7 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode7, b);
					a = globalWarBuildingStateNode7;
				}
				a.player_count_b = b.ReadUInt32();
			}
			else if (num == 8)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode8 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode8, b);
					a = globalWarBuildingStateNode8;
				}
				a.owner_room_id = b.ReadUInt32();
			}
			else if (num == 9)
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode9 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode9, b);
					a = globalWarBuildingStateNode9;
				}
				// The existing conquere_info is passed into the conquest reader, so repeated or
				// partial field 9 data updates that object's counters instead of starting from
				// zero.
				sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode10 = a;
				sanguoprotocol.GlobalWarBuildingConquereState conquere_info = a.conquere_info;
				SubItemToken subItemToken = ProtoReader.StartSubItem(b);
				sanguoprotocol.GlobalWarBuildingConquereState globalWarBuildingConquereState = sanguoSerializer.Read(conquere_info, b);
				ProtoReader.EndSubItem(subItemToken, b);
				if (globalWarBuildingConquereState != null)
				{
					globalWarBuildingStateNode10.conquere_info = globalWarBuildingConquereState;
				}
			}
			else
			{
				if (a == null)
				{
					sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode11 = new sanguoprotocol.GlobalWarBuildingStateNode();
					ProtoReader.NoteObject(globalWarBuildingStateNode11, b);
					a = globalWarBuildingStateNode11;
				}
				b.SkipField();
			}
		}
		// As in the other readers, an input with no fields still produces a fresh object rather
		// than null.
		if (a == null)
		{
			sanguoprotocol.GlobalWarBuildingStateNode globalWarBuildingStateNode12 = new sanguoprotocol.GlobalWarBuildingStateNode();
			ProtoReader.NoteObject(globalWarBuildingStateNode12, b);
			a = globalWarBuildingStateNode12;
		}
		return a;
	}
}
