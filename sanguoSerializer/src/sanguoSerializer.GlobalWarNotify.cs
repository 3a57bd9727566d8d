/*
 * Converts global-war notification, command and server-relay messages between objects and the
 * protobuf wire format, using protobuf-net's ProtoReader and ProtoWriter. Each Write checks the
 * exact runtime type and then emits fields in ascending field-number order. Some fields are
 * written every time; others are dropped when they are zero or null. Each Read loops over field
 * headers until the current message or sub-message ends, creates the target object only when it
 * first needs one, merges into an object passed in, and skips unknown field numbers. Nested
 * messages are framed with sub-item tokens and handled by the Read or Write overload that matches
 * the nested type.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using sanguoprotocol;

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Reads an SCGlobalWarNotifyBuildingConquereState, filling the instance passed in or a new
	/// one. Field 1 is a nested GlobalWarBuildingConquereState read as a length-delimited
	/// sub-message. Every other field number is skipped.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarNotifyBuildingConquereState Read(sanguoprotocol.SCGlobalWarNotifyBuildingConquereState instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. A positive result is the field number, which the switch dispatches on.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created lazily. NoteObject registers it with the reader as soon as
				// it exists, before any of its fields are assigned.
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingConquereState scglobalWarNotifyBuildingConquereState;
					instance = (scglobalWarNotifyBuildingConquereState = new sanguoprotocol.SCGlobalWarNotifyBuildingConquereState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingConquereState, source);
				}
				// StartSubItem limits reading to the nested message's length prefix, and
				// EndSubItem must get this same token back. Passing the existing conquere_info
				// lets the nested Read merge into it instead of replacing it.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.GlobalWarBuildingConquereState conquereInfo = Read(instance.conquere_info, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				// The nested result is stored only if it is non-null, so an existing value is
				// never cleared by this path.
				if (conquereInfo != null)
				{
					instance.conquere_info = conquereInfo;
				}
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingConquereState scglobalWarNotifyBuildingConquereState2;
					instance = (scglobalWarNotifyBuildingConquereState2 = new sanguoprotocol.SCGlobalWarNotifyBuildingConquereState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingConquereState2, source);
				}
				// Unknown field numbers are consumed and discarded, so messages carrying extra
				// fields still decode.
				source.SkipField();
				break;
			}
		}
		// An empty message never enters a case, so the object is created here. As a result the
		// caller gets a default object rather than null.
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarNotifyBuildingConquereState();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SCGlobalWarNotifyBuildingState. If the instance is a subclass,
	/// ThrowUnexpectedSubtype is called, because this method only knows the declared type's fields.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarNotifyBuildingState instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SCGlobalWarNotifyBuildingState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyBuildingState), instance.GetType());
		}
		// Each list entry becomes its own field-1 record, length-prefixed through a sub-item
		// token, so the repeated field is not packed. A null or empty list writes nothing for
		// field 1.
		List<sanguoprotocol.GlobalWarBuildingStateNode> state_info = instance.state_info;
		if (state_info != null)
		{
			foreach (sanguoprotocol.GlobalWarBuildingStateNode node in state_info)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(node, dest);
				// The overload chosen is the one taking GlobalWarBuildingStateNode, which writes
				// the node's own fields inside the sub-item frame.
				Write(node, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		// Both room ids are written even when they are zero. For example, room_id_a = 300 is
		// emitted as tag byte 0x10 (field 2 shifted left 3, wire type 0) followed by varint bytes
		// 0xAC 0x02.
		uint room_id_a = instance.room_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_a, dest);
		uint room_id_b = instance.room_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_b, dest);
	}

	/// <summary>
	/// Reads an SCGlobalWarNotifyBuildingState. Repeated field 1 collects nodes into state_info,
	/// and fields 2 and 3 are the two room ids.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarNotifyBuildingState Read(sanguoprotocol.SCGlobalWarNotifyBuildingState instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingState scglobalWarNotifyBuildingState;
					instance = (scglobalWarNotifyBuildingState = new sanguoprotocol.SCGlobalWarNotifyBuildingState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingState, source);
				}
				// obj keeps the list reference as it was on entry. It is compared later to tell
				// whether a new list was created.
				List<sanguoprotocol.GlobalWarBuildingStateNode> localList = instance.state_info;
				List<sanguoprotocol.GlobalWarBuildingStateNode> obj = localList;
				if (localList == null)
				{
					localList = new List<sanguoprotocol.GlobalWarBuildingStateNode>();
				}
				// The current field number is saved so that TryReadFieldHeader can consume a run
				// of consecutive field-1 records in one pass.
				int fieldNumber = source.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Each element is read from a null start, so every node is a new object rather
					// than a merge into an earlier one.
					sanguoprotocol.GlobalWarBuildingStateNode node = Read((sanguoprotocol.GlobalWarBuildingStateNode)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					localList.Add(node);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// A list that was already attached to the instance needs no reassignment, so only
				// a newly created list is stored. For example, with state_info null and three
				// consecutive field-1 records, a new list of three nodes is assigned. If
				// state_info already held two nodes, the three are appended to it, giving five.
				List<sanguoprotocol.GlobalWarBuildingStateNode> localList2 = (obj == localList) ? null : localList;
				if (localList2 != null)
				{
					instance.state_info = localList2;
				}
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingState scglobalWarNotifyBuildingState2;
					instance = (scglobalWarNotifyBuildingState2 = new sanguoprotocol.SCGlobalWarNotifyBuildingState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingState2, source);
				}
				// If field 2 appears more than once, each read overwrites the last, so the final
				// occurrence wins.
				instance.room_id_a = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingState scglobalWarNotifyBuildingState3;
					instance = (scglobalWarNotifyBuildingState3 = new sanguoprotocol.SCGlobalWarNotifyBuildingState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingState3, source);
				}
				instance.room_id_b = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBuildingState scglobalWarNotifyBuildingState4;
					instance = (scglobalWarNotifyBuildingState4 = new sanguoprotocol.SCGlobalWarNotifyBuildingState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBuildingState4, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarNotifyBuildingState();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SCGlobalWarNotifyPlayerState. Its layout matches the building-state notification:
	/// repeated non-packed field-1 sub-messages, then room ids in fields 2 and 3 written even when
	/// zero.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarNotifyPlayerState instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SCGlobalWarNotifyPlayerState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyPlayerState), instance.GetType());
		}
		List<sanguoprotocol.GlobalWarPlayerState> player_state = instance.player_state;
		if (player_state != null)
		{
			foreach (sanguoprotocol.GlobalWarPlayerState state in player_state)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				// StartSubItem and EndSubItem bracket each element so the writer can length-prefix
				// the nested GlobalWarPlayerState.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(state, dest);
				Write(state, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		uint room_id_a = instance.room_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_a, dest);
		uint room_id_b = instance.room_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_b, dest);
	}

	/// <summary>
	/// Reads an SCGlobalWarNotifyPlayerState. Player entries accumulate in player_state, and the
	/// room ids are overwritten by each occurrence.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarNotifyPlayerState Read(sanguoprotocol.SCGlobalWarNotifyPlayerState instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyPlayerState scglobalWarNotifyPlayerState;
					instance = (scglobalWarNotifyPlayerState = new sanguoprotocol.SCGlobalWarNotifyPlayerState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyPlayerState, source);
				}
				List<sanguoprotocol.GlobalWarPlayerState> localList = instance.player_state;
				List<sanguoprotocol.GlobalWarPlayerState> obj = localList;
				if (localList == null)
				{
					localList = new List<sanguoprotocol.GlobalWarPlayerState>();
				}
				// Saving the field number lets the do-while loop keep reading elements while the
				// next header is again field 1. A non-adjacent field-1 record later in the stream
				// re-enters this case and appends to the now-attached list.
				int fieldNumber = source.FieldNumber;
				do
				{
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.GlobalWarPlayerState state = Read((sanguoprotocol.GlobalWarPlayerState)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					localList.Add(state);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				// The list is assigned only when it was created here; one that was already present
				// has been extended in place.
				List<sanguoprotocol.GlobalWarPlayerState> localList2 = (obj == localList) ? null : localList;
				if (localList2 != null)
				{
					instance.player_state = localList2;
				}
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyPlayerState scglobalWarNotifyPlayerState2;
					instance = (scglobalWarNotifyPlayerState2 = new sanguoprotocol.SCGlobalWarNotifyPlayerState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyPlayerState2, source);
				}
				instance.room_id_a = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyPlayerState scglobalWarNotifyPlayerState3;
					instance = (scglobalWarNotifyPlayerState3 = new sanguoprotocol.SCGlobalWarNotifyPlayerState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyPlayerState3, source);
				}
				instance.room_id_b = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyPlayerState scglobalWarNotifyPlayerState4;
					instance = (scglobalWarNotifyPlayerState4 = new sanguoprotocol.SCGlobalWarNotifyPlayerState());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyPlayerState4, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarNotifyPlayerState();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SCGlobalWarNotifyStage with three varint fields, all written even when zero. Field
	/// 2 carries stage_end_time and field 3 carries stage_start_time, so the numbering does not
	/// follow start-then-end order.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarNotifyStage instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SCGlobalWarNotifyStage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyStage), instance.GetType());
		}
		uint stage_idx = instance.stage_idx;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(stage_idx, dest);
		uint stage_end_time = instance.stage_end_time;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(stage_end_time, dest);
		uint stage_start_time = instance.stage_start_time;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(stage_start_time, dest);
	}

	/// <summary>
	/// Reads an SCGlobalWarNotifyStage. Each known field overwrites its property, and fields that
	/// are absent leave the property as it was.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarNotifyStage Read(sanguoprotocol.SCGlobalWarNotifyStage instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyStage scglobalWarNotifyStage;
					instance = (scglobalWarNotifyStage = new sanguoprotocol.SCGlobalWarNotifyStage());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyStage, source);
				}
				instance.stage_idx = source.ReadUInt32();
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyStage scglobalWarNotifyStage2;
					instance = (scglobalWarNotifyStage2 = new sanguoprotocol.SCGlobalWarNotifyStage());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyStage2, source);
				}
				// Field 2 maps to stage_end_time, matching the writer above. Swapping cases 2 and
				// 3 would silently exchange the two times.
				instance.stage_end_time = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyStage scglobalWarNotifyStage3;
					instance = (scglobalWarNotifyStage3 = new sanguoprotocol.SCGlobalWarNotifyStage());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyStage3, source);
				}
				instance.stage_start_time = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyStage scglobalWarNotifyStage4;
					instance = (scglobalWarNotifyStage4 = new sanguoprotocol.SCGlobalWarNotifyStage());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyStage4, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarNotifyStage();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SCGlobalWarNotifyBattleRlt. The four room ids in fields 1 to 4 are written every
	/// time, but battle_rlt is written only when it is non-zero.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarNotifyBattleRlt instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SCGlobalWarNotifyBattleRlt))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyBattleRlt), instance.GetType());
		}
		uint room_id_winner = instance.room_id_winner;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_winner, dest);
		uint room_id_loser = instance.room_id_loser;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_loser, dest);
		uint room_id_a = instance.room_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_a, dest);
		uint room_id_b = instance.room_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteUInt32(room_id_b, dest);
		uint battle_rlt = instance.battle_rlt;
		// A zero battle_rlt leaves field 5 off the wire, so a reader keeps whatever value its
		// object already holds for that property.
		if (battle_rlt != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(battle_rlt, dest);
		}
	}

	/// <summary>
	/// Reads an SCGlobalWarNotifyBattleRlt field by field. Field numbers 1 to 5 map to winner,
	/// loser, room A, room B and result, in the same order the writer uses.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarNotifyBattleRlt Read(sanguoprotocol.SCGlobalWarNotifyBattleRlt instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt;
					instance = (scglobalWarNotifyBattleRlt = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt, source);
				}
				instance.room_id_winner = source.ReadUInt32();
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt2;
					instance = (scglobalWarNotifyBattleRlt2 = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt2, source);
				}
				instance.room_id_loser = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt3;
					instance = (scglobalWarNotifyBattleRlt3 = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt3, source);
				}
				instance.room_id_a = source.ReadUInt32();
				break;
			case 4:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt4;
					instance = (scglobalWarNotifyBattleRlt4 = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt4, source);
				}
				instance.room_id_b = source.ReadUInt32();
				break;
			case 5:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt5;
					instance = (scglobalWarNotifyBattleRlt5 = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt5, source);
				}
				// This case runs only when the sender had a non-zero battle_rlt, because the
				// writer omits a zero value.
				instance.battle_rlt = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarNotifyBattleRlt scglobalWarNotifyBattleRlt6;
					instance = (scglobalWarNotifyBattleRlt6 = new sanguoprotocol.SCGlobalWarNotifyBattleRlt());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarNotifyBattleRlt6, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarNotifyBattleRlt();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes a CSReqGlobalWarMasterCmd, omitting each field whose value is zero. If both are zero
	/// the message body is empty, and Read turns that into a default object.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalWarMasterCmd instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.CSReqGlobalWarMasterCmd))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalWarMasterCmd), instance.GetType());
		}
		uint cmd_type = instance.cmd_type;
		if (cmd_type != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(cmd_type, dest);
		}
		uint building_id = instance.building_id;
		if (building_id != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(building_id, dest);
		}
	}

	/// <summary>
	/// Reads a CSReqGlobalWarMasterCmd. cmd_type comes from field 1 and building_id from field 2,
	/// and anything else is skipped.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalWarMasterCmd Read(sanguoprotocol.CSReqGlobalWarMasterCmd instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.CSReqGlobalWarMasterCmd csreqGlobalWarMasterCmd;
					instance = (csreqGlobalWarMasterCmd = new sanguoprotocol.CSReqGlobalWarMasterCmd());
					ProtoBuf.ProtoReader.NoteObject(csreqGlobalWarMasterCmd, source);
				}
				instance.cmd_type = source.ReadUInt32();
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.CSReqGlobalWarMasterCmd csreqGlobalWarMasterCmd2;
					instance = (csreqGlobalWarMasterCmd2 = new sanguoprotocol.CSReqGlobalWarMasterCmd());
					ProtoBuf.ProtoReader.NoteObject(csreqGlobalWarMasterCmd2, source);
				}
				instance.building_id = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.CSReqGlobalWarMasterCmd csreqGlobalWarMasterCmd3;
					instance = (csreqGlobalWarMasterCmd3 = new sanguoprotocol.CSReqGlobalWarMasterCmd());
					ProtoBuf.ProtoReader.NoteObject(csreqGlobalWarMasterCmd3, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.CSReqGlobalWarMasterCmd();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SCGlobalWarMasterCmd, whose only content is the nested cmd in field 1. A null cmd
	/// produces an empty message.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarMasterCmd instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SCGlobalWarMasterCmd))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarMasterCmd), instance.GetType());
		}
		sanguoprotocol.GlobalWarMasterCmdNode cmd = instance.cmd;
		if (cmd != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(cmd, dest);
			// This resolves to the GlobalWarMasterCmdNode overload, which writes inside the
			// length-prefixed frame opened just above.
			Write(cmd, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads an SCGlobalWarMasterCmd. The nested command in field 1 is merged into any cmd the
	/// instance already holds.
	/// </summary>
	private static sanguoprotocol.SCGlobalWarMasterCmd Read(sanguoprotocol.SCGlobalWarMasterCmd instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarMasterCmd scglobalWarMasterCmd;
					instance = (scglobalWarMasterCmd = new sanguoprotocol.SCGlobalWarMasterCmd());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarMasterCmd, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				// Passing instance.cmd means that if field 1 appears twice, the second sub-message
				// updates the same node rather than replacing it.
				sanguoprotocol.GlobalWarMasterCmdNode cmd = Read(instance.cmd, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (cmd != null)
				{
					instance.cmd = cmd;
				}
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SCGlobalWarMasterCmd scglobalWarMasterCmd2;
					instance = (scglobalWarMasterCmd2 = new sanguoprotocol.SCGlobalWarMasterCmd());
					ProtoBuf.ProtoReader.NoteObject(scglobalWarMasterCmd2, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SCGlobalWarMasterCmd();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SSReqGlobalWarAct. It uses field numbers 1, 2, 3 and 5, and each scalar is omitted
	/// when it is zero. The nested CSReqGlobalWarAct is omitted when it is null.
	/// </summary>
	private static void Write(sanguoprotocol.SSReqGlobalWarAct instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SSReqGlobalWarAct))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalWarAct), instance.GetType());
		}
		uint player_id = instance.player_id;
		if (player_id != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(player_id, dest);
		}
		uint room_id = instance.room_id;
		if (room_id != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(room_id, dest);
		}
		sanguoprotocol.CSReqGlobalWarAct act_info = instance.act_info;
		if (act_info != null)
		{
			// act_info is written with wire type String as a length-delimited sub-message, using
			// the CSReqGlobalWarAct Write overload.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(act_info, dest);
			Write(act_info, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// server_id goes to field 5. No field 4 is written, so a field-4 record from another
		// sender falls to the reader's default case and is skipped.
		uint server_id = instance.server_id;
		if (server_id != 0U)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteUInt32(server_id, dest);
		}
	}

	/// <summary>
	/// Reads an SSReqGlobalWarAct. The scalars overwrite their properties, and field 3 merges into
	/// any existing act_info.
	/// </summary>
	private static sanguoprotocol.SSReqGlobalWarAct Read(sanguoprotocol.SSReqGlobalWarAct instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.SSReqGlobalWarAct ssreqGlobalWarAct;
					instance = (ssreqGlobalWarAct = new sanguoprotocol.SSReqGlobalWarAct());
					ProtoBuf.ProtoReader.NoteObject(ssreqGlobalWarAct, source);
				}
				instance.player_id = source.ReadUInt32();
				break;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.SSReqGlobalWarAct ssreqGlobalWarAct2;
					instance = (ssreqGlobalWarAct2 = new sanguoprotocol.SSReqGlobalWarAct());
					ProtoBuf.ProtoReader.NoteObject(ssreqGlobalWarAct2, source);
				}
				instance.room_id = source.ReadUInt32();
				break;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.SSReqGlobalWarAct ssreqGlobalWarAct3;
					instance = (ssreqGlobalWarAct3 = new sanguoprotocol.SSReqGlobalWarAct());
					ProtoBuf.ProtoReader.NoteObject(ssreqGlobalWarAct3, source);
				}
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				// The nested Read receives the current act_info, so repeated field-3 records build
				// up one object.
				sanguoprotocol.CSReqGlobalWarAct actInfo = Read(instance.act_info, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (actInfo != null)
				{
					instance.act_info = actInfo;
				}
				break;
			// Field 5 is server_id. There is no case for 4, so that number goes through SkipField
			// like any other unknown field.
			case 5:
				if (instance == null)
				{
					sanguoprotocol.SSReqGlobalWarAct ssreqGlobalWarAct4;
					instance = (ssreqGlobalWarAct4 = new sanguoprotocol.SSReqGlobalWarAct());
					ProtoBuf.ProtoReader.NoteObject(ssreqGlobalWarAct4, source);
				}
				instance.server_id = source.ReadUInt32();
				break;
			default:
				if (instance == null)
				{
					sanguoprotocol.SSReqGlobalWarAct ssreqGlobalWarAct5;
					instance = (ssreqGlobalWarAct5 = new sanguoprotocol.SSReqGlobalWarAct());
					ProtoBuf.ProtoReader.NoteObject(ssreqGlobalWarAct5, source);
				}
				source.SkipField();
				break;
			}
		}
		if (instance == null)
		{
			instance = new sanguoprotocol.SSReqGlobalWarAct();
			ProtoBuf.ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes an SSGlobalWarNotifyBuildingState. It wraps a whole SCGlobalWarNotifyBuildingState as
	/// a field-1 sub-message and follows it with the all_players ids.
	/// </summary>
	private static void Write(sanguoprotocol.SSGlobalWarNotifyBuildingState instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.SSGlobalWarNotifyBuildingState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGlobalWarNotifyBuildingState), instance.GetType());
		}
		sanguoprotocol.SCGlobalWarNotifyBuildingState building_state_info = instance.building_state_info;
		if (building_state_info != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(building_state_info, dest);
			// This reuses the SCGlobalWarNotifyBuildingState Write above, so its subtype check and
			// field layout also apply inside this frame.
			Write(building_state_info, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// Each player id is written as its own field-2 varint record, not packed. For example, ids
		// 5, 6 and 7 become three tag-plus-value pairs. A null or empty list writes no field 2.
		List<uint> all_players = instance.all_players;
		if (all_players != null)
		{
			foreach (uint num in all_players)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteUInt32(num, dest);
			}
		}
	}
}
