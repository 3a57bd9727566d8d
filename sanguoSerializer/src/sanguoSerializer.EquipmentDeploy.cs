/*
 * Serializes and deserializes a set of equipment, troop and battle summary messages in protobuf
 * wire format, as one part of a partial TypeModel class. Each message type gets a static Write
 * overload and/or a Read overload. Write emits a field header and value for each field that is
 * set, leaving out zero, false and null. Read loops over field headers until the current message
 * ends, creates the instance on first use, and skips unknown fields. Nested messages and list
 * elements are wrapped in StartSubItem/EndSubItem token pairs and handled by recursive calls to
 * the overload for their type, so both sides must keep that token pairing balanced.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Merges fields into value when one is passed; otherwise it creates the instance. Field 1 is
	/// read as a varint int, and fields 2 and 3 as 32-bit floats. If a field number repeats, the
	/// last value wins.
	/// </summary>
	private static sanguoprotocol.EquipmentDeployData Read(sanguoprotocol.EquipmentDeployData value, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// is what stops the loop for a nested message.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The instance is created only when the first field arrives, and it is registered
				// with NoteObject before any field is assigned. Every case repeats this guard so
				// that whichever field comes first is covered.
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployData tmp = new 
sanguoprotocol.EquipmentDeployData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.EquipmentTypeID = source.ReadInt32();
				break;
			case 2:
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployData tmp = new 
sanguoprotocol.EquipmentDeployData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.fPosx = source.ReadSingle();
				break;
			case 3:
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployData tmp = new 
sanguoprotocol.EquipmentDeployData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.fPosy = source.ReadSingle();
				break;
			// Unknown field numbers are consumed with SkipField rather than rejected, so payloads
			// with extra fields still parse.
			default:
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployData tmp = new 
sanguoprotocol.EquipmentDeployData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		// A message with no fields at all still produces a fresh instance, so this overload never
		// returns null.
		if (value == null)
		{
			sanguoprotocol.EquipmentDeployData tmp = new 
sanguoprotocol.EquipmentDeployData(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes each DeployData element as its own field 1 entry. A null list writes nothing, and so
	/// does an empty list, so the reader sees no field 1 in either case.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentDeployAsset obj, ProtoWriter dest)
	{
		// Only the exact type is accepted. A subclass instance throws, because this overload
		// writes only the fields it knows.
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentDeployAsset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentDeployAsset), obj.GetType());
		}
		List<sanguoprotocol.EquipmentDeployData> ls1 = obj.DeployData;
		if (ls1 == null) return;
		foreach (sanguoprotocol.EquipmentDeployData sub1 in ls1)
		{
			// StartSubItem reserves room for the length prefix, and EndSubItem fills it in once
			// the element's fields are written. The token from StartSubItem must be passed back to
			// EndSubItem on the same writer.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken sub = ProtoWriter.StartSubItem(sub1, dest);
			Write(sub1, dest);
			ProtoWriter.EndSubItem(sub, dest);
		}
	}

	/// <summary>
	/// Reads repeated field 1 into DeployData. Any other field is skipped.
	/// </summary>
	private static sanguoprotocol.EquipmentDeployAsset Read(sanguoprotocol.EquipmentDeployAsset value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployAsset tmp = new 
sanguoprotocol.EquipmentDeployAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.EquipmentDeployAsset obj5 = value;
				// Items are appended to any list already on the object. Merging three incoming
				// items into an object that already holds two leaves five.
				List<sanguoprotocol.EquipmentDeployData> ls1 = obj5.DeployData;
				List<sanguoprotocol.EquipmentDeployData> newLst1 = null;
				if (ls1 == null)
				{
					// newLst1 stays non-null only when a new list had to be created, and only then
					// is the list stored back on the object.
					newLst1 = ls1 = new List<sanguoprotocol.EquipmentDeployData>();
				}
				// The do/while reads a run of consecutive field 1 entries. TryReadFieldHeader
				// moves forward only when the next header has the same field number. For a stream
				// with fields 1, 1, 1, 9, the inner loop reads three elements, and field 9 is left
				// for the outer loop to skip.
				int field = source.FieldNumber;
				do
				{
					sanguoprotocol.EquipmentDeployData sz1;
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						// Passing null forces a fresh element for each entry instead of merging
						// into an existing one.
						sz1 = Read((sanguoprotocol.EquipmentDeployData)null, source);
						ProtoReader.EndSubItem(token, source);
					}
					ls1.Add(sz1);
				}
				while (source.TryReadFieldHeader(field));
				if (newLst1 != null)
				{
					obj5.DeployData = newLst1;
				}
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.EquipmentDeployAsset tmp = new 
sanguoprotocol.EquipmentDeployAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.EquipmentDeployAsset tmp = new 
sanguoprotocol.EquipmentDeployAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes ActivityID as field 1 and Count as field 2, both as varints and each only when
	/// non-zero. For ActivityID 5 and Count 0, only field 1 is written, and reading it back leaves
	/// Count at whatever value the constructor gave it.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentActivityData obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentActivityData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentActivityData), obj.GetType());
		}
		int val1 = obj.ActivityID;
		if(val1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val1, dest);
		}
		int val2 = obj.Count;
		if(val2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val2, dest);
		}
	}

	/// <summary>
	/// Mirrors the Write overload above: field 1 goes to ActivityID and field 2 to Count, and a
	/// later duplicate overwrites an earlier one.
	/// </summary>
	private static sanguoprotocol.EquipmentActivityData Read(sanguoprotocol.EquipmentActivityData value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.EquipmentActivityData tmp = new 
sanguoprotocol.EquipmentActivityData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.ActivityID = source.ReadInt32();
				break;
			case 2:
				if (value == null)
				{
					sanguoprotocol.EquipmentActivityData tmp = new 
sanguoprotocol.EquipmentActivityData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.Count = source.ReadInt32();
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.EquipmentActivityData tmp = new 
sanguoprotocol.EquipmentActivityData(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.EquipmentActivityData tmp = new 
sanguoprotocol.EquipmentActivityData(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Follows the same pattern as the deploy asset writer, using the Data list and field 1. A null
	/// list or an empty list produces no output.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentActivityAsset obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentActivityAsset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentActivityAsset), obj.GetType());
		}
		List<sanguoprotocol.EquipmentActivityData> ls1 = obj.Data;
		if (ls1 == null) return;
		foreach (sanguoprotocol.EquipmentActivityData sub1 in ls1)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken sub = ProtoWriter.StartSubItem(sub1, dest);
			Write(sub1, dest);
			ProtoWriter.EndSubItem(sub, dest);
		}
	}

	/// <summary>
	/// Field 1 entries are appended to any Data list already present, and consecutive entries are
	/// gathered by the same TryReadFieldHeader loop used for DeployData.
	/// </summary>
	private static sanguoprotocol.EquipmentActivityAsset Read(sanguoprotocol.EquipmentActivityAsset value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.EquipmentActivityAsset tmp = new 
sanguoprotocol.EquipmentActivityAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.EquipmentActivityAsset obj5 = value;
				List<sanguoprotocol.EquipmentActivityData> ls1 = obj5.Data;
				List<sanguoprotocol.EquipmentActivityData> newLst1 = null;
				if (ls1 == null)
				{
					newLst1 = ls1 = new List<sanguoprotocol.EquipmentActivityData>();
				}
				// FieldNumber is captured before the loop so TryReadFieldHeader can compare each
				// following header against it.
				int field = source.FieldNumber;
				do
				{
					sanguoprotocol.EquipmentActivityData sz1;
					{
						SubItemToken token = ProtoReader.StartSubItem(source);
						sz1 = Read((sanguoprotocol.EquipmentActivityData)null, source);
						ProtoReader.EndSubItem(token, source);
					}
					ls1.Add(sz1);
				}
				while (source.TryReadFieldHeader(field));
				if (newLst1 != null)
				{
					obj5.Data = newLst1;
				}
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.EquipmentActivityAsset tmp = new 
sanguoprotocol.EquipmentActivityAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.EquipmentActivityAsset tmp = new 
sanguoprotocol.EquipmentActivityAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes seven int counters as fields 1 through 7, each only when non-zero. A negative value
	/// is still written as a varint, which takes the full ten bytes on the wire.
	/// </summary>
	private static void Write(sanguoprotocol.EquipmentResourceAsset obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.EquipmentResourceAsset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EquipmentResourceAsset), obj.GetType());
		}
		int val1 = obj.Ticket;
		if(val1 != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val1, dest);
		}
		int val2 = obj.Stone;
		if(val2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val2, dest);
		}
		int val3 = obj.StoneMid;
		if(val3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val3, dest);
		}
		int val4 = obj.StoneSuper;
		if(val4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val4, dest);
		}
		int val5 = obj.Wood;
		if(val5 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val5, dest);
		}
		int val6 = obj.WoodMid;
		if(val6 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val6, dest);
		}
		int val7 = obj.WoodSuper;
		if(val7 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val7, dest);
		}
	}

	/// <summary>
	/// Each of fields 1 through 7 maps to one counter. Counters whose field is absent keep their
	/// existing or constructor values.
	/// </summary>
	private static sanguoprotocol.EquipmentResourceAsset Read(sanguoprotocol.EquipmentResourceAsset value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.Ticket = source.ReadInt32();
				break;
			case 2:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.Stone = source.ReadInt32();
				break;
			case 3:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.StoneMid = source.ReadInt32();
				break;
			case 4:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.StoneSuper = source.ReadInt32();
				break;
			case 5:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.Wood = source.ReadInt32();
				break;
			case 6:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.WoodMid = source.ReadInt32();
				break;
			case 7:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.WoodSuper = source.ReadInt32();
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.EquipmentResourceAsset tmp = new 
sanguoprotocol.EquipmentResourceAsset(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes a troop summary. Field 1 is an unsigned varint, fields 2 and 7 are int varints,
	/// fields 3, 4, 5 and 8 are strings, and field 6 is a repeated int.
	/// </summary>
	private static void Write(sanguoprotocol.TroopAbstract obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.TroopAbstract))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.TroopAbstract), obj.GetType());
		}
		uint val1 = obj.pid;
		if(val1 != 0U)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteUInt32(val1, dest);
		}
		int val2 = obj.zhanli;
		if(val2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val2, dest);
		}
		string val3 = obj.pname;
		// The check is for null, not for empty, so an empty string is still written as a
		// zero-length field 3.
		if (null != val3)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			ProtoWriter.WriteString(val3, dest);
		}
		string val4 = obj.sname;
		if (null != val4)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			ProtoWriter.WriteString(val4, dest);
		}
		string val5 = obj.head;
		if (null != val5)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(val5, dest);
		}
		List<int> ls6 = obj.csvid;
		if (ls6 != null)
		{
			// The list is written unpacked, with one header per item. For csvid [3, 7], this
			// writes field 6 twice, each time followed by one varint.
			foreach(int item6 in ls6)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(item6, dest);
			}
		}
		int val7 = obj.serverid;
		if(val7 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val7, dest);
		}
		string val8 = obj.tname;
		if (null != val8)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(val8, dest);
		}
	}

	/// <summary>
	/// Strings are applied only when ReadString returns non-null, and csvid items are appended to
	/// any existing list.
	/// </summary>
	private static sanguoprotocol.TroopAbstract Read(sanguoprotocol.TroopAbstract value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				// ReadUInt32 matches the unsigned varint that Write uses for field 1.
				value.pid = source.ReadUInt32();
				break;
			case 2:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.zhanli = source.ReadInt32();
				break;
			case 3:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.TroopAbstract obj5 = value;
				string newRef5 = source.ReadString();
				if (newRef5 != null)
				{
					obj5.pname = newRef5;
				}
				break;
			case 4:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.TroopAbstract obj6 = value;
				string newRef6 = source.ReadString();
				if (newRef6 != null)
				{
					obj6.sname = newRef6;
				}
				break;
			case 5:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.TroopAbstract obj7 = value;
				string newRef7 = source.ReadString();
				if (newRef7 != null)
				{
					obj7.head = newRef7;
				}
				break;
			case 6:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.TroopAbstract obj8 = value;
				List<int> ls8 = obj8.csvid;
				List<int> newLst8 = null;
				if (ls8 == null)
				{
					newLst8 = ls8 = new List<int>();
				}
				// Accepts both encodings for field 6. Unpacked entries arrive as separate varint
				// fields and are gathered by the TryReadFieldHeader loop. A packed entry arrives
				// as one length-delimited field holding back-to-back varints, which HasSubValue
				// walks until the sub-item ends.
				if (source.WireType != WireType.String)
				{
					int field = source.FieldNumber;
					do
					{
						ls8.Add(source.ReadInt32());
					}
					while (source.TryReadFieldHeader(field));
				}
				else
				{
					// The packed branch must close its token with EndSubItem, or the reader's
					// position would not return to the enclosing message.
					SubItemToken token = ProtoReader.StartSubItem(source);
					while (ProtoReader.HasSubValue(WireType.Variant, source))
					{
						ls8.Add(source.ReadInt32());
					}
					ProtoReader.EndSubItem(token, source);

				}
				// The list is stored back only when it was created here. An existing list was
				// already extended in place.
				if (newLst8 != null)
				{
					obj8.csvid = newLst8;
				}
				break;
			case 7:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.serverid = source.ReadInt32();
				break;
			case 8:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.TroopAbstract obj9 = value;
				string newRef9 = source.ReadString();
				if (newRef9 != null)
				{
					obj9.tname = newRef9;
				}
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.TroopAbstract tmp = new 
sanguoprotocol.TroopAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes a battle summary: an id string, a win flag written only when true, a time value, two
	/// nested troop summaries and a server id.
	/// </summary>
	private static void Write(sanguoprotocol.BattleAbstract obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.BattleAbstract))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.BattleAbstract), obj.GetType());
		}
		string val1 = obj.id;
		if (null != val1)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			ProtoWriter.WriteString(val1, dest);
		}
		bool val2 = obj.bwin;
		if(false != val2)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(val2, dest);
		}
		int val3 = obj.time;
		if(val3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val3, dest);
		}
		// Each troop summary is written as a length-delimited sub-message through the
		// TroopAbstract overload above, and it is left out when null.
		sanguoprotocol.TroopAbstract sub4 = obj.attack;
		if (sub4 != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(sub4, dest);
			Write(sub4, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		sanguoprotocol.TroopAbstract sub5 = obj.defence;
		if (sub5 != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(sub5, dest);
			Write(sub5, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		int val6 = obj.masterserverid;
		if(val6 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val6, dest);
		}
	}

	/// <summary>
	/// Fields 4 and 5 are read as nested TroopAbstract messages, with the same token pairing as the
	/// writer.
	/// </summary>
	private static sanguoprotocol.BattleAbstract Read(sanguoprotocol.BattleAbstract value, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.BattleAbstract obj2 = value;
				string newRef2 = source.ReadString();
				if (newRef2 != null)
				{
					obj2.id = newRef2;
				}
				break;
			case 2:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				// The flag is written only when true. An absent field 2 leaves bwin untouched
				// instead of setting it false.
				value.bwin = source.ReadBoolean();
				break;
			case 3:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				value.time = source.ReadInt32();
				break;
			case 4:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.BattleAbstract obj5 = value;
				sanguoprotocol.TroopAbstract newRef5;
				{
					// The existing attack object, if there is one, is passed in so its fields are
					// merged rather than replaced. When there is none, the TroopAbstract reader
					// creates one. That reader returns a non-null instance on every path shown,
					// including an empty sub-message.
					sanguoprotocol.TroopAbstract obj3 = value.attack;
					SubItemToken token = ProtoReader.StartSubItem(source);
					newRef5 = Read(obj3, source);
					ProtoReader.EndSubItem(token, source);
				}
				if (newRef5 != null)
				{
					obj5.attack = newRef5;
				}
				break;
			case 5:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				sanguoprotocol.BattleAbstract obj6 = value;
				sanguoprotocol.TroopAbstract newRef6;
				{
					// The same merge applies to defence: fields in the incoming sub-message
					// overwrite the matching fields on the current defence object, and the rest
					// keep their values.
					sanguoprotocol.TroopAbstract obj3 = value.defence;
					SubItemToken token = ProtoReader.StartSubItem(source);
					newRef6 = Read(obj3, source);
					ProtoReader.EndSubItem(token, source);
				}
				if (newRef6 != null)
				{
					obj6.defence = newRef6;
				}
				break;
			case 6:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				// Field 6 is read as an int varint, matching how Write emits masterserverid.
				value.masterserverid = source.ReadInt32();
				break;
			default:
				if (value == null)
				{
					sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
				}
				source.SkipField();
				break;
			}
		}
		if (value == null)
		{
			sanguoprotocol.BattleAbstract tmp = new 
sanguoprotocol.BattleAbstract(); ProtoReader.NoteObject(tmp, source); value = tmp;
		}
		return value;
	}

	/// <summary>
	/// Writes two optional nested messages: field 1 is a TroopAbstract using the overload above,
	/// and field 2 is a BattleTroop using its own Write overload. Each is left out when null.
	/// </summary>
	private static void Write(sanguoprotocol.PVPRegister obj, ProtoWriter dest)
	{
		if (obj.GetType() != typeof(sanguoprotocol.PVPRegister))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.PVPRegister), obj.GetType());
		}
		sanguoprotocol.TroopAbstract sub1 = obj.abs;
		if (sub1 != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(sub1, dest);
			Write(sub1, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		sanguoprotocol.BattleTroop sub2 = obj.troop;
		if (sub2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(sub2, dest);
			// This call resolves to the Write overload whose parameter is BattleTroop, and that
			// overload must write only the troop's own fields, since this method supplies the
			// length prefix around them.
			Write(sub2, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}
}
