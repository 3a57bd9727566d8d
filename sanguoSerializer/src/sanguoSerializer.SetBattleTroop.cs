/*
 * Hand-written protobuf-net serializer routines for the battle-troop messages, as Write/Read
 * overload pairs on the partial TypeModel subclass. Each Write checks the exact runtime type, then
 * emits each field with a tag made from its field number and wire type, omitting zero scalars and
 * null references. Nested messages are written between StartSubItem and EndSubItem, which frame
 * the nested bytes as a length-delimited field. Each Read loops over field headers and dispatches
 * on the field number, creating the target object on first use. Nested and repeated fields call
 * the matching overload for the element type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Emits up to three fields, in field-number order, into the writer's current message or
	/// sub-item.
	/// </summary>
	private static void Write(sanguoprotocol.TroopEquip obj, ProtoWriter dest)
	{
		// Only the exact TroopEquip type is accepted; a derived instance throws instead of having
		// its extra members silently dropped.
		if(obj.GetType() != typeof (sanguoprotocol.TroopEquip)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.TroopEquip), obj.GetType());
		{
			int __val = obj.nCsvId;
			// Field 1 as a varint has tag (1 << 3) | 0 = 8; a value of 0 writes nothing, so a
			// reader sees the field as absent and keeps its default.
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			float __val = obj.fPosX;
			// Fixed32 gives tag (2 << 3) | 5 = 21 and four bytes. Because -0.0f == 0.0f, negative
			// zero is also omitted and reads back as positive zero.
			if (__val != default(float)) { ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest); ProtoWriter.WriteSingle(__val, dest); }
		}
		{
			float __val = obj.fPosY;
			if (__val != default(float)) { ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest); ProtoWriter.WriteSingle(__val, dest); }
		}
	}
	/// <summary>
	/// Fills obj if one is passed, otherwise creates one, so the same routine serves both fresh
	/// reads and merges into an existing instance.
	/// </summary>
	private static sanguoprotocol.TroopEquip Read(sanguoprotocol.TroopEquip obj, ProtoReader source)
	{
		// ReadFieldHeader returns 0 at the end of the input or the end of the enclosing sub-item,
		// which ends the loop. A later occurrence of the same field overwrites the earlier value.
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			// The object is built lazily and registered with NoteObject right after construction,
			// before any member is read.
			case 1: if(obj==null){obj = new sanguoprotocol.TroopEquip();ProtoReader.NoteObject(obj, source);} obj.nCsvId = source.ReadInt32(); break;
			case 2: if(obj==null){obj = new sanguoprotocol.TroopEquip();ProtoReader.NoteObject(obj, source);} obj.fPosX = source.ReadSingle(); break;
			case 3: if(obj==null){obj = new sanguoprotocol.TroopEquip();ProtoReader.NoteObject(obj, source);} obj.fPosY = source.ReadSingle(); break;
			// Unknown field numbers are skipped whatever their wire type, so messages with extra
			// fields still parse.
			default: if(obj==null){obj = new sanguoprotocol.TroopEquip();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		// A message with no fields at all still returns a new default instance rather than null.
		if(obj==null){obj = new sanguoprotocol.TroopEquip();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Writes the index as a scalar and the two references as nested, length-delimited messages.
	/// </summary>
	private static void Write(sanguoprotocol.TroopData obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.TroopData)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.TroopData), obj.GetType());
		// One token variable is shared by both nested writes. Each StartSubItem must be paired
		// with its EndSubItem before the next one starts.
		SubItemToken expected;
		{
			int __val = obj.iTroopIndex;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			var tmp = obj.abstractTroop;
			if(tmp != null) {
				// The header must precede StartSubItem, and EndSubItem must follow the nested
				// Write, so the length prefix covers exactly the nested bytes.
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(expected, dest);
			}
		}
		{
			var tmp = obj.battleTroop;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(expected, dest);
			}
		}
	}
	/// <summary>
	/// Same loop shape as the TroopEquip reader, with two nested-message fields.
	/// </summary>
	private static sanguoprotocol.TroopData Read(sanguoprotocol.TroopData obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.TroopData();ProtoReader.NoteObject(obj, source);} obj.iTroopIndex = source.ReadInt32(); break;
			// The current abstractTroop is passed into the nested Read, so a repeated field 2
			// merges into the existing object instead of replacing it. The result is stored only
			// when non-null.
			case 2: if(obj==null){obj = new sanguoprotocol.TroopData();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.abstractTroop; var tk = ProtoReader.StartSubItem(source); var newval = Read(val, source); ProtoReader.EndSubItem(tk, source); if(newval != null) tmp.abstractTroop = newval; } break;
			// Same merge behaviour as field 2, applied to battleTroop.
			case 3: if(obj==null){obj = new sanguoprotocol.TroopData();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.battleTroop; var tk = ProtoReader.StartSubItem(source); var newval = Read(val, source); ProtoReader.EndSubItem(tk, source); if(newval != null) tmp.battleTroop = newval; } break;
			default: if(obj==null){obj = new sanguoprotocol.TroopData();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.TroopData();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// The repeated int field is always written unpacked, with one header per element.
	/// </summary>
	private static void Write(sanguoprotocol.CSLoadBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.CSLoadBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.CSLoadBattleTroop), obj.GetType());
		{
			int __val = obj.iBattleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// For iTroopIndex = [3, 5] this emits 0x10 0x03 0x10 0x05, where tag 0x10 is field 2
			// as a varint. A null or empty list writes nothing.
			var arr = obj.iTroopIndex;	if(arr!=null) { foreach (int __val in arr) {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest);} }
		}
	}
	/// <summary>
	/// Accepts field 2 both unpacked and packed, so either encoding from a peer is understood.
	/// </summary>
	private static sanguoprotocol.CSLoadBattleTroop Read(sanguoprotocol.CSLoadBattleTroop obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.CSLoadBattleTroop();ProtoReader.NoteObject(obj, source);} obj.iBattleType = source.ReadInt32(); break;
			// Values are appended to any existing list. A new list is made only when the member is
			// null, and orig remembers which case applied.
			case 2: if(obj==null){obj = new sanguoprotocol.CSLoadBattleTroop();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.iTroopIndex; var orig = val; if(val == null) {val = new List<int>();}
			// A non-length-delimited header means unpacked: read one value, then keep reading
			// while the next header carries the same field number. Packed input such as 0x12 0x02
			// 0x03 0x05 goes to the else branch, which reads varints until the sub-item's length
			// is used up.
			if(source.WireType != WireType.String) { int field = source.FieldNumber; do {val.Add(source.ReadInt32()); } while ( source.TryReadFieldHeader(field)); }
			else { var tk = ProtoReader.StartSubItem(source); while(ProtoReader.HasSubValue(WireType.Variant, source)) { val.Add(source.ReadInt32());} ProtoReader.EndSubItem(tk, source); }
			// The member is assigned only when a new list was created; an existing list was
			// already filled in place.
			if(orig != val) {tmp.iTroopIndex = val;} } break;
			default: if(obj==null){obj = new sanguoprotocol.CSLoadBattleTroop();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.CSLoadBattleTroop();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// The single field is written only when it is non-zero.
	/// </summary>
	private static void Write(sanguoprotocol.CSCopyBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.CSCopyBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.CSCopyBattleTroop), obj.GetType());
		{
			int __val = obj.dstBattleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
	}
	/// <summary>
	/// With field 1 missing, dstBattleType keeps whatever the constructor gave it.
	/// </summary>
	private static sanguoprotocol.CSCopyBattleTroop Read(sanguoprotocol.CSCopyBattleTroop obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.CSCopyBattleTroop();ProtoReader.NoteObject(obj, source);} obj.dstBattleType = source.ReadInt32(); break;
			default: if(obj==null){obj = new sanguoprotocol.CSCopyBattleTroop();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.CSCopyBattleTroop();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Writes two scalars, two repeated nested messages and one more scalar, in field-number order
	/// 1 to 5.
	/// </summary>
	private static void Write(sanguoprotocol.CSSetBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.CSSetBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.CSSetBattleTroop), obj.GetType());
		SubItemToken expected;
		{
			int __val = obj.battleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			int __val = obj.troopIndex;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// Each list element becomes its own field-3 entry with its own length prefix, written
			// by the matching TroopWarrior overload.
			var arr = obj.troopWarrior;	if(arr!=null) { foreach (sanguoprotocol.TroopWarrior __val in arr) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(__val, dest);
				Write(__val, dest);
				ProtoWriter.EndSubItem(expected, dest);
			} }
		}
		{
			int __val = obj.jianghunIndex;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// Same framing as troopWarrior, under field 5, using the TroopEquip writer above.
			var arr = obj.troopEquip;	if(arr!=null) { foreach (sanguoprotocol.TroopEquip __val in arr) {
				ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(__val, dest);
				Write(__val, dest);
				ProtoWriter.EndSubItem(expected, dest);
			} }
		}
	}
	/// <summary>
	/// Mirrors the writer; the repeated message fields are read element by element.
	/// </summary>
	private static sanguoprotocol.CSSetBattleTroop Read(sanguoprotocol.CSSetBattleTroop obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} obj.battleType = source.ReadInt32(); break;
			case 2: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} obj.troopIndex = source.ReadInt32(); break;
			// Each element is read with a null target, so every entry becomes a new object.
			// Consecutive field-3 entries are taken in one pass. A later, non-adjacent run
			// re-enters this case and appends to the same list.
			case 3: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.troopWarrior; var orig = val; if(val == null) {val = new List<sanguoprotocol.TroopWarrior>();}
			{int field = source.FieldNumber; do {SubItemToken tk = ProtoReader.StartSubItem(source);val.Add(Read((sanguoprotocol.TroopWarrior)null, source));ProtoReader.EndSubItem(tk, source); } while ( source.TryReadFieldHeader(field)); }
			if(orig != val) {tmp.troopWarrior = val;} } break;
			// A repeated scalar field 4 keeps only the last value read.
			case 4: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} obj.jianghunIndex = source.ReadInt32(); break;
			// Same element-by-element reading as field 3, with each entry parsed by the TroopEquip
			// reader above.
			case 5: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.troopEquip; var orig = val; if(val == null) {val = new List<sanguoprotocol.TroopEquip>();}
			{int field = source.FieldNumber; do {SubItemToken tk = ProtoReader.StartSubItem(source);val.Add(Read((sanguoprotocol.TroopEquip)null, source));ProtoReader.EndSubItem(tk, source); } while ( source.TryReadFieldHeader(field)); }
			if(orig != val) {tmp.troopEquip = val;} } break;
			default: if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.CSSetBattleTroop();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Same layout as CSLoadBattleTroop, with the repeated ints held in iOrder.
	/// </summary>
	private static void Write(sanguoprotocol.CSChangeBattleTroopOrder obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.CSChangeBattleTroopOrder)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.CSChangeBattleTroopOrder), obj.GetType());
		{
			int __val = obj.iBattleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// Element order is kept on the wire, so the reader rebuilds iOrder in the same
			// sequence.
			var arr = obj.iOrder;	if(arr!=null) { foreach (int __val in arr) {ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest);} }
		}
	}
	private static sanguoprotocol.CSChangeBattleTroopOrder Read(sanguoprotocol.CSChangeBattleTroopOrder obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.CSChangeBattleTroopOrder();ProtoReader.NoteObject(obj, source);} obj.iBattleType = source.ReadInt32(); break;
			// Accepts packed or unpacked input and appends to any existing iOrder, as in
			// CSLoadBattleTroop.
			case 2: if(obj==null){obj = new sanguoprotocol.CSChangeBattleTroopOrder();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.iOrder; var orig = val; if(val == null) {val = new List<int>();}
			if(source.WireType != WireType.String) { int field = source.FieldNumber; do {val.Add(source.ReadInt32()); } while ( source.TryReadFieldHeader(field)); }
			else { var tk = ProtoReader.StartSubItem(source); while(ProtoReader.HasSubValue(WireType.Variant, source)) { val.Add(source.ReadInt32());} ProtoReader.EndSubItem(tk, source); }
			if(orig != val) {tmp.iOrder = val;} } break;
			default: if(obj==null){obj = new sanguoprotocol.CSChangeBattleTroopOrder();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.CSChangeBattleTroopOrder();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Each TroopData entry is written as its own length-delimited field 2 through the TroopData
	/// writer above.
	/// </summary>
	private static void Write(sanguoprotocol.SCLoadBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.SCLoadBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.SCLoadBattleTroop), obj.GetType());
		SubItemToken expected;
		{
			int __val = obj.iBattleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// A null list is skipped entirely. An empty list also emits nothing, so both read back
			// the same way.
			var arr = obj.troopData;	if(arr!=null) { foreach (sanguoprotocol.TroopData __val in arr) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(__val, dest);
				Write(__val, dest);
				ProtoWriter.EndSubItem(expected, dest);
			} }
		}
	}
	/// <summary>
	/// Reads a list of TroopData, each parsed into a new object by the TroopData reader above.
	/// </summary>
	private static sanguoprotocol.SCLoadBattleTroop Read(sanguoprotocol.SCLoadBattleTroop obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.SCLoadBattleTroop();ProtoReader.NoteObject(obj, source);} obj.iBattleType = source.ReadInt32(); break;
			// Entries are added in wire order. NoteObject inside each element read registers the
			// element objects as they are built.
			case 2: if(obj==null){obj = new sanguoprotocol.SCLoadBattleTroop();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.troopData; var orig = val; if(val == null) {val = new List<sanguoprotocol.TroopData>();}
			{int field = source.FieldNumber; do {SubItemToken tk = ProtoReader.StartSubItem(source);val.Add(Read((sanguoprotocol.TroopData)null, source));ProtoReader.EndSubItem(tk, source); } while ( source.TryReadFieldHeader(field)); }
			if(orig != val) {tmp.troopData = val;} } break;
			default: if(obj==null){obj = new sanguoprotocol.SCLoadBattleTroop();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.SCLoadBattleTroop();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Same shape as SCLoadBattleTroop, but the scalar is dstBattleType.
	/// </summary>
	private static void Write(sanguoprotocol.SCCopyBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.SCCopyBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.SCCopyBattleTroop), obj.GetType());
		SubItemToken expected;
		{
			int __val = obj.dstBattleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			var arr = obj.troopData;	if(arr!=null) { foreach (sanguoprotocol.TroopData __val in arr) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(__val, dest);
				Write(__val, dest);
				ProtoWriter.EndSubItem(expected, dest);
			} }
		}
	}
	/// <summary>
	/// Identical list handling to SCLoadBattleTroop; only the scalar member differs.
	/// </summary>
	private static sanguoprotocol.SCCopyBattleTroop Read(sanguoprotocol.SCCopyBattleTroop obj, ProtoReader source)
	{
		int num; while ((num = source.ReadFieldHeader()) > 0)  switch(num) {
			case 1: if(obj==null){obj = new sanguoprotocol.SCCopyBattleTroop();ProtoReader.NoteObject(obj, source);} obj.dstBattleType = source.ReadInt32(); break;
			// Appends to troopData if it already exists, so reading into a reused object keeps
			// earlier entries.
			case 2: if(obj==null){obj = new sanguoprotocol.SCCopyBattleTroop();ProtoReader.NoteObject(obj, source);} {var tmp = obj; var val = obj.troopData; var orig = val; if(val == null) {val = new List<sanguoprotocol.TroopData>();}
			{int field = source.FieldNumber; do {SubItemToken tk = ProtoReader.StartSubItem(source);val.Add(Read((sanguoprotocol.TroopData)null, source));ProtoReader.EndSubItem(tk, source); } while ( source.TryReadFieldHeader(field)); }
			if(orig != val) {tmp.troopData = val;} } break;
			default: if(obj==null){obj = new sanguoprotocol.SCCopyBattleTroop();ProtoReader.NoteObject(obj, source);} source.SkipField(); break;
		}
		if(obj==null){obj = new sanguoprotocol.SCCopyBattleTroop();ProtoReader.NoteObject(obj, source);}
		return obj;
	}

	/// <summary>
	/// Carries a single TroopData rather than a list; the scalar goes first and the nested message
	/// follows as field 2.
	/// </summary>
	private static void Write(sanguoprotocol.SCSetBattleTroop obj, ProtoWriter dest)
	{
		if(obj.GetType() != typeof (sanguoprotocol.SCSetBattleTroop)) TypeModel.ThrowUnexpectedSubtype(typeof (sanguoprotocol.SCSetBattleTroop), obj.GetType());
		SubItemToken expected;
		{
			int __val = obj.battleType;
			if (__val != default(int)) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(__val, dest); }
		}
		{
			// A null troopData writes no field 2; the reader then leaves that member as it was.
			var tmp = obj.troopData;
			if(tmp != null) {
				ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
				expected = ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoWriter.EndSubItem(expected, dest);
			}
		}
	}
}
