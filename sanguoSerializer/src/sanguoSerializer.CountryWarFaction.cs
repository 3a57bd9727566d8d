/*
 * Serializes and deserializes several sanguoprotocol messages (battle data, faction info, faction
 * summaries and their list, daily events) in protobuf wire format, as part of the sanguoSerializer
 * type model. Each Write checks that the object is exactly the declared type, then emits fields in
 * ascending field-number order. It leaves out zero numbers, null references and null lists. Each
 * Read loops over field headers and dispatches on the field number. It creates the target only
 * when first needed, registers it with the reader through NoteObject, and skips unknown fields.
 * Nested messages are wrapped in StartSubItem/EndSubItem around a call to the matching overload of
 * Read or Write in this class.
 */
using System;
using ProtoBuf.Meta;
using ProtoBuf;
using System.Collections.Generic;
using sanguoprotocol;
public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
	/// loop. If the caller passes an existing object, fields are merged into it; if it passes null,
	/// a new instance is built on the first field.
	/// </summary>
	static sanguoprotocol.CCBattleData Read(sanguoprotocol.CCBattleData object_, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					// Every case repeats this lazy creation because any field may arrive first.
					// NoteObject registers the new instance with the reader before its fields are
					// filled in.
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.fromFaction = reader.ReadInt32();
					break;
				case 2:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.fromTeam = reader.ReadInt32();
					break;
				case 3:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.fromZhenxing = reader.ReadInt32();
					break;
				case 4:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					// The existing list is kept and appended to in place, so merging into an
					// object that already holds 2 creatures, with 3 more on the wire, leaves 5.
					// fromCreatures_init remembers which list was found on the object.
					System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> fromCreatures = object_.fromCreatures, fromCreatures_init = fromCreatures;
					if (fromCreatures == null) fromCreatures = new System.Collections.Generic.List<sanguoprotocol.CCBattleCreature>();
					// Remembering the field number lets TryReadFieldHeader consume only further
					// consecutive entries of field 4. Any other header is left for the outer
					// switch.
					int num8 = reader.FieldNumber;
					do
					{
						sanguoprotocol.CCBattleCreature value;
						// Each creature is a length-delimited sub-item. The token from
						// StartSubItem must be handed back to EndSubItem so the reader returns to
						// the parent message's bounds.
						var tmp = ProtoReader.StartSubItem(reader);
						// Passing null makes the nested Read build a fresh creature for every
						// element, rather than merging into a shared one.
						value = sanguoSerializer.Read((sanguoprotocol.CCBattleCreature)null, reader);
						ProtoReader.EndSubItem(tmp, reader);
						fromCreatures.Add(value);
					} while (reader.TryReadFieldHeader(num8));
					// If the list was taken from the object, it is already attached and nothing is
					// assigned. Only a list created above is stored back.
					System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> barInstance = (object.ReferenceEquals(fromCreatures_init, fromCreatures) ? null : fromCreatures);
					if (barInstance != null) {
        				object_.fromCreatures = barInstance;
        				}
					break;
				case 5:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tarFaction = reader.ReadInt32();
					break;
				case 6:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tarTeam = reader.ReadInt32();
					break;
				case 7:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tarZhenxing = reader.ReadInt32();
					break;
				case 8:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					// The target side's creatures are read the same way as field 4, and the same
					// merge rule applies.
					System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> tarCreatures = object_.tarCreatures, tarCreatures_init = tarCreatures;
					if (tarCreatures == null) tarCreatures = new System.Collections.Generic.List<sanguoprotocol.CCBattleCreature>();
					int num17 = reader.FieldNumber;
					do
					{
						sanguoprotocol.CCBattleCreature value;
						var tmp = ProtoReader.StartSubItem(reader);
						value = sanguoSerializer.Read((sanguoprotocol.CCBattleCreature)null, reader);
						ProtoReader.EndSubItem(tmp, reader);
						tarCreatures.Add(value);
					} while (reader.TryReadFieldHeader(num17));
					System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> barInstance_0 = (object.ReferenceEquals(tarCreatures_init, tarCreatures) ? null : tarCreatures);
					if (barInstance_0 != null) {
        				object_.tarCreatures = barInstance_0;
        				}
					break;
				case 9:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tarYuanjunCnt = reader.ReadInt32();
					break;
				case 10:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tarCityId = reader.ReadInt32();
					break;
				case 11:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.chengfang = reader.ReadInt32();
					break;
				case 12:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					// Booleans arrive as varints and are read with ReadBoolean.
					object_.tarAnyMore = reader.ReadBoolean();
					break;
				case 13:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					System.Collections.Generic.List<int> qixieEnhance = object_.qixieEnhance, qixieEnhance_init = qixieEnhance;
					if (qixieEnhance == null) qixieEnhance = new System.Collections.Generic.List<int>();
					// Field 13 is accepted both packed and unpacked. Packed means one
					// length-delimited block (WireType.String) holding all the varints. Unpacked
					// means one header per value. For example, a packed block holding 3 and 5 adds
					// both values in this branch.
					if (reader.WireType == WireType.String)
					{
					    var tmp = ProtoReader.StartSubItem(reader);
					    // HasSubValue returns false once the packed block's length is used up,
					    // which ends the loop.
					    while (ProtoReader.HasSubValue(WireType.Variant, reader))
					        qixieEnhance.Add(reader.ReadInt32());
					    ProtoReader.EndSubItem(tmp, reader);
					}
					else
					{
						// In the unpacked form each value has its own field-13 header, and they
						// are read while consecutive headers keep that number.
						int num26 = reader.FieldNumber;
						do qixieEnhance.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(num26));
					}
					System.Collections.Generic.List<int> qixieEnhance_1 = (object.ReferenceEquals(qixieEnhance_init, qixieEnhance) ? null : qixieEnhance);
					if (qixieEnhance_1 != null) {
        				object_.qixieEnhance = qixieEnhance_1;
        				}
					break;
				case 14:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.zhangongdouble = reader.ReadBoolean();
					break;
				case 15:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.damageThreshold = reader.ReadInt32();
					break;
				case 16:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					// Float fields use ReadSingle, and the double field in case 18 uses
					// ReadDouble.
					object_.damageReduceRate = reader.ReadSingle();
					break;
				case 17:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.tagedCityAddRate = reader.ReadSingle();
					break;
				case 18:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					object_.zhangongReduceRate = reader.ReadDouble();
					break;
				// Unknown field numbers are skipped rather than rejected, so messages carrying
				// extra fields still decode. The object is still created, so the result is
				// non-null.
				default:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
					reader.SkipField();
					break;
			}
		}
		// A message with no fields at all still yields a new, default instance rather than null.
		if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCBattleData(), reader);
		return object_;
	}
	/// <summary>
	/// Writes CCFactionInfo. The exact-type check throws through ThrowUnexpectedSubtype for any
	/// subclass, because only the declared fields of this type are written.
	/// </summary>
	static void Write(sanguoprotocol.CCFactionInfo object_, global::ProtoBuf.ProtoWriter writer)
	{
		if (object_.GetType() != typeof(sanguoprotocol.CCFactionInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCFactionInfo), object_.GetType());
		}
		// A zero faction is not written. On reading, the field keeps whatever value the target
		// instance already has.
		int num = object_.faction;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// Each player is written as a length-delimited sub-item under its own field number (2, 3
		// or 4). The CCPlayer overload of Write produces the body between StartSubItem and
		// EndSubItem.
		sanguoprotocol.CCPlayer num1 = object_.king;
		if (num1 != null)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			var tmp = ProtoWriter.StartSubItem(num1, writer);
			Write(num1, writer);
			ProtoWriter.EndSubItem(tmp, writer);
		}
		sanguoprotocol.CCPlayer num2 = object_.minister;
		if (num2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			var tmp = ProtoWriter.StartSubItem(num2, writer);
			Write(num2, writer);
			ProtoWriter.EndSubItem(tmp, writer);
		}
		sanguoprotocol.CCPlayer num3 = object_.commander;
		if (num3 != null)
		{
			ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			var tmp = ProtoWriter.StartSubItem(num3, writer);
			Write(num3, writer);
			ProtoWriter.EndSubItem(tmp, writer);
		}
		// Only a null string is omitted. An empty string is still written as a zero-length field
		// 5.
		string num4 = object_.declare;
		if (num4 != null)
		{
			ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(num4, writer);
		}
		// Repeated ints are written unpacked, with one header per element. A list of 4 and 9
		// therefore becomes two separate field-6 entries, which the Read below accepts as well as
		// the packed form.
		if (object_.tagAttackCitys != null)
		{
			foreach (int num5 in object_.tagAttackCitys)
			{
				ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
				ProtoWriter.WriteInt32(num5, writer);
			}
		}
		if (object_.tagDefenceCitys != null)
		{
			foreach (int num6 in object_.tagDefenceCitys)
			{
				ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
				ProtoWriter.WriteInt32(num6, writer);
			}
		}
		if (object_.allyCitys != null)
		{
			foreach (int num7 in object_.allyCitys)
			{
				ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
				ProtoWriter.WriteInt32(num7, writer);
			}
		}
		// The float goes out as Fixed32 and is skipped only when it is exactly 0.
		float num8 = object_.impeachRate;
		if (num8 != 0F)
		{
			ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(num8, writer);
		}
	}
	
	/// <summary>
	/// Reads CCFactionInfo, merging into the given object or creating one on the first field, with
	/// the same loop, list and skip rules as the CCBattleData reader.
	/// </summary>
	static sanguoprotocol.CCFactionInfo Read(sanguoprotocol.CCFactionInfo object_, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					object_.faction = reader.ReadInt32();
					break;
				case 2:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					sanguoprotocol.CCPlayer king;
					{
						var tmp = ProtoReader.StartSubItem(reader);
						// The existing king is passed in, so a repeated field 2 merges into the
						// same player instance instead of replacing it.
						king = Read(object_.king, reader);
						ProtoReader.EndSubItem(tmp, reader);
					}
					// Assigning the result back attaches the player instance returned by the
					// nested Read when the field was null before.
					if (king != null) {
        				object_.king = king;
        				}
					break;
				case 3:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					sanguoprotocol.CCPlayer minister;
					{
						var tmp = ProtoReader.StartSubItem(reader);
						minister = Read(object_.minister, reader);
						ProtoReader.EndSubItem(tmp, reader);
					}
					if (minister != null) {
        				object_.minister = minister;
        				}
					break;
				case 4:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					sanguoprotocol.CCPlayer commander;
					{
						var tmp = ProtoReader.StartSubItem(reader);
						commander = Read(object_.commander, reader);
						ProtoReader.EndSubItem(tmp, reader);
					}
					if (commander != null) {
        				object_.commander = commander;
        				}
					break;
				case 5:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					// A non-null string replaces the previous value. A repeated field 5 keeps only
					// the last string.
					string declare = reader.ReadString();
					if (declare != null) {
        				object_.declare = declare;
        				}
					break;
				case 6:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					// The city-id lists accept the packed and unpacked forms, like field 13 of
					// CCBattleData, and are appended to any list already on the object.
					System.Collections.Generic.List<int> tagAttackCitys = object_.tagAttackCitys, tagAttackCitys_init = tagAttackCitys;
					if (tagAttackCitys == null) tagAttackCitys = new System.Collections.Generic.List<int>();
					if (reader.WireType == WireType.String)
					{
					    var tmp = ProtoReader.StartSubItem(reader);
					    while (ProtoReader.HasSubValue(WireType.Variant, reader))
					        tagAttackCitys.Add(reader.ReadInt32());
					    ProtoReader.EndSubItem(tmp, reader);
					}
					else
					{
						int num15 = reader.FieldNumber;
						do tagAttackCitys.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(num15));
					}
					System.Collections.Generic.List<int> tagAttackCitys_1 = (object.ReferenceEquals(tagAttackCitys_init, tagAttackCitys) ? null : tagAttackCitys);
					if (tagAttackCitys_1 != null) {
        				object_.tagAttackCitys = tagAttackCitys_1;
        				}
					break;
				case 7:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					System.Collections.Generic.List<int> tagDefenceCitys = object_.tagDefenceCitys, tagDefenceCitys_init = tagDefenceCitys;
					if (tagDefenceCitys == null) tagDefenceCitys = new System.Collections.Generic.List<int>();
					if (reader.WireType == WireType.String)
					{
					    var tmp = ProtoReader.StartSubItem(reader);
					    while (ProtoReader.HasSubValue(WireType.Variant, reader))
					        tagDefenceCitys.Add(reader.ReadInt32());
					    ProtoReader.EndSubItem(tmp, reader);
					}
					else
					{
						int num19 = reader.FieldNumber;
						do tagDefenceCitys.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(num19));
					}
					System.Collections.Generic.List<int> tagDefenceCitys_1 = (object.ReferenceEquals(tagDefenceCitys_init, tagDefenceCitys) ? null : tagDefenceCitys);
					if (tagDefenceCitys_1 != null) {
        				object_.tagDefenceCitys = tagDefenceCitys_1;
        				}
					break;
				case 8:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					System.Collections.Generic.List<int> allyCitys = object_.allyCitys, allyCitys_init = allyCitys;
					if (allyCitys == null) allyCitys = new System.Collections.Generic.List<int>();
					if (reader.WireType == WireType.String)
					{
					    var tmp = ProtoReader.StartSubItem(reader);
					    while (ProtoReader.HasSubValue(WireType.Variant, reader))
					        allyCitys.Add(reader.ReadInt32());
					    ProtoReader.EndSubItem(tmp, reader);
					}
					else
					{
						int num23 = reader.FieldNumber;
						do allyCitys.Add(reader.ReadInt32()); while (reader.TryReadFieldHeader(num23));
					}
					System.Collections.Generic.List<int> allyCitys_1 = (object.ReferenceEquals(allyCitys_init, allyCitys) ? null : allyCitys);
					if (allyCitys_1 != null) {
        				object_.allyCitys = allyCitys_1;
        				}
					break;
				case 9:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					object_.impeachRate = reader.ReadSingle();
					break;
				default:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
					reader.SkipField();
					break;
			}
		}
		if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionInfo(), reader);
		return object_;
	}
	/// <summary>
	/// Writes the faction summary as three fields: faction, king name and city count. Zero numbers
	/// and a null name are omitted.
	/// </summary>
	static void Write(sanguoprotocol.CCFactionSampleInfo object_, global::ProtoBuf.ProtoWriter writer)
	{
		if (object_.GetType() != typeof(sanguoprotocol.CCFactionSampleInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCFactionSampleInfo), object_.GetType());
		}
		int num = object_.faction;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		string num1 = object_.kingName;
		if (num1 != null)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			ProtoWriter.WriteString(num1, writer);
		}
		int num2 = object_.cityCount;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
	}
	
	/// <summary>
	/// Reads the faction summary. Unknown fields are skipped, and an empty message still returns an
	/// instance.
	/// </summary>
	static sanguoprotocol.CCFactionSampleInfo Read(sanguoprotocol.CCFactionSampleInfo object_, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSampleInfo(), reader);
					object_.faction = reader.ReadInt32();
					break;
				case 2:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSampleInfo(), reader);
					string kingName = reader.ReadString();
					if (kingName != null) {
        				object_.kingName = kingName;
        				}
					break;
				case 3:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSampleInfo(), reader);
					object_.cityCount = reader.ReadInt32();
					break;
				default:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSampleInfo(), reader);
					reader.SkipField();
					break;
			}
		}
		if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSampleInfo(), reader);
		return object_;
	}
	/// <summary>
	/// Each entry of factions is written as its own length-delimited field-1 sub-item, in list
	/// order.
	/// </summary>
	static void Write(sanguoprotocol.CCFactionSamepleInfoList object_, global::ProtoBuf.ProtoWriter writer)
	{
		if (object_.GetType() != typeof(sanguoprotocol.CCFactionSamepleInfoList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCFactionSamepleInfoList), object_.GetType());
		}
		if (object_.factions != null)
		{
			foreach (sanguoprotocol.CCFactionSampleInfo num in object_.factions)
			{
				ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				var tmp = ProtoWriter.StartSubItem(num, writer);
				Write(num, writer);
				ProtoWriter.EndSubItem(tmp, writer);
			}
		}
	}
	
	/// <summary>
	/// Reads the list wrapper. Consecutive field-1 entries are collected into the factions list,
	/// and an existing list is appended to.
	/// </summary>
	static sanguoprotocol.CCFactionSamepleInfoList Read(sanguoprotocol.CCFactionSamepleInfoList object_, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSamepleInfoList(), reader);
					System.Collections.Generic.List<sanguoprotocol.CCFactionSampleInfo> factions = object_.factions, factions_init = factions;
					if (factions == null) factions = new System.Collections.Generic.List<sanguoprotocol.CCFactionSampleInfo>();
					int num6 = reader.FieldNumber;
					do
					{
						sanguoprotocol.CCFactionSampleInfo value;
						var tmp = ProtoReader.StartSubItem(reader);
						// Each summary is decoded into a fresh instance by passing null.
						value = Read((sanguoprotocol.CCFactionSampleInfo)null, reader);
						ProtoReader.EndSubItem(tmp, reader);
						factions.Add(value);
					} while (reader.TryReadFieldHeader(num6));
					System.Collections.Generic.List<sanguoprotocol.CCFactionSampleInfo> factions_0 = (object.ReferenceEquals(factions_init, factions) ? null : factions);
					if (factions_0 != null) {
        				object_.factions = factions_0;
        				}
					break;
				default:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSamepleInfoList(), reader);
					reader.SkipField();
					break;
			}
		}
		if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCFactionSamepleInfoList(), reader);
		return object_;
	}
	/// <summary>
	/// Writes CCDailyEvent. date is an unsigned varint, so values above int.MaxValue keep their
	/// exact bits.
	/// </summary>
	static void Write(sanguoprotocol.CCDailyEvent object_, global::ProtoBuf.ProtoWriter writer)
	{
		if (object_.GetType() != typeof(sanguoprotocol.CCDailyEvent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCDailyEvent), object_.GetType());
		}
		uint num = object_.date;
		if (num != 0u)
		{
			ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteUInt32(num, writer);
		}
		int num1 = object_.eventType;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			ProtoWriter.WriteInt32(num1, writer);
		}
		if (object_.stringParams != null)
		{
			// Each string gets its own field-3 header, so the list's order and length are kept on
			// the wire.
			foreach (string str in object_.stringParams)
			{
				ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				ProtoWriter.WriteString(str, writer);
			}
		}
	}
	
	/// <summary>
	/// Reads CCDailyEvent with the same lazy creation, skip and empty-message rules as the other
	/// readers.
	/// </summary>
	static sanguoprotocol.CCDailyEvent Read(sanguoprotocol.CCDailyEvent object_, global::ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCDailyEvent(), reader);
					object_.date = reader.ReadUInt32();
					break;
				case 2:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCDailyEvent(), reader);
					object_.eventType = reader.ReadInt32();
					break;
				case 3:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCDailyEvent(), reader);
					System.Collections.Generic.List<string> stringParams = object_.stringParams, stringParams_init = stringParams;
					if (stringParams == null) stringParams = new System.Collections.Generic.List<string>();
					int num5 = reader.FieldNumber;
					// Strings are length-delimited and cannot be packed, so only the
					// one-header-per-value form is read here.
					do stringParams.Add(reader.ReadString()); while (reader.TryReadFieldHeader(num5));
					System.Collections.Generic.List<string> stringParams_0 = (object.ReferenceEquals(stringParams_init, stringParams) ? null : stringParams);
					if (stringParams_0 != null) {
        				object_.stringParams = stringParams_0;
        				}
					break;
				default:
					if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCDailyEvent(), reader);
					reader.SkipField();
					break;
			}
		}
		if (object_ == null) ProtoReader.NoteObject(object_ = new sanguoprotocol.CCDailyEvent(), reader);
		return object_;
	}
	
}
