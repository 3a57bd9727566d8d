/*
 * Encodes and decodes guild-war and global war-room messages in protobuf wire format, as pairs of
 * static Write and Read overloads on this partial TypeModel. Each Write first rejects subclasses,
 * then emits fields in ascending number, leaving out zero numbers, null strings and null lists or
 * sub-messages. Nested messages and list entries are bracketed by StartSubItem and EndSubItem, so
 * each carries a length prefix and the matching Read overload parses only inside that bound. Each
 * Read loops over field headers, creates its object only when needed, merges into an object passed
 * in, and skips unknown fields. Room entries nest inside GlobalRoomList, which the two SCGlobal
 * messages wrap, and member entries nest inside GlobalRoomMemberList.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Writes the index as field 1 (varint), then every ranking entry as its own field 2 block.
	/// Example: guild_war_idx 5 gives tag byte 8 ((1 &lt;&lt; 3) | 0) followed by 5; an index of 0
	/// writes nothing, and the reader then keeps whatever value its object already had.
	/// </summary>
	private static void Write(SSNotifyGuildWarRanking value, ProtoWriter writer)
	{
		// Exact type match is required; a subclass would otherwise be written as the base type,
		// and its extra members would be dropped without notice.
		if (value.GetType() != typeof(SSNotifyGuildWarRanking))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSNotifyGuildWarRanking), value.GetType());
		}
		uint guild_war_idx = value.guild_war_idx;
		if (guild_war_idx != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_war_idx, writer);
		}
		List<GuildWarGuildRanking> ranking_info = value.ranking_info;
		if (ranking_info != null)
		{
			// Repeated entries are not packed: each gets its own header, and an empty list writes
			// the same nothing as a null list, so the two read back alike.
			using (List<GuildWarGuildRanking>.Enumerator enumerator = ranking_info.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GuildWarGuildRanking current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					// StartSubItem reserves the length prefix and EndSubItem fills it in once the
					// entry is written, so the nested Write must run between them and the token
					// must be the one returned here.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// The value may be an existing instance to merge into, or null; scalar fields are overwritten
	/// and ranking entries are appended to the list already there.
	/// </summary>
	private static SSNotifyGuildWarRanking Read(SSNotifyGuildWarRanking value, ProtoReader reader)
	{
		// A header of 0 means the end of the enclosing sub-item or of the stream, which ends the
		// loop.
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field == 2)
				{
					// The object is created on first need and handed to NoteObject before any of
					// its content is read, so the reader knows the instance from that point on.
					if (value == null)
					{
						SSNotifyGuildWarRanking created = new SSNotifyGuildWarRanking();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					SSNotifyGuildWarRanking target = value;
					// The existing list is reused, so field 2 blocks split by other fields all end
					// up appended to the same list rather than replacing one another.
					List<GuildWarGuildRanking> items = target.ranking_info;
					List<GuildWarGuildRanking> original = items;
					if (items == null)
					{
						items = new List<GuildWarGuildRanking>();
					}
					// TryReadFieldHeader takes the next header only when it carries this same
					// number, so a run of consecutive entries is read here in one loop; any other
					// header stays for the outer loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Null is passed, so each entry is a fresh object and never merges into a
						// previous one.
						GuildWarGuildRanking item = Read((GuildWarGuildRanking)null, reader);
						ProtoReader.EndSubItem(token, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Assignment is only needed when a new list was created; an existing list was
					// already filled in place.
					List<GuildWarGuildRanking> replacement = ((original == items) ? null : items);
					if (replacement != null)
					{
						target.ranking_info = replacement;
					}
				}
				else
				{
					if (value == null)
					{
						SSNotifyGuildWarRanking created = new SSNotifyGuildWarRanking();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					// Unknown field numbers are skipped with their payload, so messages carrying
					// extra fields still decode; that data is not kept.
					reader.SkipField();
				}
			}
			else
			{
				if (value == null)
				{
					SSNotifyGuildWarRanking created = new SSNotifyGuildWarRanking();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.guild_war_idx = reader.ReadUInt32();
			}
		}
		// Input with no fields at all still returns a new, empty instance when none was passed in.
		if (value == null)
		{
			SSNotifyGuildWarRanking created = new SSNotifyGuildWarRanking();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes the feed as a single field 1 sub-message; a null feed writes no bytes.
	/// </summary>
	private static void Write(SSNotifyGuildWarBattleFeed value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(SSNotifyGuildWarBattleFeed))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSNotifyGuildWarBattleFeed), value.GetType());
		}
		SCGuildWarBattleFeed feed_info = value.feed_info;
		if (feed_info != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(feed_info, writer);
			Write(feed_info, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// The feed already on the object is handed to the nested Read, so a repeated field 1 merges
	/// into that same feed object instead of replacing it.
	/// </summary>
	private static SSNotifyGuildWarBattleFeed Read(SSNotifyGuildWarBattleFeed value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (value == null)
				{
					SSNotifyGuildWarBattleFeed created = new SSNotifyGuildWarBattleFeed();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					SSNotifyGuildWarBattleFeed created = new SSNotifyGuildWarBattleFeed();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				SSNotifyGuildWarBattleFeed target = value;
				SCGuildWarBattleFeed feed_info = value.feed_info;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				SCGuildWarBattleFeed feed = Read(feed_info, reader);
				ProtoReader.EndSubItem(token, reader);
				// The feed is only assigned when the nested Read gives back an object, so a
				// present feed is never cleared here.
				if (feed != null)
				{
					target.feed_info = feed;
				}
			}
		}
		if (value == null)
		{
			SSNotifyGuildWarBattleFeed created = new SSNotifyGuildWarBattleFeed();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes the three ids as varint fields 1 to 3, each omitted when 0. Example: player_id 300
	/// gives tag byte 8, then 0xAC 0x02 (the low seven bits with the continuation bit set, then the
	/// remaining bits).
	/// </summary>
	private static void Write(SSReqBuyBattleCount value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(SSReqBuyBattleCount))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSReqBuyBattleCount), value.GetType());
		}
		uint player_id = value.player_id;
		if (player_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(player_id, writer);
		}
		uint guild_id = value.guild_id;
		if (guild_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_id, writer);
		}
		uint server_id = value.server_id;
		if (server_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(server_id, writer);
		}
	}

	/// <summary>
	/// Fields are dispatched by number; if a number appears twice, the later value wins because
	/// each read overwrites the last.
	/// </summary>
	private static SSReqBuyBattleCount Read(SSReqBuyBattleCount value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (value == null)
						{
							SSReqBuyBattleCount created = new SSReqBuyBattleCount();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						reader.SkipField();
					}
					else
					{
						if (value == null)
						{
							SSReqBuyBattleCount created = new SSReqBuyBattleCount();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						value.server_id = reader.ReadUInt32();
					}
				}
				else
				{
					if (value == null)
					{
						SSReqBuyBattleCount created = new SSReqBuyBattleCount();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					value.guild_id = reader.ReadUInt32();
				}
			}
			else
			{
				if (value == null)
				{
					SSReqBuyBattleCount created = new SSReqBuyBattleCount();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.player_id = reader.ReadUInt32();
			}
		}
		if (value == null)
		{
			SSReqBuyBattleCount created = new SSReqBuyBattleCount();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Uses the same field layout as SSReqBuyBattleCount, so equal ids give identical bytes; the
	/// receiver can only tell the two apart by the context in which the bytes arrive.
	/// </summary>
	private static void Write(SSReqClearTiredLayer value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(SSReqClearTiredLayer))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSReqClearTiredLayer), value.GetType());
		}
		uint player_id = value.player_id;
		if (player_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(player_id, writer);
		}
		uint guild_id = value.guild_id;
		if (guild_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_id, writer);
		}
		uint server_id = value.server_id;
		if (server_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(server_id, writer);
		}
	}

	/// <summary>
	/// Mirror of the SSReqBuyBattleCount reader: ids 1 to 3 are read as varints and anything else
	/// is skipped.
	/// </summary>
	private static SSReqClearTiredLayer Read(SSReqClearTiredLayer value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (value == null)
						{
							SSReqClearTiredLayer created = new SSReqClearTiredLayer();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						reader.SkipField();
					}
					else
					{
						if (value == null)
						{
							SSReqClearTiredLayer created = new SSReqClearTiredLayer();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						value.server_id = reader.ReadUInt32();
					}
				}
				else
				{
					if (value == null)
					{
						SSReqClearTiredLayer created = new SSReqClearTiredLayer();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					value.guild_id = reader.ReadUInt32();
				}
			}
			else
			{
				if (value == null)
				{
					SSReqClearTiredLayer created = new SSReqClearTiredLayer();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.player_id = reader.ReadUInt32();
			}
		}
		if (value == null)
		{
			SSReqClearTiredLayer created = new SSReqClearTiredLayer();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Writes four fields: room id, master name as a length-delimited UTF-8 string, average
	/// fighting value and member count. Only a null name is left out; an empty name is still
	/// written as tag 18 with length 0.
	/// </summary>
	private static void Write(GlobalWarRoomInfo value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GlobalWarRoomInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalWarRoomInfo), value.GetType());
		}
		uint room_id = value.room_id;
		if (room_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(room_id, writer);
		}
		string master_name = value.master_name;
		if (master_name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(master_name, writer);
		}
		uint avg_fighting = value.avg_fighting;
		if (avg_fighting != 0u)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(avg_fighting, writer);
		}
		uint mem_count = value.mem_count;
		if (mem_count != 0u)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(mem_count, writer);
		}
	}

	/// <summary>
	/// Unread fields keep the values the object already had, so merging into an existing room only
	/// changes the fields that are present.
	/// </summary>
	private static GlobalWarRoomInfo Read(GlobalWarRoomInfo value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (value == null)
							{
								GlobalWarRoomInfo created = new GlobalWarRoomInfo();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							reader.SkipField();
						}
						else
						{
							if (value == null)
							{
								GlobalWarRoomInfo created = new GlobalWarRoomInfo();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							value.mem_count = reader.ReadUInt32();
						}
					}
					else
					{
						if (value == null)
						{
							GlobalWarRoomInfo created = new GlobalWarRoomInfo();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						value.avg_fighting = reader.ReadUInt32();
					}
				}
				else
				{
					if (value == null)
					{
						GlobalWarRoomInfo created = new GlobalWarRoomInfo();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					GlobalWarRoomInfo target = value;
					// An empty string read from the wire is assigned as an empty string; only a
					// null result leaves the current name in place.
					string text = reader.ReadString();
					if (text != null)
					{
						target.master_name = text;
					}
				}
			}
			else
			{
				if (value == null)
				{
					GlobalWarRoomInfo created = new GlobalWarRoomInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.room_id = reader.ReadUInt32();
			}
		}
		if (value == null)
		{
			GlobalWarRoomInfo created = new GlobalWarRoomInfo();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Same shape as GlobalWarRoomInfo (uint, string, uint, uint at fields 1 to 4), with player id,
	/// name, fighting value and title in those positions.
	/// </summary>
	private static void Write(GlobalWarRoomMemberInfo value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GlobalWarRoomMemberInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalWarRoomMemberInfo), value.GetType());
		}
		uint player_id = value.player_id;
		if (player_id != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(player_id, writer);
		}
		string name = value.name;
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		uint fighting = value.fighting;
		if (fighting != 0u)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(fighting, writer);
		}
		uint title = value.title;
		if (title != 0u)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(title, writer);
		}
	}

	/// <summary>
	/// Decodes fields 1 to 4 into the member entry; a name is assigned only when the read string is
	/// not null, and other numbers are skipped.
	/// </summary>
	private static GlobalWarRoomMemberInfo Read(GlobalWarRoomMemberInfo value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (value == null)
							{
								GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							reader.SkipField();
						}
						else
						{
							if (value == null)
							{
								GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
								ProtoReader.NoteObject(created, reader);
								value = created;
							}
							value.title = reader.ReadUInt32();
						}
					}
					else
					{
						if (value == null)
						{
							GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
							ProtoReader.NoteObject(created, reader);
							value = created;
						}
						value.fighting = reader.ReadUInt32();
					}
				}
				else
				{
					if (value == null)
					{
						GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
						ProtoReader.NoteObject(created, reader);
						value = created;
					}
					GlobalWarRoomMemberInfo target = value;
					string text = reader.ReadString();
					if (text != null)
					{
						target.name = text;
					}
				}
			}
			else
			{
				if (value == null)
				{
					GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				value.player_id = reader.ReadUInt32();
			}
		}
		if (value == null)
		{
			GlobalWarRoomMemberInfo created = new GlobalWarRoomMemberInfo();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Each room is written as its own field 1 block. Example: two rooms give two tag-10 blocks,
	/// each with its own length prefix and room fields.
	/// </summary>
	private static void Write(GlobalRoomList value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GlobalRoomList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalRoomList), value.GetType());
		}
		List<GlobalWarRoomInfo> room_list = value.room_list;
		if (room_list != null)
		{
			using (List<GlobalWarRoomInfo>.Enumerator enumerator = room_list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GlobalWarRoomInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Rooms are appended to any list already present, so decoding into a non-empty object adds to
	/// it rather than replacing it.
	/// </summary>
	private static GlobalRoomList Read(GlobalRoomList value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (value == null)
				{
					GlobalRoomList created = new GlobalRoomList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					GlobalRoomList created = new GlobalRoomList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				GlobalRoomList target = value;
				List<GlobalWarRoomInfo> items = target.room_list;
				List<GlobalWarRoomInfo> original = items;
				if (items == null)
				{
					items = new List<GlobalWarRoomInfo>();
				}
				// Consecutive field 1 headers are consumed here, one room per pass, until a
				// different field number or the end of the list's bounds appears.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					GlobalWarRoomInfo item = Read((GlobalWarRoomInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					items.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				List<GlobalWarRoomInfo> replacement = ((original == items) ? null : items);
				if (replacement != null)
				{
					target.room_list = replacement;
				}
			}
		}
		if (value == null)
		{
			GlobalRoomList created = new GlobalRoomList();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Wraps one GlobalRoomList as field 1, adding a second length prefix around the room blocks; a
	/// null list writes nothing.
	/// </summary>
	private static void Write(SCGlobalGetAllPreparingRooms value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(SCGlobalGetAllPreparingRooms))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCGlobalGetAllPreparingRooms), value.GetType());
		}
		GlobalRoomList room_list = value.room_list;
		if (room_list != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(room_list, writer);
			Write(room_list, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static SCGlobalGetAllPreparingRooms Read(SCGlobalGetAllPreparingRooms value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (value == null)
				{
					SCGlobalGetAllPreparingRooms created = new SCGlobalGetAllPreparingRooms();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					SCGlobalGetAllPreparingRooms created = new SCGlobalGetAllPreparingRooms();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				SCGlobalGetAllPreparingRooms target = value;
				GlobalRoomList room_list = value.room_list;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The existing list object is passed down, and since the GlobalRoomList reader
				// appends to its own list, a second field 1 block adds more rooms rather than
				// discarding the first ones.
				GlobalRoomList globalRoomList = Read(room_list, reader);
				ProtoReader.EndSubItem(token, reader);
				if (globalRoomList != null)
				{
					target.room_list = globalRoomList;
				}
			}
		}
		if (value == null)
		{
			SCGlobalGetAllPreparingRooms created = new SCGlobalGetAllPreparingRooms();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Same bytes as SCGlobalGetAllPreparingRooms for the same room list; only the message type the
	/// caller picks tells them apart.
	/// </summary>
	private static void Write(SCGlobalGetAllInviteList value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(SCGlobalGetAllInviteList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCGlobalGetAllInviteList), value.GetType());
		}
		GlobalRoomList room_list = value.room_list;
		if (room_list != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(room_list, writer);
			Write(room_list, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Decodes field 1 by merging into the room list already held, and assigns the result only when
	/// it is not null.
	/// </summary>
	private static SCGlobalGetAllInviteList Read(SCGlobalGetAllInviteList value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (value == null)
				{
					SCGlobalGetAllInviteList created = new SCGlobalGetAllInviteList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					SCGlobalGetAllInviteList created = new SCGlobalGetAllInviteList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				SCGlobalGetAllInviteList target = value;
				GlobalRoomList room_list = value.room_list;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				GlobalRoomList globalRoomList = Read(room_list, reader);
				ProtoReader.EndSubItem(token, reader);
				if (globalRoomList != null)
				{
					target.room_list = globalRoomList;
				}
			}
		}
		if (value == null)
		{
			SCGlobalGetAllInviteList created = new SCGlobalGetAllInviteList();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}

	/// <summary>
	/// Each member is written as a separate field 1 sub-message; a null or empty member list writes
	/// nothing.
	/// </summary>
	private static void Write(GlobalRoomMemberList value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(GlobalRoomMemberList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalRoomMemberList), value.GetType());
		}
		List<GlobalWarRoomMemberInfo> member_list = value.member_list;
		if (member_list != null)
		{
			List<GlobalWarRoomMemberInfo> list = member_list;
			using (List<GlobalWarRoomMemberInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GlobalWarRoomMemberInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Follows the same list-append and merge rules as the GlobalRoomList reader, with member
	/// entries built fresh for each block.
	/// </summary>
	private static GlobalRoomMemberList Read(GlobalRoomMemberList value, ProtoReader reader)
	{
		for (int field = reader.ReadFieldHeader(); field > 0; field = reader.ReadFieldHeader())
		{
			if (field != 1)
			{
				if (value == null)
				{
					GlobalRoomMemberList created = new GlobalRoomMemberList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				reader.SkipField();
			}
			else
			{
				if (value == null)
				{
					GlobalRoomMemberList created = new GlobalRoomMemberList();
					ProtoReader.NoteObject(created, reader);
					value = created;
				}
				GlobalRoomMemberList target = value;
				List<GlobalWarRoomMemberInfo> items = target.member_list;
				List<GlobalWarRoomMemberInfo> original = items;
				if (items == null)
				{
					items = new List<GlobalWarRoomMemberInfo>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					GlobalWarRoomMemberInfo item = Read((GlobalWarRoomMemberInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					items.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// A list that already existed was filled in place; only a newly created list needs
				// to be stored on the object.
				List<GlobalWarRoomMemberInfo> replacement = ((original == items) ? null : items);
				if (replacement != null)
				{
					target.member_list = replacement;
				}
			}
		}
		if (value == null)
		{
			GlobalRoomMemberList created = new GlobalRoomMemberList();
			ProtoReader.NoteObject(created, reader);
			value = created;
		}
		return value;
	}
}
