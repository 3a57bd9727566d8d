/*
 * Converts a set of guild-change and competitor messages to and from the protobuf wire format
 * through protobuf-net's ProtoWriter and ProtoReader. Each message type has one Write and one Read
 * overload. A Write method emits its fields in ascending field-number order, and a Read method
 * loops over incoming field headers until the current message or sub-item ends. Nested messages
 * are written and read as length-delimited sub-items. The overloads call each other for
 * CompetitorData inside CompetitorInfo, CompetitorTeamMember inside CompetitorTeam, and SelfAvatar
 * inside CompetitorTeamMember. A Read method creates its object lazily and registers it with the
 * reader, and it never returns null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Emits only field 1, and only when the string is non-null. An empty string still goes out as
	/// header byte 0x0A (field 1 shifted left 3, or-ed with wire type 2) followed by a zero length.
	/// </summary>
	private static void Write(global::sanguoprotocol.SCModifyGuildNotice obj, ProtoWriter writer) {
		// Serializes only the exact class, so a derived instance throws here instead of silently
		// losing its extra state.
		if (obj.GetType() != typeof(global::sanguoprotocol.SCModifyGuildNotice)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCModifyGuildNotice), obj.GetType());
		string tmp = obj.new_notice;
		if (tmp != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(tmp, writer);
		}
	}

	/// <summary>
	/// When obj is null, a new instance is built on the first field. When obj is non-null, incoming
	/// fields overwrite its values and leave all others untouched.
	/// </summary>
	private static global::sanguoprotocol.SCModifyGuildNotice Read(global::sanguoprotocol.SCModifyGuildNotice obj, ProtoReader reader) {
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// ends the loop.
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				// The object is created on first need and passed to NoteObject so the reader can
				// track it. This happens before the field value is read, so the assignment below
				// has a target.
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildNotice(), reader);
				{
					global::sanguoprotocol.SCModifyGuildNotice tmp = obj;
					string value = reader.ReadString();
					// A null read leaves the old value in place instead of clearing it.
					if (value != null) tmp.new_notice = value;
					obj = tmp;
				};
				break;
			default:
				// Unknown field numbers still force creation of the object, then their payload is
				// skipped so the next header lines up.
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildNotice(), reader);
				reader.SkipField();
				break;
		}
		// Covers a message with no fields at all, so callers always get an instance back and never
		// have to handle null.
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildNotice(), reader);
		return obj;
	}

	/// <summary>
	/// Each label gets its own header (unpacked form). For example, labels [1, 300] become 08 01 08
	/// AC 02, where 300 is the two-byte varint AC 02.
	/// </summary>
	private static void Write(global::sanguoprotocol.CSReqModifyGuildLabels obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CSReqModifyGuildLabels)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqModifyGuildLabels), obj.GetType());
		System.Collections.Generic.List<uint> list = obj.new_labels;
		if (list != null) {
			// An empty list and a null list both produce no bytes, so a reader cannot tell them
			// apart.
			foreach (uint item in list) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(item, writer);
			}
		}
	}

	/// <summary>
	/// Labels are appended to any list the object already holds rather than replacing it. Repeated
	/// field-1 entries therefore accumulate.
	/// </summary>
	private static global::sanguoprotocol.CSReqModifyGuildLabels Read(global::sanguoprotocol.CSReqModifyGuildLabels obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildLabels(), reader);
				{
					global::sanguoprotocol.CSReqModifyGuildLabels tmp = obj;
					// newItems remembers the list that was there before, so the code can later
					// tell whether a new list had to be created.
					System.Collections.Generic.List<uint> local = tmp.new_labels, newItems = local;
					if (local == null) local = new System.Collections.Generic.List<uint>();
					// Both encodings are accepted. A varint wire type means unpacked entries, and
					// a length-delimited wire type means a packed run. For example, 0A 03 01 AC 02
					// yields the same [1, 300] as the unpacked bytes.
					if (reader.WireType != WireType.String) {
						int lastFieldNumber = reader.FieldNumber;
						// The first header has already been consumed, so the loop reads a value
						// first. TryReadFieldHeader only advances while the next header repeats
						// the same field number; otherwise it leaves that header for the outer
						// loop.
						do {
							local.Add(reader.ReadUInt32());
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					} else {
						// In packed form, the values sit inside one length prefix, and HasSubValue
						// stops at that boundary.
						SubItemToken subToken = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
							local.Add(reader.ReadUInt32());
						ProtoReader.EndSubItem(subToken, reader);
					}
					obj = tmp;
					// If the existing list was reused, it was already filled in place and needs no
					// assignment. Only a newly created list is stored back. For example, an
					// existing [3] plus incoming 5 and 7 becomes [3, 5, 7] in the same instance.
					System.Collections.Generic.List<uint> result = (newItems == local ? null : local);
					if (result != null) tmp.new_labels = result;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildLabels(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildLabels(), reader);
		return obj;
	}

	/// <summary>
	/// Uses the same unpacked, one-header-per-label layout as the request message, so both
	/// directions share one wire shape for field 1.
	/// </summary>
	private static void Write(global::sanguoprotocol.SCModifyGuildLabels obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.SCModifyGuildLabels)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCModifyGuildLabels), obj.GetType());
		System.Collections.Generic.List<uint> list = obj.new_labels;
		if (list != null) {
			foreach (uint item in list) {
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(item, writer);
			}
		}
	}

	/// <summary>
	/// Reads packed or unpacked labels and appends them to the existing list, exactly as the
	/// request reader does.
	/// </summary>
	private static global::sanguoprotocol.SCModifyGuildLabels Read(global::sanguoprotocol.SCModifyGuildLabels obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildLabels(), reader);
				{
					global::sanguoprotocol.SCModifyGuildLabels tmp = obj;
					System.Collections.Generic.List<uint> local = tmp.new_labels, newItems = local;
					if (local == null) local = new System.Collections.Generic.List<uint>();
					if (reader.WireType != WireType.String) {
						int lastFieldNumber = reader.FieldNumber;
						do {
							local.Add(reader.ReadUInt32());
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					} else {
						SubItemToken subToken = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
							local.Add(reader.ReadUInt32());
						ProtoReader.EndSubItem(subToken, reader);
					}
					obj = tmp;
					System.Collections.Generic.List<uint> result = (newItems == local ? null : local);
					if (result != null) tmp.new_labels = result;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildLabels(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildLabels(), reader);
		return obj;
	}

	/// <summary>
	/// Writes new_name as field 1 only when it is non-null.
	/// </summary>
	private static void Write(global::sanguoprotocol.CSReqModifyGuildName obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CSReqModifyGuildName)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqModifyGuildName), obj.GetType());
		string tmp = obj.new_name;
		if (tmp != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(tmp, writer);
		}
	}

	/// <summary>
	/// Fills new_name from field 1, keeping any earlier value if the read yields null, and skips
	/// all other fields.
	/// </summary>
	private static global::sanguoprotocol.CSReqModifyGuildName Read(global::sanguoprotocol.CSReqModifyGuildName obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildName(), reader);
				{
					global::sanguoprotocol.CSReqModifyGuildName tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.new_name = value;
					obj = tmp;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildName(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CSReqModifyGuildName(), reader);
		return obj;
	}

	/// <summary>
	/// Writes guild_name as field 1, omitting it when null.
	/// </summary>
	private static void Write(global::sanguoprotocol.SCModifyGuildName obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.SCModifyGuildName)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCModifyGuildName), obj.GetType());
		string tmp = obj.guild_name;
		if (tmp != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(tmp, writer);
		}
	}

	/// <summary>
	/// Reads guild_name from field 1; unknown fields are skipped and a message with no fields still
	/// returns a new instance.
	/// </summary>
	private static global::sanguoprotocol.SCModifyGuildName Read(global::sanguoprotocol.SCModifyGuildName obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildName(), reader);
				{
					global::sanguoprotocol.SCModifyGuildName tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.guild_name = value;
					obj = tmp;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildName(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.SCModifyGuildName(), reader);
		return obj;
	}

	/// <summary>
	/// The three uint fields are written even when zero, while the strings and the int type field
	/// are left out when null or zero. A default CompetitorData therefore still produces the bytes
	/// 08 00 20 00 28 00.
	/// </summary>
	private static void Write(global::sanguoprotocol.CompetitorData obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CompetitorData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CompetitorData), obj.GetType());
		uint tmp0 = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(tmp0, writer);
		string tmp1 = obj.strWinName;
		if (tmp1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(tmp1, writer);
		}
		string tmp2 = obj.strLoseName;
		if (tmp2 != null) {
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(tmp2, writer);
		}
		uint tmp3 = obj.iStreakWinCount;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(tmp3, writer);
		uint tmp4 = obj.iPoint;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteUInt32(tmp4, writer);
		int tmp5 = obj.type;
		// When type is 0, field 6 is omitted, and a reader leaves whatever value the constructor
		// set.
		if (tmp5 != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp5, writer);
		}
	}

	/// <summary>
	/// Each case assigns straight into obj. If a field number appears twice, the later value wins.
	/// </summary>
	private static global::sanguoprotocol.CompetitorData Read(global::sanguoprotocol.CompetitorData obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
                        // Numeric fields need no null check, so the value is stored directly.
                        obj.id = reader.ReadUInt32();
				};
				break;
			case 2:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
					global::sanguoprotocol.CompetitorData tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.strWinName = value;
					obj = tmp;
				};
				break;
			case 3:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
					global::sanguoprotocol.CompetitorData tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.strLoseName = value;
					obj = tmp;
				};
				break;
			case 4:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
                        obj.iStreakWinCount = reader.ReadUInt32();
				};
				break;
			case 5:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
                        obj.iPoint = reader.ReadUInt32();
				};
				break;
			case 6:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				{
                        obj.type = reader.ReadInt32();
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorData(), reader);
		return obj;
	}

	/// <summary>
	/// Each element becomes its own field-1 entry holding a length-delimited CompetitorData.
	/// </summary>
	private static void Write(global::sanguoprotocol.CompetitorInfo obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CompetitorInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CompetitorInfo), obj.GetType());
		System.Collections.Generic.List<global::sanguoprotocol.CompetitorData> list = obj.kCompetitorInfo;
		if (list != null) {
			foreach (global::sanguoprotocol.CompetitorData item in list) {
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				// The token from StartSubItem lets EndSubItem fill in the length prefix once the
				// nested bytes are known. The two calls must stay paired around the nested Write.
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Nested entries are decoded one sub-item at a time and appended to kCompetitorInfo.
	/// </summary>
	private static global::sanguoprotocol.CompetitorInfo Read(global::sanguoprotocol.CompetitorInfo obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorInfo(), reader);
				{
					global::sanguoprotocol.CompetitorInfo tmp2 = obj;
					System.Collections.Generic.List<global::sanguoprotocol.CompetitorData> local2 = tmp2.kCompetitorInfo, newItems = local2;
					if (local2 == null) local2 = new System.Collections.Generic.List<global::sanguoprotocol.CompetitorData>();
					{
						int lastFieldNumber = reader.FieldNumber;
						do {
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// Passing null makes each element a fresh instance instead of merging
							// into an earlier one. EndSubItem then confirms that the reader
							// stopped exactly at the sub-item's end.
							global::sanguoprotocol.CompetitorData item = Read((global::sanguoprotocol.CompetitorData)null, reader);
							ProtoReader.EndSubItem(token, reader);
							local2.Add(item);
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					}
					obj = tmp2;
					// The same rule as for the labels applies: only a newly created list is
					// stored. If a field-1 entry arrives again later in the message, it re-enters
					// this case and appends to the stored list.
					System.Collections.Generic.List<global::sanguoprotocol.CompetitorData> result = (newItems == local2 ? null : local2);
					if (result != null) tmp2.kCompetitorInfo = result;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorInfo(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorInfo(), reader);
		return obj;
	}

	/// <summary>
	/// Every int field is skipped when zero. A negative int32 is written as a 64-bit sign-extended
	/// varint, so -1 takes ten bytes.
	/// </summary>
	private static void Write(global::sanguoprotocol.CompetitorTeamMember obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CompetitorTeamMember)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CompetitorTeamMember), obj.GetType());
		int tmp0 = obj.playerID;
		if (tmp0 != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp0, writer);
		}
		string tmp1 = obj.playerName;
		if (tmp1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(tmp1, writer);
		}
		int tmp2 = obj.avatarID;
		if (tmp2 != 0) {
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp2, writer);
		}
		int tmp3 = obj.zhanli;
		if (tmp3 != 0) {
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp3, writer);
		}
		// Each card value gets its own field-5 header, whose header byte is 0x28.
		System.Collections.Generic.List<int> list = obj.cardCsvList;
		if (list != null) {
			foreach (int item in list) {
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteInt32(item, writer);
			}
		}
		int tmp5 = obj.memberRank;
		if (tmp5 != 0) {
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp5, writer);
		}
		// The avatar is nested as a length-delimited field 7, and only when it is present. It is
		// encoded by the SelfAvatar overload.
		global::sanguoprotocol.SelfAvatar tmp6 = obj.avatarInfo;
		if (tmp6 != null) {
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(tmp6, writer);
			Write(tmp6, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Fields may arrive in any order. Card entries accumulate, and a repeated avatar field merges
	/// into the avatar already held.
	/// </summary>
	private static global::sanguoprotocol.CompetitorTeamMember Read(global::sanguoprotocol.CompetitorTeamMember obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
                        obj.playerID = reader.ReadInt32();
				};
				break;
			case 2:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
					global::sanguoprotocol.CompetitorTeamMember tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.playerName = value;
					obj = tmp;
				};
				break;
			case 3:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
                        obj.avatarID = reader.ReadInt32();
				};
				break;
			case 4:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
                        obj.zhanli = reader.ReadInt32();
				};
				break;
			case 5:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
					global::sanguoprotocol.CompetitorTeamMember tmp = obj;
					System.Collections.Generic.List<int> local = tmp.cardCsvList, newItems = local;
					if (local == null) local = new System.Collections.Generic.List<int>();
					// As with the labels, card values are accepted either packed inside one length
					// prefix or as repeated varint entries.
					if (reader.WireType != WireType.String) {
						int lastFieldNumber = reader.FieldNumber;
						do {
							local.Add(reader.ReadInt32());
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					} else {
						SubItemToken subToken = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
							local.Add(reader.ReadInt32());
						ProtoReader.EndSubItem(subToken, reader);
					}
					obj = tmp;
					System.Collections.Generic.List<int> result = (newItems == local ? null : local);
					if (result != null) tmp.cardCsvList = result;
				};
				break;
			case 6:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
                        obj.memberRank = reader.ReadInt32();
				};
				break;
			case 7:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				{
					global::sanguoprotocol.CompetitorTeamMember tmp = obj;
					// The existing avatar is passed in so the nested read updates it rather than
					// replacing it. When it is null, the SelfAvatar reader decides what to return.
					global::sanguoprotocol.SelfAvatar tmp2 = tmp.avatarInfo;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::sanguoprotocol.SelfAvatar tmp3 = Read(tmp2, reader);
					ProtoReader.EndSubItem(token, reader);
					// The avatar is assigned only for a non-null result. Here tmp is the same
					// reference as obj, so no reassignment of obj is needed.
					if (tmp3 != null) tmp.avatarInfo = tmp3;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeamMember(), reader);
		return obj;
	}

	/// <summary>
	/// Writes teamID when non-zero and teamName when non-null. Each member is then written as its
	/// own length-delimited field-3 entry.
	/// </summary>
	private static void Write(global::sanguoprotocol.CompetitorTeam obj, ProtoWriter writer) {
		if (obj.GetType() != typeof(global::sanguoprotocol.CompetitorTeam)) TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CompetitorTeam), obj.GetType());
		int tmp0 = obj.teamID;
		if (tmp0 != 0) {
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(tmp0, writer);
		}
		string tmp1 = obj.teamName;
		if (tmp1 != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(tmp1, writer);
		}
		System.Collections.Generic.List<global::sanguoprotocol.CompetitorTeamMember> list = obj.members;
		if (list != null) {
			foreach (global::sanguoprotocol.CompetitorTeamMember item in list) {
				// The header byte for field 3 with the length-delimited wire type is 0x1A.
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(item, writer);
				Write(item, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Members are appended to the team's existing list, with one new CompetitorTeamMember created
	/// for each field-3 sub-item.
	/// </summary>
	private static global::sanguoprotocol.CompetitorTeam Read(global::sanguoprotocol.CompetitorTeam obj, ProtoReader reader) {
		int fieldNumber;
		while ((fieldNumber = reader.ReadFieldHeader()) > 0) switch (fieldNumber) {
			case 1:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeam(), reader);
				{
                        obj.teamID = reader.ReadInt32();
				};
				break;
			case 2:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeam(), reader);
				{
					global::sanguoprotocol.CompetitorTeam tmp = obj;
					string value = reader.ReadString();
					if (value != null) tmp.teamName = value;
					obj = tmp;
				};
				break;
			case 3:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeam(), reader);
				{
					global::sanguoprotocol.CompetitorTeam tmp2 = obj;
					System.Collections.Generic.List<global::sanguoprotocol.CompetitorTeamMember> local = tmp2.members, newItems = local;
					if (local == null) local = new System.Collections.Generic.List<global::sanguoprotocol.CompetitorTeamMember>();
					{
						int lastFieldNumber = reader.FieldNumber;
						do {
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// Passing null forces a new member object for each entry, so two
							// entries never collapse into one.
							global::sanguoprotocol.CompetitorTeamMember item = Read((global::sanguoprotocol.CompetitorTeamMember)null, reader);
							ProtoReader.EndSubItem(token, reader);
							local.Add(item);
						} while (reader.TryReadFieldHeader(lastFieldNumber));
					}
					obj = tmp2;
					System.Collections.Generic.List<global::sanguoprotocol.CompetitorTeamMember> result = (newItems == local ? null : local);
					// A list that existed before reading was extended in place, so only a newly
					// created list needs to be assigned.
					if (result != null) tmp2.members = result;
				};
				break;
			default:
				if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeam(), reader);
				reader.SkipField();
				break;
		}
		if (obj == null) ProtoReader.NoteObject(obj = new global::sanguoprotocol.CompetitorTeam(), reader);
		return obj;
	}

}
