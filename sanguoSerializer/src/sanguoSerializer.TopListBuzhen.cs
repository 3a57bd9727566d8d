/*
 * Holds the protobuf-net read and write routines for the GlobalPlayer, SCTopItem, SCTopList and
 * CSTroopsBuzhenInfo messages and its nested vector2 type, as overloads in this partial
 * serializer. Each Write puts the fields out in ascending field-number order as a header followed
 * by a value, and most fields are left out when they hold their default value. Each Read loops
 * over field headers and creates its target object only when it needs one, so the same method can
 * either build a new instance or merge into one it is given. Nested messages go through the
 * matching Write or Read overload inside StartSubItem/EndSubItem pairs. The overloads nest:
 * SCTopList holds SCTopItems, SCTopItem holds GlobalPlayers and a SelfAvatar, and GlobalPlayer
 * holds a SelfAvatar.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
using System;
using System.Collections.Generic;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Integers are written only when nonzero, and the string and avatar only when non-null, so a
	/// GlobalPlayer with every field at its default writes no bytes at all. For example, with
	/// iRegionId 3 and all else default, the output is the header byte for field 1 as a varint,
	/// then the single byte 3.
	/// </summary>
	private static void Write(GlobalPlayer obj, ProtoWriter writer)
	{
		// The check compares exact types, so a derived instance throws instead of being written
		// with only the base fields.
		if (obj.GetType() != typeof(GlobalPlayer))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GlobalPlayer), obj.GetType());
		}
		int iRegionId = obj.iRegionId;
		if (iRegionId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iRegionId, writer);
		}
		int iServerId = obj.iServerId;
		if (iServerId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iServerId, writer);
		}
		int iPlayerId = obj.iPlayerId;
		if (iPlayerId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iPlayerId, writer);
		}
		string strName = obj.strName;
		// A null name is left out entirely, but an empty string is still written as field 4 with
		// length zero.
		if (strName != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(strName, writer);
		}
		int iShowCard = obj.iShowCard;
		if (iShowCard != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iShowCard, writer);
		}
		int iZhanli = obj.iZhanli;
		if (iZhanli != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iZhanli, writer);
		}
		int iState = obj.iState;
		if (iState != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iState, writer);
		}
		SelfAvatar avatarInfo = obj.avatarInfo;
		// Field 8 is length-delimited. StartSubItem opens the nested body, and EndSubItem, given
		// the same token, closes it once the SelfAvatar overload has written its fields.
		if (avatarInfo != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(avatarInfo, writer);
			Write(avatarInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// When obj is null, a new GlobalPlayer is created on the first field seen and registered with
	/// NoteObject before its fields are set. When obj is not null, fields are merged into it, and a
	/// field that appears twice keeps its last value.
	/// </summary>
	private static GlobalPlayer Read(GlobalPlayer obj, ProtoReader reader)
	{
		// ReadFieldHeader returns 0 at the end of the current message or sub-item bounds, which is
		// what ends this loop for a nested GlobalPlayer.
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			case 1:
				if (obj == null)
				{
					GlobalPlayer globalPlayer = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer, reader);
					obj = globalPlayer;
				}
				obj.iRegionId = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					GlobalPlayer globalPlayer2 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer2, reader);
					obj = globalPlayer2;
				}
				obj.iServerId = reader.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					GlobalPlayer globalPlayer3 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer3, reader);
					obj = globalPlayer3;
				}
				obj.iPlayerId = reader.ReadInt32();
				break;
			case 4:
			{
				if (obj == null)
				{
					GlobalPlayer globalPlayer4 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer4, reader);
					obj = globalPlayer4;
				}
				GlobalPlayer globalPlayer5 = obj;
				string strName = reader.ReadString();
				// The existing strName is replaced only when the read value is not null.
				if (strName != null)
				{
					globalPlayer5.strName = strName;
				}
				break;
			}
			case 5:
				if (obj == null)
				{
					GlobalPlayer globalPlayer6 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer6, reader);
					obj = globalPlayer6;
				}
				obj.iShowCard = reader.ReadInt32();
				break;
			case 6:
				if (obj == null)
				{
					GlobalPlayer globalPlayer7 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer7, reader);
					obj = globalPlayer7;
				}
				obj.iZhanli = reader.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					GlobalPlayer globalPlayer8 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer8, reader);
					obj = globalPlayer8;
				}
				obj.iState = reader.ReadInt32();
				break;
			case 8:
			{
				if (obj == null)
				{
					GlobalPlayer globalPlayer9 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer9, reader);
					obj = globalPlayer9;
				}
				GlobalPlayer globalPlayer10 = obj;
				// The current avatarInfo is passed in so that the nested fields merge into it. If
				// it is null, the SelfAvatar Read builds a new instance instead.
				SelfAvatar avatarInfo = obj.avatarInfo;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				SelfAvatar selfAvatar = sanguoSerializer.Read(avatarInfo, reader);
				ProtoReader.EndSubItem(token, reader);
				// Assigning the result after EndSubItem means the avatar is set only once its
				// sub-item has been fully consumed.
				if (selfAvatar != null)
				{
					globalPlayer10.avatarInfo = selfAvatar;
				}
				break;
			}
			// Unknown field numbers are skipped, not rejected. The object is still created first,
			// so a message holding only unknown fields yields a GlobalPlayer with default values
			// rather than null.
			default:
				if (obj == null)
				{
					GlobalPlayer globalPlayer11 = new GlobalPlayer();
					ProtoReader.NoteObject(globalPlayer11, reader);
					obj = globalPlayer11;
				}
				reader.SkipField();
				break;
			}
		}
		// An empty message, or one with no fields, still returns a fresh registered instance, so
		// this method never returns null.
		if (obj == null)
		{
			GlobalPlayer globalPlayer12 = new GlobalPlayer();
			ProtoReader.NoteObject(globalPlayer12, reader);
			obj = globalPlayer12;
		}
		return obj;
	}

	/// <summary>
	/// The field numbers used are 1 to 4 and 6 to 16. Number 5 is neither written here nor read
	/// below, so an incoming field 5 falls into the default branch and is skipped.
	/// </summary>
	private static void Write(SCTopItem obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SCTopItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCTopItem), obj.GetType());
		}
		int rank = obj.rank;
		if (rank != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(rank, writer);
		}
		int playerID = obj.playerID;
		if (playerID != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(playerID, writer);
		}
		string playername = obj.playername;
		if (playername != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(playername, writer);
		}
		// The 64-bit score is checked against 0L and written as an Int64 varint.
		long score = obj.score;
		if (score != 0L)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt64(score, writer);
		}
		int param = obj.param1;
		if (param != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(param, writer);
		}
		int avatarID = obj.avatarID;
		if (avatarID != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(avatarID, writer);
		}
		string guildName = obj.guildName;
		if (guildName != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			ProtoWriter.WriteString(guildName, writer);
		}
		int serverID = obj.serverID;
		if (serverID != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
			ProtoWriter.WriteInt32(serverID, writer);
		}
		int param2 = obj.param2;
		if (param2 != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(param2, writer);
		}
		string desc = obj.desc;
		if (desc != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(desc, writer);
		}
		SelfAvatar avatarInfo = obj.avatarInfo;
		// The token is declared once and reused by both the avatar sub-item and each team-player
		// sub-item, since every Start is closed before the next one opens.
		SubItemToken token;
		if (avatarInfo != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			token = ProtoWriter.StartSubItem(avatarInfo, writer);
			Write(avatarInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		List<GlobalPlayer> kTeamPlayer = obj.kTeamPlayer;
		// The players are written as a non-packed repeated field: each element gets its own
		// field-13 header and length-delimited body. An empty list writes nothing, exactly like a
		// null one.
		if (kTeamPlayer != null)
		{
			List<GlobalPlayer> list = kTeamPlayer;
			using (List<GlobalPlayer>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GlobalPlayer current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
					token = ProtoWriter.StartSubItem(current, writer);
					// This calls the GlobalPlayer Write above, which skips default fields, so a
					// default player is written as an empty sub-item of length zero.
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		uint recordTime = obj.recordTime;
		// The unsigned recordTime is written with WriteUInt32, and Read uses ReadUInt32, so the
		// two ends agree on being unsigned.
		if (recordTime != 0u)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(recordTime, writer);
		}
		string sparam = obj.sparam1;
		if (sparam != null)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
			ProtoWriter.WriteString(sparam, writer);
		}
		string sparam2 = obj.sparam2;
		if (sparam2 != null)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.String, writer);
			ProtoWriter.WriteString(sparam2, writer);
		}
	}

	/// <summary>
	/// This follows the same lazy-create-and-merge pattern as the GlobalPlayer Read, applied to the
	/// SCTopItem field numbers, and also never returns null.
	/// </summary>
	private static SCTopItem Read(SCTopItem obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			case 1:
				if (obj == null)
				{
					SCTopItem sCTopItem = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem, reader);
					obj = sCTopItem;
				}
				obj.rank = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					SCTopItem sCTopItem2 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem2, reader);
					obj = sCTopItem2;
				}
				obj.playerID = reader.ReadInt32();
				break;
			case 3:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem3 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem3, reader);
					obj = sCTopItem3;
				}
				SCTopItem sCTopItem4 = obj;
				string playername = reader.ReadString();
				if (playername != null)
				{
					sCTopItem4.playername = playername;
				}
				break;
			}
			case 4:
				if (obj == null)
				{
					SCTopItem sCTopItem5 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem5, reader);
					obj = sCTopItem5;
				}
				// Score is read back with ReadInt64, which matches the Int64 it was written as.
				obj.score = reader.ReadInt64();
				break;
			case 6:
				if (obj == null)
				{
					SCTopItem sCTopItem6 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem6, reader);
					obj = sCTopItem6;
				}
				obj.param1 = reader.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					SCTopItem sCTopItem7 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem7, reader);
					obj = sCTopItem7;
				}
				obj.avatarID = reader.ReadInt32();
				break;
			case 8:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem8 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem8, reader);
					obj = sCTopItem8;
				}
				SCTopItem sCTopItem9 = obj;
				string guildName = reader.ReadString();
				if (guildName != null)
				{
					sCTopItem9.guildName = guildName;
				}
				break;
			}
			case 9:
				if (obj == null)
				{
					SCTopItem sCTopItem10 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem10, reader);
					obj = sCTopItem10;
				}
				obj.serverID = reader.ReadInt32();
				break;
			case 10:
				if (obj == null)
				{
					SCTopItem sCTopItem11 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem11, reader);
					obj = sCTopItem11;
				}
				obj.param2 = reader.ReadInt32();
				break;
			case 11:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem12 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem12, reader);
					obj = sCTopItem12;
				}
				SCTopItem sCTopItem13 = obj;
				string desc = reader.ReadString();
				if (desc != null)
				{
					sCTopItem13.desc = desc;
				}
				break;
			}
			case 12:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem14 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem14, reader);
					obj = sCTopItem14;
				}
				SCTopItem sCTopItem15 = obj;
				// As with GlobalPlayer, an existing avatarInfo is used as the merge target rather
				// than being replaced.
				SelfAvatar avatarInfo = obj.avatarInfo;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				SelfAvatar selfAvatar = sanguoSerializer.Read(avatarInfo, reader);
				ProtoReader.EndSubItem(token, reader);
				if (selfAvatar != null)
				{
					sCTopItem15.avatarInfo = selfAvatar;
				}
				break;
			}
			case 13:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem16 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem16, reader);
					obj = sCTopItem16;
				}
				SCTopItem sCTopItem17 = obj;
				// The list already on the object is reused when present, and a new one is made
				// only when it is null. The list local remembers the original reference so the
				// code can tell which case happened.
				List<GlobalPlayer> kTeamPlayer = sCTopItem17.kTeamPlayer;
				List<GlobalPlayer> list = kTeamPlayer;
				if (kTeamPlayer == null)
				{
					kTeamPlayer = new List<GlobalPlayer>();
				}
				// The current field number is captured so the do-while can consume a run of
				// back-to-back field-13 entries in one pass. TryReadFieldHeader moves past a
				// header only when it matches that number.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<GlobalPlayer> target = kTeamPlayer;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed, so each element is a new GlobalPlayer and never merges into
					// an existing entry.
					GlobalPlayer item = sanguoSerializer.Read((GlobalPlayer)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The property is assigned only when a new list was created. For example, if the
				// object starts with a null list and the input has two field-13 entries, a new
				// two-item list is assigned. If the object already had a one-item list, the two
				// are appended to it, giving three items, and no assignment is made.
				List<GlobalPlayer> value = (list == kTeamPlayer) ? null : kTeamPlayer;
				if (value != null)
				{
					sCTopItem17.kTeamPlayer = value;
				}
				break;
			}
			case 14:
				if (obj == null)
				{
					SCTopItem sCTopItem18 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem18, reader);
					obj = sCTopItem18;
				}
				obj.recordTime = reader.ReadUInt32();
				break;
			case 15:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem19 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem19, reader);
					obj = sCTopItem19;
				}
				SCTopItem sCTopItem20 = obj;
				string sparam = reader.ReadString();
				if (sparam != null)
				{
					sCTopItem20.sparam1 = sparam;
				}
				break;
			}
			case 16:
			{
				if (obj == null)
				{
					SCTopItem sCTopItem21 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem21, reader);
					obj = sCTopItem21;
				}
				SCTopItem sCTopItem22 = obj;
				string sparam2 = reader.ReadString();
				if (sparam2 != null)
				{
					sCTopItem22.sparam2 = sparam2;
				}
				break;
			}
			default:
				if (obj == null)
				{
					SCTopItem sCTopItem23 = new SCTopItem();
					ProtoReader.NoteObject(sCTopItem23, reader);
					obj = sCTopItem23;
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			SCTopItem sCTopItem24 = new SCTopItem();
			ProtoReader.NoteObject(sCTopItem24, reader);
			obj = sCTopItem24;
		}
		return obj;
	}

	/// <summary>
	/// Fields 1 to 7 are written in order, with the ranked entries as repeated field 5 between the
	/// reset date and selfScore.
	/// </summary>
	private static void Write(SCTopList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SCTopList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCTopList), obj.GetType());
		}
		int topCsvID = obj.topCsvID;
		if (topCsvID != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(topCsvID, writer);
		}
		bool changed = obj.changed;
		// The flag is written only when true, so false and absent read back the same way.
		if (changed)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(changed, writer);
		}
		int updateDate = obj.updateDate;
		if (updateDate != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(updateDate, writer);
		}
		int nextResetDate = obj.nextResetDate;
		if (nextResetDate != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(nextResetDate, writer);
		}
		List<SCTopItem> topItems = obj.topItems;
		// Each SCTopItem is written as its own field-5 sub-item, and nested team players go inside
		// it, two levels deep.
		if (topItems != null)
		{
			List<SCTopItem> list = topItems;
			using (List<SCTopItem>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SCTopItem current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		long selfScore = obj.selfScore;
		if (selfScore != 0L)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt64(selfScore, writer);
		}
		int selfParam = obj.selfParam;
		if (selfParam != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(selfParam, writer);
		}
	}

	/// <summary>
	/// This Read follows the same pattern, creating the SCTopList on the first field and returning
	/// a fresh instance for empty input.
	/// </summary>
	private static SCTopList Read(SCTopList obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			case 1:
				if (obj == null)
				{
					SCTopList sCTopList = new SCTopList();
					ProtoReader.NoteObject(sCTopList, reader);
					obj = sCTopList;
				}
				obj.topCsvID = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					SCTopList sCTopList2 = new SCTopList();
					ProtoReader.NoteObject(sCTopList2, reader);
					obj = sCTopList2;
				}
				// Because false is never written, this case only runs for a true value or for
				// input from a writer that emits defaults.
				obj.changed = reader.ReadBoolean();
				break;
			case 3:
				if (obj == null)
				{
					SCTopList sCTopList3 = new SCTopList();
					ProtoReader.NoteObject(sCTopList3, reader);
					obj = sCTopList3;
				}
				obj.updateDate = reader.ReadInt32();
				break;
			case 4:
				if (obj == null)
				{
					SCTopList sCTopList4 = new SCTopList();
					ProtoReader.NoteObject(sCTopList4, reader);
					obj = sCTopList4;
				}
				obj.nextResetDate = reader.ReadInt32();
				break;
			case 5:
			{
				if (obj == null)
				{
					SCTopList sCTopList5 = new SCTopList();
					ProtoReader.NoteObject(sCTopList5, reader);
					obj = sCTopList5;
				}
				SCTopList sCTopList6 = obj;
				// Ranked entries are appended to any existing topItems list. The property is
				// replaced only when it was null, following the same reference comparison used for
				// kTeamPlayer.
				List<SCTopItem> topItems = sCTopList6.topItems;
				List<SCTopItem> list = topItems;
				if (topItems == null)
				{
					topItems = new List<SCTopItem>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each entry is read into a new SCTopItem. The nested Read stops at the end of
					// the sub-item, and EndSubItem then checks that the bounds were consumed.
					SCTopItem item = sanguoSerializer.Read((SCTopItem)null, reader);
					ProtoReader.EndSubItem(token, reader);
					topItems.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				List<SCTopItem> value = (list == topItems) ? null : topItems;
				if (value != null)
				{
					sCTopList6.topItems = value;
				}
				break;
			}
			case 6:
				if (obj == null)
				{
					SCTopList sCTopList7 = new SCTopList();
					ProtoReader.NoteObject(sCTopList7, reader);
					obj = sCTopList7;
				}
				obj.selfScore = reader.ReadInt64();
				break;
			case 7:
				if (obj == null)
				{
					SCTopList sCTopList8 = new SCTopList();
					ProtoReader.NoteObject(sCTopList8, reader);
					obj = sCTopList8;
				}
				obj.selfParam = reader.ReadInt32();
				break;
			default:
				if (obj == null)
				{
					SCTopList sCTopList9 = new SCTopList();
					ProtoReader.NoteObject(sCTopList9, reader);
					obj = sCTopList9;
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			SCTopList sCTopList10 = new SCTopList();
			ProtoReader.NoteObject(sCTopList10, reader);
			obj = sCTopList10;
		}
		return obj;
	}

	/// <summary>
	/// Unlike the other messages here, prototype is written with no default check, so field 1 is
	/// present even when its value is 0. Index is left out when it is 0.
	/// </summary>
	private static void Write(CSTroopsBuzhenInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(CSTroopsBuzhenInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CSTroopsBuzhenInfo), obj.GetType());
		}
		int prototype = obj.prototype;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(prototype, writer);
		List<CSTroopsBuzhenInfo.vector2> positions = obj.positions;
		// Each position is its own field-2 sub-item. A null or empty positions list writes
		// nothing.
		if (positions != null)
		{
			using (List<CSTroopsBuzhenInfo.vector2>.Enumerator enumerator = positions.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					CSTroopsBuzhenInfo.vector2 current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					// This calls the vector2 overload at the end of this section, which always
					// writes its three fields.
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		int index = obj.index;
		if (index != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(index, writer);
		}
	}

	/// <summary>
	/// Positions use the same append-or-assign list handling as the other repeated fields.
	/// Prototype and index take the last value read.
	/// </summary>
	private static CSTroopsBuzhenInfo Read(CSTroopsBuzhenInfo obj, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			case 1:
				if (obj == null)
				{
					CSTroopsBuzhenInfo cSTroopsBuzhenInfo = new CSTroopsBuzhenInfo();
					ProtoReader.NoteObject(cSTroopsBuzhenInfo, reader);
					obj = cSTroopsBuzhenInfo;
				}
				obj.prototype = reader.ReadInt32();
				break;
			case 2:
			{
				if (obj == null)
				{
					CSTroopsBuzhenInfo cSTroopsBuzhenInfo2 = new CSTroopsBuzhenInfo();
					ProtoReader.NoteObject(cSTroopsBuzhenInfo2, reader);
					obj = cSTroopsBuzhenInfo2;
				}
				CSTroopsBuzhenInfo cSTroopsBuzhenInfo3 = obj;
				List<CSTroopsBuzhenInfo.vector2> positions = cSTroopsBuzhenInfo3.positions;
				List<CSTroopsBuzhenInfo.vector2> list = positions;
				if (positions == null)
				{
					positions = new List<CSTroopsBuzhenInfo.vector2>();
				}
				// A run of consecutive field-2 entries is consumed in one pass. A later, separate
				// run re-enters this case and appends to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Each position is read into a new vector2 instance because null is passed as
					// the target.
					CSTroopsBuzhenInfo.vector2 item = sanguoSerializer.Read((CSTroopsBuzhenInfo.vector2)null, reader);
					ProtoReader.EndSubItem(token, reader);
					positions.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				List<CSTroopsBuzhenInfo.vector2> value = (list == positions) ? null : positions;
				if (value != null)
				{
					cSTroopsBuzhenInfo3.positions = value;
				}
				break;
			}
			case 3:
				if (obj == null)
				{
					CSTroopsBuzhenInfo cSTroopsBuzhenInfo4 = new CSTroopsBuzhenInfo();
					ProtoReader.NoteObject(cSTroopsBuzhenInfo4, reader);
					obj = cSTroopsBuzhenInfo4;
				}
				obj.index = reader.ReadInt32();
				break;
			default:
				if (obj == null)
				{
					CSTroopsBuzhenInfo cSTroopsBuzhenInfo5 = new CSTroopsBuzhenInfo();
					ProtoReader.NoteObject(cSTroopsBuzhenInfo5, reader);
					obj = cSTroopsBuzhenInfo5;
				}
				reader.SkipField();
				break;
			}
		}
		if (obj == null)
		{
			CSTroopsBuzhenInfo cSTroopsBuzhenInfo6 = new CSTroopsBuzhenInfo();
			ProtoReader.NoteObject(cSTroopsBuzhenInfo6, reader);
			obj = cSTroopsBuzhenInfo6;
		}
		return obj;
	}

	/// <summary>
	/// All three fields are written without default checks. With one-byte headers, each vector2
	/// body takes at least 12 bytes: 5 for fx, 5 for fy, and 2 for zhanfa when it is 0.
	/// </summary>
	private static void Write(CSTroopsBuzhenInfo.vector2 obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(CSTroopsBuzhenInfo.vector2))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CSTroopsBuzhenInfo.vector2), obj.GetType());
		}
		float fx = obj.fx;
		// Fixed32 gives each float exactly four bytes in little-endian order, whatever its value.
		ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
		ProtoWriter.WriteSingle(fx, writer);
		float fy = obj.fy;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
		ProtoWriter.WriteSingle(fy, writer);
		int zhanfa = obj.zhanfa;
		// Zhanfa uses a varint, so small non-negative values take a single byte after the header.
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(zhanfa, writer);
	}
}
