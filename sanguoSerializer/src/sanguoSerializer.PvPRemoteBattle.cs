/*
 * Serializes and parses PvP and remote-battle protocol messages in protobuf format, as part of a
 * TypeModel subclass, with one overload per message type. Each Write method first rejects any
 * subclass of its exact type. It then emits each field as a header followed by a value, in
 * field-number order, and leaves out scalars equal to zero and strings or lists that are null.
 * Each Read method loops over field headers and assigns values by field number, skipping any
 * number it does not know, and creates the target object lazily. SCPvPInfo nests SPvPWarriorInfo
 * and SCPvpPlunderInfo messages through the matching Write and Read overloads, each wrapped in a
 * sub-item token.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Reads field 1 into csvTaskId and field 2 into maxLevel, and skips every other field. If obj
	/// is non-null, fields are merged into that existing instance, so a value absent from the
	/// stream keeps its previous content.
	/// </summary>
	private static SCPvpPlunderInfo Read(SCPvpPlunderInfo obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// The instance is created at the first field of any kind and registered with
					// the reader through NoteObject before anything is assigned to it, so even a
					// skipped field leaves a non-null result.
					if (obj == null)
					{
						SCPvpPlunderInfo sCPvpPlunderInfo = new SCPvpPlunderInfo();
						ProtoReader.NoteObject(sCPvpPlunderInfo, reader);
						obj = sCPvpPlunderInfo;
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						SCPvpPlunderInfo sCPvpPlunderInfo2 = new SCPvpPlunderInfo();
						ProtoReader.NoteObject(sCPvpPlunderInfo2, reader);
						obj = sCPvpPlunderInfo2;
					}
					obj.maxLevel = reader.ReadInt32();
				}
			}
			else
			{
				if (obj == null)
				{
					SCPvpPlunderInfo sCPvpPlunderInfo3 = new SCPvpPlunderInfo();
					ProtoReader.NoteObject(sCPvpPlunderInfo3, reader);
					obj = sCPvpPlunderInfo3;
				}
				obj.csvTaskId = reader.ReadInt32();
			}
		}
		// Reached when the stream held no fields at all (ReadFieldHeader returned 0 at once) and
		// no instance was passed in; an empty message still yields an object with default values
		// rather than null.
		if (obj == null)
		{
			SCPvpPlunderInfo sCPvpPlunderInfo4 = new SCPvpPlunderInfo();
			ProtoReader.NoteObject(sCPvpPlunderInfo4, reader);
			obj = sCPvpPlunderInfo4;
		}
		return obj;
	}

	/// <summary>
	/// Writes an SCPvPInfo using field numbers 2 to 11; no field 1 is emitted.
	/// </summary>
	private static void Write(SCPvPInfo obj, ProtoWriter writer)
	{
		// Only the exact type is accepted, because the code below writes only SCPvPInfo's own
		// members, and a derived type's extra data would otherwise be dropped without notice.
		if (obj.GetType() != typeof(SCPvPInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SCPvPInfo), obj.GetType());
		}
		// Unlike the fields after it, nid is written without a zero check, so field 2 is present
		// in every encoded SCPvPInfo, even when nid is 0.
		int nid = obj.nid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nid, writer);
		int battleType = obj.battleType;
		if (battleType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(battleType, writer);
		}
		int ntargetplayerid = obj.ntargetplayerid;
		if (ntargetplayerid != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(ntargetplayerid, writer);
		}
		int force = obj.force;
		if (force != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(force, writer);
		}
		int intelligence = obj.intelligence;
		if (intelligence != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(intelligence, writer);
		}
		int troops = obj.troops;
		if (troops != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(troops, writer);
		}
		int resourcevalue = obj.resourcevalue;
		if (resourcevalue != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(resourcevalue, writer);
		}
		string strName = obj.strName;
		if (strName != null)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
			ProtoWriter.WriteString(strName, writer);
		}
		// Each warrior gets its own header with field 10, so the list is encoded as repeated
		// length-delimited entries rather than as one block. An empty list writes nothing, and on
		// reading it cannot be told apart from a null list.
		List<SPvPWarriorInfo> list = obj.kWarriorInfo;
		if (list != null)
		{
			using (List<SPvPWarriorInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SPvPWarriorInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
					// StartSubItem and EndSubItem bracket the nested message so that its length
					// prefix covers exactly the bytes written by the SPvPWarriorInfo overload; the
					// token has to be passed back to the same writer.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					sanguoSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		SCPvpPlunderInfo targetPlunderInfo = obj.targetPlunderInfo;
		if (targetPlunderInfo != null)
		{
			// Written only when non-null; the nested message goes through the SCPvpPlunderInfo
			// overload of Write inside its own length-delimited sub-item.
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(targetPlunderInfo, writer);
			Write(targetPlunderInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Parses an SCPvPInfo and merges into obj when one is given. The range check against 8 splits
	/// the field numbers into two groups. Any number that matches no branch, such as 1 or 12, falls
	/// out of the if chains to the SkipField call at the end of the loop.
	/// </summary>
	private static SCPvPInfo Read(SCPvPInfo obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num <= 8)
			{
				if (num == 2)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo, reader);
						obj = sCPvPInfo;
					}
					// Each branch ends with continue, so the SkipField at the bottom of the loop
					// runs only for unrecognised field numbers.
					obj.nid = reader.ReadInt32();
					continue;
				}
				if (num == 3)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo2 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo2, reader);
						obj = sCPvPInfo2;
					}
					obj.battleType = reader.ReadInt32();
					continue;
				}
				if (num == 4)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo3 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo3, reader);
						obj = sCPvPInfo3;
					}
					obj.ntargetplayerid = reader.ReadInt32();
					continue;
				}
				if (num == 5)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo4 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo4, reader);
						obj = sCPvPInfo4;
					}
					obj.force = reader.ReadInt32();
					continue;
				}
				if (num == 6)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo5 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo5, reader);
						obj = sCPvPInfo5;
					}
					obj.intelligence = reader.ReadInt32();
					continue;
				}
				if (num == 7)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo6 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo6, reader);
						obj = sCPvPInfo6;
					}
					obj.troops = reader.ReadInt32();
					continue;
				}
				if (num == 8)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo7 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo7, reader);
						obj = sCPvPInfo7;
					}
					obj.resourcevalue = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (num == 9)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo8 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo8, reader);
						obj = sCPvPInfo8;
					}
					SCPvPInfo sCPvPInfo9 = obj;
					string text = reader.ReadString();
					// A null result does not replace the existing strName, so a previous value is
					// kept in that case.
					if (text != null)
					{
						sCPvPInfo9.strName = text;
					}
					continue;
				}
				if (num == 10)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo10 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo10, reader);
						obj = sCPvPInfo10;
					}
					SCPvPInfo sCPvPInfo11 = obj;
					// The existing list is reused when present, so entries decoded here are
					// appended to it rather than replacing it. A fresh list is created only when
					// the member was null.
					List<SPvPWarriorInfo> list = sCPvPInfo11.kWarriorInfo;
					List<SPvPWarriorInfo> list2 = list;
					if (list == null)
					{
						List<SPvPWarriorInfo> list3 = new List<SPvPWarriorInfo>();
						list = list3;
					}
					// The do/while loop reads the first entry under the header already consumed,
					// and then keeps reading while the next header has the same number. For
					// example, three consecutive field-10 entries are all read in one pass, and
					// TryReadFieldHeader stops at the first header with a different number.
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null makes the SPvPWarriorInfo overload build a new element for
						// each entry instead of merging into an earlier one.
						SPvPWarriorInfo sPvPWarriorInfo = Read((SPvPWarriorInfo)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(sPvPWarriorInfo);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The list is assigned back only when it was newly created here; an existing
					// list has already received the new entries in place. If field 10 shows up
					// again after other fields, this branch runs again and appends to the list
					// stored the first time.
					List<SPvPWarriorInfo> list4 = (list2 != list) ? list : null;
					if (list4 != null)
					{
						sCPvPInfo11.kWarriorInfo = list4;
					}
					continue;
				}
				if (num == 11)
				{
					if (obj == null)
					{
						SCPvPInfo sCPvPInfo12 = new SCPvPInfo();
						ProtoReader.NoteObject(sCPvPInfo12, reader);
						obj = sCPvPInfo12;
					}
					SCPvPInfo sCPvPInfo13 = obj;
					// The current targetPlunderInfo is passed in so that a repeated field 11
					// merges into the same nested object rather than replacing it. When it is
					// null, the SCPvpPlunderInfo overload of Read creates a new one.
					SCPvpPlunderInfo targetPlunderInfo = obj.targetPlunderInfo;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					SCPvpPlunderInfo sCPvpPlunderInfo = Read(targetPlunderInfo, reader);
					ProtoReader.EndSubItem(token, reader);
					if (sCPvpPlunderInfo != null)
					{
						sCPvPInfo13.targetPlunderInfo = sCPvpPlunderInfo;
					}
					continue;
				}
			}
			// Reached only for field numbers no branch handled; SkipField consumes the value
			// according to its wire type so that the next header is read at the right position.
			if (obj == null)
			{
				SCPvPInfo sCPvPInfo14 = new SCPvPInfo();
				ProtoReader.NoteObject(sCPvPInfo14, reader);
				obj = sCPvPInfo14;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			SCPvPInfo sCPvPInfo15 = new SCPvPInfo();
			ProtoReader.NoteObject(sCPvPInfo15, reader);
			obj = sCPvPInfo15;
		}
		return obj;
	}

	/// <summary>
	/// CSStartPvP has a single field, nid, which is written as field 2 with no zero check, so it is
	/// present even when nid is 0.
	/// </summary>
	private static void Write(CSStartPvP obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(CSStartPvP))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(CSStartPvP), obj.GetType());
		}
		int nid = obj.nid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nid, writer);
	}

	/// <summary>
	/// Reads field 2 into nid and skips everything else. A message with no fields produces a new
	/// CSStartPvP whose nid keeps its default value.
	/// </summary>
	private static CSStartPvP Read(CSStartPvP obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 2)
			{
				if (obj == null)
				{
					CSStartPvP cSStartPvP = new CSStartPvP();
					ProtoReader.NoteObject(cSStartPvP, reader);
					obj = cSStartPvP;
				}
				reader.SkipField();
			}
			else
			{
				if (obj == null)
				{
					CSStartPvP cSStartPvP2 = new CSStartPvP();
					ProtoReader.NoteObject(cSStartPvP2, reader);
					obj = cSStartPvP2;
				}
				obj.nid = reader.ReadInt32();
			}
		}
		if (obj == null)
		{
			CSStartPvP cSStartPvP3 = new CSStartPvP();
			ProtoReader.NoteObject(cSStartPvP3, reader);
			obj = cSStartPvP3;
		}
		return obj;
	}

	/// <summary>
	/// Writes SSRemoteBattleReq fields 1 to 7, leaving out each zero or null value.
	/// </summary>
	private static void Write(SSRemoteBattleReq obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SSRemoteBattleReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSRemoteBattleReq), obj.GetType());
		}
		int iReqServerId = obj.iReqServerId;
		if (iReqServerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iReqServerId, writer);
		}
		int iAttackId = obj.iAttackId;
		if (iAttackId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iAttackId, writer);
		}
		int iDefenceId = obj.iDefenceId;
		if (iDefenceId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iDefenceId, writer);
		}
		float fAttackCoef = obj.fAttackCoef;
		// The two coefficients use the 4-byte Fixed32 wire type instead of a varint. The != 0f
		// test is also false for -0f, so a negative zero is left out as well, while NaN compares
		// unequal to zero and is written.
		if (fAttackCoef != 0f)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(fAttackCoef, writer);
		}
		float fDefenceCoef = obj.fDefenceCoef;
		if (fDefenceCoef != 0f)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(fDefenceCoef, writer);
		}
		int iBattleType = obj.iBattleType;
		if (iBattleType != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iBattleType, writer);
		}
		// Each troop string is written under its own field-7 header. A null entry inside the list
		// is handed to WriteString as it is.
		List<string> strTroop = obj.strTroop;
		if (strTroop != null)
		{
			using (List<string>.Enumerator enumerator = strTroop.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					ProtoWriter.WriteString(current, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads SSRemoteBattleReq, splitting the numbers into fields 1 to 4 and fields 5 to 7. Fields
	/// 4 and 5 are read with ReadSingle to match the Fixed32 encoding used by Write.
	/// </summary>
	private static SSRemoteBattleReq Read(SSRemoteBattleReq obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num <= 4)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq, reader);
						obj = sSRemoteBattleReq;
					}
					obj.iReqServerId = reader.ReadInt32();
					continue;
				}
				if (num == 2)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq2 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq2, reader);
						obj = sSRemoteBattleReq2;
					}
					obj.iAttackId = reader.ReadInt32();
					continue;
				}
				if (num == 3)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq3 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq3, reader);
						obj = sSRemoteBattleReq3;
					}
					obj.iDefenceId = reader.ReadInt32();
					continue;
				}
				if (num == 4)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq4 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq4, reader);
						obj = sSRemoteBattleReq4;
					}
					obj.fAttackCoef = reader.ReadSingle();
					continue;
				}
			}
			else
			{
				if (num == 5)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq5 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq5, reader);
						obj = sSRemoteBattleReq5;
					}
					obj.fDefenceCoef = reader.ReadSingle();
					continue;
				}
				if (num == 6)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq6 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq6, reader);
						obj = sSRemoteBattleReq6;
					}
					obj.iBattleType = reader.ReadInt32();
					continue;
				}
				if (num == 7)
				{
					if (obj == null)
					{
						SSRemoteBattleReq sSRemoteBattleReq7 = new SSRemoteBattleReq();
						ProtoReader.NoteObject(sSRemoteBattleReq7, reader);
						obj = sSRemoteBattleReq7;
					}
					SSRemoteBattleReq sSRemoteBattleReq8 = obj;
					// Same pattern as the warrior list: reuse the existing list or create one,
					// read consecutive field-7 strings in one loop, and assign the list back only
					// when it was new.
					List<string> list = sSRemoteBattleReq8.strTroop;
					List<string> list2 = list;
					if (list == null)
					{
						List<string> list3 = new List<string>();
						list = list3;
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						// The strings are appended without a null check, unlike the single string
						// fields elsewhere in this class.
						list.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					List<string> list4 = (list2 != list) ? list : null;
					if (list4 != null)
					{
						sSRemoteBattleReq8.strTroop = list4;
					}
					continue;
				}
			}
			if (obj == null)
			{
				SSRemoteBattleReq sSRemoteBattleReq9 = new SSRemoteBattleReq();
				ProtoReader.NoteObject(sSRemoteBattleReq9, reader);
				obj = sSRemoteBattleReq9;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			SSRemoteBattleReq sSRemoteBattleReq10 = new SSRemoteBattleReq();
			ProtoReader.NoteObject(sSRemoteBattleReq10, reader);
			obj = sSRemoteBattleReq10;
		}
		return obj;
	}

	/// <summary>
	/// Writes SSRemoteBattleRsp fields 1 to 8, leaving out zero numbers and a null strBattleId.
	/// </summary>
	private static void Write(SSRemoteBattleRsp obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(SSRemoteBattleRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SSRemoteBattleRsp), obj.GetType());
		}
		int iRspServerId = obj.iRspServerId;
		if (iRspServerId != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iRspServerId, writer);
		}
		string strBattleId = obj.strBattleId;
		if (strBattleId != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(strBattleId, writer);
		}
		int iAttackId = obj.iAttackId;
		if (iAttackId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iAttackId, writer);
		}
		int iDefenceId = obj.iDefenceId;
		if (iDefenceId != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iDefenceId, writer);
		}
		int iWinner = obj.iWinner;
		if (iWinner != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iWinner, writer);
		}
		// uiEndTime is unsigned and is written with WriteUInt32; Read uses ReadUInt32 to match, so
		// values above int.MaxValue round-trip without turning negative.
		uint uiEndTime = obj.uiEndTime;
		if (uiEndTime != 0u)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteUInt32(uiEndTime, writer);
		}
		int iBattleType = obj.iBattleType;
		if (iBattleType != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iBattleType, writer);
		}
		int iRound = obj.iRound;
		if (iRound != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(iRound, writer);
		}
	}

	/// <summary>
	/// Parses SSRemoteBattleRsp with the same two-group dispatch, split between fields 1 to 4 and
	/// fields 5 to 8. Unknown numbers are skipped, and strBattleId is replaced only by a non-null
	/// string.
	/// </summary>
	private static SSRemoteBattleRsp Read(SSRemoteBattleRsp obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num <= 4)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp, reader);
						obj = sSRemoteBattleRsp;
					}
					obj.iRspServerId = reader.ReadInt32();
					continue;
				}
				if (num == 2)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp2 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp2, reader);
						obj = sSRemoteBattleRsp2;
					}
					SSRemoteBattleRsp sSRemoteBattleRsp3 = obj;
					string text = reader.ReadString();
					if (text != null)
					{
						sSRemoteBattleRsp3.strBattleId = text;
					}
					continue;
				}
				if (num == 3)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp4 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp4, reader);
						obj = sSRemoteBattleRsp4;
					}
					obj.iAttackId = reader.ReadInt32();
					continue;
				}
				if (num == 4)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp5 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp5, reader);
						obj = sSRemoteBattleRsp5;
					}
					obj.iDefenceId = reader.ReadInt32();
					continue;
				}
			}
			else
			{
				if (num == 5)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp6 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp6, reader);
						obj = sSRemoteBattleRsp6;
					}
					obj.iWinner = reader.ReadInt32();
					continue;
				}
				if (num == 6)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp7 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp7, reader);
						obj = sSRemoteBattleRsp7;
					}
					obj.uiEndTime = reader.ReadUInt32();
					continue;
				}
				if (num == 7)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp8 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp8, reader);
						obj = sSRemoteBattleRsp8;
					}
					obj.iBattleType = reader.ReadInt32();
					continue;
				}
				if (num == 8)
				{
					if (obj == null)
					{
						SSRemoteBattleRsp sSRemoteBattleRsp9 = new SSRemoteBattleRsp();
						ProtoReader.NoteObject(sSRemoteBattleRsp9, reader);
						obj = sSRemoteBattleRsp9;
					}
					obj.iRound = reader.ReadInt32();
					continue;
				}
			}
			if (obj == null)
			{
				SSRemoteBattleRsp sSRemoteBattleRsp10 = new SSRemoteBattleRsp();
				ProtoReader.NoteObject(sSRemoteBattleRsp10, reader);
				obj = sSRemoteBattleRsp10;
			}
			reader.SkipField();
		}
		if (obj == null)
		{
			SSRemoteBattleRsp sSRemoteBattleRsp11 = new SSRemoteBattleRsp();
			ProtoReader.NoteObject(sSRemoteBattleRsp11, reader);
			obj = sSRemoteBattleRsp11;
		}
		return obj;
	}

	/// <summary>
	/// Writes a GameEvent as field 1 followed by six repeated fields, one per list, with field
	/// numbers 2 to 7 in the order shown. Every element gets its own header, so each list is
	/// written unpacked, and a null list contributes nothing.
	/// </summary>
	private static void Write(GameEvent obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GameEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GameEvent), obj.GetType());
		}
		// eventtype is left out when it is 0, so a reader sees 0 both for an explicit zero and for
		// an absent field.
		int eventtype = obj.eventtype;
		if (eventtype != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(eventtype, writer);
		}
		List<int> intparam = obj.intparam;
		if (intparam != null)
		{
			using (List<int>.Enumerator enumerator = intparam.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current, writer);
				}
			}
		}
		List<string> strparam = obj.strparam;
		if (strparam != null)
		{
			using (List<string>.Enumerator enumerator2 = strparam.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					string current2 = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					ProtoWriter.WriteString(current2, writer);
				}
			}
		}
		// The 64-bit signed and unsigned lists go through WriteInt64 and WriteUInt64 as varints,
		// so each element takes at most 10 bytes on the wire.
		List<long> int64param = obj.int64param;
		if (int64param != null)
		{
			using (List<long>.Enumerator enumerator3 = int64param.GetEnumerator())
			{
				while (enumerator3.MoveNext())
				{
					long current3 = enumerator3.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt64(current3, writer);
				}
			}
		}
		List<uint> uintparam = obj.uintparam;
		if (uintparam != null)
		{
			using (List<uint>.Enumerator enumerator4 = uintparam.GetEnumerator())
			{
				while (enumerator4.MoveNext())
				{
					uint current4 = enumerator4.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
					ProtoWriter.WriteUInt32(current4, writer);
				}
			}
		}
		List<ulong> uint64param = obj.uint64param;
		if (uint64param != null)
		{
			using (List<ulong>.Enumerator enumerator5 = uint64param.GetEnumerator())
			{
				while (enumerator5.MoveNext())
				{
					ulong current5 = enumerator5.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
					ProtoWriter.WriteUInt64(current5, writer);
				}
			}
		}
		// Each byte array is written as a length-delimited field 7 entry.
		List<byte[]> bytesparam = obj.bytesparam;
		if (bytesparam != null)
		{
			using (List<byte[]>.Enumerator enumerator6 = bytesparam.GetEnumerator())
			{
				while (enumerator6.MoveNext())
				{
					byte[] current6 = enumerator6.Current;
					ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
					ProtoWriter.WriteBytes(current6, writer);
				}
			}
		}
	}
}
