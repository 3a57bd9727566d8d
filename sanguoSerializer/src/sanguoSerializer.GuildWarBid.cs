/*
 * Converts guild-war bidding messages, building player entries and player war states to and from
 * the protobuf wire format using protobuf-net's low-level ProtoReader and ProtoWriter. Each Write
 * checks that the object is exactly the expected type, then emits its fields in ascending
 * field-number order. Each Read consumes field headers until the current message or sub-item ends,
 * creates the target object on first need and skips field numbers it does not know. Nested
 * messages and list elements are written as length-prefixed sub-items by calling the matching
 * Write or Read overload for that element type, so the overloads form one recursive set keyed by
 * parameter type.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Reads a GuildWarBidSimpleNode, where field 1 is guild_id, 2 is name and 3 is bid_count. A
	/// caller may pass an existing instance to merge into, or null to have one created.
	/// </summary>
	private static GuildWarBidSimpleNode Read(GuildWarBidSimpleNode obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			// ReadFieldHeader returns 0 once the enclosing message or sub-item is exhausted, which
			// ends the loop. Any positive value is the field number to dispatch on.
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						// The object is created only when the first field arrives. NoteObject
						// registers the new instance with the reader before its fields are filled
						// in, which the reader needs for its object tracking.
						ProtoReader.NoteObject(obj = new GuildWarBidSimpleNode(), reader);
					}
					obj.guild_id = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidSimpleNode(), reader);
					}
					// If ReadString yields null, the previous value is kept rather than cleared.
					obj.name = reader.ReadString() ?? obj.name;
					break;
				case 3:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidSimpleNode(), reader);
					}
					obj.bid_count = reader.ReadUInt32();
					break;
				default:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidSimpleNode(), reader);
					}
					// Unknown field numbers are skipped according to their wire type, so messages
					// from a peer with newer fields still decode.
					reader.SkipField();
					break;
				}
				continue;
			}
			if (obj == null)
			{
				// An empty message, such as a sub-item of length zero, still yields a new default
				// instance instead of null. Callers that add the result to a list rely on this.
				ProtoReader.NoteObject(obj = new GuildWarBidSimpleNode(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes a GuildWarBidFeedNode, where field 1 is name and field 2 is bid_count. These numbers
	/// differ from GuildWarBidSimpleNode, where name is field 2.
	/// </summary>
	private static void Write(GuildWarBidFeedNode obj, ProtoWriter writer)
	{
		// Only the exact type is accepted. A derived instance throws through
		// ThrowUnexpectedSubtype instead of being written with this type's field layout.
		if (obj.GetType() != typeof(GuildWarBidFeedNode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildWarBidFeedNode), obj.GetType());
		}
		string name = obj.name;
		// A null name writes nothing. An empty string is still written as a zero-length field.
		if (name != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		uint bid_count = obj.bid_count;
		// Zero is not written, so on reading the field stays at whatever the freshly constructed
		// object holds.
		if (bid_count != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(bid_count, writer);
		}
	}

	/// <summary>
	/// Mirrors the Write above: name is read from field 1 and bid_count from field 2.
	/// </summary>
	private static GuildWarBidFeedNode Read(GuildWarBidFeedNode obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidFeedNode(), reader);
					}
					obj.name = reader.ReadString() ?? obj.name;
					break;
				case 2:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidFeedNode(), reader);
					}
					obj.bid_count = reader.ReadUInt32();
					break;
				default:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new GuildWarBidFeedNode(), reader);
					}
					reader.SkipField();
					break;
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new GuildWarBidFeedNode(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes the full bid overview. The fields are the remaining time (1), the bidding guilds (2),
	/// the bid feed (3), and the caller's own guild id, title, money and bid count (4 to 7).
	/// </summary>
	private static void Write(SCGetAllGuildWarBidInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SCGetAllGuildWarBidInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCGetAllGuildWarBidInfo), obj.GetType());
		}
		uint bid_left_time = obj.bid_left_time;
		if (bid_left_time != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(bid_left_time, writer);
		}
		List<GuildWarBidSimpleNode> all_bid_guilds = obj.all_bid_guilds;
		// A null list and an empty list both produce no output, so a reader cannot tell them
		// apart.
		if (all_bid_guilds != null)
		{
			List<GuildWarBidSimpleNode> list = all_bid_guilds;
			foreach (GuildWarBidSimpleNode item in list)
			{
				// Each element gets its own field-2 header with wire type String, meaning
				// length-delimited. Two guilds therefore produce two separate field-2 entries, not
				// one packed block.
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// StartSubItem reserves the length prefix, and EndSubItem with the same token
				// fills it in after the nested Write. The pair must stay balanced, or the outer
				// message becomes corrupt.
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		List<GuildWarBidFeedNode> all_bid_feeds = obj.all_bid_feeds;
		if (all_bid_feeds != null)
		{
			foreach (GuildWarBidFeedNode item2 in all_bid_feeds)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, writer);
				Write(item2, writer);
				ProtoWriter.EndSubItem(token2, writer);
			}
		}
		// The scalar fields come after the lists only because their numbers are higher. Readers
		// accept fields in any order.
		uint guild_id = obj.guild_id;
		if (guild_id != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_id, writer);
		}
		uint guild_title = obj.guild_title;
		if (guild_title != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_title, writer);
		}
		uint guild_money = obj.guild_money;
		if (guild_money != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_money, writer);
		}
		uint guild_bid_count = obj.guild_bid_count;
		if (guild_bid_count != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_bid_count, writer);
		}
	}

	/// <summary>
	/// Reads the bid overview. Repeated fields 2 and 3 are appended to any lists the object already
	/// holds.
	/// </summary>
	private static SCGetAllGuildWarBidInfo Read(SCGetAllGuildWarBidInfo obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					obj.bid_left_time = reader.ReadUInt32();
					break;
				case 2:
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					// The existing list is reused, so merging into a populated object adds to it
					// rather than replacing it. list2 keeps the original reference so the code can
					// tell later whether a new list was created.
					List<GuildWarBidSimpleNode> list = obj.all_bid_guilds;
					List<GuildWarBidSimpleNode> list2 = list;
					if (list == null)
					{
						list = new List<GuildWarBidSimpleNode>();
					}
					// The field number is captured so the loop below can keep consuming
					// consecutive entries of the same repeated field.
					int fieldNumber = reader.FieldNumber;
					// Example: with two guild entries followed by field 4, the first entry is read
					// here. TryReadFieldHeader(2) then matches the second entry, and returns false
					// at field 4 without consuming that header, so the outer loop dispatches it.
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null makes the element reader create a fresh node for every
						// entry, so elements never overwrite one another.
						GuildWarBidSimpleNode item = Read((GuildWarBidSimpleNode)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The property is assigned only when a new list was created. An existing list
					// has already been updated in place.
					if (list2 != list)
					{
						obj.all_bid_guilds = list;
					}
					break;
				}
				case 3:
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					// Same pattern as field 2, applied to the feed entries in field 3.
					List<GuildWarBidFeedNode> list4 = obj.all_bid_feeds;
					List<GuildWarBidFeedNode> list5 = list4;
					if (list4 == null)
					{
						list4 = new List<GuildWarBidFeedNode>();
					}
					int fieldNumber2 = reader.FieldNumber;
					do
					{
						SubItemToken token2 = ProtoReader.StartSubItem(reader);
						GuildWarBidFeedNode item2 = Read((GuildWarBidFeedNode)null, reader);
						ProtoReader.EndSubItem(token2, reader);
						list4.Add(item2);
					}
					while (reader.TryReadFieldHeader(fieldNumber2));
					if (list5 != list4)
					{
						obj.all_bid_feeds = list4;
					}
					break;
				}
				case 4:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					obj.guild_id = reader.ReadUInt32();
					break;
				case 5:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					obj.guild_title = reader.ReadUInt32();
					break;
				case 6:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					obj.guild_money = reader.ReadUInt32();
					break;
				case 7:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					obj.guild_bid_count = reader.ReadUInt32();
					break;
				default:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
					}
					reader.SkipField();
					break;
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SCGetAllGuildWarBidInfo(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes a bid request. Unlike most writers here, both op_type (1) and bid_count (2) are
	/// written even when they are zero, so the fields are always present on the wire.
	/// </summary>
	private static void Write(CSReqBidForGuildWar obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(CSReqBidForGuildWar))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CSReqBidForGuildWar), obj.GetType());
		}
		uint op_type = obj.op_type;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(op_type, writer);
		uint bid_count = obj.bid_count;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(bid_count, writer);
	}

	/// <summary>
	/// Reads a bid request. A field missing from the wire leaves the object's value untouched.
	/// </summary>
	private static CSReqBidForGuildWar Read(CSReqBidForGuildWar obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new CSReqBidForGuildWar(), reader);
					}
					obj.op_type = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new CSReqBidForGuildWar(), reader);
					}
					obj.bid_count = reader.ReadUInt32();
					break;
				default:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new CSReqBidForGuildWar(), reader);
					}
					reader.SkipField();
					break;
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new CSReqBidForGuildWar(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes the bid result. bid_count is always emitted as field 1, even when it is zero.
	/// </summary>
	private static void Write(SCBidForGuildWar obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SCBidForGuildWar))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCBidForGuildWar), obj.GetType());
		}
		uint bid_count = obj.bid_count;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(bid_count, writer);
	}

	private static SCBidForGuildWar Read(SCBidForGuildWar obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				// With only one known field, an if statement replaces the switch. Every other
				// number is skipped.
				if (num == 1)
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCBidForGuildWar(), reader);
					}
					obj.bid_count = reader.ReadUInt32();
				}
				else
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new SCBidForGuildWar(), reader);
					}
					reader.SkipField();
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new SCBidForGuildWar(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes a player entry. The scalars in fields 1 to 11 are written only when they are non-zero
	/// or non-null, and the nested avatar goes in field 12 as a length-prefixed sub-item.
	/// </summary>
	private static void Write(BuildingPlayerNode obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(BuildingPlayerNode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BuildingPlayerNode), obj.GetType());
		}
		uint player_id = obj.player_id;
		if (player_id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(player_id, writer);
		}
		string player_name = obj.player_name;
		if (player_name != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(player_name, writer);
		}
		uint avatar_id = obj.avatar_id;
		if (avatar_id != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(avatar_id, writer);
		}
		uint guild_id = obj.guild_id;
		if (guild_id != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_id, writer);
		}
		uint guild_title = obj.guild_title;
		if (guild_title != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_title, writer);
		}
		uint win_count = obj.win_count;
		if (win_count != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(win_count, writer);
		}
		uint battle_count = obj.battle_count;
		if (battle_count != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(battle_count, writer);
		}
		uint tired_layer = obj.tired_layer;
		if (tired_layer != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(tired_layer, writer);
		}
		uint fighting = obj.fighting;
		if (fighting != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(fighting, writer);
		}
		uint buy_battle_count = obj.buy_battle_count;
		if (buy_battle_count != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(buy_battle_count, writer);
		}
		uint round_contribution = obj.round_contribution;
		if (round_contribution != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(round_contribution, writer);
		}
		SelfAvatar avatarInfo = obj.avatarInfo;
		// A null avatar omits field 12 entirely. The avatar is written through the SelfAvatar
		// overload inside a sub-item.
		if (avatarInfo != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(avatarInfo, writer);
			Write(avatarInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Reads a player entry. Fields 1 to 11 are plain assignments, and field 12 is merged into the
	/// existing nested avatar.
	/// </summary>
	private static BuildingPlayerNode Read(BuildingPlayerNode obj, ProtoReader reader)
	{
		while (true)
		{
			int num;
			if ((num = reader.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
				case 1:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.player_id = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.player_name = reader.ReadString() ?? obj.player_name;
					break;
				case 3:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.avatar_id = reader.ReadUInt32();
					break;
				case 4:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.guild_id = reader.ReadUInt32();
					break;
				case 5:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.guild_title = reader.ReadUInt32();
					break;
				case 6:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.win_count = reader.ReadUInt32();
					break;
				case 7:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.battle_count = reader.ReadUInt32();
					break;
				case 8:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.tired_layer = reader.ReadUInt32();
					break;
				case 9:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.fighting = reader.ReadUInt32();
					break;
				case 10:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.buy_battle_count = reader.ReadUInt32();
					break;
				case 11:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					obj.round_contribution = reader.ReadUInt32();
					break;
				case 12:
				{
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					BuildingPlayerNode buildingPlayerNode = obj;
					// The current avatarInfo is passed to the nested reader, so repeated field-12
					// entries or an already populated avatar can be merged into instead of
					// replaced.
					SelfAvatar avatarInfo = obj.avatarInfo;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					SelfAvatar selfAvatar = Read(avatarInfo, reader);
					ProtoReader.EndSubItem(token, reader);
					// If the nested read returns null, the previous avatar is kept.
					buildingPlayerNode.avatarInfo = selfAvatar ?? obj.avatarInfo;
					break;
				}
				default:
					if (obj == null)
					{
						ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
					}
					reader.SkipField();
					break;
				}
				continue;
			}
			if (obj == null)
			{
				ProtoReader.NoteObject(obj = new BuildingPlayerNode(), reader);
			}
			return obj;
		}
	}

	/// <summary>
	/// Writes a player's war state. The fields are written in ascending order from 1 to 15, and
	/// zero or null values are omitted.
	/// </summary>
	private static void Write(GuildWarPlayerState obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GuildWarPlayerState))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GuildWarPlayerState), obj.GetType());
		}
		uint player_id = obj.player_id;
		if (player_id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(player_id, writer);
		}
		uint from_building_id = obj.from_building_id;
		if (from_building_id != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(from_building_id, writer);
		}
		uint to_building_id = obj.to_building_id;
		if (to_building_id != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(to_building_id, writer);
		}
		uint state = obj.state;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(state, writer);
		}
		uint state_left_time = obj.state_left_time;
		if (state_left_time != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(state_left_time, writer);
		}
		uint guild_id = obj.guild_id;
		if (guild_id != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(guild_id, writer);
		}
		uint target_id = obj.target_id;
		if (target_id != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(target_id, writer);
		}
		uint tired_layer = obj.tired_layer;
		if (tired_layer != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(tired_layer, writer);
		}
		List<uint> path_nodes = obj.path_nodes;
		if (path_nodes != null)
		{
			// Every path node is written as its own field-9 varint entry rather than in packed
			// form. A null or empty list writes nothing, and zero-valued nodes are still written,
			// since only the list itself is checked.
			foreach (uint item in path_nodes)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(item, writer);
			}
		}
		string player_name = obj.player_name;
		if (player_name != null)
		{
			// The name is written as field 10, after the repeated field 9, which follows the
			// ascending field order of this writer.
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(player_name, writer);
		}
		uint battle_count = obj.battle_count;
		if (battle_count != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(battle_count, writer);
		}
		uint buy_battle_count = obj.buy_battle_count;
		if (buy_battle_count != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(buy_battle_count, writer);
		}
		uint fighting = obj.fighting;
		if (fighting != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(fighting, writer);
		}
		uint round_contribution = obj.round_contribution;
		if (round_contribution != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(round_contribution, writer);
		}
		uint buff_id = obj.buff_id;
		if (buff_id != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(buff_id, writer);
		}
	}
}
