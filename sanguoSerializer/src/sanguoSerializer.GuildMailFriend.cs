/*
 * Encodes and decodes the sanguoprotocol message types in this set (arena, battle, friend, guild,
 * mail and others) in the protocol buffers wire format, as static Write and Read overloads on a
 * TypeModel subclass. Each Write checks the exact runtime type and puts field headers and values
 * straight onto the ProtoWriter. For a nested message it calls the matching Write between
 * StartSubItem and EndSubItem, so each child becomes one length-prefixed block. Each Read loops
 * over field headers until the reader reports zero, dispatches on the field number, creates the
 * target when given null, and recurses the same way for nested messages. Lists are created on
 * first use and then appended to. Nothing is shared between calls except the writer or reader
 * passed in, whose sub-item tokens must be opened and closed in strict nesting order.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Serializes an ActivityInfo as nothing but repeated field 1, one length-delimited entry per
	/// ActivityInfoData in kActivityInfo, in list order. A null list and an empty list both produce
	/// zero bytes, so the reader cannot tell them apart and leaves kActivityInfo null in both cases
	/// when it starts from a fresh object.
	/// </summary>
	private static void Write(sanguoprotocol.ActivityInfo obj, ProtoWriter dest)
	{
		// The exact-type comparison rejects subclasses: this writer only knows ActivityInfo's own
		// fields, so a derived instance would lose its extra data. ThrowUnexpectedSubtype raises
		// an exception instead. The same guard opens every Write overload that follows.
		if (obj.GetType() != typeof(sanguoprotocol.ActivityInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ActivityInfo), obj.GetType());
		// Each element gets its own header (field 1, wire type String, byte 0x0A). StartSubItem
		// then reserves the length prefix, which EndSubItem fills in once the nested Write has
		// produced the body. The token returned by StartSubItem must be passed back to EndSubItem
		// before the next element starts, or the prefixes nest wrongly.
		if (obj.kActivityInfo != null) foreach (sanguoprotocol.ActivityInfoData v in obj.kActivityInfo) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Decodes an ActivityInfo and returns it. When obj is supplied, the data is merged into it;
	/// otherwise a new one is built. The loop ends when ReadFieldHeader returns zero or less. That
	/// happens at the end of the input or, for a nested call, at the end of the enclosing
	/// sub-item's declared length.
	/// </summary>
	private static sanguoprotocol.ActivityInfo Read(sanguoprotocol.ActivityInfo obj, ProtoReader source)
	{
		int field;
		// A newly created instance is handed to NoteObject right after construction, before any
		// field is read, so the reader knows about the object it is filling at this point of the
		// stream.
		if (obj == null) { obj = new sanguoprotocol.ActivityInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// Each occurrence of field 1 appends one element, and the list is created on the first
			// occurrence only. Passing a null ActivityInfoData makes the nested Read build a fresh
			// element every time instead of merging into the previous one. StartSubItem narrows
			// the reader to the element's length so the nested loop stops there, and EndSubItem
			// restores the outer limit.
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.kActivityInfo ?? (obj.kActivityInfo = new List<sanguoprotocol.ActivityInfoData>())).Add(Read((sanguoprotocol.ActivityInfoData)null, source)); ProtoReader.EndSubItem(token, source); break; }
			// Unknown field numbers are stepped over with SkipField, which uses the header's wire
			// type to find the value's extent. A sender with extra fields therefore still decodes,
			// and its extra data is dropped.
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the arena fields in ascending field-number order. Fields 1 to 5 and 7 always go out,
	/// so a zero still costs two bytes (for field 1, header 0x08 then 0x00). The rest are written
	/// only when non-zero, so for those a zero on the sender means 'absent', and the receiver keeps
	/// whatever its object already held.
	/// </summary>
	private static void Write(sanguoprotocol.ArenaAsset obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.ArenaAsset)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ArenaAsset), obj.GetType());
		// WriteInt32 on a negative value produces a ten-byte varint, because the int is
		// sign-extended to 64 bits. For example, iBattleCount = -1 becomes 0x08, then nine 0xFF
		// bytes, then 0x01.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iBattleCount, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iArenaLevel, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iArenaPoint, dest);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iAdvancedBattleCount, dest);
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iAdvancedBattleWinCount, dest);
		// uiSeasonEndTime is a 64-bit unsigned varint, so its size grows with magnitude: a value
		// below 128 takes one byte, and the full 64-bit range can take up to ten.
		if (obj.uiSeasonEndTime != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.uiSeasonEndTime, dest); }
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iCurSeasonID, dest);
		if (obj.iPersonPoint != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iPersonPoint, dest); }
		if (obj.iChestInfo != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iChestInfo, dest); }
		if (obj.iRefreshCount != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iRefreshCount, dest); }
		if (obj.uiRecoverStartTime != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.uiRecoverStartTime, dest); }
		// Field 12 repeats once per ArenaTarget, each as its own length-delimited block with
		// header byte (12 << 3) | 2 = 0x62. The loop sits between scalar fields 11 and 13, so the
		// output keeps ascending field order.
		if (obj.ArenaTargets != null) foreach (sanguoprotocol.ArenaTarget v in obj.ArenaTargets) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		// Field 13 is written as an unsigned 64-bit varint, and case 13 in the reader uses
		// ReadUInt64 to match. Both sides have to change together if the width ever changes.
		if (obj.iBattleCountLastRefreshTime != 0) { ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.iBattleCountLastRefreshTime, dest); }
		if (obj.iBuyBattleCount != 0) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iBuyBattleCount, dest); }
	}

	/// <summary>
	/// Fills an ArenaAsset from the stream. Scalars simply overwrite, so if a field number appears
	/// twice the later value wins, while ArenaTargets accumulates. Fields the sender left out
	/// because they were zero are not touched here, so a non-null obj keeps its old values for
	/// them.
	/// </summary>
	private static sanguoprotocol.ArenaAsset Read(sanguoprotocol.ArenaAsset obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.ArenaAsset(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// Cases 1 to 14 map one to one onto the writer's field numbers. Nothing checks that
			// the always-written fields actually arrived, so a message without field 1 still
			// decodes and leaves iBattleCount unchanged.
			case 1: obj.iBattleCount = source.ReadInt32(); break;
			case 2: obj.iArenaLevel = source.ReadInt32(); break;
			case 3: obj.iArenaPoint = source.ReadInt32(); break;
			case 4: obj.iAdvancedBattleCount = source.ReadInt32(); break;
			case 5: obj.iAdvancedBattleWinCount = source.ReadInt32(); break;
			case 6: obj.uiSeasonEndTime = source.ReadUInt64(); break;
			case 7: obj.iCurSeasonID = source.ReadInt32(); break;
			case 8: obj.iPersonPoint = source.ReadInt32(); break;
			case 9: obj.iChestInfo = source.ReadInt32(); break;
			case 10: obj.iRefreshCount = source.ReadInt32(); break;
			case 11: obj.uiRecoverStartTime = source.ReadUInt64(); break;
			// Field 12 appends a freshly read ArenaTarget per occurrence. Elements stay in arrival
			// order, which is the writer's list order.
			case 12: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.ArenaTargets ?? (obj.ArenaTargets = new List<sanguoprotocol.ArenaTarget>())).Add(Read((sanguoprotocol.ArenaTarget)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 13: obj.iBattleCountLastRefreshTime = source.ReadUInt64(); break;
			case 14: obj.iBuyBattleCount = source.ReadInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes an ArenaBattleInfo with every scalar guarded by a non-zero or non-null check. An
	/// instance holding only zeros and null members therefore produces an empty body of zero bytes.
	/// </summary>
	private static void Write(sanguoprotocol.ArenaBattleInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.ArenaBattleInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ArenaBattleInfo), obj.GetType());
		if (obj.iType != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iType, dest); }
		if (obj.iParam != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iParam, dest); }
		if (obj.iZhanli != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iZhanli, dest); }
		if (obj.iArenaLevel != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iArenaLevel, dest); }
		// strName is skipped only when null. An empty string is still written as header 0x2A and
		// length 0x00, so on the wire an empty name and a missing name differ.
		if (obj.strName != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.strName, dest); }
		// The int lists iCardID and iCardAdvLevel are written unpacked, with one header per value.
		// The cards [3, 4] in field 6 become 0x30 0x03 0x30 0x04. List entries are written even
		// when zero, unlike the guarded scalars.
		if (obj.iCardID != null) foreach (int v in obj.iCardID) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
		if (obj.iCardAdvLevel != null) foreach (int v in obj.iCardAdvLevel) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
		// Each kTroopInfo entry is a OneCard message nested as its own length-delimited field 8,
		// with header 0x42.
		if (obj.kTroopInfo != null) foreach (sanguoprotocol.OneCard v in obj.kTroopInfo) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Writes an ArenaTarget with every field optional on the wire, omitted at zero or null. Field
	/// 10 nests avatarInfo through the Write overload that matches its static type.
	/// </summary>
	private static void Write(sanguoprotocol.ArenaTarget obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.ArenaTarget)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ArenaTarget), obj.GetType());
		if (obj.iPlayerId != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iPlayerId, dest); }
		if (obj.iPlayerType != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iPlayerType, dest); }
		if (obj.iBuffType != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iBuffType, dest); }
		if (obj.iBuffParam != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iBuffParam, dest); }
		if (obj.strName != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteString(obj.strName, dest); }
		if (obj.iAvater != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iAvater, dest); }
		if (obj.iArenaLevel != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iArenaLevel, dest); }
		// iCsvCards goes out unpacked, one field-8 header per entry. The reader below also accepts
		// the packed form, so either encoding from a peer ends up as the same list.
		if (obj.iCsvCards != null) foreach (int v in obj.iCsvCards) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
		if (obj.iZhanli != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iZhanli, dest); }
		// avatarInfo is a single nested message, not a list. The reader merges a repeated
		// occurrence into the existing instance instead of replacing it.
		if (obj.avatarInfo != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.avatarInfo, dest); Write(obj.avatarInfo, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads an ArenaTarget. Apart from plain scalars, it handles a repeated int field that may
	/// arrive packed or unpacked, and a nested message that is merged in place.
	/// </summary>
	private static sanguoprotocol.ArenaTarget Read(sanguoprotocol.ArenaTarget obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.ArenaTarget(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iPlayerId = source.ReadInt32(); break;
			case 2: obj.iPlayerType = source.ReadInt32(); break;
			case 3: obj.iBuffType = source.ReadInt32(); break;
			case 4: obj.iBuffParam = source.ReadInt32(); break;
			case 5: obj.strName = source.ReadString(); break;
			case 6: obj.iAvater = source.ReadInt32(); break;
			case 7: obj.iArenaLevel = source.ReadInt32(); break;
			case 8:
			{
				// The list is fetched or created before the wire type is inspected, so even a
				// packed block of length zero leaves iCsvCards as an empty list rather than null.
				// HasSubValue keeps returning true while bytes remain in the block. A packed [1,
				// 300] arrives as header 0x42, length 0x03, then 0x01 0xAC 0x02, and adds two
				// entries.
				List<int> list = obj.iCsvCards ?? (obj.iCsvCards = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				// Both branches leave the reader at the next field header: the packed one through
				// EndSubItem, and the unpacked one by consuming exactly one varint.
				break;
			}
			case 9: obj.iZhanli = source.ReadInt32(); break;
			// Passing obj.avatarInfo back into Read merges a second field-10 block into the first,
			// which is the protobuf rule for singular embedded messages. When the member is null,
			// the nested Read constructs one.
			case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.avatarInfo = Read(obj.avatarInfo, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes a BattleData: a string id, four int settings, three nested messages (attack under 6,
	/// defence under 7, npc under 8) and a flag, each omitted at its default. The nested bodies are
	/// delimited only by the length prefix that StartSubItem reserves.
	/// </summary>
	private static void Write(sanguoprotocol.BattleData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.BattleData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BattleData), obj.GetType());
		if (obj.id != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.id, dest); }
		if (obj.type != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.type, dest); }
		if (obj.runmode != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.runmode, dest); }
		if (obj.limitround != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.limitround, dest); }
		if (obj.randnum != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.randnum, dest); }
		if (obj.attack != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.attack, dest); Write(obj.attack, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.defence != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.defence, dest); Write(obj.defence, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.npc != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.npc, dest); Write(obj.npc, dest); ProtoWriter.EndSubItem(token, dest); }
		// fromwin is written only when true, so false never appears on the wire. Reading this
		// output therefore only ever sets the flag to true, and a reused object that already holds
		// true keeps it.
		if (obj.fromwin) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.fromwin, dest); }
	}

	/// <summary>
	/// Reads a BattleData. The attack, defence and npc members are merged into existing instances,
	/// so passing in a previously decoded object updates those children rather than swapping them
	/// out.
	/// </summary>
	private static sanguoprotocol.BattleData Read(sanguoprotocol.BattleData obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.BattleData(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.id = source.ReadString(); break;
			case 2: obj.type = source.ReadInt32(); break;
			case 3: obj.runmode = source.ReadInt32(); break;
			case 4: obj.limitround = source.ReadInt32(); break;
			case 5: obj.randnum = source.ReadInt32(); break;
			// StartSubItem must run before the nested Read, so that its loop treats the end of the
			// attack block as the end of input. Without it, the nested reader would consume the
			// parent's remaining fields as its own.
			case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.attack = Read(obj.attack, source); ProtoReader.EndSubItem(token, source); break; }
			case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.defence = Read(obj.defence, source); ProtoReader.EndSubItem(token, source); break; }
			case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.npc = Read(obj.npc, source); ProtoReader.EndSubItem(token, source); break; }
			// ReadBoolean turns the varint into a flag. This case is the only place a read changes
			// fromwin.
			case 9: obj.fromwin = source.ReadBoolean(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes a BattleTroop in this order: scalars, two single nested messages (tech, skillQueue),
	/// two message lists (warriors, equipments), name, head, server id, avatarInfo, then the
	/// teammember ints. Every field is skipped at zero or null.
	/// </summary>
	private static void Write(sanguoprotocol.BattleTroop obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.BattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BattleTroop), obj.GetType());
		// pid is unsigned and goes through WriteUInt32, so any uint value fits in at most five
		// varint bytes, where a negative Int32 would take ten.
		if (obj.pid != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.pid, dest); }
		if (obj.control != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.control, dest); }
		if (obj.zhanli != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.zhanli, dest); }
		if (obj.hitnum != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.hitnum, dest); }
		if (obj.extramorale != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.extramorale, dest); }
		if (obj.tech != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.tech, dest); Write(obj.tech, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.skillQueue != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.skillQueue, dest); Write(obj.skillQueue, dest); ProtoWriter.EndSubItem(token, dest); }
		// warriors and equipments are repeated nested messages under fields 8 and 9. A list of
		// three warriors produces three field-8 blocks, all before any equipment block, because
		// the two loops run one after the other.
		if (obj.warriors != null) foreach (sanguoprotocol.WarriorDesc v in obj.warriors) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.equipments != null) foreach (sanguoprotocol.EquipDesc v in obj.equipments) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.pname != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); ProtoWriter.WriteString(obj.pname, dest); }
		if (obj.head != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.head, dest); }
		if (obj.serverid != 0) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.serverid, dest); }
		if (obj.avatarInfo != null) { ProtoWriter.WriteFieldHeader(13, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.avatarInfo, dest); Write(obj.avatarInfo, dest); ProtoWriter.EndSubItem(token, dest); }
		// teammember goes out unpacked under field 14 (header byte 0x70), one header per member
		// id.
		if (obj.teammember != null) foreach (int v in obj.teammember) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
	}

	/// <summary>
	/// Reads a BattleTroop. List fields append across occurrences and are created lazily, single
	/// nested messages merge, and scalars overwrite.
	/// </summary>
	private static sanguoprotocol.BattleTroop Read(sanguoprotocol.BattleTroop obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.BattleTroop(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.pid = source.ReadUInt32(); break;
			case 2: obj.control = source.ReadInt32(); break;
			case 3: obj.zhanli = source.ReadInt32(); break;
			case 4: obj.hitnum = source.ReadInt32(); break;
			case 5: obj.extramorale = source.ReadInt32(); break;
			case 6: { SubItemToken token = ProtoReader.StartSubItem(source); obj.tech = Read(obj.tech, source); ProtoReader.EndSubItem(token, source); break; }
			case 7: { SubItemToken token = ProtoReader.StartSubItem(source); obj.skillQueue = Read(obj.skillQueue, source); ProtoReader.EndSubItem(token, source); break; }
			// Each field-8 block is read into a new WarriorDesc. If field-8 and field-9 blocks
			// were interleaved, each would still land in its own list in arrival order, because
			// each case only touches its own list.
			case 8: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.warriors ?? (obj.warriors = new List<sanguoprotocol.WarriorDesc>())).Add(Read((sanguoprotocol.WarriorDesc)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 9: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.equipments ?? (obj.equipments = new List<sanguoprotocol.EquipDesc>())).Add(Read((sanguoprotocol.EquipDesc)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 10: obj.pname = source.ReadString(); break;
			case 11: obj.head = source.ReadInt32(); break;
			case 12: obj.serverid = source.ReadInt32(); break;
			case 13: { SubItemToken token = ProtoReader.StartSubItem(source); obj.avatarInfo = Read(obj.avatarInfo, source); ProtoReader.EndSubItem(token, source); break; }
			case 14:
			{
				// As with the other packed-capable int lists, teammember exists after this case
				// even if a packed block carried no values. Unpacked ids arrive as separate
				// field-14 headers, and each passes through this case once, adding one entry.
				List<int> list = obj.teammember ?? (obj.teammember = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				break;
			}
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes both fields unconditionally as unsigned varints, so even guild_id = 0 and op_type = 0
	/// take four bytes: 0x08 0x00 0x10 0x00.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqApplyGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqApplyGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqApplyGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.op_type, dest);
	}

	/// <summary>
	/// Reads the two unsigned fields and skips any other field number. A field missing from the
	/// input leaves the member with whatever value obj already held.
	/// </summary>
	private static sanguoprotocol.CSReqApplyGuild Read(sanguoprotocol.CSReqApplyGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqApplyGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			case 2: obj.op_type = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes guild_name only when it is non-null, and pay_id always. A null name vanishes from the
	/// wire, while pay_id = 0 is still sent explicitly.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqCreateGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqCreateGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqCreateGuild), obj.GetType());
		if (obj.guild_name != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.guild_name, dest); }
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.pay_id, dest);
	}

	/// <summary>
	/// Reads guild_name and pay_id. The order of the two fields in the input does not matter,
	/// because each case assigns independently.
	/// </summary>
	private static sanguoprotocol.CSReqCreateGuild Read(sanguoprotocol.CSReqCreateGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqCreateGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_name = source.ReadString(); break;
			case 2: obj.pay_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes only donate_id under field 1, and always does so. A zero id is the two bytes 0x08
	/// 0x00.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqDonateToGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqDonateToGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqDonateToGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.donate_id, dest);
	}

	/// <summary>
	/// Reads donate_id. If field 1 appears several times, the last value wins.
	/// </summary>
	private static sanguoprotocol.CSReqDonateToGuild Read(sanguoprotocol.CSReqDonateToGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqDonateToGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.donate_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// A single always-written unsigned field. Values up to 127 fit in one payload byte, and values
	/// from 128 to 16383 take two.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGuildWarGuildBattleInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqGuildWarGuildBattleInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarGuildBattleInfo), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
	}

	/// <summary>
	/// Reads guild_id from field 1 and skips all other fields.
	/// </summary>
	private static sanguoprotocol.CSReqGuildWarGuildBattleInfo Read(sanguoprotocol.CSReqGuildWarGuildBattleInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqGuildWarGuildBattleInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// guild_id and server_id are both written unconditionally, in field order 1 then 2.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGuildWarInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqGuildWarInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarInfo), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.server_id, dest);
	}

	/// <summary>
	/// Reads guild_id and server_id as unsigned values, matching the WriteUInt32 calls on the
	/// sending side.
	/// </summary>
	private static sanguoprotocol.CSReqGuildWarInfo Read(sanguoprotocol.CSReqGuildWarInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqGuildWarInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			case 2: obj.server_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Same layout as CSReqGuildWarInfo: guild_id in field 1 and server_id in field 2, both always
	/// written. Equal values give identical bytes for the two types, so the bytes alone do not tell
	/// them apart.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGuildWarPairInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqGuildWarPairInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarPairInfo), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.server_id, dest);
	}

	/// <summary>
	/// Reads the same two unsigned fields as the war-info request reader.
	/// </summary>
	private static sanguoprotocol.CSReqGuildWarPairInfo Read(sanguoprotocol.CSReqGuildWarPairInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqGuildWarPairInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			case 2: obj.server_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// member_uid is always written as field 1, including when it is zero.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqKickoffGuildMember obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqKickoffGuildMember)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqKickoffGuildMember), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.member_uid, dest);
	}

	/// <summary>
	/// Reads member_uid and skips every other field number.
	/// </summary>
	private static sanguoprotocol.CSReqKickoffGuildMember Read(sanguoprotocol.CSReqKickoffGuildMember obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqKickoffGuildMember(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.member_uid = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// new_desc is written as a length-prefixed UTF-8 string when non-null. When it is null, the
	/// message body is empty.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqModifyGuildDesc obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqModifyGuildDesc)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqModifyGuildDesc), obj.GetType());
		if (obj.new_desc != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.new_desc, dest); }
	}

	/// <summary>
	/// ReadString decodes the length-delimited UTF-8 payload. An empty message leaves new_desc as
	/// obj already had it.
	/// </summary>
	private static sanguoprotocol.CSReqModifyGuildDesc Read(sanguoprotocol.CSReqModifyGuildDesc obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqModifyGuildDesc(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.new_desc = source.ReadString(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Same shape as the description request, but carrying new_notice. A non-null empty string
	/// still produces 0x0A 0x00.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqModifyGuildNotice obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqModifyGuildNotice)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqModifyGuildNotice), obj.GetType());
		if (obj.new_notice != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.new_notice, dest); }
	}

	/// <summary>
	/// Reads new_notice from field 1 and skips anything else.
	/// </summary>
	private static sanguoprotocol.CSReqModifyGuildNotice Read(sanguoprotocol.CSReqModifyGuildNotice obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqModifyGuildNotice(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.new_notice = source.ReadString(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// applicant_uid is always written, even when zero.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqPassGuildApplicant obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqPassGuildApplicant)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqPassGuildApplicant), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.applicant_uid, dest);
	}

	/// <summary>
	/// Reads applicant_uid, with the last occurrence winning if it repeats.
	/// </summary>
	private static sanguoprotocol.CSReqPassGuildApplicant Read(sanguoprotocol.CSReqPassGuildApplicant obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqPassGuildApplicant(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.applicant_uid = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// op_uid and op_type are both always written, as unsigned varints under fields 1 and 2.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqViceMasterTitleChange obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqViceMasterTitleChange)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqViceMasterTitleChange), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.op_uid, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.op_type, dest);
	}

	/// <summary>
	/// Reads op_uid and op_type as unsigned values.
	/// </summary>
	private static sanguoprotocol.CSReqViceMasterTitleChange Read(sanguoprotocol.CSReqViceMasterTitleChange obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqViceMasterTitleChange(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.op_uid = source.ReadUInt32(); break;
			case 2: obj.op_type = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// visiting_uid is always written under field 1.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqVisitGuildMember obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.CSReqVisitGuildMember)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqVisitGuildMember), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.visiting_uid, dest);
	}

	/// <summary>
	/// Reads visiting_uid and skips unknown fields.
	/// </summary>
	private static sanguoprotocol.CSReqVisitGuildMember Read(sanguoprotocol.CSReqVisitGuildMember obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.CSReqVisitGuildMember(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.visiting_uid = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Wraps a list of EquipmentAssetData as repeated field 1. The wrapper has no other content, so
	/// a null or empty AssetData yields zero bytes.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentAsset obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentAsset)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentAsset), obj.GetType());
		if (obj.AssetData != null) foreach (sanguoprotocol.EquipmentAssetData v in obj.AssetData) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads each field-1 block as a new EquipmentAssetData appended to AssetData.
	/// </summary>
	private static sanguoprotocol.EquipmentAsset Read(sanguoprotocol.EquipmentAsset obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.EquipmentAsset(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.AssetData ?? (obj.AssetData = new List<sanguoprotocol.EquipmentAssetData>())).Add(Read((sanguoprotocol.EquipmentAssetData)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes EquipmentTypeID and StateFlag when non-zero, then AttributeLevel unpacked under field
	/// 3. The levels [2, 0, 5] become 0x18 0x02 0x18 0x00 0x18 0x05, so zero entries are kept,
	/// unlike zero scalars.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentAssetData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentAssetData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentAssetData), obj.GetType());
		if (obj.EquipmentTypeID != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.EquipmentTypeID, dest); }
		if (obj.StateFlag != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.StateFlag, dest); }
		if (obj.AttributeLevel != null) foreach (int v in obj.AttributeLevel) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
	}

	/// <summary>
	/// Reads an EquipmentAssetData. The two scalars overwrite, and the attribute levels accumulate.
	/// </summary>
	private static sanguoprotocol.EquipmentAssetData Read(sanguoprotocol.EquipmentAssetData obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.EquipmentAssetData(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.EquipmentTypeID = source.ReadInt32(); break;
			case 2: obj.StateFlag = source.ReadInt32(); break;
			case 3:
			{
				// The level list is filled from either encoding. A packed [2, 0, 5] arrives as
				// 0x1A 0x03 0x02 0x00 0x05 and yields the same three entries as the unpacked form.
				List<int> list = obj.AttributeLevel ?? (obj.AttributeLevel = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				break;
			}
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the type id and two 32-bit float positions as Fixed32, always four little-endian
	/// bytes after the header. The != 0 test also skips -0.0, since it compares equal to zero,
	/// while NaN compares unequal and is written.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentDeployData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentDeployData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentDeployData), obj.GetType());
		if (obj.EquipmentTypeID != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.EquipmentTypeID, dest); }
		// The header for field 2 with wire type Fixed32 is (2 << 3) | 5 = 0x15, so fPosx = 1.0f
		// encodes as 0x15 0x00 0x00 0x80 0x3F.
		if (obj.fPosx != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.fPosx, dest); }
		if (obj.fPosy != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.fPosy, dest); }
	}

	/// <summary>
	/// Writes the friend list as repeated field 1, then the counters. iFriendValue, iFriendLimit,
	/// iReciveGiftCount and iSendGiftCount are always written, and only iFriendValue_KK is left out
	/// at zero.
	/// </summary>
	private static void Write(sanguoprotocol.FriendAesst obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.FriendAesst)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.FriendAesst), obj.GetType());
		if (obj.kFriendAesst != null) foreach (sanguoprotocol.FriendData v in obj.kFriendAesst) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFriendValue, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFriendLimit, dest);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iReciveGiftCount, dest);
		if (obj.iFriendValue_KK != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFriendValue_KK, dest); }
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iSendGiftCount, dest);
	}

	/// <summary>
	/// Rebuilds a FriendAesst. The friend list grows by one FriendData per field-1 block, and the
	/// counters are overwritten in place.
	/// </summary>
	private static sanguoprotocol.FriendAesst Read(sanguoprotocol.FriendAesst obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.FriendAesst(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.kFriendAesst ?? (obj.kFriendAesst = new List<sanguoprotocol.FriendData>())).Add(Read((sanguoprotocol.FriendData)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 2: obj.iFriendValue = source.ReadInt32(); break;
			case 3: obj.iFriendLimit = source.ReadInt32(); break;
			case 4: obj.iReciveGiftCount = source.ReadInt32(); break;
			case 5: obj.iFriendValue_KK = source.ReadInt32(); break;
			case 6: obj.iSendGiftCount = source.ReadInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the seventeen FriendData fields, each guarded so that zeros, false and nulls are left
	/// out. Fields 1 to 15 use one-byte headers. From field 16 the header needs two bytes: field 16
	/// as a varint is (16 &lt;&lt; 3) | 0 = 128, encoded 0x80 0x01.
	/// </summary>
	private static void Write(sanguoprotocol.FriendData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.FriendData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.FriendData), obj.GetType());
		if (obj.iPlayerID != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iPlayerID, dest); }
		if (obj.strName != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.strName, dest); }
		if (obj.iCardID != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iCardID, dest); }
		if (obj.iSkill != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iSkill, dest); }
		if (obj.iZhanli != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iZhanli, dest); }
		if (obj.iReciveGiftCount != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iReciveGiftCount, dest); }
		if (obj.iCharType != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iCharType, dest); }
		// bOnLine is an int here and goes through WriteInt32 like the other counters, not through
		// WriteBoolean.
		if (obj.bOnLine != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.bOnLine, dest); }
		if (obj.iRankType != 0) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iRankType, dest); }
		if (obj.iRankNum != 0) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iRankNum, dest); }
		if (obj.iLastOnlineTime != 0) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iLastOnlineTime, dest); }
		// nCanCallReturn is the only bool in this message, and it is present only when true.
		if (obj.nCanCallReturn) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.nCanCallReturn, dest); }
		if (obj.guildName != null) { ProtoWriter.WriteFieldHeader(13, WireType.String, dest); ProtoWriter.WriteString(obj.guildName, dest); }
		// avatarInfo is nested in field 14 (header 0x72) as one length-delimited message.
		if (obj.avatarInfo != null) { ProtoWriter.WriteFieldHeader(14, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.avatarInfo, dest); Write(obj.avatarInfo, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.iServerID != 0) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iServerID, dest); }
		if (obj.iReceiveGiftTime != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iReceiveGiftTime, dest); }
		if (obj.iShowCardIntel != 0) { ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iShowCardIntel, dest); }
	}

	/// <summary>
	/// Reads a FriendData field by field. avatarInfo is merged, and every other member is
	/// overwritten by the last occurrence of its field.
	/// </summary>
	private static sanguoprotocol.FriendData Read(sanguoprotocol.FriendData obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.FriendData(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iPlayerID = source.ReadInt32(); break;
			case 2: obj.strName = source.ReadString(); break;
			case 3: obj.iCardID = source.ReadInt32(); break;
			case 4: obj.iSkill = source.ReadInt32(); break;
			case 5: obj.iZhanli = source.ReadInt32(); break;
			case 6: obj.iReciveGiftCount = source.ReadInt32(); break;
			case 7: obj.iCharType = source.ReadInt32(); break;
			// bOnLine is read with ReadInt32 to match the writer, so values other than 0 and 1
			// come through unchanged.
			case 8: obj.bOnLine = source.ReadInt32(); break;
			case 9: obj.iRankType = source.ReadInt32(); break;
			case 10: obj.iRankNum = source.ReadInt32(); break;
			case 11: obj.iLastOnlineTime = source.ReadInt32(); break;
			case 12: obj.nCanCallReturn = source.ReadBoolean(); break;
			case 13: obj.guildName = source.ReadString(); break;
			case 14: { SubItemToken token = ProtoReader.StartSubItem(source); obj.avatarInfo = Read(obj.avatarInfo, source); ProtoReader.EndSubItem(token, source); break; }
			case 15: obj.iServerID = source.ReadInt32(); break;
			case 16: obj.iReceiveGiftTime = source.ReadInt32(); break;
			case 17: obj.iShowCardIntel = source.ReadInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Each FriendData becomes one field-1 block, the same layout FriendAesst uses for its friend
	/// list, so entries encode identically in both.
	/// </summary>
	private static void Write(sanguoprotocol.FriendReqList obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.FriendReqList)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.FriendReqList), obj.GetType());
		if (obj.kFriendReqList != null) foreach (sanguoprotocol.FriendData v in obj.kFriendReqList) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Appends one new FriendData to kFriendReqList per field-1 block.
	/// </summary>
	private static sanguoprotocol.FriendReqList Read(sanguoprotocol.FriendReqList obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.FriendReqList(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.kFriendReqList ?? (obj.kFriendReqList = new List<sanguoprotocol.FriendData>())).Add(Read((sanguoprotocol.FriendData)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes four unsigned 32-bit fields, each left out at zero. send_time is a uint here, so it
	/// must fit in 32 bits.
	/// </summary>
	private static void Write(sanguoprotocol.GuildWarMasterCmdNode obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.GuildWarMasterCmdNode)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarMasterCmdNode), obj.GetType());
		if (obj.cmd_id != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.cmd_id, dest); }
		if (obj.cmd_type != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.cmd_type, dest); }
		if (obj.building_id != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.building_id, dest); }
		if (obj.send_time != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.send_time, dest); }
	}

	/// <summary>
	/// Reads the four unsigned fields. Missing ones keep the values obj already held.
	/// </summary>
	private static sanguoprotocol.GuildWarMasterCmdNode Read(sanguoprotocol.GuildWarMasterCmdNode obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.GuildWarMasterCmdNode(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.cmd_id = source.ReadUInt32(); break;
			case 2: obj.cmd_type = source.ReadUInt32(); break;
			case 3: obj.building_id = source.ReadUInt32(); break;
			case 4: obj.send_time = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Reads round_id, stage_idx and stage_end_time as unsigned ints, and collects GuildWarPairNode
	/// entries from repeated field 2. Each case handles its own field, so the pairs may appear
	/// anywhere among the scalars.
	/// </summary>
	private static sanguoprotocol.GuildWarRoundPairNode Read(sanguoprotocol.GuildWarRoundPairNode obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.GuildWarRoundPairNode(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.round_id = source.ReadUInt32(); break;
			// Every field-2 block appends one new GuildWarPairNode. obj.pairs is created on the
			// first block only.
			case 2: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.pairs ?? (obj.pairs = new List<sanguoprotocol.GuildWarPairNode>())).Add(Read((sanguoprotocol.GuildWarPairNode)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 3: obj.stage_idx = source.ReadUInt32(); break;
			case 4: obj.stage_end_time = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// iInvitePlayerID is always written. iInviteState follows unpacked, with one field-2 header
	/// (0x10) per state.
	/// </summary>
	private static void Write(sanguoprotocol.InviteAesst obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.InviteAesst)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.InviteAesst), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iInvitePlayerID, dest);
		if (obj.iInviteState != null) foreach (int v in obj.iInviteState) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
	}

	/// <summary>
	/// Reads the inviter id and the state list. The list accepts both encodings.
	/// </summary>
	private static sanguoprotocol.InviteAesst Read(sanguoprotocol.InviteAesst obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.InviteAesst(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iInvitePlayerID = source.ReadInt32(); break;
			case 2:
			{
				// With packed data, a single field-2 header 0x12 precedes one length and all the
				// states. With unpacked data, each state brings its own 0x10 header.
				List<int> list = obj.iInviteState ?? (obj.iInviteState = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				break;
			}
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes the mail list as repeated field 1, and isNewMailSvr only when it is true.
	/// </summary>
	private static void Write(sanguoprotocol.MailAssets obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.MailAssets)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.MailAssets), obj.GetType());
		if (obj.mails != null) foreach (sanguoprotocol.OneMailAsset v in obj.mails) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.isNewMailSvr) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteBoolean(obj.isNewMailSvr, dest); }
	}

	/// <summary>
	/// Appends one OneMailAsset per field-1 block. The flag in field 2 is set from the stream when
	/// present.
	/// </summary>
	private static sanguoprotocol.MailAssets Read(sanguoprotocol.MailAssets obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.MailAssets(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.mails ?? (obj.mails = new List<sanguoprotocol.OneMailAsset>())).Add(Read((sanguoprotocol.OneMailAsset)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 2: obj.isNewMailSvr = source.ReadBoolean(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes a MailData with every field optional. strUltraParams is a repeated string, so each
	/// entry, including an empty one, gets its own field-7 header (0x3A) and length.
	/// </summary>
	private static void Write(sanguoprotocol.MailData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.MailData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.MailData), obj.GetType());
		if (obj.strMailGUID != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.strMailGUID, dest); }
		// iMailID uses the unsigned writer, while iFormIndex and the flags use signed Int32. The
		// reader calls the matching Read method for each field.
		if (obj.iMailID != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.iMailID, dest); }
		if (obj.ulSendTime != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.ulSendTime, dest); }
		if (obj.iFormIndex != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFormIndex, dest); }
		if (obj.iReadFlag != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iReadFlag, dest); }
		if (obj.iGainFlag != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iGainFlag, dest); }
		if (obj.strUltraParams != null) foreach (string v in obj.strUltraParams) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteString(v, dest); }
		if (obj.iType != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iType, dest); }
		if (obj.strTitle != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteString(obj.strTitle, dest); }
		if (obj.strText != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); ProtoWriter.WriteString(obj.strText, dest); }
		if (obj.strFromName != null) { ProtoWriter.WriteFieldHeader(11, WireType.String, dest); ProtoWriter.WriteString(obj.strFromName, dest); }
		// Each attachment is a nested OneAttachment under field 12, written after all the scalar
		// and string fields.
		if (obj.attachments != null) foreach (sanguoprotocol.OneAttachment v in obj.attachments) { ProtoWriter.WriteFieldHeader(12, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads a MailData. Strings and scalars overwrite, while strUltraParams and attachments
	/// accumulate across occurrences.
	/// </summary>
	private static sanguoprotocol.MailData Read(sanguoprotocol.MailData obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.MailData(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.strMailGUID = source.ReadString(); break;
			case 2: obj.iMailID = source.ReadUInt32(); break;
			case 3: obj.ulSendTime = source.ReadUInt64(); break;
			case 4: obj.iFormIndex = source.ReadInt32(); break;
			case 5: obj.iReadFlag = source.ReadInt32(); break;
			case 6: obj.iGainFlag = source.ReadInt32(); break;
			// Repeated strings have no packed form, so each field-7 occurrence adds exactly one
			// string, and the list keeps arrival order.
			case 7: (obj.strUltraParams ?? (obj.strUltraParams = new List<string>())).Add(source.ReadString()); break;
			case 8: obj.iType = source.ReadInt32(); break;
			case 9: obj.strTitle = source.ReadString(); break;
			case 10: obj.strText = source.ReadString(); break;
			case 11: obj.strFromName = source.ReadString(); break;
			case 12: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.attachments ?? (obj.attachments = new List<sanguoprotocol.OneAttachment>())).Add(Read((sanguoprotocol.OneAttachment)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Wraps MailData entries as repeated field 1 and writes nothing else.
	/// </summary>
	private static void Write(sanguoprotocol.MailDataList obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.MailDataList)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.MailDataList), obj.GetType());
		if (obj.mail != null) foreach (sanguoprotocol.MailData v in obj.mail) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Appends a new MailData per field-1 block. A given obj keeps its existing entries and grows.
	/// </summary>
	private static sanguoprotocol.MailDataList Read(sanguoprotocol.MailDataList obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.MailDataList(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.mail ?? (obj.mail = new List<sanguoprotocol.MailData>())).Add(Read((sanguoprotocol.MailData)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes four always-present ints, three byte-array fields, the attachment list and one
	/// string. strTitle, strText and strFromName are written with WriteBytes, so their bytes go out
	/// unchanged behind a length prefix. Only scontent goes through WriteString.
	/// </summary>
	private static void Write(sanguoprotocol.MailForm obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.MailForm)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.MailForm), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFormIndex, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iType, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iTextID, dest);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iCount, dest);
		if (obj.strTitle != null) { ProtoWriter.WriteFieldHeader(5, WireType.String, dest); ProtoWriter.WriteBytes(obj.strTitle, dest); }
		if (obj.strText != null) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); ProtoWriter.WriteBytes(obj.strText, dest); }
		if (obj.strFromName != null) { ProtoWriter.WriteFieldHeader(7, WireType.String, dest); ProtoWriter.WriteBytes(obj.strFromName, dest); }
		if (obj.attachments != null) foreach (sanguoprotocol.OneAttachment v in obj.attachments) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.scontent != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteString(obj.scontent, dest); }
	}

	/// <summary>
	/// Reads a MailForm. The three byte fields and scontent are replaced on each occurrence, and
	/// attachments are appended.
	/// </summary>
	private static sanguoprotocol.MailForm Read(sanguoprotocol.MailForm obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.MailForm(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iFormIndex = source.ReadInt32(); break;
			case 2: obj.iType = source.ReadInt32(); break;
			case 3: obj.iTextID = source.ReadInt32(); break;
			case 4: obj.iCount = source.ReadInt32(); break;
			// AppendBytes with null as its first argument returns a new array holding this field's
			// bytes. A repeated field 5 therefore replaces strTitle rather than being concatenated
			// onto it.
			case 5: obj.strTitle = ProtoReader.AppendBytes(null, source); break;
			case 6: obj.strText = ProtoReader.AppendBytes(null, source); break;
			case 7: obj.strFromName = ProtoReader.AppendBytes(null, source); break;
			case 8: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.attachments ?? (obj.attachments = new List<sanguoprotocol.OneAttachment>())).Add(Read((sanguoprotocol.OneAttachment)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 9: obj.scontent = source.ReadString(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// mailID and error are always written. The index list follows unpacked, and the nested
	/// MailAssets goes last under field 4 when non-null. A negative error costs ten bytes as a
	/// varint, like any negative Int32.
	/// </summary>
	private static void Write(sanguoprotocol.MailRewards obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.MailRewards)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.MailRewards), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.mailID, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.error, dest);
		if (obj.index != null) foreach (int v in obj.index) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
		if (obj.mails != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.mails, dest); Write(obj.mails, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads a MailRewards. The ints overwrite, index accumulates, and mails merges.
	/// </summary>
	private static sanguoprotocol.MailRewards Read(sanguoprotocol.MailRewards obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.MailRewards(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.mailID = source.ReadUInt32(); break;
			case 2: obj.error = source.ReadInt32(); break;
			case 3:
			{
				// index is created before the wire type is checked and then filled from one packed
				// block or one unpacked value per pass.
				List<int> list = obj.index ?? (obj.index = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				break;
			}
			// mails is merged into an existing MailAssets, so that object's own mail list grows
			// across repeated field-4 blocks instead of being reset.
			case 4: { SubItemToken token = ProtoReader.StartSubItem(source); obj.mails = Read(obj.mails, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// iType and iCount are always written, and iParam is written unpacked. The attachment {iType
	/// 1, iCount 10, iParam [7]} encodes as 0x08 0x01 0x10 0x0A 0x18 0x07.
	/// </summary>
	private static void Write(sanguoprotocol.OneAttachment obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.OneAttachment)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.OneAttachment), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iType, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iCount, dest);
		if (obj.iParam != null) foreach (int v in obj.iParam) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(v, dest); }
	}

	/// <summary>
	/// Reads a OneAttachment: two scalars and an int list that accepts either encoding.
	/// </summary>
	private static sanguoprotocol.OneAttachment Read(sanguoprotocol.OneAttachment obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.OneAttachment(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iType = source.ReadInt32(); break;
			case 2: obj.iCount = source.ReadInt32(); break;
			case 3:
			{
				// iParam is created even if a packed block turns out empty. Each unpacked field-3
				// occurrence adds one value.
				List<int> list = obj.iParam ?? (obj.iParam = new List<int>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadInt32());
				break;
			}
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// The eight numeric fields are all written unconditionally, so an all-zero OneMailAsset still
	/// takes 16 bytes: one header and one zero byte each. sContent is a byte array under field 9,
	/// and mailForm nests a whole MailForm under field 10.
	/// </summary>
	private static void Write(sanguoprotocol.OneMailAsset obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.OneMailAsset)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.OneMailAsset), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.iMailID, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.iToPlayerID, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.iFromPlayerID, dest);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.ulSendTime, dest);
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iFormIndex, dest);
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iExtraInfo, dest);
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iReadFlag, dest);
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.iGainFlag, dest);
		if (obj.sContent != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); ProtoWriter.WriteBytes(obj.sContent, dest); }
		if (obj.mailForm != null) { ProtoWriter.WriteFieldHeader(10, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.mailForm, dest); Write(obj.mailForm, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads a OneMailAsset. Scalars overwrite, sContent is replaced, and mailForm merges.
	/// </summary>
	private static sanguoprotocol.OneMailAsset Read(sanguoprotocol.OneMailAsset obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.OneMailAsset(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.iMailID = source.ReadUInt32(); break;
			case 2: obj.iToPlayerID = source.ReadUInt32(); break;
			case 3: obj.iFromPlayerID = source.ReadUInt32(); break;
			case 4: obj.ulSendTime = source.ReadUInt64(); break;
			case 5: obj.iFormIndex = source.ReadInt32(); break;
			case 6: obj.iExtraInfo = source.ReadInt32(); break;
			case 7: obj.iReadFlag = source.ReadInt32(); break;
			case 8: obj.iGainFlag = source.ReadInt32(); break;
			// Each field-9 occurrence gives sContent a fresh array, discarding any earlier one.
			case 9: obj.sContent = ProtoReader.AppendBytes(null, source); break;
			// mailForm is merged. A second field-10 block adds its attachments to the first
			// block's list rather than replacing them.
			case 10: { SubItemToken token = ProtoReader.StartSubItem(source); obj.mailForm = Read(obj.mailForm, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// guild_id and status are both always written as unsigned varints.
	/// </summary>
	private static void Write(sanguoprotocol.SCApplyGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCApplyGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCApplyGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.status, dest);
	}

	/// <summary>
	/// Reads guild_id and status and skips every other field.
	/// </summary>
	private static sanguoprotocol.SCApplyGuild Read(sanguoprotocol.SCApplyGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCApplyGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			case 2: obj.status = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Only nests guild_info under field 1. When it is null, the body is empty.
	/// </summary>
	private static void Write(sanguoprotocol.SCCreateGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCCreateGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCCreateGuild), obj.GetType());
		if (obj.guild_info != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.guild_info, dest); Write(obj.guild_info, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads guild_info, merging repeated blocks into one instance.
	/// </summary>
	private static sanguoprotocol.SCCreateGuild Read(sanguoprotocol.SCCreateGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCCreateGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			// The nested Read receives the current guild_info, so it fills the existing instance
			// when there is one and creates one only when the member is null.
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.guild_info = Read(obj.guild_info, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// cur_guild_id is always written, even when zero.
	/// </summary>
	private static void Write(sanguoprotocol.SCDismissGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCDismissGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDismissGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.cur_guild_id, dest);
	}

	/// <summary>
	/// Reads cur_guild_id from field 1.
	/// </summary>
	private static sanguoprotocol.SCDismissGuild Read(sanguoprotocol.SCDismissGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCDismissGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.cur_guild_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes three 64-bit and three 32-bit unsigned values, all unconditionally. cur_contribution,
	/// total_contribution and guild_money use WriteUInt64. The reader keeps the same width for each
	/// field number.
	/// </summary>
	private static void Write(sanguoprotocol.SCDonateToGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCDonateToGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDonateToGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.cur_contribution, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.total_contribution, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt64(obj.guild_money, dest);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_exp, dest);
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_level, dest);
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_tech_level, dest);
	}

	/// <summary>
	/// Reads the six values in any order. The last occurrence of a field number wins.
	/// </summary>
	private static sanguoprotocol.SCDonateToGuild Read(sanguoprotocol.SCDonateToGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCDonateToGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.cur_contribution = source.ReadUInt64(); break;
			case 2: obj.total_contribution = source.ReadUInt64(); break;
			case 3: obj.guild_money = source.ReadUInt64(); break;
			case 4: obj.guild_exp = source.ReadUInt32(); break;
			case 5: obj.guild_level = source.ReadUInt32(); break;
			case 6: obj.guild_tech_level = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// basic_junling and extra_junling are both always written as unsigned varints.
	/// </summary>
	private static void Write(sanguoprotocol.SCGainRewardJubaopen obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGainRewardJubaopen)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGainRewardJubaopen), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.basic_junling, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.extra_junling, dest);
	}

	/// <summary>
	/// Reads basic_junling and extra_junling.
	/// </summary>
	private static sanguoprotocol.SCGainRewardJubaopen Read(sanguoprotocol.SCGainRewardJubaopen obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGainRewardJubaopen(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.basic_junling = source.ReadUInt32(); break;
			case 2: obj.extra_junling = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// guild_tech_level is the only field, and it is always written.
	/// </summary>
	private static void Write(sanguoprotocol.SCGetGuildTech obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGetGuildTech)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGetGuildTech), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_tech_level, dest);
	}

	/// <summary>
	/// Reads guild_tech_level from field 1.
	/// </summary>
	private static sanguoprotocol.SCGetGuildTech Read(sanguoprotocol.SCGetGuildTech obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGetGuildTech(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_tech_level = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes three always-present counters, then jubaopen_news as repeated strings under field 4,
	/// then extra_rewards under field 5, also always present. Only the news list can be absent.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildActivityInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildActivityInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildActivityInfo), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.huangjin_member_count, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.huangjin_total_killed, dest);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.jubaopen_member_count, dest);
		// Each news string gets its own 0x22 header and length. An empty string is still written
		// as 0x22 0x00.
		if (obj.jubaopen_news != null) foreach (string v in obj.jubaopen_news) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); ProtoWriter.WriteString(v, dest); }
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.extra_rewards, dest);
	}

	/// <summary>
	/// Reads the counters and appends one news string per field-4 occurrence.
	/// </summary>
	private static sanguoprotocol.SCGuildActivityInfo Read(sanguoprotocol.SCGuildActivityInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildActivityInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.huangjin_member_count = source.ReadUInt32(); break;
			case 2: obj.huangjin_total_killed = source.ReadUInt32(); break;
			case 3: obj.jubaopen_member_count = source.ReadUInt32(); break;
			case 4: (obj.jubaopen_news ?? (obj.jubaopen_news = new List<string>())).Add(source.ReadString()); break;
			case 5: obj.extra_rewards = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Nests guild_info under field 1 when non-null and writes nothing else.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildBaseInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildBaseInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildBaseInfo), obj.GetType());
		if (obj.guild_info != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.guild_info, dest); Write(obj.guild_info, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads guild_info, merging into an existing instance if obj already carries one.
	/// </summary>
	private static sanguoprotocol.SCGuildBaseInfo Read(sanguoprotocol.SCGuildBaseInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildBaseInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.guild_info = Read(obj.guild_info, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Reads a list of GuildDetailInfo from field 1 and a list of unsigned guild ids from field 2.
	/// Both lists are created lazily and appended to.
	/// </summary>
	private static sanguoprotocol.SCGuildList Read(sanguoprotocol.SCGuildList obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildList(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.guild_infos ?? (obj.guild_infos = new List<sanguoprotocol.GuildDetailInfo>())).Add(Read((sanguoprotocol.GuildDetailInfo)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 2:
			{
				// Here the elements are uint and are read with ReadUInt32. A packed [1, 2] arrives
				// as 0x12 0x02 0x01 0x02. Unpacked ids arrive as 0x10 0x01 0x10 0x02.
				List<uint> list = obj.applied_guilds ?? (obj.applied_guilds = new List<uint>());
				// Packed entries arrive as one length-prefixed block.
				if (source.WireType == WireType.String) { SubItemToken token = ProtoReader.StartSubItem(source); while (ProtoReader.HasSubValue(WireType.Variant, source)) list.Add(source.ReadUInt32()); ProtoReader.EndSubItem(token, source); }
				else list.Add(source.ReadUInt32());
				break;
			}
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Nests member_self under field 1 when non-null.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildMemberInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildMemberInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildMemberInfo), obj.GetType());
		if (obj.member_self != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.member_self, dest); Write(obj.member_self, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads member_self and merges repeated blocks into one instance.
	/// </summary>
	private static sanguoprotocol.SCGuildMemberInfo Read(sanguoprotocol.SCGuildMemberInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildMemberInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.member_self = Read(obj.member_self, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes up to nine fields: five single nested messages (season_info, player_info, pair_info,
	/// self_state, cmd), two message lists (building_states, player_states) and two unsigned
	/// scalars. Each is skipped at null or zero, and the output stays in field-number order from 1
	/// to 9.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildWarInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildWarInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarInfo), obj.GetType());
		if (obj.season_info != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.season_info, dest); Write(obj.season_info, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.player_info != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.player_info, dest); Write(obj.player_info, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.pair_info != null) { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.pair_info, dest); Write(obj.pair_info, dest); ProtoWriter.EndSubItem(token, dest); }
		// Each BuildingStateNode becomes its own field-4 block. The loop runs before
		// cur_building_id, which keeps ascending field order.
		if (obj.building_states != null) foreach (sanguoprotocol.BuildingStateNode v in obj.building_states) { ProtoWriter.WriteFieldHeader(4, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.cur_building_id != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.cur_building_id, dest); }
		if (obj.player_states != null) foreach (sanguoprotocol.GuildWarPlayerState v in obj.player_states) { ProtoWriter.WriteFieldHeader(6, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.guild_title != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_title, dest); }
		if (obj.self_state != null) { ProtoWriter.WriteFieldHeader(8, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.self_state, dest); Write(obj.self_state, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.cmd != null) { ProtoWriter.WriteFieldHeader(9, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.cmd, dest); Write(obj.cmd, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Reads an SCGuildWarInfo. The five single nested members merge, the two lists append, and the
	/// two scalars overwrite.
	/// </summary>
	private static sanguoprotocol.SCGuildWarInfo Read(sanguoprotocol.SCGuildWarInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildWarInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.season_info = Read(obj.season_info, source); ProtoReader.EndSubItem(token, source); break; }
			case 2: { SubItemToken token = ProtoReader.StartSubItem(source); obj.player_info = Read(obj.player_info, source); ProtoReader.EndSubItem(token, source); break; }
			case 3: { SubItemToken token = ProtoReader.StartSubItem(source); obj.pair_info = Read(obj.pair_info, source); ProtoReader.EndSubItem(token, source); break; }
			// Building states are appended one per field-4 block. The list is never cleared here,
			// so reusing obj adds to the old entries.
			case 4: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.building_states ?? (obj.building_states = new List<sanguoprotocol.BuildingStateNode>())).Add(Read((sanguoprotocol.BuildingStateNode)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 5: obj.cur_building_id = source.ReadUInt32(); break;
			case 6: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.player_states ?? (obj.player_states = new List<sanguoprotocol.GuildWarPlayerState>())).Add(Read((sanguoprotocol.GuildWarPlayerState)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 7: obj.guild_title = source.ReadUInt32(); break;
			case 8: { SubItemToken token = ProtoReader.StartSubItem(source); obj.self_state = Read(obj.self_state, source); ProtoReader.EndSubItem(token, source); break; }
			case 9: { SubItemToken token = ProtoReader.StartSubItem(source); obj.cmd = Read(obj.cmd, source); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// season_info and pairs are skipped when null, but guild_id is always written last, even at
	/// zero.
	/// </summary>
	private static void Write(sanguoprotocol.SCGuildWarPairInfo obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCGuildWarPairInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarPairInfo), obj.GetType());
		if (obj.season_info != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(obj.season_info, dest); Write(obj.season_info, dest); ProtoWriter.EndSubItem(token, dest); }
		if (obj.pairs != null) foreach (sanguoprotocol.GuildWarRoundPairNode v in obj.pairs) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
	}

	/// <summary>
	/// Reads season_info, the round list and guild_id.
	/// </summary>
	private static sanguoprotocol.SCGuildWarPairInfo Read(sanguoprotocol.SCGuildWarPairInfo obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCGuildWarPairInfo(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); obj.season_info = Read(obj.season_info, source); ProtoReader.EndSubItem(token, source); break; }
			// Each field-2 block goes to the GuildWarRoundPairNode reader, which opens its own
			// sub-items for pairs. The reader's length limits therefore nest two levels deep here,
			// and each EndSubItem must match its own StartSubItem.
			case 2: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.pairs ?? (obj.pairs = new List<sanguoprotocol.GuildWarRoundPairNode>())).Add(Read((sanguoprotocol.GuildWarRoundPairNode)null, source)); ProtoReader.EndSubItem(token, source); break; }
			case 3: obj.guild_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Same single-string layout as CSReqModifyGuildDesc: new_desc in field 1, absent when null.
	/// </summary>
	private static void Write(sanguoprotocol.SCModifyGuildDesc obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCModifyGuildDesc)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCModifyGuildDesc), obj.GetType());
		if (obj.new_desc != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); ProtoWriter.WriteString(obj.new_desc, dest); }
	}

	/// <summary>
	/// Reads new_desc, and ignores every other field.
	/// </summary>
	private static sanguoprotocol.SCModifyGuildDesc Read(sanguoprotocol.SCModifyGuildDesc obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCModifyGuildDesc(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.new_desc = source.ReadString(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// guild_id is always written under field 1.
	/// </summary>
	private static void Write(sanguoprotocol.SCQuitGuild obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCQuitGuild)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCQuitGuild), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.guild_id, dest);
	}

	/// <summary>
	/// Reads guild_id from field 1.
	/// </summary>
	private static sanguoprotocol.SCQuitGuild Read(sanguoprotocol.SCQuitGuild obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCQuitGuild(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.guild_id = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes each GuildApplicantInfo as one field-1 block. A null or empty list gives an empty
	/// body.
	/// </summary>
	private static void Write(sanguoprotocol.SCReqGuildApplicants obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCReqGuildApplicants)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCReqGuildApplicants), obj.GetType());
		if (obj.applicants != null) foreach (sanguoprotocol.GuildApplicantInfo v in obj.applicants) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Appends a new GuildApplicantInfo per field-1 block.
	/// </summary>
	private static sanguoprotocol.SCReqGuildApplicants Read(sanguoprotocol.SCReqGuildApplicants obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCReqGuildApplicants(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.applicants ?? (obj.applicants = new List<sanguoprotocol.GuildApplicantInfo>())).Add(Read((sanguoprotocol.GuildApplicantInfo)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes each GuildMemberInfo as one field-1 block, in list order.
	/// </summary>
	private static void Write(sanguoprotocol.SCReqGuildMemberList obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCReqGuildMemberList)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCReqGuildMemberList), obj.GetType());
		if (obj.members != null) foreach (sanguoprotocol.GuildMemberInfo v in obj.members) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Appends one new GuildMemberInfo per field-1 block. A supplied obj keeps its old members.
	/// </summary>
	private static sanguoprotocol.SCReqGuildMemberList Read(sanguoprotocol.SCReqGuildMemberList obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCReqGuildMemberList(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.members ?? (obj.members = new List<sanguoprotocol.GuildMemberInfo>())).Add(Read((sanguoprotocol.GuildMemberInfo)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// Writes each GuildNewsInfo as one field-1 block.
	/// </summary>
	private static void Write(sanguoprotocol.SCReqGuildNews obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCReqGuildNews)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCReqGuildNews), obj.GetType());
		if (obj.news != null) foreach (sanguoprotocol.GuildNewsInfo v in obj.news) { ProtoWriter.WriteFieldHeader(1, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(v, dest); Write(v, dest); ProtoWriter.EndSubItem(token, dest); }
	}

	/// <summary>
	/// Appends a new GuildNewsInfo per field-1 block.
	/// </summary>
	private static sanguoprotocol.SCReqGuildNews Read(sanguoprotocol.SCReqGuildNews obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCReqGuildNews(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: { SubItemToken token = ProtoReader.StartSubItem(source); (obj.news ?? (obj.news = new List<sanguoprotocol.GuildNewsInfo>())).Add(Read((sanguoprotocol.GuildNewsInfo)null, source)); ProtoReader.EndSubItem(token, source); break; }
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// op_uid and new_title are both always written as unsigned varints.
	/// </summary>
	private static void Write(sanguoprotocol.SCViceMasterTitleChange obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCViceMasterTitleChange)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCViceMasterTitleChange), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.op_uid, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.new_title, dest);
	}

	/// <summary>
	/// Reads op_uid and new_title, with later occurrences overwriting earlier ones.
	/// </summary>
	private static sanguoprotocol.SCViceMasterTitleChange Read(sanguoprotocol.SCViceMasterTitleChange obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCViceMasterTitleChange(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.op_uid = source.ReadUInt32(); break;
			case 2: obj.new_title = source.ReadUInt32(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// obtained_junling is always written, while visited_name is written only when non-null.
	/// </summary>
	private static void Write(sanguoprotocol.SCVisitGuildMember obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.SCVisitGuildMember)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCVisitGuildMember), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteUInt32(obj.obtained_junling, dest);
		if (obj.visited_name != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); ProtoWriter.WriteString(obj.visited_name, dest); }
	}

	/// <summary>
	/// Reads obtained_junling and visited_name.
	/// </summary>
	private static sanguoprotocol.SCVisitGuildMember Read(sanguoprotocol.SCVisitGuildMember obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.SCVisitGuildMember(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.obtained_junling = source.ReadUInt32(); break;
			case 2: obj.visited_name = source.ReadString(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}

	/// <summary>
	/// key and value are both always written. The pair {key 3, value -1} takes 2 + 11 = 13 bytes,
	/// because the negative value is a ten-byte varint.
	/// </summary>
	private static void Write(sanguoprotocol.ValuePair obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.ValuePair)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ValuePair), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.key, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(obj.value, dest);
	}

	/// <summary>
	/// Writes x and z as Fixed32 floats, both always present. Every point2 body is therefore
	/// exactly 10 bytes: header 0x0D, four bytes, header 0x15, four bytes.
	/// </summary>
	private static void Write(sanguoprotocol.point2 obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.point2)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.point2), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.x, dest);
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(obj.z, dest);
	}

	/// <summary>
	/// ReadSingle reads the four little-endian bytes of each float. x = 1.0f, z = 0 reads from 0x0D
	/// 0x00 0x00 0x80 0x3F 0x15 0x00 0x00 0x00 0x00.
	/// </summary>
	private static sanguoprotocol.point2 Read(sanguoprotocol.point2 obj, ProtoReader source)
	{
		int field;
		if (obj == null) { obj = new sanguoprotocol.point2(); ProtoReader.NoteObject(obj, source); }
		while ((field = source.ReadFieldHeader()) > 0)
		{
			switch (field)
			{
			case 1: obj.x = source.ReadSingle(); break;
			case 2: obj.z = source.ReadSingle(); break;
			default: source.SkipField(); break;
			}
		}
		return obj;
	}
}
