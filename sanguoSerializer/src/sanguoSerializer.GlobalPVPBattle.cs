/*
 * Reads and writes the PVP battle message types of the sanguoprotocol namespace in the protobuf
 * wire format, as static overloads on the TypeModel subclass sanguoSerializer. Each Write checks
 * the exact runtime type, then emits fields in ascending field-number order and leaves out most
 * fields that hold zero, null or false. Nested messages go through a StartSubItem/EndSubItem token
 * pair around a call to the matching Write or Read overload. Each Read loops over field headers,
 * creates its instance lazily and registers it with NoteObject, merges nested messages into any
 * object already present, and skips field numbers it does not know. GlobalPVPBattleInfo and
 * GlobalPVPBattleResult both embed GlobalPVPBattleBase, and GlobalPVPBattleInfo also embeds two
 * PVPRegister messages and a PVPBattlePlunderInfo.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Decodes a PVPRegister, with field 1 a nested TroopAbstract stored in abs and field 2 a
	/// nested BattleTroop stored in troop. Passing null creates a new object; passing an existing
	/// object merges the decoded fields into it.
	/// </summary>
	private static sanguoprotocol.PVPRegister Read(sanguoprotocol.PVPRegister instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop
		// stops at the end of this message's bytes and does not run into the enclosing message.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created only when the first field arrives and is recorded with the
				// reader through NoteObject before any nested read runs, so reference tracking in
				// the reader can see it.
				if (instance == null)
				{
					sanguoprotocol.PVPRegister created = new sanguoprotocol.PVPRegister();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.PVPRegister target = instance;
					// The current abs is handed to the nested Read so that a repeated field 1
					// merges into the same TroopAbstract instead of replacing it; when abs is
					// null, the nested Read builds one.
					sanguoprotocol.TroopAbstract abs = instance.abs;
					// StartSubItem reads the length prefix and confines the reader to that many
					// bytes. EndSubItem must get the same token back to restore the outer limit,
					// so each pair has to stay balanced even when the nested Read ends early.
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.TroopAbstract troopAbstract = sanguoSerializer.Read(abs, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					// abs is replaced only when the nested read returns an object, so a null
					// result leaves the earlier value in place.
					if (troopAbstract != null)
					{
						target.abs = troopAbstract;
					}
				}
				continue;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.PVPRegister created = new sanguoprotocol.PVPRegister();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.PVPRegister target = instance;
					sanguoprotocol.BattleTroop troop = instance.troop;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.BattleTroop battleTroop = sanguoSerializer.Read(troop, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (battleTroop != null)
					{
						target.troop = battleTroop;
					}
				}
				continue;
			// An unknown field still forces the instance to exist, so a message holding only
			// unknown fields decodes to an empty PVPRegister. SkipField discards the payload
			// according to its wire type.
			default:
				if (instance == null)
				{
					sanguoprotocol.PVPRegister created = new sanguoprotocol.PVPRegister();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				source.SkipField();
				continue;
			}
		}
		// Reached when the message had no fields at all. For example, a zero-length sub-item still
		// yields a new, registered PVPRegister, so this method does not return null.
		if (instance == null)
		{
			sanguoprotocol.PVPRegister created = new sanguoprotocol.PVPRegister();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Encodes a BattleInfo. Any subclass is rejected through ThrowUnexpectedSubtype, because only
	/// the fields declared on BattleInfo itself are written.
	/// </summary>
	private static void Write(sanguoprotocol.BattleInfo instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.BattleInfo))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BattleInfo), instance.GetType());
		}
		// Fields with default values are omitted. For example, pid == 0 writes no bytes, and a
		// reader then leaves pid at whatever the target object already holds.
		if (instance.pid != 0u)
		{
			// Field 1 with wire type Variant (0) gives the key (1 << 3) | 0 = 8, which is the
			// single byte 0x08, followed by pid as an unsigned varint.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteUInt32(instance.pid, dest);
		}
		if (instance.bid != null)
		{
			// WireType.String is the length-delimited type (2), so field 2's key is (2 << 3) | 2 =
			// 18, then a length and the string bytes. A null bid writes nothing; an empty string
			// still writes the key and a zero length.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.ProtoWriter.WriteString(instance.bid, dest);
		}
		if (instance.time != 0)
		{
			// WriteInt32 encodes a negative time as a ten-byte varint, because the value is
			// sign-extended to 64 bits. Non-negative values take one to five bytes.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.time, dest);
		}
		if (instance.type != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.type, dest);
		}
		if (instance.iround != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.iround, dest);
		}
		if (instance.iGetStar != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.iGetStar, dest);
		}
		if (instance.checkresult != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.checkresult, dest);
		}
		// A bool is written only when true, so false and absent look the same on the wire.
		if (instance.bWin)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteBoolean(instance.bWin, dest);
		}
		// iparam is written unpacked: each element gets its own field 9 key. For example, [3, 5]
		// becomes 0x48 0x03 0x48 0x05. A null or empty list writes nothing, and the Read below
		// accepts both this form and the packed form.
		if (instance.iparam != null)
		{
			List<int> iparam = instance.iparam;
			using (List<int>.Enumerator enumerator = iparam.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
					global::ProtoBuf.ProtoWriter.WriteInt32(current, dest);
				}
			}
		}
		// battledata is written as a length-delimited sub-message on field 10. The nested Write
		// produces its bytes between StartSubItem and EndSubItem, and the writer fills in the
		// length.
		sanguoprotocol.BattleData battledata = instance.battledata;
		if (battledata != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(battledata, dest);
			sanguoSerializer.Write(battledata, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// Field 11 is the last field, so returning early when battleabs is null skips only this
		// field.
		sanguoprotocol.BattleAbstract battleabs = instance.battleabs;
		if (battleabs == null)
		{
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(battleabs, dest);
		sanguoSerializer.Write(battleabs, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
	}
	/// <summary>
	/// Decodes a BattleInfo field by field. Scalar fields overwrite, so when a field number appears
	/// twice the later value wins; iparam appends, and fields 10 and 11 merge into existing
	/// sub-objects.
	/// </summary>
	private static sanguoprotocol.BattleInfo Read(sanguoprotocol.BattleInfo instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				// Field 1 is read as an unsigned 32-bit varint, matching the WriteUInt32 used by
				// Write.
				instance.pid = source.ReadUInt32();
				continue;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.BattleInfo target = instance;
					// bid is assigned only when ReadString returns a non-null string, so an
					// existing bid survives a null result.
					string text = source.ReadString();
					if (text != null)
					{
						target.bid = text;
					}
				}
				continue;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.time = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.type = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.iround = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.iGetStar = source.ReadInt32();
				continue;
			case 7:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.checkresult = source.ReadInt32();
				continue;
			case 8:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.bWin = source.ReadBoolean();
				continue;
			case 9:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.BattleInfo target = instance;
					// Repeated-field merge: new values are appended to the list already on the
					// target. A new list is made only when iparam is null.
					List<int> existing = target.iparam;
					List<int> values = existing;
					if (values == null)
					{
						values = new List<int>();
					}
					// The packed form is a single length-delimited block of varints. HasSubValue
					// keeps returning true until the block's bytes are used up, so every packed
					// value is appended.
					if (source.WireType == global::ProtoBuf.WireType.String)
					{
						global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
						while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
						{
							values.Add(source.ReadInt32());
						}
						global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					else
					{
						// The unpacked form begins positioned on the first value.
						// TryReadFieldHeader takes the next header only when it is field 9 again,
						// so consecutive elements are read in one pass. For example, 9:3, 9:5,
						// 10:… reads 3 and 5, then leaves header 10 for the outer loop.
						int fieldHeader = source.FieldNumber;
						do
						{
							values.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(fieldHeader));
					}
					// A fresh list is assigned back to the target. A list that already existed was
					// extended in place and is not reassigned. For example, iparam null plus wire
					// values 3, 5 assigns [3, 5]; iparam [1] becomes [1, 3, 5].
					List<int> assigned = (existing == values) ? null : values;
					if (assigned != null)
					{
						target.iparam = assigned;
					}
				}
				continue;
			case 10:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.BattleInfo target = instance;
					// The existing battledata is passed in so the nested Read merges into it
					// rather than starting a new object.
					sanguoprotocol.BattleData battledata = instance.battledata;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.BattleData battleData = sanguoSerializer.Read(battledata, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
					if (battleData != null)
					{
						target.battledata = battleData;
					}
				}
				continue;
			case 11:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.BattleInfo target = instance;
					// Field 11 follows the same merge-and-replace-on-non-null steps as field 10,
					// for the BattleAbstract sub-message.
					sanguoprotocol.BattleAbstract battleabs = instance.battleabs;
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.BattleAbstract battleAbstract = sanguoSerializer.Read(battleabs, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
					if (battleAbstract != null)
					{
						target.battleabs = battleAbstract;
					}
				}
				continue;
			default:
				if (instance == null)
				{
					sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				// Unknown field numbers are skipped by wire type, so a BattleInfo carrying extra
				// fields still decodes its known ones.
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			sanguoprotocol.BattleInfo created = new sanguoprotocol.BattleInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Encodes a GlobalPVPBattleBase as nine int32 varint fields numbered 1 through 9, each omitted
	/// when zero. The exact-type check rejects subclasses, as in the other Write overloads.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalPVPBattleBase instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.GlobalPVPBattleBase))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalPVPBattleBase), instance.GetType());
		}
		// attackServer is written first, and the other int fields follow in field-number order, so
		// the output is ordered by field number.
		if (instance.attackServer != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.attackServer, dest);
		}
		if (instance.attackPID != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.attackPID, dest);
		}
		if (instance.defenceServer != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.defenceServer, dest);
		}
		if (instance.defencePID != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.defencePID, dest);
		}
		if (instance.masterServer != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.masterServer, dest);
		}
		if (instance.type != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.type, dest);
		}
		if (instance.param1 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.param1, dest);
		}
		if (instance.param2 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.param2, dest);
		}
		if (instance.param3 != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.param3, dest);
		}
	}
	/// <summary>
	/// Decodes a GlobalPVPBattleBase. Each of fields 1–9 is a plain int32 assignment, so a repeated
	/// field keeps its last value, and a field that is absent keeps the value already on the
	/// instance passed in.
	/// </summary>
	private static sanguoprotocol.GlobalPVPBattleBase Read(sanguoprotocol.GlobalPVPBattleBase instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				// ReadInt32 accepts both the five-byte and the ten-byte varint forms, so negative
				// values written by WriteInt32 come back unchanged.
				instance.attackServer = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.attackPID = source.ReadInt32();
				continue;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.defenceServer = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.defencePID = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.masterServer = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.type = source.ReadInt32();
				continue;
			case 7:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.param1 = source.ReadInt32();
				continue;
			case 8:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.param2 = source.ReadInt32();
				continue;
			case 9:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.param3 = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			sanguoprotocol.GlobalPVPBattleBase created = new sanguoprotocol.GlobalPVPBattleBase();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Encodes a PVPBattlePlunderInfo as five int32 varint fields numbered 1–5, each skipped when
	/// zero.
	/// </summary>
	private static void Write(sanguoprotocol.PVPBattlePlunderInfo instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.PVPBattlePlunderInfo))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.PVPBattlePlunderInfo), instance.GetType());
		}
		if (instance.plunderCardsoul != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.plunderCardsoul, dest);
		}
		if (instance.taskId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.taskId, dest);
		}
		if (instance.csvTaskId != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.csvTaskId, dest);
		}
		if (instance.maxLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.maxLevel, dest);
		}
		if (instance.rewardLevel != 0)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
			global::ProtoBuf.ProtoWriter.WriteInt32(instance.rewardLevel, dest);
		}
	}
	/// <summary>
	/// Decodes a PVPBattlePlunderInfo. Fields 1–5 are assigned directly, and anything else is
	/// skipped.
	/// </summary>
	private static sanguoprotocol.PVPBattlePlunderInfo Read(sanguoprotocol.PVPBattlePlunderInfo instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.plunderCardsoul = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.taskId = source.ReadInt32();
				continue;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.csvTaskId = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.maxLevel = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				instance.rewardLevel = source.ReadInt32();
				continue;
			default:
				if (instance == null)
				{
					sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			sanguoprotocol.PVPBattlePlunderInfo created = new sanguoprotocol.PVPBattlePlunderInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Encodes a GlobalPVPBattleInfo as four nested messages on fields 1, 2, 3 and 5. No field 4 is
	/// written, and the matching Read has no case 4, so a field 4 from any sender goes through the
	/// skip branch.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalPVPBattleInfo instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.GlobalPVPBattleInfo))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalPVPBattleInfo), instance.GetType());
		}
		// baseInfo is a GlobalPVPBattleBase written as a length-delimited sub-message. A null
		// baseInfo omits field 1 entirely.
		sanguoprotocol.GlobalPVPBattleBase baseInfo = instance.baseInfo;
		if (baseInfo != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(baseInfo, dest);
			sanguoSerializer.Write(baseInfo, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// attacker and defence are both PVPRegister and differ only by field number: 2 for
		// attacker, 3 for defence. Swapping these numbers would swap the two sides for any reader.
		sanguoprotocol.PVPRegister attacker = instance.attacker;
		if (attacker != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem(attacker, dest);
			sanguoSerializer.Write(attacker, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
		sanguoprotocol.PVPRegister defence = instance.defence;
		if (defence != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(defence, dest);
			sanguoSerializer.Write(defence, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
		}
		// plunderInfo is the last field, so returning when it is null leaves the earlier fields
		// already written.
		sanguoprotocol.PVPBattlePlunderInfo plunderInfo = instance.plunderInfo;
		if (plunderInfo == null)
		{
			return;
		}
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
		global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoWriter.StartSubItem(plunderInfo, dest);
		sanguoSerializer.Write(plunderInfo, dest);
		global::ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
	}
	/// <summary>
	/// Decodes a GlobalPVPBattleInfo. Each known field is a nested message that is merged into the
	/// current value of its property through the matching Read overload.
	/// </summary>
	private static sanguoprotocol.GlobalPVPBattleInfo Read(sanguoprotocol.GlobalPVPBattleInfo instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.GlobalPVPBattleInfo target = instance;
					sanguoprotocol.GlobalPVPBattleBase baseInfo = instance.baseInfo;
					global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The nested GlobalPVPBattleBase Read creates an object even for an empty
					// sub-item, so field 1 present on the wire always leaves baseInfo non-null.
					sanguoprotocol.GlobalPVPBattleBase globalPVPBattleBase = sanguoSerializer.Read(baseInfo, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token, source);
					if (globalPVPBattleBase != null)
					{
						target.baseInfo = globalPVPBattleBase;
					}
				}
				continue;
			case 2:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.GlobalPVPBattleInfo target = instance;
					sanguoprotocol.PVPRegister attacker = instance.attacker;
					global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// The existing attacker is the merge target, so two field 2 entries combine
					// into one PVPRegister rather than the second replacing the first.
					sanguoprotocol.PVPRegister pVPRegister2 = sanguoSerializer.Read(attacker, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
					if (pVPRegister2 != null)
					{
						target.attacker = pVPRegister2;
					}
				}
				continue;
			case 3:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.GlobalPVPBattleInfo target = instance;
					sanguoprotocol.PVPRegister defence = instance.defence;
					global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// defence uses the same steps as attacker on field 3 and is kept in a separate
					// property.
					sanguoprotocol.PVPRegister pVPRegister = sanguoSerializer.Read(defence, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
					if (pVPRegister != null)
					{
						target.defence = pVPRegister;
					}
				}
				continue;
			case 5:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				{
					sanguoprotocol.GlobalPVPBattleInfo target = instance;
					sanguoprotocol.PVPBattlePlunderInfo plunderInfo = instance.plunderInfo;
					global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
					// Field 5 carries the plunder data and is merged through the
					// PVPBattlePlunderInfo Read.
					sanguoprotocol.PVPBattlePlunderInfo pVPBattlePlunderInfo = sanguoSerializer.Read(plunderInfo, source);
					global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
					if (pVPBattlePlunderInfo != null)
					{
						target.plunderInfo = pVPBattlePlunderInfo;
					}
				}
				continue;
			default:
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				source.SkipField();
				continue;
			}
		}
		if (instance == null)
		{
			sanguoprotocol.GlobalPVPBattleInfo created = new sanguoprotocol.GlobalPVPBattleInfo();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
	/// <summary>
	/// Encodes a GlobalPVPBattleResult: an optional nested baseInfo on field 1, then redwin on
	/// field 2.
	/// </summary>
	private static void Write(sanguoprotocol.GlobalPVPBattleResult instance, global::ProtoBuf.ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.GlobalPVPBattleResult))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalPVPBattleResult), instance.GetType());
		}
		sanguoprotocol.GlobalPVPBattleBase baseInfo = instance.baseInfo;
		if (baseInfo != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
			global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(baseInfo, dest);
			sanguoSerializer.Write(baseInfo, dest);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		// Unlike the other int fields in this class, redwin is written even when it is zero. For
		// example, redwin = 0 still emits 0x10 0x00, so a reader always sees field 2.
		int redwin = instance.redwin;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
		global::ProtoBuf.ProtoWriter.WriteInt32(redwin, dest);
	}
	/// <summary>
	/// Decodes a GlobalPVPBattleResult with an if/else chain that maps to the same cases as a
	/// switch: 1 merges baseInfo, 2 sets redwin, and anything else is skipped.
	/// </summary>
	private static sanguoprotocol.GlobalPVPBattleResult Read(sanguoprotocol.GlobalPVPBattleResult instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (instance == null)
					{
						sanguoprotocol.GlobalPVPBattleResult created = new sanguoprotocol.GlobalPVPBattleResult();
						global::ProtoBuf.ProtoReader.NoteObject(created, source);
						instance = created;
					}
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						sanguoprotocol.GlobalPVPBattleResult created = new sanguoprotocol.GlobalPVPBattleResult();
						global::ProtoBuf.ProtoReader.NoteObject(created, source);
						instance = created;
					}
					// redwin is overwritten on each occurrence, so the last field 2 on the wire
					// wins.
					instance.redwin = source.ReadInt32();
				}
			}
			else
			{
				if (instance == null)
				{
					sanguoprotocol.GlobalPVPBattleResult created = new sanguoprotocol.GlobalPVPBattleResult();
					global::ProtoBuf.ProtoReader.NoteObject(created, source);
					instance = created;
				}
				sanguoprotocol.GlobalPVPBattleResult target = instance;
				// The existing baseInfo is passed to the nested Read so field 1 merges into it,
				// matching the handling in GlobalPVPBattleInfo.
				sanguoprotocol.GlobalPVPBattleBase baseInfo = instance.baseInfo;
				global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.GlobalPVPBattleBase globalPVPBattleBase = sanguoSerializer.Read(baseInfo, source);
				global::ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (globalPVPBattleBase != null)
				{
					target.baseInfo = globalPVPBattleBase;
				}
			}
		}
		// An empty message still produces a registered GlobalPVPBattleResult, so this Read does
		// not return null.
		if (instance == null)
		{
			sanguoprotocol.GlobalPVPBattleResult created = new sanguoprotocol.GlobalPVPBattleResult();
			global::ProtoBuf.ProtoReader.NoteObject(created, source);
			instance = created;
		}
		return instance;
	}
}
