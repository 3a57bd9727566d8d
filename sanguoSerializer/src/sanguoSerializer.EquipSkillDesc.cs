/*
 * Serializes several game message classes to and from the protobuf wire format using
 * protobuf-net's ProtoWriter and ProtoReader. Each Write method first rejects derived types, then
 * emits that class's fields in ascending field-number order. Nested messages are wrapped in
 * StartSubItem/EndSubItem around a call to the matching Write overload. Each Read method loops
 * over field headers, builds its instance on the first field and registers it with NoteObject,
 * fills known fields and skips unknown ones. Repeated message fields are collected into lists, so
 * Write and Read for a class must agree field for field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Maps field 1 to type as a varint int and field 2 to value as a 32-bit float. Callers reading
	/// list elements pass null here, so every element becomes a new object.
	/// </summary>
	private static EquipGrowth Read(EquipGrowth instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, so
		// nested reads stop at their own boundary.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					// Each branch, including the one for unknown fields, creates and registers the
					// instance before using it. A message holding only unrecognized fields
					// therefore still yields a non-null object.
					if (instance == null)
					{
						EquipGrowth equipGrowth;
						ProtoReader.NoteObject(equipGrowth = new EquipGrowth(), source);
						instance = equipGrowth;
					}
					// SkipField consumes the unknown field's payload according to its wire type.
					// Fields that this reader does not know are dropped without breaking the loop.
					source.SkipField();
				}
				else
				{
					if (instance == null)
					{
						EquipGrowth equipGrowth2;
						ProtoReader.NoteObject(equipGrowth2 = new EquipGrowth(), source);
						instance = equipGrowth2;
					}
					instance.value = source.ReadSingle();
				}
			}
			else
			{
				if (instance == null)
				{
					EquipGrowth equipGrowth3;
					ProtoReader.NoteObject(equipGrowth3 = new EquipGrowth(), source);
					instance = equipGrowth3;
				}
				// If field 1 appears more than once, each read overwrites the previous value, so
				// the last occurrence wins.
				instance.type = source.ReadInt32();
			}
		}
		// A message with no fields at all never enters the loop body, so a fresh registered object
		// with default values is created here instead of returning null.
		if (instance != null)
		{
			return instance;
		}
		EquipGrowth equipGrowth4;
		ProtoReader.NoteObject(equipGrowth4 = new EquipGrowth(), source);
		return equipGrowth4;
	}

	/// <summary>
	/// The instance must not be null, because GetType is called on it before anything is written.
	/// </summary>
	private static void Write(EquipDesc instance, ProtoWriter dest)
	{
		// Only the exact class is accepted. A derived instance makes ThrowUnexpectedSubtype throw,
		// because no subtype fields are written.
		bool flag = instance.GetType() != typeof(EquipDesc);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(EquipDesc), instance.GetType());
		}
		int num = instance.csvid;
		// Zero values are omitted, so on reading the field keeps whatever value a new EquipDesc
		// has. For example, csvid 0 writes no bytes, while csvid 7 writes the field-1 varint
		// header followed by 7.
		bool flag2 = num != 0;
		if (flag2)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		float num2 = instance.posx;
		// The float test treats -0f as equal to 0f, so negative zero is also omitted. NaN compares
		// unequal and is written.
		bool flag3 = num2 != 0f;
		if (flag3)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num2, dest);
		}
		float num3 = instance.posy;
		bool flag4 = num3 != 0f;
		if (flag4)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(num3, dest);
		}
		List<EquipGrowth> lst = instance.growth;
		// A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
		bool flag5 = lst != null;
		if (flag5)
		{
			using (List<EquipGrowth>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					EquipGrowth equipGrowth = enumerator.Current;
					// Each element gets its own field-4 header with the length-delimited wire
					// type. StartSubItem and EndSubItem must bracket the nested Write so that the
					// element's bytes are framed as one sub-message.
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(equipGrowth, dest);
					sanguoSerializer.Write(equipGrowth, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// Reads csvid, posx, posy and growth from fields 1 to 4. Fields absent from the stream keep
	/// their current values.
	/// </summary>
	private static EquipDesc Read(EquipDesc instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (instance == null)
							{
								EquipDesc equipDesc;
								ProtoReader.NoteObject(equipDesc = new EquipDesc(), source);
								instance = equipDesc;
							}
							source.SkipField();
						}
						else
						{
							if (instance == null)
							{
								EquipDesc equipDesc2;
								ProtoReader.NoteObject(equipDesc2 = new EquipDesc(), source);
								instance = equipDesc2;
							}
							EquipDesc equipDesc3 = instance;
							List<EquipGrowth> list = equipDesc3.growth;
							List<EquipGrowth> list2 = list;
							// If the instance already has a growth list, new elements are appended
							// to it in place. Reading into a prefilled object therefore merges
							// with its existing entries rather than replacing them.
							bool flag = list == null;
							if (flag)
							{
								list = new List<EquipGrowth>();
							}
							// The current field number is remembered so that the loop below can
							// keep consuming back-to-back entries of the same repeated field.
							int fieldNumber = source.FieldNumber;
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(source);
								// Passing null makes the EquipGrowth reader build a new element,
								// bounded by the sub-item that StartSubItem opened.
								EquipGrowth item = sanguoSerializer.Read((EquipGrowth)null, source);
								ProtoReader.EndSubItem(token, source);
								list.Add(item);
							}
							while (source.TryReadFieldHeader(fieldNumber));
							// The list is assigned back only when it was newly created, since an
							// existing list was already modified in place.
							List<EquipGrowth> obj = (list2 == list) ? null : list;
							bool flag2 = obj != null;
							if (flag2)
							{
								equipDesc3.growth = obj;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							EquipDesc equipDesc4;
							ProtoReader.NoteObject(equipDesc4 = new EquipDesc(), source);
							instance = equipDesc4;
						}
						instance.posy = source.ReadSingle();
					}
				}
				else
				{
					if (instance == null)
					{
						EquipDesc equipDesc5;
						ProtoReader.NoteObject(equipDesc5 = new EquipDesc(), source);
						instance = equipDesc5;
					}
					instance.posx = source.ReadSingle();
				}
			}
			else
			{
				if (instance == null)
				{
					EquipDesc equipDesc6;
					ProtoReader.NoteObject(equipDesc6 = new EquipDesc(), source);
					instance = equipDesc6;
				}
				// csvid is read as a varint int32, matching WriteInt32 in the writer.
				instance.csvid = source.ReadInt32();
			}
		}
		if (instance != null)
		{
			return instance;
		}
		EquipDesc equipDesc7;
		ProtoReader.NoteObject(equipDesc7 = new EquipDesc(), source);
		return equipDesc7;
	}

	/// <summary>
	/// Unlike EquipDesc, all seven coefficients are written unconditionally, zeros included, each
	/// as a Fixed32 float. Every message is therefore seven headers of 4-byte values in field order
	/// 1 to 7.
	/// </summary>
	private static void Write(DamageParams instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(DamageParams);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DamageParams), instance.GetType());
		}
		float fDefForceCoef = instance.fDefForceCoef;
		ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fDefForceCoef, dest);
		float fHPTroopsCoef = instance.fHPTroopsCoef;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fHPTroopsCoef, dest);
		float fHand2HandRadius = instance.fHand2HandRadius;
		ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fHand2HandRadius, dest);
		float fLongdistAttackRadius = instance.fLongdistAttackRadius;
		ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fLongdistAttackRadius, dest);
		float fSkillRadius = instance.fSkillRadius;
		ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fSkillRadius, dest);
		float fMoralIncrease = instance.fMoralIncrease;
		ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fMoralIncrease, dest);
		float fQiangjianRadius = instance.fQiangjianRadius;
		ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fQiangjianRadius, dest);
	}

	/// <summary>
	/// Maps fields 1 to 7 onto the seven float members in the same order the writer uses. Any other
	/// field number is skipped.
	/// </summary>
	private static DamageParams Read(DamageParams instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (instance == null)
										{
											DamageParams damageParams;
											ProtoReader.NoteObject(damageParams = new DamageParams(), source);
											instance = damageParams;
										}
										source.SkipField();
									}
									else
									{
										if (instance == null)
										{
											DamageParams damageParams2;
											ProtoReader.NoteObject(damageParams2 = new DamageParams(), source);
											instance = damageParams2;
										}
										// Field 7 is the last known field; the branch above it
										// handles any number outside 1 to 7.
										instance.fQiangjianRadius = source.ReadSingle();
									}
								}
								else
								{
									if (instance == null)
									{
										DamageParams damageParams3;
										ProtoReader.NoteObject(damageParams3 = new DamageParams(), source);
										instance = damageParams3;
									}
									instance.fMoralIncrease = source.ReadSingle();
								}
							}
							else
							{
								if (instance == null)
								{
									DamageParams damageParams4;
									ProtoReader.NoteObject(damageParams4 = new DamageParams(), source);
									instance = damageParams4;
								}
								instance.fSkillRadius = source.ReadSingle();
							}
						}
						else
						{
							if (instance == null)
							{
								DamageParams damageParams5;
								ProtoReader.NoteObject(damageParams5 = new DamageParams(), source);
								instance = damageParams5;
							}
							instance.fLongdistAttackRadius = source.ReadSingle();
						}
					}
					else
					{
						if (instance == null)
						{
							DamageParams damageParams6;
							ProtoReader.NoteObject(damageParams6 = new DamageParams(), source);
							instance = damageParams6;
						}
						instance.fHand2HandRadius = source.ReadSingle();
					}
				}
				else
				{
					if (instance == null)
					{
						DamageParams damageParams7;
						ProtoReader.NoteObject(damageParams7 = new DamageParams(), source);
						instance = damageParams7;
					}
					instance.fHPTroopsCoef = source.ReadSingle();
				}
			}
			else
			{
				if (instance == null)
				{
					DamageParams damageParams8;
					ProtoReader.NoteObject(damageParams8 = new DamageParams(), source);
					instance = damageParams8;
				}
				// Floats are read as 4-byte values, matching the Fixed32 wire type used by the
				// writer.
				instance.fDefForceCoef = source.ReadSingle();
			}
		}
		if (instance != null)
		{
			return instance;
		}
		DamageParams damageParams9;
		ProtoReader.NoteObject(damageParams9 = new DamageParams(), source);
		return damageParams9;
	}

	/// <summary>
	/// Writes all nine members, zeros included. Integer fields use the varint wire type and float
	/// fields use Fixed32, so the types must match what the reader calls for each number.
	/// </summary>
	private static void Write(SkillDesc instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(SkillDesc);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SkillDesc), instance.GetType());
		}
		int id = instance.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		// WriteInt32 encodes a negative value as a ten-byte varint, so negative ids cost more
		// space than small positive ones.
		ProtoWriter.WriteInt32(id, dest);
		float fNeedMoral = instance.fNeedMoral;
		ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fNeedMoral, dest);
		int nType = instance.nType;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(nType, dest);
		int nRange = instance.nRange;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
		ProtoWriter.WriteInt32(nRange, dest);
		int nLifeRound = instance.nLifeRound;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
		ProtoWriter.WriteInt32(nLifeRound, dest);
		float fSpeed = instance.fSpeed;
		ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fSpeed, dest);
		float fBaseCureValue = instance.fBaseCureValue;
		ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fBaseCureValue, dest);
		float fBaseDamageValue = instance.fBaseDamageValue;
		ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fBaseDamageValue, dest);
		float fForceEffect = instance.fForceEffect;
		ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, dest);
		ProtoWriter.WriteSingle(fForceEffect, dest);
	}

	/// <summary>
	/// Maps fields 1, 3, 4 and 5 to int members and fields 2, 6, 7, 8 and 9 to float members. Any
	/// other field number is skipped.
	/// </summary>
	private static SkillDesc Read(SkillDesc instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (instance == null)
												{
													SkillDesc skillDesc;
													ProtoReader.NoteObject(skillDesc = new SkillDesc(), source);
													instance = skillDesc;
												}
												source.SkipField();
											}
											else
											{
												if (instance == null)
												{
													SkillDesc skillDesc2;
													ProtoReader.NoteObject(skillDesc2 = new SkillDesc(), source);
													instance = skillDesc2;
												}
												instance.fForceEffect = source.ReadSingle();
											}
										}
										else
										{
											if (instance == null)
											{
												SkillDesc skillDesc3;
												ProtoReader.NoteObject(skillDesc3 = new SkillDesc(), source);
												instance = skillDesc3;
											}
											instance.fBaseDamageValue = source.ReadSingle();
										}
									}
									else
									{
										if (instance == null)
										{
											SkillDesc skillDesc4;
											ProtoReader.NoteObject(skillDesc4 = new SkillDesc(), source);
											instance = skillDesc4;
										}
										instance.fBaseCureValue = source.ReadSingle();
									}
								}
								else
								{
									if (instance == null)
									{
										SkillDesc skillDesc5;
										ProtoReader.NoteObject(skillDesc5 = new SkillDesc(), source);
										instance = skillDesc5;
									}
									instance.fSpeed = source.ReadSingle();
								}
							}
							else
							{
								if (instance == null)
								{
									SkillDesc skillDesc6;
									ProtoReader.NoteObject(skillDesc6 = new SkillDesc(), source);
									instance = skillDesc6;
								}
								// nLifeRound, like the other int fields, is decoded with ReadInt32
								// to match the writer's varint encoding.
								instance.nLifeRound = source.ReadInt32();
							}
						}
						else
						{
							if (instance == null)
							{
								SkillDesc skillDesc7;
								ProtoReader.NoteObject(skillDesc7 = new SkillDesc(), source);
								instance = skillDesc7;
							}
							instance.nRange = source.ReadInt32();
						}
					}
					else
					{
						if (instance == null)
						{
							SkillDesc skillDesc8;
							ProtoReader.NoteObject(skillDesc8 = new SkillDesc(), source);
							instance = skillDesc8;
						}
						instance.nType = source.ReadInt32();
					}
				}
				else
				{
					if (instance == null)
					{
						SkillDesc skillDesc9;
						ProtoReader.NoteObject(skillDesc9 = new SkillDesc(), source);
						instance = skillDesc9;
					}
					instance.fNeedMoral = source.ReadSingle();
				}
			}
			else
			{
				if (instance == null)
				{
					SkillDesc skillDesc10;
					ProtoReader.NoteObject(skillDesc10 = new SkillDesc(), source);
					instance = skillDesc10;
				}
				// id is field 1; a duplicate field 1 overwrites the earlier value.
				instance.id = source.ReadInt32();
			}
		}
		if (instance != null)
		{
			return instance;
		}
		SkillDesc skillDesc11;
		ProtoReader.NoteObject(skillDesc11 = new SkillDesc(), source);
		return skillDesc11;
	}

	/// <summary>
	/// Writes each SkillDesc in skillList as a separate field-1 sub-message. A null list writes
	/// nothing.
	/// </summary>
	private static void Write(SkillDescList instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(SkillDescList);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SkillDescList), instance.GetType());
		}
		List<SkillDesc> lst = instance.skillList;
		bool flag2 = lst != null;
		if (flag2)
		{
			using (List<SkillDesc>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					SkillDesc skillDesc = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(skillDesc, dest);
					// This calls the SkillDesc overload above, which writes all nine fields inside
					// this element's sub-item frame.
					sanguoSerializer.Write(skillDesc, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// Collects every field-1 sub-message into skillList, appending to an existing list if the
	/// instance already has one.
	/// </summary>
	private static SkillDescList Read(SkillDescList instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					SkillDescList skillDescList;
					ProtoReader.NoteObject(skillDescList = new SkillDescList(), source);
					instance = skillDescList;
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					SkillDescList skillDescList2;
					ProtoReader.NoteObject(skillDescList2 = new SkillDescList(), source);
					instance = skillDescList2;
				}
				SkillDescList skillDescList3 = instance;
				List<SkillDesc> list = skillDescList3.skillList;
				List<SkillDesc> list2 = list;
				bool flag = list == null;
				if (flag)
				{
					list = new List<SkillDesc>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each element is decoded by the SkillDesc reader into a new object, limited
					// to the current sub-item.
					SkillDesc item = sanguoSerializer.Read((SkillDesc)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				List<SkillDesc> obj = (list2 == list) ? null : list;
				bool flag2 = obj != null;
				if (flag2)
				{
					// The list is assigned only when it was created here. When the instance
					// already held a list, the elements were added to it directly.
					skillDescList3.skillList = obj;
				}
			}
		}
		if (instance != null)
		{
			return instance;
		}
		SkillDescList skillDescList4;
		ProtoReader.NoteObject(skillDescList4 = new SkillDescList(), source);
		return skillDescList4;
	}

	/// <summary>
	/// Writes the points list as repeated field-1 sub-messages, encoding each element with the
	/// point2 Write overload.
	/// </summary>
	private static void Write(Path instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(Path);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Path), instance.GetType());
		}
		List<point2> lst = instance.points;
		bool flag2 = lst != null;
		if (flag2)
		{
			using (List<point2>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					point2 point = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(point, dest);
					// Overload resolution on the point2 argument selects the point2 writer inside
					// this class.
					sanguoSerializer.Write(point, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// Reads repeated field-1 sub-messages into points, using the same append-or-create pattern as
	/// the other list readers.
	/// </summary>
	private static Path Read(Path instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					Path path;
					ProtoReader.NoteObject(path = new Path(), source);
					instance = path;
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					Path path2;
					ProtoReader.NoteObject(path2 = new Path(), source);
					instance = path2;
				}
				Path path3 = instance;
				List<point2> list = path3.points;
				List<point2> list2 = list;
				bool flag = list == null;
				if (flag)
				{
					list = new List<point2>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each point2 element is read from its own sub-item and is always a new object
					// because null is passed.
					point2 item = sanguoSerializer.Read((point2)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				List<point2> obj = (list2 == list) ? null : list;
				bool flag2 = obj != null;
				if (flag2)
				{
					path3.points = obj;
				}
			}
		}
		if (instance != null)
		{
			return instance;
		}
		Path path4;
		ProtoReader.NoteObject(path4 = new Path(), source);
		return path4;
	}

	/// <summary>
	/// Writes pathList as repeated field-1 sub-messages. Each Path in turn writes its own points as
	/// nested sub-messages, giving two levels of framing.
	/// </summary>
	private static void Write(PathList instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(PathList);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PathList), instance.GetType());
		}
		List<Path> lst = instance.pathList;
		bool flag2 = lst != null;
		if (flag2)
		{
			using (List<Path>.Enumerator enumerator = lst.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Path path = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(path, dest);
					// The nested Write for Path opens its own sub-items for each point inside this
					// one, so the frames nest correctly only if every StartSubItem is paired with
					// EndSubItem.
					sanguoSerializer.Write(path, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}

	/// <summary>
	/// Reads repeated field-1 Path sub-messages into pathList, appending to an existing list when
	/// there is one.
	/// </summary>
	private static PathList Read(PathList instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					PathList pathList;
					ProtoReader.NoteObject(pathList = new PathList(), source);
					instance = pathList;
				}
				source.SkipField();
			}
			else
			{
				if (instance == null)
				{
					PathList pathList2;
					ProtoReader.NoteObject(pathList2 = new PathList(), source);
					instance = pathList2;
				}
				PathList pathList3 = instance;
				List<Path> list = pathList3.pathList;
				List<Path> list2 = list;
				bool flag = list == null;
				if (flag)
				{
					list = new List<Path>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The Path reader stops at this sub-item's end, so its points loop cannot run
					// into the next Path entry.
					Path item = sanguoSerializer.Read((Path)null, source);
					ProtoReader.EndSubItem(token, source);
					list.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				List<Path> obj = (list2 == list) ? null : list;
				bool flag2 = obj != null;
				if (flag2)
				{
					pathList3.pathList = obj;
				}
			}
		}
		if (instance != null)
		{
			return instance;
		}
		PathList pathList4;
		ProtoReader.NoteObject(pathList4 = new PathList(), source);
		return pathList4;
	}

	/// <summary>
	/// Writes three float lists as unpacked repeated fields 1, 2 and 3. Each element carries its
	/// own header plus 4 bytes of data.
	/// </summary>
	private static void Write(MiliRestraint instance, ProtoWriter dest)
	{
		bool flag = instance.GetType() != typeof(MiliRestraint);
		if (flag)
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(MiliRestraint), instance.GetType());
		}
		List<float> row = instance.row0;
		bool flag2 = row != null;
		if (flag2)
		{
			// Elements are not filtered by value. For example, row0 of [1.5, 0] writes two field-1
			// entries, including the zero, taking 10 bytes in total.
			foreach (float num in row)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num, dest);
			}
		}
		// All of row0 is written before any of row1, and all of row1 before row2, so each row's
		// elements stay grouped and ordered on the wire.
		List<float> row2 = instance.row1;
		bool flag3 = row2 != null;
		if (flag3)
		{
			foreach (float num2 in row2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num2, dest);
			}
		}
		List<float> row3 = instance.row2;
		bool flag4 = row3 != null;
		if (flag4)
		{
			foreach (float num3 in row3)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, dest);
				ProtoWriter.WriteSingle(num3, dest);
			}
		}
	}
}
