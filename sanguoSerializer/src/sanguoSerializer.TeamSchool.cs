/*
 * Converts six sanguoprotocol message types to and from the protobuf wire format using
 * protobuf-net's low-level ProtoWriter and ProtoReader. Each type has one static Write and one
 * Read overload, picked by the static type of the argument. Writing descends from TeamInfo through
 * OneTeam to TeamMember, and from SchoolInfo to SchoolFieldInfo, by calling the matching overload
 * inside a length-delimited sub-item; GlobalPlayer, PVPRegister and BattleInfo are passed to their
 * own overloads the same way. Write omits any field holding its type's default value. Read merges
 * into the object it is given, or creates one, so it never returns null.
 */
using System;
using System.Collections.Generic;
using global::System.Collections.Generic;

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Emits up to six fields in field-number order, each only when set: references when non-null,
	/// numbers and flags when not zero or false. Because zeros are skipped, reading this output
	/// into an existing TeamMember leaves a nonzero iState there unchanged when the written iState
	/// was 0.
	/// </summary>
	private static void Write(global::sanguoprotocol.TeamMember obj, global::ProtoBuf.ProtoWriter writer) {
		// Exact-type check: a subclass instance is rejected through ThrowUnexpectedSubtype instead
		// of being written with only the six TeamMember fields this method knows.
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.TeamMember)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.TeamMember), obj.GetType());
		global::sanguoprotocol.GlobalPlayer tmp1 = obj.kPlayerBase;
		if (tmp1 != null) {
			// Field 1 with wire type String (length-delimited) gives the tag byte (1<<3)|2 = 0x0A.
			// StartSubItem reserves the length prefix and EndSubItem fills it in once the nested
			// bytes are written, so the two calls must stay paired around the nested Write.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tok1 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp1, writer);
			Write(tmp1, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok1, writer);
		}
		if (obj.iState != default(int)) {
			// Varint example: iState 3 is written as the tag (2<<3)|0 = 0x10 followed by the byte
			// 0x03.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iState, writer);
		}
		if (obj.iPos != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iPos, writer);
		}
		if (obj.bIsCaptain != default(bool)) {
			// A true flag becomes the varint 1 under tag 0x20. False is never written, so a reader
			// leaves its own value of the flag as it was.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(obj.bIsCaptain, writer);
		}
		global::sanguoprotocol.PVPRegister tmp2 = obj.bTroop;
		if (tmp2 != null) {
			// Same sub-item pattern as field 1, with the PVPRegister overload producing the nested
			// body under tag (5<<3)|2 = 0x2A.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tok2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp2, writer);
			Write(tmp2, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok2, writer);
		}
		if (obj.isMercenary != default(bool)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(obj.isMercenary, writer);
		}
	}
	/// <summary>
	/// Reads field headers until ReadFieldHeader returns zero or less, which ends the current
	/// message or sub-item, and dispatches on the field number. obj may be null or an existing
	/// instance: fields present on the wire overwrite its values, and absent ones keep theirs.
	/// Every case, including the skip of unknown fields, first creates and notes the instance if it
	/// is still null, so creation happens on the first field seen.
	/// </summary>
	private static global::sanguoprotocol.TeamMember Read(global::sanguoprotocol.TeamMember obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					global::sanguoprotocol.TeamMember tmp1 = obj;
					// The current kPlayerBase is handed to the nested Read as the object to fill,
					// as obj is in this method. The property is reassigned only when that Read
					// returns non-null.
					global::sanguoprotocol.GlobalPlayer tmp3 = obj.kPlayerBase;
					// StartSubItem reads the length prefix and confines the nested Read to those
					// bytes. EndSubItem must follow so the outer loop resumes right after the
					// sub-message.
					global::ProtoBuf.SubItemToken fieldToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::sanguoprotocol.GlobalPlayer tmp2 = Read(tmp3, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(fieldToken1, reader);
					if (tmp2 != null) tmp1.kPlayerBase = tmp2;
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					obj.iState = reader.ReadInt32();
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					obj.iPos = reader.ReadInt32();
					break;
				case 4:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					obj.bIsCaptain = reader.ReadBoolean();
					break;
				case 5:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					global::sanguoprotocol.TeamMember tmp4 = obj;
					global::sanguoprotocol.PVPRegister tmp6 = obj.bTroop;
					global::ProtoBuf.SubItemToken fieldToken2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::sanguoprotocol.PVPRegister tmp5 = Read(tmp6, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(fieldToken2, reader);
					if (tmp5 != null) tmp4.bTroop = tmp5;
					break;
				case 6:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					obj.isMercenary = reader.ReadBoolean();
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
					// Unknown field numbers are skipped using their wire type, so a message
					// carrying extra fields still parses the known ones.
					reader.SkipField();
					break;
			}
		// Reached with obj still null only when the message had no fields at all, for example a
		// zero-length sub-item. In that case an empty TeamMember is returned instead of null.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamMember(), reader);
		return obj;
	}
	/// <summary>
	/// Writes OneTeam's seven fields in number order. The member list goes out as repeated nested
	/// TeamMember messages under field 2, and the rest are varints skipped when zero or false.
	/// </summary>
	private static void Write(global::sanguoprotocol.OneTeam obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.OneTeam)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.OneTeam), obj.GetType());
		if (obj.iId != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iId, writer);
		}
		if (obj.kMembers != null) {
			// Each element is written under its own field 2 header, which is the unpacked layout
			// required for message-typed repeated fields. An empty list writes nothing and reads
			// back unchanged, so an empty list and a null one cannot be told apart on the wire.
			foreach (global::sanguoprotocol.TeamMember item in obj.kMembers) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::sanguoprotocol.TeamMember tmp2 = item;
				global::ProtoBuf.SubItemToken tok2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp2, writer);
				Write(tmp2, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok2, writer);
			}
		}
		// uiAutoDisbandTime is a uint written with WriteUInt32, so values above int.MaxValue stay
		// positive varints of at most five bytes; for example, 300 encodes as 0xAC 0x02.
		if (obj.uiAutoDisbandTime != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.uiAutoDisbandTime, writer);
		}
		if (obj.iLevel != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iLevel, writer);
		}
		if (obj.iZhanliLimit != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iZhanliLimit, writer);
		}
		if (obj.bIsSecret != default(bool)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(obj.bIsSecret, writer);
		}
		if (obj.iInviter != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iInviter, writer);
		}
	}
	/// <summary>
	/// Uses the same dispatch loop as the TeamMember Read. Field 2 is the one repeated field, and
	/// its elements are gathered in runs.
	/// </summary>
	private static global::sanguoprotocol.OneTeam Read(global::sanguoprotocol.OneTeam obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.iId = reader.ReadInt32();
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					global::sanguoprotocol.OneTeam tmp2 = obj;
					// An existing kMembers list is appended to in place, and a fresh list is built
					// only when the property is null. Reading into a populated OneTeam therefore
					// adds the wire members after the ones already there.
					global::System.Collections.Generic.List<global::sanguoprotocol.TeamMember> tmp10 = tmp2.kMembers;
					global::System.Collections.Generic.List<global::sanguoprotocol.TeamMember> tmp1 = tmp10 != null ? tmp10 : new global::System.Collections.Generic.List<global::sanguoprotocol.TeamMember>();
					{
						// The outer loop has already consumed the first field 2 header, so the
						// do-while reads one element before checking. TryReadFieldHeader consumes
						// the next header only if it is field 2 again. Example: fields 2,2,4,2
						// read two members in this run, then iLevel, then the third member in a
						// second pass of case 2, which finds the list already attached.
						int fieldNumber = reader.FieldNumber;
						do {
						global::ProtoBuf.SubItemToken fieldToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Passing default as obj makes each element a new TeamMember, so elements
						// are never merged with one another or with existing entries.
						global::sanguoprotocol.TeamMember tmp3 = Read(default(global::sanguoprotocol.TeamMember), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(fieldToken1, reader);
						tmp1.Add(tmp3);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					// An existing list was filled in place and needs no assignment, so the result
					// is null then. Only a newly created list is attached to kMembers.
					global::System.Collections.Generic.List<global::sanguoprotocol.TeamMember> tmp11 = global::System.Object.ReferenceEquals(tmp10, tmp1) ? null : tmp1;
					if (tmp11 != null) tmp2.kMembers = tmp11;
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.uiAutoDisbandTime = reader.ReadUInt32();
					break;
				case 4:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.iLevel = reader.ReadInt32();
					break;
				case 5:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.iZhanliLimit = reader.ReadInt32();
					break;
				case 6:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.bIsSecret = reader.ReadBoolean();
					break;
				case 7:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					obj.iInviter = reader.ReadInt32();
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
					reader.SkipField();
					break;
			}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.OneTeam(), reader);
		return obj;
	}
	/// <summary>
	/// Writes TeamInfo's fields in number order, 1 to 6. It has two repeated message fields, kTeams
	/// as OneTeam under field 2 and kHelper as GlobalPlayer under field 6, plus the single nested
	/// kBattleInfo under field 4.
	/// </summary>
	private static void Write(global::sanguoprotocol.TeamInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.TeamInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.TeamInfo), obj.GetType());
		if (obj.iType != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iType, writer);
		}
		if (obj.kTeams != null) {
			// Same unpacked layout as kMembers in the OneTeam Write: one field 2 header and one
			// sub-item per team, and nothing at all for an empty list.
			foreach (global::sanguoprotocol.OneTeam item in obj.kTeams) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::sanguoprotocol.OneTeam tmp3 = item;
				global::ProtoBuf.SubItemToken tok2 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp3, writer);
				Write(tmp3, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok2, writer);
			}
		}
		if (obj.iOpType != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iOpType, writer);
		}
		global::sanguoprotocol.BattleInfo tmp4 = obj.kBattleInfo;
		if (tmp4 != null) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.SubItemToken tok4 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp4, writer);
			Write(tmp4, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(tok4, writer);
		}
		// A zero iErrorCode is left off the wire like every other default, so a reader cannot tell
		// zero from absent.
		if (obj.iErrorCode != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iErrorCode, writer);
		}
		if (obj.kHelper != null) {
			foreach (global::sanguoprotocol.GlobalPlayer item in obj.kHelper) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				global::sanguoprotocol.GlobalPlayer tmp6 = item;
				global::ProtoBuf.SubItemToken tok6 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp6, writer);
				Write(tmp6, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok6, writer);
			}
		}
	}
	/// <summary>
	/// Merges fields into obj like the other Read overloads and handles three nested cases. Field 4
	/// fills the existing kBattleInfo, while fields 2 and 6 append runs of fresh elements to kTeams
	/// and kHelper.
	/// </summary>
	private static global::sanguoprotocol.TeamInfo Read(global::sanguoprotocol.TeamInfo obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					obj.iType = reader.ReadInt32();
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					global::sanguoprotocol.TeamInfo tmp2 = obj;
					// Same reuse-or-create list handling as OneTeam's kMembers: elements are
					// appended to an existing kTeams, and a new list is attached only when there
					// was none.
					global::System.Collections.Generic.List<global::sanguoprotocol.OneTeam> tmp11 = tmp2.kTeams;
					global::System.Collections.Generic.List<global::sanguoprotocol.OneTeam> tmp1 = tmp11 != null ? tmp11 : new global::System.Collections.Generic.List<global::sanguoprotocol.OneTeam>();
					{
						int fieldNumber = reader.FieldNumber;
						do {
						global::ProtoBuf.SubItemToken fieldToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::sanguoprotocol.OneTeam tmp3 = Read(default(global::sanguoprotocol.OneTeam), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(fieldToken1, reader);
						tmp1.Add(tmp3);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					global::System.Collections.Generic.List<global::sanguoprotocol.OneTeam> tmp12 = global::System.Object.ReferenceEquals(tmp11, tmp1) ? null : tmp1;
					if (tmp12 != null) tmp2.kTeams = tmp12;
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					obj.iOpType = reader.ReadInt32();
					break;
				case 4:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					global::sanguoprotocol.TeamInfo tmp5 = obj;
					// The current kBattleInfo is passed as the object to fill, and the property is
					// reassigned only when the nested Read returns non-null.
					global::sanguoprotocol.BattleInfo tmp7 = obj.kBattleInfo;
					global::ProtoBuf.SubItemToken fieldToken2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::sanguoprotocol.BattleInfo tmp6 = Read(tmp7, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(fieldToken2, reader);
					if (tmp6 != null) tmp5.kBattleInfo = tmp6;
					break;
				case 5:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					obj.iErrorCode = reader.ReadInt32();
					break;
				case 6:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					global::sanguoprotocol.TeamInfo tmp8 = obj;
					// kHelper follows the kTeams pattern with its own temporaries: reuse the
					// existing list or create one, then attach it only if it was created here.
					global::System.Collections.Generic.List<global::sanguoprotocol.GlobalPlayer> tmp13 = tmp8.kHelper;
					global::System.Collections.Generic.List<global::sanguoprotocol.GlobalPlayer> tmp9 = tmp13 != null ? tmp13 : new global::System.Collections.Generic.List<global::sanguoprotocol.GlobalPlayer>();
					{
						// The repeat check uses the current field number, 6, so a following header
						// for any other field ends this run and goes back to the outer switch.
						int fieldNumber = reader.FieldNumber;
						do {
						global::ProtoBuf.SubItemToken fieldToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::sanguoprotocol.GlobalPlayer tmp16 = Read(default(global::sanguoprotocol.GlobalPlayer), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(fieldToken1, reader);
						tmp9.Add(tmp16);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					global::System.Collections.Generic.List<global::sanguoprotocol.GlobalPlayer> tmp17 = global::System.Object.ReferenceEquals(tmp13, tmp9) ? null : tmp9;
					if (tmp17 != null) tmp8.kHelper = tmp17;
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
					reader.SkipField();
					break;
			}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.TeamInfo(), reader);
		return obj;
	}
	/// <summary>
	/// Writes the four BanditInfo scalars. uiSeasonEndTime uses the unsigned writer, and the two
	/// flags are emitted only when true.
	/// </summary>
	private static void Write(global::sanguoprotocol.BanditInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.BanditInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.BanditInfo), obj.GetType());
		if (obj.uiSeasonEndTime != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.uiSeasonEndTime, writer);
		}
		if (obj.iTheme != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iTheme, writer);
		}
		if (obj.bIsHappy != default(bool)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(obj.bIsHappy, writer);
		}
		if (obj.bNoticed != default(bool)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteBoolean(obj.bNoticed, writer);
		}
	}
	/// <summary>
	/// Plain scalar reader: each known field overwrites the matching property, unknown fields are
	/// skipped, and a message with no fields yields a new default BanditInfo.
	/// </summary>
	private static global::sanguoprotocol.BanditInfo Read(global::sanguoprotocol.BanditInfo obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
					// ReadUInt32 pairs with the WriteUInt32 used for field 1. Reading it as a
					// signed int would turn values above int.MaxValue negative.
					obj.uiSeasonEndTime = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
					obj.iTheme = reader.ReadInt32();
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
					obj.bIsHappy = reader.ReadBoolean();
					break;
				case 4:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
					obj.bNoticed = reader.ReadBoolean();
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
					reader.SkipField();
					break;
			}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.BanditInfo(), reader);
		return obj;
	}
	/// <summary>
	/// iFieldId and iCardId are signed and written with WriteInt32, while iTrainEndTime and
	/// iSkillId are uint and written with WriteUInt32. The matching Read keeps the same pairing for
	/// each field number.
	/// </summary>
	private static void Write(global::sanguoprotocol.SchoolFieldInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.SchoolFieldInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SchoolFieldInfo), obj.GetType());
		if (obj.iFieldId != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iFieldId, writer);
		}
		if (obj.iCardId != default(int)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32(obj.iCardId, writer);
		}
		if (obj.iTrainEndTime != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.iTrainEndTime, writer);
		}
		if (obj.iSkillId != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.iSkillId, writer);
		}
	}
	/// <summary>
	/// Reads the four SchoolFieldInfo scalars with the signed or unsigned reader that matches each
	/// field's writer. When called for a list element, obj arrives as default, so a new instance is
	/// created here.
	/// </summary>
	private static global::sanguoprotocol.SchoolFieldInfo Read(global::sanguoprotocol.SchoolFieldInfo obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
					obj.iFieldId = reader.ReadInt32();
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
					obj.iCardId = reader.ReadInt32();
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
					obj.iTrainEndTime = reader.ReadUInt32();
					break;
				case 4:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
					obj.iSkillId = reader.ReadUInt32();
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
					reader.SkipField();
					break;
			}
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolFieldInfo(), reader);
		return obj;
	}
	/// <summary>
	/// Here iLevel is a uint, unlike the int iLevel of OneTeam, so field 1 uses WriteUInt32.
	/// kFields goes out as repeated SchoolFieldInfo sub-items under field 3.
	/// </summary>
	private static void Write(global::sanguoprotocol.SchoolInfo obj, global::ProtoBuf.ProtoWriter writer) {
		if (obj.GetType() != (object)typeof(global::sanguoprotocol.SchoolInfo)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SchoolInfo), obj.GetType());
		if (obj.iLevel != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.iLevel, writer);
		}
		if (obj.iUpgradeEndTime != default(uint)) {
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteUInt32(obj.iUpgradeEndTime, writer);
		}
		if (obj.kFields != null) {
			foreach (global::sanguoprotocol.SchoolFieldInfo item in obj.kFields) {
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::sanguoprotocol.SchoolFieldInfo tmp3 = item;
				global::ProtoBuf.SubItemToken tok3 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp3, writer);
				Write(tmp3, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(tok3, writer);
			}
		}
	}
	/// <summary>
	/// Fields 1 and 2 overwrite the unsigned scalars. Field 3 appends runs of new SchoolFieldInfo
	/// entries to kFields with the same reuse-or-create list pattern as OneTeam's members.
	/// </summary>
	private static global::sanguoprotocol.SchoolInfo Read(global::sanguoprotocol.SchoolInfo obj, global::ProtoBuf.ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
			switch (num) {
				case 1:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolInfo(), reader);
					obj.iLevel = reader.ReadUInt32();
					break;
				case 2:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolInfo(), reader);
					obj.iUpgradeEndTime = reader.ReadUInt32();
					break;
				case 3:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolInfo(), reader);
					global::sanguoprotocol.SchoolInfo tmp2 = obj;
					global::System.Collections.Generic.List<global::sanguoprotocol.SchoolFieldInfo> tmp10 = tmp2.kFields;
					global::System.Collections.Generic.List<global::sanguoprotocol.SchoolFieldInfo> tmp1 = tmp10 != null ? tmp10 : new global::System.Collections.Generic.List<global::sanguoprotocol.SchoolFieldInfo>();
					{
						int fieldNumber = reader.FieldNumber;
						do {
						global::ProtoBuf.SubItemToken fieldToken1 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						global::sanguoprotocol.SchoolFieldInfo tmp3 = Read(default(global::sanguoprotocol.SchoolFieldInfo), reader);
						global::ProtoBuf.ProtoReader.EndSubItem(fieldToken1, reader);
						tmp1.Add(tmp3);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					// A null result means the existing kFields list was extended in place;
					// otherwise the newly built list is attached.
					global::System.Collections.Generic.List<global::sanguoprotocol.SchoolFieldInfo> tmp11 = global::System.Object.ReferenceEquals(tmp10, tmp1) ? null : tmp1;
					if (tmp11 != null) tmp2.kFields = tmp11;
					break;
				default:
					if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolInfo(), reader);
					reader.SkipField();
					break;
			}
		// An empty SchoolInfo message still returns an instance, with kFields left untouched by
		// this method.
		if (obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::sanguoprotocol.SchoolInfo(), reader);
		return obj;
	}
}
