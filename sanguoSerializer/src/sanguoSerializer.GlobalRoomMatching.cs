public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Serializes a room notification into protoWriter as up to five fields, numbered 1 to 5 and
	/// written in ascending order. Every uint field equal to 0 is left out, and so is a null
	/// player_list, so an all-default message produces zero bytes. It pairs with the Read overload
	/// below.
	/// </summary>
	private static void Write(sanguoprotocol.SCNotifyGlobalRoomInfo inst, ProtoBuf.ProtoWriter protoWriter) {
		// This compares exact runtime types, so an instance of any subclass throws instead of
		// being written with this layout.
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.SCNotifyGlobalRoomInfo))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCNotifyGlobalRoomInfo), (inst).GetType());
		}
		// Example: room_state 3 writes header byte 0x08 (field 1 shifted left three bits, plus
		// wire type 0 for varint) and then 0x03. A room_state of 0 writes nothing.
		uint roomState = (inst).room_state;
		if ((roomState) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomState, protoWriter);
		}
		sanguoprotocol.GlobalRoomMemberList playerList = (inst).player_list;
		// A null list emits no field at all, so on the wire it cannot be told apart from a list
		// that was never set.
		if ((playerList) == null) {
		} else {
			// The list is length-delimited, with header byte 0x12 for field 2. StartSubItem and
			// EndSubItem settle the length prefix around the nested body, so the two calls must
			// stay paired with the nested Write between them.
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, protoWriter);
			ProtoBuf.SubItemToken token;
			token = ProtoBuf.ProtoWriter.StartSubItem(playerList, protoWriter);
			// Overload resolution picks the GlobalRoomMemberList writer from the static type of
			// playerList.
			Write(playerList, protoWriter);
			ProtoBuf.ProtoWriter.EndSubItem(token, protoWriter);
		}
		uint masterId = (inst).master_id;
		if ((masterId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(masterId, protoWriter);
		}
		uint roomId = (inst).room_id;
		if ((roomId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomId, protoWriter);
		}
		// The same zero-omission applies here: a start_match_time of 0 looks on the wire exactly
		// like one that was never set.
		uint startMatchTime = (inst).start_match_time;
		if ((startMatchTime) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(startMatchTime, protoWriter);
		}
	}

	/// <summary>
	/// Deserializes a room notification, merging into inst when one is passed in. Fields present in
	/// the stream overwrite, and absent fields keep whatever inst already held. So a zero that the
	/// writer omitted does not reset an existing non-zero value.
	/// </summary>
	private static sanguoprotocol.SCNotifyGlobalRoomInfo Read(sanguoprotocol.SCNotifyGlobalRoomInfo inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. A field number seen twice is read twice, and the later scalar value wins.
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			// The instance is created lazily on the first field and registered with NoteObject
			// before any field is stored into it.
			if ((inst) == (null)) {
				inst = new sanguoprotocol.SCNotifyGlobalRoomInfo();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			switch (fieldNumber) {
			case 1: inst.room_state = protoReader.ReadUInt32();
			break;
			case 2: ProtoBuf.SubItemToken token;
			token = ProtoBuf.ProtoReader.StartSubItem(protoReader);
			// The existing player_list is passed in, so a repeated field 2 is read into that
			// object rather than into a fresh one. The result is assigned only when it is
			// non-null.
			sanguoprotocol.GlobalRoomMemberList playerList = Read(inst.player_list, protoReader);
			ProtoBuf.ProtoReader.EndSubItem(token, protoReader);
			if ((playerList) != (null)) {
				inst.player_list = playerList;
			}
			break;
			case 3: inst.master_id = protoReader.ReadUInt32();
			break;
			case 4: inst.room_id = protoReader.ReadUInt32();
			break;
			case 5: inst.start_match_time = protoReader.ReadUInt32();
			break;
			// Unknown field numbers are skipped according to their wire type, so a payload
			// carrying extra fields still decodes.
			default: protoReader.SkipField();
			break;
			}
		}
		// An empty payload ends the loop before any field is read, so the instance is created here
		// instead. This method therefore never returns null.
		if ((inst) == (null)) {
			inst = new sanguoprotocol.SCNotifyGlobalRoomInfo();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Writes only room_id, as field 1. A room_id of 0 yields an empty message, which Read turns
	/// back into a fresh instance when it starts from null.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalAddToRoom inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.CSReqGlobalAddToRoom))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalAddToRoom), (inst).GetType());
		}
		uint roomId = (inst).room_id;
		if ((roomId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomId, protoWriter);
		}
	}

	/// <summary>
	/// This single-field reader uses if/else where the multi-field readers use a switch. It stores
	/// field 1 and skips every other field number.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalAddToRoom Read(sanguoprotocol.CSReqGlobalAddToRoom inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.CSReqGlobalAddToRoom();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			// Field 1 is read as a varint regardless of the wire type in the header.
			if ((fieldNumber) == (1)) {
				inst.room_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.CSReqGlobalAddToRoom();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Same single-field layout as the add-to-room request, with kicked_id carried as field 1.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalKickOffFromRoom inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.CSReqGlobalKickOffFromRoom))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalKickOffFromRoom), (inst).GetType());
		}
		// Example: kicked_id 300 becomes header 0x08 followed by the two varint bytes 0xAC 0x02.
		// Values up to 127 take a single byte.
		uint kickedId = (inst).kicked_id;
		if ((kickedId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(kickedId, protoWriter);
		}
	}

	/// <summary>
	/// Reads kicked_id from field 1. With no field in the stream, the returned instance keeps
	/// whatever kicked_id its constructor left.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalKickOffFromRoom Read(sanguoprotocol.CSReqGlobalKickOffFromRoom inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.CSReqGlobalKickOffFromRoom();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.kicked_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.CSReqGlobalKickOffFromRoom();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// invitee_id uses the same field-1 varint encoding, and an invitee_id of 0 is never sent.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalInviteToRoom inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.CSReqGlobalInviteToRoom))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalInviteToRoom), (inst).GetType());
		}
		uint inviteeId = (inst).invitee_id;
		if ((inviteeId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(inviteeId, protoWriter);
		}
	}

	/// <summary>
	/// Same lazy-create, skip-unknown, never-null pattern as the other readers, restoring
	/// invitee_id from field 1.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalInviteToRoom Read(sanguoprotocol.CSReqGlobalInviteToRoom inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.CSReqGlobalInviteToRoom();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.invitee_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.CSReqGlobalInviteToRoom();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Carries room_id as field 1, byte-for-byte identical to CSReqGlobalAddToRoom. A receiver must
	/// therefore already know which message type it is decoding.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalAnswerToEnterRoom inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.CSReqGlobalAnswerToEnterRoom))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalAnswerToEnterRoom), (inst).GetType());
		}
		uint roomId = (inst).room_id;
		if ((roomId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomId, protoWriter);
		}
	}

	/// <summary>
	/// Restores room_id from field 1. Any other field number is skipped rather than rejected.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalAnswerToEnterRoom Read(sanguoprotocol.CSReqGlobalAnswerToEnterRoom inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.CSReqGlobalAnswerToEnterRoom();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.room_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.CSReqGlobalAnswerToEnterRoom();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// new_master_id goes out as field 1 only when it is non-zero.
	/// </summary>
	private static void Write(sanguoprotocol.CSReqGlobalChangeMaster inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.CSReqGlobalChangeMaster))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalChangeMaster), (inst).GetType());
		}
		uint newMasterId = (inst).new_master_id;
		if ((newMasterId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(newMasterId, protoWriter);
		}
	}

	/// <summary>
	/// Reads new_master_id from field 1. If an existing instance is passed in and the field is
	/// absent, its previous new_master_id survives.
	/// </summary>
	private static sanguoprotocol.CSReqGlobalChangeMaster Read(sanguoprotocol.CSReqGlobalChangeMaster inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.CSReqGlobalChangeMaster();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.new_master_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.CSReqGlobalChangeMaster();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Two independent varint fields, each omitted when 0. Example: room_id 5 and master_id 0
	/// produce just the two bytes 0x08 0x05.
	/// </summary>
	private static void Write(sanguoprotocol.SSReqGlobalGoMatching inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.SSReqGlobalGoMatching))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalGoMatching), (inst).GetType());
		}
		uint roomId = (inst).room_id;
		if ((roomId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomId, protoWriter);
		}
		uint masterId = (inst).master_id;
		if ((masterId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(masterId, protoWriter);
		}
	}

	/// <summary>
	/// Dispatches on the field number, so room_id and master_id are accepted in either order in the
	/// stream.
	/// </summary>
	private static sanguoprotocol.SSReqGlobalGoMatching Read(sanguoprotocol.SSReqGlobalGoMatching inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.SSReqGlobalGoMatching();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			switch (fieldNumber) {
			case 1: inst.room_id = protoReader.ReadUInt32();
			break;
			case 2: inst.master_id = protoReader.ReadUInt32();
			break;
			default: protoReader.SkipField();
			break;
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.SSReqGlobalGoMatching();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// SSReqGlobalCancelMatching and SSGlobalCancelMatching share one layout, master_id as field 1,
	/// so their encoded bytes are interchangeable.
	/// </summary>
	private static void Write(sanguoprotocol.SSReqGlobalCancelMatching inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.SSReqGlobalCancelMatching))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSReqGlobalCancelMatching), (inst).GetType());
		}
		uint masterId = (inst).master_id;
		if ((masterId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(masterId, protoWriter);
		}
	}

	/// <summary>
	/// Restores master_id from field 1, creating the instance even for an empty payload.
	/// </summary>
	private static sanguoprotocol.SSReqGlobalCancelMatching Read(sanguoprotocol.SSReqGlobalCancelMatching inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.SSReqGlobalCancelMatching();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.master_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.SSReqGlobalCancelMatching();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Same single master_id field as the cancel request above. Only the target type of the
	/// exact-type check differs.
	/// </summary>
	private static void Write(sanguoprotocol.SSGlobalCancelMatching inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.SSGlobalCancelMatching))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSGlobalCancelMatching), (inst).GetType());
		}
		uint masterId = (inst).master_id;
		if ((masterId) == (default(uint))) {
		} else {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(masterId, protoWriter);
		}
	}

	/// <summary>
	/// Reads master_id from field 1 and skips anything else.
	/// </summary>
	private static sanguoprotocol.SSGlobalCancelMatching Read(sanguoprotocol.SSGlobalCancelMatching inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.SSGlobalCancelMatching();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			if ((fieldNumber) == (1)) {
				inst.master_id = protoReader.ReadUInt32();
			} else {
				protoReader.SkipField();
			}
		}
		if ((inst) == (null)) {
			inst = new sanguoprotocol.SSGlobalCancelMatching();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}

	/// <summary>
	/// Writes a player entry as up to thirteen fields in ascending order: a string at field 2, a
	/// nested SelfAvatar at field 13, and uint varints for all the others. Each is omitted when it
	/// holds its default value.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalWarBuildingPlayerNode inst, ProtoBuf.ProtoWriter protoWriter) {
		if (((object)(inst).GetType()) != (typeof(sanguoprotocol.GlobalWarBuildingPlayerNode))) {
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarBuildingPlayerNode), (inst).GetType());
		}
		uint playerId = (inst).player_id;
		if ((playerId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(playerId, protoWriter);
		}
		string playerName = (inst).player_name;
		// default(string) is null, so only a null name is skipped. An empty string is still
		// written, as header 0x12 followed by a zero length byte.
		if ((playerName) != (default(string))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, protoWriter);
			ProtoBuf.ProtoWriter.WriteString(playerName, protoWriter);
		}
		uint avatarId = (inst).avatar_id;
		if ((avatarId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(avatarId, protoWriter);
		}
		uint serverId = (inst).server_id;
		if ((serverId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(serverId, protoWriter);
		}
		uint roomId = (inst).room_id;
		if ((roomId) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomId, protoWriter);
		}
		uint roomTitle = (inst).room_title;
		if ((roomTitle) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roomTitle, protoWriter);
		}
		uint winCount = (inst).win_count;
		if ((winCount) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(winCount, protoWriter);
		}
		uint battleCount = (inst).battle_count;
		if ((battleCount) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(battleCount, protoWriter);
		}
		uint tiredLayer = (inst).tired_layer;
		if ((tiredLayer) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(tiredLayer, protoWriter);
		}
		uint fighting = (inst).fighting;
		if ((fighting) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(fighting, protoWriter);
		}
		uint buyBattleCount = (inst).buy_battle_count;
		if ((buyBattleCount) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(buyBattleCount, protoWriter);
		}
		uint roundContribution = (inst).round_contribution;
		if ((roundContribution) != (default(uint))) {
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, protoWriter);
			ProtoBuf.ProtoWriter.WriteUInt32(roundContribution, protoWriter);
		}
		sanguoprotocol.SelfAvatar avatarInfo = (inst).avatarInfo;
		if ((avatarInfo) != (null)) {
			// Header byte for field 13 with wire type 2 is 0x6A. The avatar body follows, framed
			// by the StartSubItem and EndSubItem pair.
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, protoWriter);
			ProtoBuf.SubItemToken token;
			token = ProtoBuf.ProtoWriter.StartSubItem(avatarInfo, protoWriter);
			// Overload resolution selects the SelfAvatar writer from the static type of
			// avatarInfo.
			Write(avatarInfo, protoWriter);
			ProtoBuf.ProtoWriter.EndSubItem(token, protoWriter);
		}
	}

	/// <summary>
	/// Restores a player entry, with each of the thirteen fields handled by its own case. As with
	/// the other readers, values already in a passed-in inst persist for any field the stream
	/// omits.
	/// </summary>
	private static sanguoprotocol.GlobalWarBuildingPlayerNode Read(sanguoprotocol.GlobalWarBuildingPlayerNode inst, ProtoBuf.ProtoReader protoReader) {
		int fieldNumber;
		while ((((fieldNumber = protoReader.ReadFieldHeader())) > (0))) {
			if ((inst) == (null)) {
				inst = new sanguoprotocol.GlobalWarBuildingPlayerNode();
				ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
			}
			switch (fieldNumber) {
			case 1: inst.player_id = protoReader.ReadUInt32();
			break;
			// A null result leaves the existing player_name untouched instead of clearing it.
			case 2: string playerName = protoReader.ReadString();
			if ((playerName) != (null)) {
				inst.player_name = playerName;
			}
			break;
			case 3: inst.avatar_id = protoReader.ReadUInt32();
			break;
			case 4: inst.server_id = protoReader.ReadUInt32();
			break;
			case 5: inst.room_id = protoReader.ReadUInt32();
			break;
			case 6: inst.room_title = protoReader.ReadUInt32();
			break;
			case 7: inst.win_count = protoReader.ReadUInt32();
			break;
			case 8: inst.battle_count = protoReader.ReadUInt32();
			break;
			case 9: inst.tired_layer = protoReader.ReadUInt32();
			break;
			case 10: inst.fighting = protoReader.ReadUInt32();
			break;
			case 11: inst.buy_battle_count = protoReader.ReadUInt32();
			break;
			case 12: inst.round_contribution = protoReader.ReadUInt32();
			break;
			case 13: ProtoBuf.SubItemToken token;
			token = ProtoBuf.ProtoReader.StartSubItem(protoReader);
			// The current avatarInfo is handed to the nested reader, so a second field 13 is read
			// into the same object. The result replaces the field only when it is non-null.
			sanguoprotocol.SelfAvatar avatarInfo = Read(inst.avatarInfo, protoReader);
			ProtoBuf.ProtoReader.EndSubItem(token, protoReader);
			if ((avatarInfo) != (null)) {
				inst.avatarInfo = avatarInfo;
			}
			break;
			default: protoReader.SkipField();
			break;
			}
		}
		// Guarantees a non-null result even when the sub-item or stream held no fields.
		if ((inst) == (null)) {
			inst = new sanguoprotocol.GlobalWarBuildingPlayerNode();
			ProtoBuf.ProtoReader.NoteObject(inst, protoReader);
		}
		return inst;
	}
}
