/*
 * Serializes and deserializes several sanguoprotocol message types with protobuf-net, as
 * `Write`/`Read` overload pairs inside the partial `TypeModel` class. Each `Write` checks that the
 * instance is exactly the expected type, then emits its fields in ascending field-number order.
 * Each `Read` loops over field headers, dispatches on the field number, and fills an instance that
 * it creates the first time it is needed. Nested messages and repeated message fields are framed
 * with `StartSubItem`/`EndSubItem` tokens and handed to the overload that matches their static
 * type. `SCGlobalWarInfo` and `SCGlobalWarPlayerRanking` are built from the smaller node types
 * through those nested calls.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;


public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes fields 1–5; any uint field equal to 0 and a null `battle_id` are left off the wire.
	/// Example: `player_id_A`=7, all other uints 0, `battle_id` null produces only a field-1 varint
	/// header followed by 7.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarBuildingBattlePairNode instance, global::ProtoBuf.ProtoWriter writer)
	{
		// Only the exact type is accepted; an instance of a derived type makes
		// `ThrowUnexpectedSubtype` throw before anything is written.
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.GlobalWarBuildingBattlePairNode))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarBuildingBattlePairNode), instance.GetType());
		// `hasValue` is inferred as uint here and reused for fields 2 to 4, so all four checks
		// share one local.
		var hasValue = instance.player_id_A;
		// Zero is skipped, so a reader never sees field 1 and keeps whatever `player_id_A` the
		// target instance already holds.
		if (hasValue != default(uint))
		{
			// The header (field number plus Variant wire type) must come before the value it
			// describes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.player_id_B;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.winner_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.left_time;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		global::System.String getValue = instance.battle_id;
		// The `&& true` adds nothing, so only null suppresses field 5; an empty string is still
		// written as a zero-length field.
		if (getValue != null&& true)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(getValue, writer);
		}

	}

	/// <summary>
	/// Merges into the passed instance, or creates one on the first field if it is null.
	/// `NoteObject` records each newly created object with the reader immediately after
	/// construction.
	/// </summary>
	private static global::sanguoprotocol.GlobalWarBuildingBattlePairNode Read(global::sanguoprotocol.GlobalWarBuildingBattlePairNode instance, global::ProtoBuf.ProtoReader reader)
	{
		// `ReadFieldHeader` returns 0 at the end of the input or of the enclosing sub-item, which
		// ends the loop.
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
				case 1:
					// Every case repeats this lazy creation, because any field may arrive first.
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.player_id_A = reader.ReadUInt32();
					break;
				case 2:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.player_id_B = reader.ReadUInt32();
					break;
				case 3:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.winner_id = reader.ReadUInt32();
					break;
				case 4:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.left_time = reader.ReadUInt32();
					break;
				case 5:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// The string replaces `battle_id` only when `ReadString` returns non-null;
					// otherwise the previous value stays.
					global::System.String getValue = reader.ReadString();
					if (getValue != null )
					{
						instance.battle_id = getValue;
					}
					break;
				// Unknown field numbers still create the instance, then `SkipField` discards the
				// value according to its wire type, so extra fields don't break decoding.
				default:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		// A message with no fields still yields a fresh instance, so this method never returns
		// null.
		if (instance == null)
		{
			instance = new global::sanguoprotocol.GlobalWarBuildingBattlePairNode();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Writes `cmd_id`, `cmd_type`, `building_id` and `send_time` as fields 1–4, omitting each one
	/// that is 0. Example: `cmd_id`=5, `cmd_type`=0, `building_id`=12, `send_time`=0 emits only
	/// fields 1 and 3.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarMasterCmdNode instance, global::ProtoBuf.ProtoWriter writer)
	{
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.GlobalWarMasterCmdNode))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarMasterCmdNode), instance.GetType());
		var hasValue = instance.cmd_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.cmd_type;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.building_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.send_time;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

	}

	/// <summary>
	/// Mirrors the writer for fields 1–4. Fields that are absent keep the target instance's values,
	/// and other field numbers are skipped.
	/// </summary>
	private static global::sanguoprotocol.GlobalWarMasterCmdNode Read(global::sanguoprotocol.GlobalWarMasterCmdNode instance, global::ProtoBuf.ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
				case 1:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.cmd_id = reader.ReadUInt32();
					break;
				case 2:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.cmd_type = reader.ReadUInt32();
					break;
				case 3:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.building_id = reader.ReadUInt32();
					break;
				case 4:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.send_time = reader.ReadUInt32();
					break;
				default:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null)
		{
			instance = new global::sanguoprotocol.GlobalWarMasterCmdNode();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Field numbers start at 2; nothing is written as field 1. Nested messages use the
	/// length-delimited `WireType.String`, and `cur_building_id` and `room_title` are the only
	/// scalars.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarInfo instance, global::ProtoBuf.ProtoWriter writer)
	{
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.SCGlobalWarInfo))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarInfo), instance.GetType());
		global::sanguoprotocol.GlobalWarBuildingPlayerNode getValue = instance.player_info;
		if (getValue != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			// `StartSubItem` returns a token that `EndSubItem` needs to finish the length prefix.
			// The order header, start, nested `Write`, end must be kept, and the same token must
			// be passed back.
			global::ProtoBuf.SubItemToken Tok2 = global::ProtoBuf.ProtoWriter.StartSubItem(getValue, writer);
				// The call binds to the `GlobalWarBuildingPlayerNode` overload by the static type
				// of `getValue`.
				Write(getValue, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(Tok2, writer);
		}

		global::sanguoprotocol.GlobalWarPairNode getValue2 = instance.pair_info;
		if (getValue2 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken Tok3 = global::ProtoBuf.ProtoWriter.StartSubItem(getValue2, writer);
				Write(getValue2, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(Tok3, writer);
		}

		// A repeated message field is written unpacked: each element gets its own field-4 header
		// and sub-item. A null or empty list writes nothing.
		global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarBuildingStateNode> getValue3 = instance.building_states;
		if (getValue3 != null)
		{
			var Tok4 = default(global::ProtoBuf.SubItemToken);
			// The count is read once into `len4` before the loop.
			for ( int i4 = 0, len4 = getValue3.Count; i4 < len4; i4++)
			{
				global::sanguoprotocol.GlobalWarBuildingStateNode obj = getValue3[i4];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				Tok4 = global::ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
				Write(obj, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(Tok4, writer);
			}
		}

		// `hasValue` is declared here and reused for `room_title` (field 7) further down.
		uint hasValue = instance.cur_building_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		// Field 6 follows the same per-element layout as field 4, using the `GlobalWarPlayerState`
		// overload.
		global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerState> getValue2s = instance.player_states;
		if (getValue2s != null)
		{
			var Tok5 = default(global::ProtoBuf.SubItemToken);
			for ( int i5 = 0, len5 = getValue2s.Count; i5 < len5; i5++)
			{
				global::sanguoprotocol.GlobalWarPlayerState obj2 = getValue2s[i5];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				Tok5 = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, writer);
				Write(obj2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(Tok5, writer);
			}
		}

		// `room_title` is written after the `player_states` list so that output stays in
		// field-number order.
		hasValue = instance.room_title;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		// `self_state` uses the same `GlobalWarPlayerState` overload as the list elements, but as
		// a single sub-item under field 8.
		global::sanguoprotocol.GlobalWarPlayerState getValue3s = instance.self_state;
		if (getValue3s != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken Tok8 = global::ProtoBuf.ProtoWriter.StartSubItem(getValue3s, writer);
				Write(getValue3s, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(Tok8, writer);
		}

		// `cmd` is written through the `GlobalWarMasterCmdNode` writer above, as field 9.
		global::sanguoprotocol.GlobalWarMasterCmdNode getValue4 = instance.cmd;
		if (getValue4 != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken Tok9 = global::ProtoBuf.ProtoWriter.StartSubItem(getValue4, writer);
				Write(getValue4, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(Tok9, writer);
		}

	}

	/// <summary>
	/// No case handles field 1, so it falls to `default` and is skipped. Repeated fields append to
	/// the existing lists rather than replacing them.
	/// </summary>
	private static global::sanguoprotocol.SCGlobalWarInfo Read(global::sanguoprotocol.SCGlobalWarInfo instance, global::ProtoBuf.ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
				case 2:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// The current `player_info` is passed in, so incoming fields merge into the
					// existing object instead of replacing it.
					global::sanguoprotocol.GlobalWarBuildingPlayerNode getValue = instance.player_info;
					// `StartSubItem` confines the reader to the sub-item's length, so the nested
					// read loop stops at its boundary. `EndSubItem` then resumes the outer
					// message.
					var Tok2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var getValue2 = Read(getValue, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(Tok2, reader);
					// The value is assigned only when the nested `Read` returned non-null; the
					// `Read` overloads shown here never return null.
					if (getValue2 != null)
					{
						instance.player_info = getValue2;
					}
					break;
				case 3:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					global::sanguoprotocol.GlobalWarPairNode getValue3 = instance.pair_info;
					var Tok3 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var getValue4 = Read(getValue3, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(Tok3, reader);
					if (getValue4 != null)
					{
						instance.pair_info = getValue4;
					}
					break;
				case 4:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// An existing list is reused and filled in place. `forIter4` remembers the
					// original reference so the code can tell later whether a new list was
					// created.
					var list4 = instance.building_states;
					var forIter4 = list4;
					if (list4 == null)
					{
						list4 = new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarBuildingStateNode>();
					}
					// `num4` holds field number 4. `TryReadFieldHeader` consumes the next header
					// only if it is field 4 again, so consecutive elements are read in one pass
					// and any other header is left for the outer loop.
					int num4 = reader.FieldNumber;
					do
					{
						var Tok4 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each element is read into a fresh object because null is passed; nothing
						// is merged into earlier elements.
						var getValue8 = Read((global::sanguoprotocol.GlobalWarBuildingStateNode)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(Tok4, reader);
						list4.Add(getValue8);
					}
					while (reader.TryReadFieldHeader(num4));

					// If the original list was reused, its elements were already added in place
					// and nothing is reassigned. Only a newly created list is stored. Example:
					// null `building_states` plus two field-4 items assigns a new two-item list;
					// an existing list of three ends with five items.
					var getValue9 = (object.ReferenceEquals(forIter4, list4)) ? null : list4;
					if(getValue9 != null)
					{
						instance.building_states = getValue9;
					}
					break;
				case 5:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// A repeated field 5 simply overwrites the previous value, so the last one
					// read wins.
					instance.cur_building_id = reader.ReadUInt32();
					break;
				case 6:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// `player_states` follows the same reuse-or-create and append rules as
					// `building_states`.
					var list7 = instance.player_states;
					var forIter7 = list7;
					if (list7 == null)
					{
						list7 = new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerState>();
					}
					// Captures field 6 so that consecutive `player_states` entries are gathered in
					// a single case visit.
					int num7 = reader.FieldNumber;
					do
					{
						var Tok7 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						var getValue10 = Read((global::sanguoprotocol.GlobalWarPlayerState)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(Tok7, reader);
						list7.Add(getValue10);
					}
					while (reader.TryReadFieldHeader(num7));

					var getValue11 = (object.ReferenceEquals(forIter7, list7)) ? null : list7;
					if(getValue11 != null)
					{
						instance.player_states = getValue11;
					}
					break;
				case 7:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// `room_title` is read as a plain varint into the instance.
					instance.room_title = reader.ReadUInt32();
					break;
				case 8:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// Like `player_info`, `self_state` is merged into the existing object when one
					// is present.
					global::sanguoprotocol.GlobalWarPlayerState getValue12 = instance.self_state;
					var Tok8 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var getValue13 = Read(getValue12, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(Tok8, reader);
					if (getValue13 != null)
					{
						instance.self_state = getValue13;
					}
					break;
				case 9:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// `cmd` is decoded by the `GlobalWarMasterCmdNode` reader above, merging into
					// any existing `cmd`.
					global::sanguoprotocol.GlobalWarMasterCmdNode getValue14 = instance.cmd;
					var Tok14 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					var getValue15 = Read(getValue14, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(Tok14, reader);
					if (getValue15 != null)
					{
						instance.cmd = getValue15;
					}
					break;
				default:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarInfo();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null)
		{
			instance = new global::sanguoprotocol.SCGlobalWarInfo();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Unlike the other writers here, every uint field is written even when it is 0; only a null
	/// `player_name` is omitted. Example: `rank`=0 still emits a field-1 header followed by 0.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarPlayerScore instance, global::ProtoBuf.ProtoWriter writer)
	{
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.GlobalWarPlayerScore))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarPlayerScore), instance.GetType());
		// `rank` is written unconditionally as field 1.
		uint getValue = instance.rank;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue, writer);
		uint getValue2 = instance.player_id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue2, writer);
		global::System.String getValue3 = instance.player_name;
		if (getValue3 != null&& true)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString(getValue3, writer);
		}

		// `server_id`, `round_win`, `round_contribution` and `room_id` follow as fields 4–7, also
		// written unconditionally.
		uint getValue4 = instance.server_id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue4, writer);
		uint getValue5 = instance.round_win;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue5, writer);
		uint getValue6 = instance.round_contribution;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue6, writer);
		uint getValue7 = instance.room_id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue7, writer);
	}

	/// <summary>
	/// Fields 1–7 map one-to-one onto the members. An empty `player_name` string is accepted,
	/// because only null is rejected.
	/// </summary>
	private static global::sanguoprotocol.GlobalWarPlayerScore Read(global::sanguoprotocol.GlobalWarPlayerScore instance, global::ProtoBuf.ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
				case 1:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.rank = reader.ReadUInt32();
					break;
				case 2:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.player_id = reader.ReadUInt32();
					break;
				case 3:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					global::System.String getValue = reader.ReadString();
					if (getValue != null )
					{
						instance.player_name = getValue;
					}
					break;
				case 4:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.server_id = reader.ReadUInt32();
					break;
				case 5:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.round_win = reader.ReadUInt32();
					break;
				case 6:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.round_contribution = reader.ReadUInt32();
					break;
				case 7:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.room_id = reader.ReadUInt32();
					break;
				default:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.GlobalWarPlayerScore();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null)
		{
			instance = new global::sanguoprotocol.GlobalWarPlayerScore();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// `player_id` is always written as field 1, even when 0. Each entry of `PlayerScores` becomes
	/// its own field-2 sub-item, written through the `GlobalWarPlayerScore` writer above.
	/// </summary>
	private static void Write(sanguoprotocol.SCGlobalWarPlayerRanking instance, global::ProtoBuf.ProtoWriter writer)
	{
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.SCGlobalWarPlayerRanking))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarPlayerRanking), instance.GetType());
		uint getValue = instance.player_id;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteUInt32(getValue, writer);
		global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerScore> getValue2 = instance.PlayerScores;
		if (getValue2 != null)
		{
			var Tok2 = default(global::ProtoBuf.SubItemToken);
			for ( int i2 = 0, len2 = getValue2.Count; i2 < len2; i2++)
			{
				global::sanguoprotocol.GlobalWarPlayerScore obj = getValue2[i2];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				Tok2 = global::ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
				Write(obj, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(Tok2, writer);
			}
		}

	}

	/// <summary>
	/// Fills `player_id` and appends `PlayerScores` entries, reusing an existing list when there is
	/// one.
	/// </summary>
	private static global::sanguoprotocol.SCGlobalWarPlayerRanking Read(global::sanguoprotocol.SCGlobalWarPlayerRanking instance, global::ProtoBuf.ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
				case 1:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarPlayerRanking();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					instance.player_id = reader.ReadUInt32();
					break;
				case 2:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarPlayerRanking();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					var list2 = instance.PlayerScores;
					var forIter2 = list2;
					if (list2 == null)
					{
						list2 = new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalWarPlayerScore>();
					}
					// `num2` is field 2, so a run of consecutive score entries is read in one
					// do-while loop.
					int num2 = reader.FieldNumber;
					do
					{
						var Tok2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each score is decoded into a new `GlobalWarPlayerScore` by passing null.
						var getValue2 = Read((global::sanguoprotocol.GlobalWarPlayerScore)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(Tok2, reader);
						list2.Add(getValue2);
					}
					while (reader.TryReadFieldHeader(num2));

					// The same reuse check applies: only a freshly created list is assigned back
					// to `PlayerScores`.
					var getValue3 = (object.ReferenceEquals(forIter2, list2)) ? null : list2;
					if(getValue3 != null)
					{
						instance.PlayerScores = getValue3;
					}
					break;
				default:
					if(instance == null)
					{
						instance = new global::sanguoprotocol.SCGlobalWarPlayerRanking();
						global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (instance == null)
		{
			instance = new global::sanguoprotocol.SCGlobalWarPlayerRanking();
			global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
		return instance;
	}

	/// <summary>
	/// Fields 1, 2, 4, 5 and 6 are omitted when 0. Field 3 is a repeated uint written unpacked, one
	/// header per element, in list order.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalWarAct instance, global::ProtoBuf.ProtoWriter writer)
	{
		if(instance != null && instance.GetType() != typeof(sanguoprotocol.CSReqGlobalWarAct))
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalWarAct), instance.GetType());
		uint hasValue = instance.building_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.act_type;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		global::System.Collections.Generic.List<System.UInt32> getValue = instance.path_nodes;
		if (getValue != null)
		{
			// Zeros inside `path_nodes` are still written. Example: [3, 0, 9] produces three
			// field-3 entries with the values 3, 0 and 9.
			for ( int i3 = 0, len3 = getValue.Count; i3 < len3; i3++)
			{
				global::System.UInt32 obj = getValue[i3];
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteUInt32(obj, writer);
			}
		}

		// `hasValue` is reused for `player_id`, `room_id` and `server_id`, which are written after
		// the list so that output stays in field-number order.
		hasValue = instance.player_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.room_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

		hasValue = instance.server_id;
		if (hasValue != default(uint))
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(hasValue, writer);
		}

	}
}
