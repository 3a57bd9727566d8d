/*
 * Encodes and decodes guild-war messages from sanguoprotocol by driving protobuf-net's ProtoWriter
 * and ProtoReader directly, as one part of a partial TypeModel subclass. Each message type has a
 * Write overload that emits its fields in ascending field-number order, and a Read overload that
 * loops over field headers and fills either a passed-in object or one it creates on the first
 * field. Container messages hand each nested message to the overload for its static type,
 * bracketed by StartSubItem/EndSubItem so the nested bytes become a length-delimited field.
 * Objects that are created are registered with the reader through NoteObject, and each Read shown
 * here returns a non-null object, even for an empty payload.
 */
#pragma warning disable CS1591, CS0612, CS3021
using System.Collections.Generic;

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{

	/// <summary>
	/// Decodes one feed entry with nine fields: names at 1 and 4, guild ids at 2 and 5, op_type at
	/// 3, time at 7, and the three extra_data values at 6, 8 and 9. A non-null obj is updated in
	/// place, so fields absent from the bytes keep their previous values.
	/// </summary>
	private static sanguoprotocol.GuildWarBattleFeed Read(sanguoprotocol.GuildWarBattleFeed obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
		// loop. Fields may arrive in any order, and a repeated scalar field overwrites the earlier
		// value.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				// Unknown field numbers are skipped instead of rejected, so a peer may add fields
				// without breaking this decoder; the object is still created first so that it
				// exists even if only unknown fields arrive.
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						// NoteObject registers the new instance with the reader's object tracking
						// right after construction, before any field value is read into it.
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.GuildWarBattleFeed();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						string text = reader.ReadString();
						// A null string leaves name_1 untouched rather than clearing it.
						if (text == null)
						{
							break;
						}
						obj.name_1 = text;
						break;
					}
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_1 = reader.ReadUInt32();
					break;
				case 3:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.op_type = reader.ReadUInt32();
					break;
				case 4:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.GuildWarBattleFeed();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						string text2 = reader.ReadString();
						if (text2 == null)
						{
							break;
						}
						obj.name_2 = text2;
						break;
					}
				case 5:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_2 = reader.ReadUInt32();
					break;
				case 6:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					// Field 6 feeds extra_data, while extra_data_1 and extra_data_2 sit at 8 and
					// 9, with time at 7 between them; the field number, not the name order,
					// decides the mapping.
					obj.extra_data = reader.ReadUInt32();
					break;
				case 7:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.time = reader.ReadUInt32();
					break;
				case 8:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.extra_data_1 = reader.ReadUInt32();
					break;
				case 9:
					if (obj == null)
					{
						obj = new sanguoprotocol.GuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.extra_data_2 = reader.ReadUInt32();
					break;
			}
		}
		// Reached with obj still null only when the payload had no fields at all; a zero-length
		// sub-item still yields a default-valued object, never null.
		if (obj == null)
		{
			obj = new sanguoprotocol.GuildWarBattleFeed();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes both guild ids unconditionally, so a value of 0 is still sent on the wire. Passing an
	/// instance of a derived class throws through ThrowUnexpectedSubtype instead of silently
	/// dropping the subclass's data.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGuildWarBattleFeed obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqGuildWarBattleFeed))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarBattleFeed), obj.GetType());
		}
		uint value = obj.guild_id_a;
		// Field 1 with wire type Variant produces the tag byte (1 << 3) | 0 = 8, followed by the
		// varint of the id; id 300 becomes bytes AC 02.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		uint value2 = obj.guild_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
	}


	/// <summary>
	/// Decodes the two guild ids into obj, creating it on the first field if the caller passed
	/// null; other field numbers are skipped.
	/// </summary>
	private static sanguoprotocol.CSReqGuildWarBattleFeed Read(sanguoprotocol.CSReqGuildWarBattleFeed obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.CSReqGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					if (obj == null)
					{
						obj = new sanguoprotocol.CSReqGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_a = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.CSReqGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_b = reader.ReadUInt32();
					break;
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.CSReqGuildWarBattleFeed();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes guild_id_a and guild_id_b, then each feed entry as its own occurrence of field 3.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildWarBattleFeed obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildWarBattleFeed))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarBattleFeed), obj.GetType());
		}
		uint value = obj.guild_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		uint value2 = obj.guild_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
		// A null list and an empty list produce the same output: no field 3 at all, so a reader
		// cannot tell them apart.
		if (obj.feeds != null)
		{
			List<sanguoprotocol.GuildWarBattleFeed> feeds = obj.feeds;
			using (List<sanguoprotocol.GuildWarBattleFeed>.Enumerator enumerator = feeds.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.GuildWarBattleFeed guildWarBattleFeed = enumerator.Current;
					// Each element gets its own header with wire type String (length-delimited),
					// giving tag byte (3 << 3) | 2 = 26 before every entry; the entries are not
					// packed into one field.
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
					// StartSubItem opens a length-prefixed region that EndSubItem closes after the
					// nested Write, so the prefix matches the entry's encoded size; the two calls
					// must stay paired around the nested write.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(guildWarBattleFeed, writer);
					Write(guildWarBattleFeed, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}


	/// <summary>
	/// Decodes the two guild ids and appends feed entries from field 3 to any list obj already
	/// holds.
	/// </summary>
	private static sanguoprotocol.SCGuildWarBattleFeed Read(sanguoprotocol.SCGuildWarBattleFeed obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_a = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCGuildWarBattleFeed();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_b = reader.ReadUInt32();
					break;
				case 3:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.SCGuildWarBattleFeed();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						sanguoprotocol.SCGuildWarBattleFeed sCGuildWarBattleFeed = obj;
						// The original list reference is kept in list2 so the code can later tell
						// whether a new list had to be created.
						List<sanguoprotocol.GuildWarBattleFeed> list = obj.feeds;
						List<sanguoprotocol.GuildWarBattleFeed> list2 = list;
						if (list == null)
						{
							list = new List<sanguoprotocol.GuildWarBattleFeed>();
						}
						// Remembers the current field number (3) so the inner loop keeps consuming
						// only back-to-back entries of that same field.
						int fieldNumber = reader.FieldNumber;
						// Reads one entry per iteration; TryReadFieldHeader consumes the next
						// header only if it matches fieldNumber, so a run of three consecutive
						// entries is read here in one pass. If the run is interrupted by another
						// field, a later field 3 re-enters this case and appends to the
						// now-existing list.
						do
						{
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// The cast to GuildWarBattleFeed selects that type's Read overload,
							// and passing null makes each entry a fresh object instead of a merge
							// into a previous one.
							sanguoprotocol.GuildWarBattleFeed item = Read((sanguoprotocol.GuildWarBattleFeed)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// If the existing list was appended to in place, list2 equals list and no
						// reassignment is needed; only a newly created list is stored back on the
						// message.
						List<sanguoprotocol.GuildWarBattleFeed> list3 = ((list2 == list) ? null : list);
						if (list3 != null)
						{
							sCGuildWarBattleFeed.feeds = list3;
						}
						break;
					}
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCGuildWarBattleFeed();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// player_id is always written; target_name and battle_id only when non-null, and tired_layer
	/// only when non-zero, so a receiver sees 0 and an absent field as the same value.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyPlayerBattle obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyPlayerBattle))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyPlayerBattle), obj.GetType());
		}
		uint value = obj.player_id;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		if (obj.target_name != null)
		{
			string target_name = obj.target_name;
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(target_name, writer);
		}
		// Unlike player_id, a tired_layer of 0 is omitted; for example, tired_layer 2 emits tag 24
		// then byte 02, while 0 emits nothing.
		if (obj.tired_layer != 0)
		{
			uint value2 = obj.tired_layer;
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
		}
		if (obj.battle_id != null)
		{
			string battle_id = obj.battle_id;
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(battle_id, writer);
		}
	}


	/// <summary>
	/// Decodes the four fields into obj; a null string read for field 2 or 4 keeps the existing
	/// value.
	/// </summary>
	private static sanguoprotocol.SCNotifyPlayerBattle Read(sanguoprotocol.SCNotifyPlayerBattle obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyPlayerBattle();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyPlayerBattle();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.player_id = reader.ReadUInt32();
					break;
				case 2:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.SCNotifyPlayerBattle();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						string text = reader.ReadString();
						if (text == null)
						{
							break;
						}
						obj.target_name = text;
						break;
					}
				case 3:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyPlayerBattle();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.tired_layer = reader.ReadUInt32();
					break;
				case 4:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.SCNotifyPlayerBattle();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						string text2 = reader.ReadString();
						if (text2 == null)
						{
							break;
						}
						obj.battle_id = text2;
						break;
					}
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyPlayerBattle();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes the single nested conquere_info message as field 1 when present; a null value emits
	/// an empty message.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyBuildingConquereState obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyBuildingConquereState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyBuildingConquereState), obj.GetType());
		}
		if (obj.conquere_info != null)
		{
			sanguoprotocol.BuildingConquereState conquere_info = obj.conquere_info;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(conquere_info, writer);
			Write(conquere_info, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}


	/// <summary>
	/// With only one known field, this uses an if/else instead of a switch, but it follows the same
	/// rules: it creates obj lazily, skips unknown fields and never returns null.
	/// </summary>
	private static sanguoprotocol.SCNotifyBuildingConquereState Read(sanguoprotocol.SCNotifyBuildingConquereState obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new sanguoprotocol.SCNotifyBuildingConquereState();
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				sanguoprotocol.SCNotifyBuildingConquereState sCNotifyBuildingConquereState = obj;
				// The existing conquere_info is passed to the nested Read so repeated occurrences
				// of field 1 merge into the same object rather than replacing it, which matches
				// protobuf's merge rule for embedded messages.
				sanguoprotocol.BuildingConquereState buildingConquereState = obj.conquere_info;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				sanguoprotocol.BuildingConquereState buildingConquereState2 = Read(buildingConquereState, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				sanguoprotocol.BuildingConquereState buildingConquereState3 = buildingConquereState2;
				// The result is stored only when not null, so a previously set conquere_info is
				// never replaced with null.
				if (buildingConquereState3 != null)
				{
					sCNotifyBuildingConquereState.conquere_info = buildingConquereState3;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new sanguoprotocol.SCNotifyBuildingConquereState();
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyBuildingConquereState();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes the repeated state_info entries as field 1 first, then the two guild ids as fields 2
	/// and 3; the ids are always written, even when 0.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyBuildingState obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyBuildingState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyBuildingState), obj.GetType());
		}
		if (obj.state_info != null)
		{
			List<sanguoprotocol.BuildingStateNode> state_info = obj.state_info;
			using (List<sanguoprotocol.BuildingStateNode>.Enumerator enumerator = state_info.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.BuildingStateNode buildingStateNode = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(buildingStateNode, writer);
					Write(buildingStateNode, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		uint value = obj.guild_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		uint value2 = obj.guild_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
	}


	/// <summary>
	/// Decodes state_info entries, appending them to any existing list, and the two guild ids; it
	/// follows the same list-reuse pattern as the feed list above.
	/// </summary>
	private static sanguoprotocol.SCNotifyBuildingState Read(sanguoprotocol.SCNotifyBuildingState obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyBuildingState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.SCNotifyBuildingState();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						sanguoprotocol.SCNotifyBuildingState sCNotifyBuildingState = obj;
						List<sanguoprotocol.BuildingStateNode> list = obj.state_info;
						List<sanguoprotocol.BuildingStateNode> list2 = list;
						if (list == null)
						{
							list = new List<sanguoprotocol.BuildingStateNode>();
						}
						// Captures field number 1 so the inner loop reads only consecutive
						// state_info entries.
						int fieldNumber = reader.FieldNumber;
						do
						{
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							sanguoprotocol.BuildingStateNode item = Read((sanguoprotocol.BuildingStateNode)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						// A list that existed before this field is left in place after appending;
						// only a list created here is assigned back to state_info.
						List<sanguoprotocol.BuildingStateNode> list3 = ((list2 == list) ? null : list);
						if (list3 != null)
						{
							sCNotifyBuildingState.state_info = list3;
						}
						break;
					}
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyBuildingState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_a = reader.ReadUInt32();
					break;
				case 3:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyBuildingState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_b = reader.ReadUInt32();
					break;
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyBuildingState();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes the repeated player_state entries as field 1, each length-delimited with its own
	/// header, then the guild ids at 2 and 3.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyGuildWarPlayerState obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyGuildWarPlayerState))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyGuildWarPlayerState), obj.GetType());
		}
		if (obj.player_state != null)
		{
			List<sanguoprotocol.GuildWarPlayerState> player_state = obj.player_state;
			using (List<sanguoprotocol.GuildWarPlayerState>.Enumerator enumerator = player_state.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					sanguoprotocol.GuildWarPlayerState guildWarPlayerState = enumerator.Current;
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(guildWarPlayerState, writer);
					Write(guildWarPlayerState, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		uint value = obj.guild_id_a;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		uint value2 = obj.guild_id_b;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
	}


	/// <summary>
	/// Decodes player_state entries into a new or existing list, and the two guild ids; unknown
	/// fields are skipped.
	/// </summary>
	private static sanguoprotocol.SCNotifyGuildWarPlayerState Read(sanguoprotocol.SCNotifyGuildWarPlayerState obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarPlayerState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					{
						if (obj == null)
						{
							obj = new sanguoprotocol.SCNotifyGuildWarPlayerState();
							ProtoBuf.ProtoReader.NoteObject(obj, reader);
						}
						sanguoprotocol.SCNotifyGuildWarPlayerState sCNotifyGuildWarPlayerState = obj;
						List<sanguoprotocol.GuildWarPlayerState> list = obj.player_state;
						List<sanguoprotocol.GuildWarPlayerState> list2 = list;
						if (list == null)
						{
							list = new List<sanguoprotocol.GuildWarPlayerState>();
						}
						int fieldNumber = reader.FieldNumber;
						do
						{
							ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
							// Each element is read from null, so every list item is a distinct new
							// GuildWarPlayerState.
							sanguoprotocol.GuildWarPlayerState item = Read((sanguoprotocol.GuildWarPlayerState)null, reader);
							ProtoBuf.ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
						List<sanguoprotocol.GuildWarPlayerState> list3 = ((list2 == list) ? null : list);
						if (list3 != null)
						{
							sCNotifyGuildWarPlayerState.player_state = list3;
						}
						break;
					}
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarPlayerState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_a = reader.ReadUInt32();
					break;
				case 3:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarPlayerState();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_b = reader.ReadUInt32();
					break;
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyGuildWarPlayerState();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Emits season_info as nested field 1 when it is non-null; otherwise the message body is
	/// empty.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyGuildWarStage obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyGuildWarStage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyGuildWarStage), obj.GetType());
		}
		if (obj.season_info != null)
		{
			sanguoprotocol.GuildWarGlobalInfo season_info = obj.season_info;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(season_info, writer);
			Write(season_info, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}


	/// <summary>
	/// Reads field 1 by merging into the existing season_info; any other field is skipped, and an
	/// empty payload still returns a new object.
	/// </summary>
	private static sanguoprotocol.SCNotifyGuildWarStage Read(sanguoprotocol.SCNotifyGuildWarStage obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new sanguoprotocol.SCNotifyGuildWarStage();
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				sanguoprotocol.SCNotifyGuildWarStage sCNotifyGuildWarStage = obj;
				sanguoprotocol.GuildWarGlobalInfo guildWarGlobalInfo = obj.season_info;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Merging into guildWarGlobalInfo lets several field-1 occurrences add to one
				// object; if it was null, the nested Read is left to create the instance.
				sanguoprotocol.GuildWarGlobalInfo guildWarGlobalInfo2 = Read(guildWarGlobalInfo, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				sanguoprotocol.GuildWarGlobalInfo guildWarGlobalInfo3 = guildWarGlobalInfo2;
				if (guildWarGlobalInfo3 != null)
				{
					sCNotifyGuildWarStage.season_info = guildWarGlobalInfo3;
				}
			}
			else
			{
				if (obj == null)
				{
					obj = new sanguoprotocol.SCNotifyGuildWarStage();
					ProtoBuf.ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyGuildWarStage();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}


	/// <summary>
	/// Writes winner and loser guild ids as fields 1 and 2, both always written even when 0.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyGuildWarBattleRlt obj, ProtoBuf.ProtoWriter writer)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCNotifyGuildWarBattleRlt))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyGuildWarBattleRlt), obj.GetType());
		}
		uint value = obj.guild_id_winner;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value, writer);
		uint value2 = obj.guild_id_loser;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteUInt32(value2, writer);
	}


	/// <summary>
	/// Decodes the winner and loser ids into obj; a field that appears more than once keeps its
	/// last value.
	/// </summary>
	private static sanguoprotocol.SCNotifyGuildWarBattleRlt Read(sanguoprotocol.SCNotifyGuildWarBattleRlt obj, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				default:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarBattleRlt();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
					break;
				case 1:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarBattleRlt();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_winner = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						obj = new sanguoprotocol.SCNotifyGuildWarBattleRlt();
						ProtoBuf.ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_id_loser = reader.ReadUInt32();
					break;
			}
		}
		if (obj == null)
		{
			obj = new sanguoprotocol.SCNotifyGuildWarBattleRlt();
			ProtoBuf.ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

}
#pragma warning restore CS1591, CS0612, CS3021
