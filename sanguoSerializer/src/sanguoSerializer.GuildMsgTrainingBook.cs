/*
 * Holds protobuf-net read and write routines for guild message, member message, daily event and
 * training book and card types, as part of a TypeModel subclass. Each Write rejects anything that
 * is not exactly the declared type, then emits only fields that differ from their default (zero or
 * null), each under a field number and wire type. Nested messages go out as length-delimited
 * sub-items by calling the matching Write overload, and list fields repeat their field header once
 * per element. Each Read loops over field headers until the reader reports none left, creating the
 * target object on first need and dispatching on the field number. Unknown fields are skipped, and
 * every Read returns a non-null object even for empty input.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
	public sealed partial class sanguoSerializer : TypeModel
	{
		/// <summary>
		/// Writes factionEvents as repeated field 1, each element a nested message; a null or empty
		/// list writes no bytes at all.
		/// </summary>
		private static void Write(CCDailyEventMessage obj, ProtoWriter writer)
		{
			// Only the exact type is accepted, because these routines know only this type's field
			// layout and would silently drop fields a subclass adds; ThrowUnexpectedSubtype throws
			// instead.
			if (obj.GetType() != typeof(CCDailyEventMessage))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CCDailyEventMessage), obj.GetType());
			}
			// Returning here is harmless only because the list is the last field this method
			// writes; a field added after it would also be skipped when the list is null.
			if (obj.factionEvents == null)
			{
				return;
			}
			// Uses the struct enumerator directly so the loop does not allocate, and disposes it
			// in the finally block.
			List<CCDailyEvent>.Enumerator enumerator = obj.factionEvents.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					CCDailyEvent current = enumerator.Current;
					// WireType.String marks the element as length-delimited; StartSubItem reserves
					// room for the length, the body is written, and EndSubItem fills in that
					// length, so these three steps must stay in this order and stay paired.
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					sanguoSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Merges into obj when one is passed in; otherwise the object is created on the first
		/// field read, and the loop ends when ReadFieldHeader returns 0 at the end of the message
		/// or sub-item.
		/// </summary>
		private static CCDailyEventMessage Read(CCDailyEventMessage obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new CCDailyEventMessage();
						// Registers the new instance with the reader as soon as it exists, before
						// any of its fields are read.
						ProtoReader.NoteObject(obj, reader);
					}
					// Unknown field numbers are consumed and discarded, so fields that come after
					// them still line up.
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new CCDailyEventMessage();
						ProtoReader.NoteObject(obj, reader);
					}
					// An existing list is appended to in place rather than replaced, so reading
					// into a populated object adds elements to what is already there.
					List<CCDailyEvent> existing = obj.factionEvents;
					List<CCDailyEvent> list = existing;
					if (existing == null)
					{
						list = new List<CCDailyEvent>();
					}
					// The do-while reads every consecutive element carrying this same field number
					// in one pass; for example, three field-1 entries in a row produce three Add
					// calls before control returns to the outer loop.
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Passing null makes each element a fresh instance rather than a merge
						// into an earlier one.
						CCDailyEvent item = sanguoSerializer.Read((CCDailyEvent)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// The list is assigned back only when it was newly created; if the elements
					// were interleaved with other fields, a later pass finds this list already on
					// obj and appends to it.
					List<CCDailyEvent> result = (existing == list) ? null : list;
					if (result != null)
					{
						obj.factionEvents = result;
					}
				}
			}
			// With no fields at all, for example a zero-length sub-item, a default instance is
			// still created, so callers never receive null.
			if (obj == null)
			{
				obj = new CCDailyEventMessage();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes guild_msg as string field 1; only null is skipped, so an empty string still
		/// writes a header and a zero length.
		/// </summary>
		private static void Write(SCGetGuildMsg obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(SCGetGuildMsg))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SCGetGuildMsg), obj.GetType());
			}
			if (obj.guild_msg == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.guild_msg, writer);
		}

		/// <summary>
		/// Reads string field 1 into guild_msg; if field 1 appears more than once, the last value
		/// wins.
		/// </summary>
		private static SCGetGuildMsg Read(SCGetGuildMsg obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new SCGetGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new SCGetGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					string text = reader.ReadString();
					if (text != null)
					{
						obj.guild_msg = text;
					}
				}
			}
			if (obj == null)
			{
				obj = new SCGetGuildMsg();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Same layout as the guild message above, with new_msg as string field 1.
		/// </summary>
		private static void Write(CSReqModifyGuildMsg obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(CSReqModifyGuildMsg))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CSReqModifyGuildMsg), obj.GetType());
			}
			if (obj.new_msg == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.new_msg, writer);
		}

		/// <summary>
		/// Reads new_msg from field 1 and skips any other field number.
		/// </summary>
		private static CSReqModifyGuildMsg Read(CSReqModifyGuildMsg obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new CSReqModifyGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new CSReqModifyGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					string text = reader.ReadString();
					if (text != null)
					{
						obj.new_msg = text;
					}
				}
			}
			if (obj == null)
			{
				obj = new CSReqModifyGuildMsg();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes new_msg as string field 1, the same layout as the modify request.
		/// </summary>
		private static void Write(SCModifyGuildMsg obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(SCModifyGuildMsg))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SCModifyGuildMsg), obj.GetType());
			}
			if (obj.new_msg == null)
			{
				return;
			}
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(obj.new_msg, writer);
		}

		/// <summary>
		/// Mirror of the write above; the last field-1 string becomes new_msg.
		/// </summary>
		private static SCModifyGuildMsg Read(SCModifyGuildMsg obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new SCModifyGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new SCModifyGuildMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					string text = reader.ReadString();
					if (text != null)
					{
						obj.new_msg = text;
					}
				}
			}
			if (obj == null)
			{
				obj = new SCModifyGuildMsg();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes six fields numbered 1 to 6: the uint fields as varints, omitted when 0, and the
		/// two names as strings, omitted when null, so a zero op_time or op_uid reads back as the
		/// default 0.
		/// </summary>
		private static void Write(GuildMemberMsgNode obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(GuildMemberMsgNode))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(GuildMemberMsgNode), obj.GetType());
			}
			uint op_time = obj.op_time;
			if (op_time != 0u)
			{
				// For op_time = 3 this emits the header byte 0x08 (field 1 shifted left 3, wire
				// type 0) followed by 0x03.
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_time, writer);
			}
			uint op_type = obj.op_type;
			if (op_type != 0u)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_type, writer);
			}
			uint op_uid = obj.op_uid;
			if (op_uid != 0u)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_uid, writer);
			}
			if (obj.op_name != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				ProtoWriter.WriteString(obj.op_name, writer);
			}
			uint char_uid = obj.char_uid;
			if (char_uid != 0u)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(char_uid, writer);
			}
			if (obj.char_name != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				ProtoWriter.WriteString(obj.char_name, writer);
			}
		}

		/// <summary>
		/// The nested if-chain works as a switch on field numbers 1 to 6, with anything else
		/// skipped; fields may arrive in any order, and a repeated scalar field overwrites the
		/// earlier value.
		/// </summary>
		private static GuildMemberMsgNode Read(GuildMemberMsgNode obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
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
										if (obj == null)
										{
											obj = new GuildMemberMsgNode();
											ProtoReader.NoteObject(obj, reader);
										}
										reader.SkipField();
									}
									else
									{
										if (obj == null)
										{
											obj = new GuildMemberMsgNode();
											ProtoReader.NoteObject(obj, reader);
										}
										string text = reader.ReadString();
										if (text != null)
										{
											obj.char_name = text;
										}
									}
								}
								else
								{
									if (obj == null)
									{
										obj = new GuildMemberMsgNode();
										ProtoReader.NoteObject(obj, reader);
									}
									obj.char_uid = reader.ReadUInt32();
								}
							}
							else
							{
								if (obj == null)
								{
									obj = new GuildMemberMsgNode();
									ProtoReader.NoteObject(obj, reader);
								}
								string text2 = reader.ReadString();
								if (text2 != null)
								{
									obj.op_name = text2;
								}
							}
						}
						else
						{
							if (obj == null)
							{
								obj = new GuildMemberMsgNode();
								ProtoReader.NoteObject(obj, reader);
							}
							obj.op_uid = reader.ReadUInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							obj = new GuildMemberMsgNode();
							ProtoReader.NoteObject(obj, reader);
						}
						obj.op_type = reader.ReadUInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new GuildMemberMsgNode();
						ProtoReader.NoteObject(obj, reader);
					}
					obj.op_time = reader.ReadUInt32();
				}
			}
			if (obj == null)
			{
				obj = new GuildMemberMsgNode();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes msg_list as repeated field 1, each node as a length-delimited sub-item written by
		/// the GuildMemberMsgNode overload.
		/// </summary>
		private static void Write(SCGetGuildMemberMsg obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(SCGetGuildMemberMsg))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SCGetGuildMemberMsg), obj.GetType());
			}
			if (obj.msg_list == null)
			{
				return;
			}
			List<GuildMemberMsgNode>.Enumerator enumerator = obj.msg_list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					GuildMemberMsgNode current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					sanguoSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Collects field-1 nodes into msg_list using the same append-and-assign-back rule as the
		/// daily event list.
		/// </summary>
		private static SCGetGuildMemberMsg Read(SCGetGuildMemberMsg obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new SCGetGuildMemberMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new SCGetGuildMemberMsg();
						ProtoReader.NoteObject(obj, reader);
					}
					List<GuildMemberMsgNode> existing = obj.msg_list;
					List<GuildMemberMsgNode> list = existing;
					if (existing == null)
					{
						list = new List<GuildMemberMsgNode>();
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						// Each node is read into a fresh object, so its unset fields keep their
						// defaults.
						GuildMemberMsgNode item = sanguoSerializer.Read((GuildMemberMsgNode)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					List<GuildMemberMsgNode> result = (existing == list) ? null : list;
					if (result != null)
					{
						obj.msg_list = result;
					}
				}
			}
			if (obj == null)
			{
				obj = new SCGetGuildMemberMsg();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Two uint flags as varint fields 1 and 2, each omitted when 0, so a reader cannot tell an
		/// unsent flag from a zero one.
		/// </summary>
		private static void Write(SCGetGuildMsgFlag obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(SCGetGuildMsgFlag))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(SCGetGuildMsgFlag), obj.GetType());
			}
			uint guild_msg_flag = obj.guild_msg_flag;
			if (guild_msg_flag != 0u)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(guild_msg_flag, writer);
			}
			uint member_msg_flag = obj.member_msg_flag;
			if (member_msg_flag != 0u)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(member_msg_flag, writer);
			}
		}

		/// <summary>
		/// Field 1 fills guild_msg_flag and field 2 fills member_msg_flag; any other number is
		/// skipped.
		/// </summary>
		private static SCGetGuildMsgFlag Read(SCGetGuildMsgFlag obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (obj == null)
						{
							obj = new SCGetGuildMsgFlag();
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							obj = new SCGetGuildMsgFlag();
							ProtoReader.NoteObject(obj, reader);
						}
						obj.member_msg_flag = reader.ReadUInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new SCGetGuildMsgFlag();
						ProtoReader.NoteObject(obj, reader);
					}
					obj.guild_msg_flag = reader.ReadUInt32();
				}
			}
			if (obj == null)
			{
				obj = new SCGetGuildMsgFlag();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Shares op_time, op_type and op_uid at fields 1 to 3 with GuildMemberMsgNode, but
		/// char_uid is field 4 here rather than 5, and there are no name fields, so the two layouts
		/// cannot be read as one another.
		/// </summary>
		private static void Write(CSReqGuildVisitBack obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(CSReqGuildVisitBack))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(CSReqGuildVisitBack), obj.GetType());
			}
			uint op_time = obj.op_time;
			if (op_time != 0u)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_time, writer);
			}
			uint op_type = obj.op_type;
			if (op_type != 0u)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_type, writer);
			}
			uint op_uid = obj.op_uid;
			if (op_uid != 0u)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(op_uid, writer);
			}
			uint char_uid = obj.char_uid;
			if (char_uid != 0u)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
				ProtoWriter.WriteUInt32(char_uid, writer);
			}
		}

		/// <summary>
		/// Dispatches field numbers 1 to 4 to the four uint members; any other number is skipped.
		/// </summary>
		private static CSReqGuildVisitBack Read(CSReqGuildVisitBack obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (obj == null)
								{
									obj = new CSReqGuildVisitBack();
									ProtoReader.NoteObject(obj, reader);
								}
								reader.SkipField();
							}
							else
							{
								if (obj == null)
								{
									obj = new CSReqGuildVisitBack();
									ProtoReader.NoteObject(obj, reader);
								}
								obj.char_uid = reader.ReadUInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								obj = new CSReqGuildVisitBack();
								ProtoReader.NoteObject(obj, reader);
							}
							obj.op_uid = reader.ReadUInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							obj = new CSReqGuildVisitBack();
							ProtoReader.NoteObject(obj, reader);
						}
						obj.op_type = reader.ReadUInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new CSReqGuildVisitBack();
						ProtoReader.NoteObject(obj, reader);
					}
					obj.op_time = reader.ReadUInt32();
				}
			}
			if (obj == null)
			{
				obj = new CSReqGuildVisitBack();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes iCount as field 1 and iBookID as field 2, both as signed int32 varints omitted
		/// when 0; a negative value takes ten bytes, because WriteInt32 sign-extends it to 64 bits.
		/// </summary>
		private static void Write(TrainingBookData obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(TrainingBookData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TrainingBookData), obj.GetType());
			}
			int iCount = obj.iCount;
			if (iCount != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(iCount, writer);
			}
			int iBookID = obj.iBookID;
			if (iBookID != 0)
			{
				// For iBookID = 2 this writes header 0x10 (field 2, wire type 0) and then 0x02.
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(iBookID, writer);
			}
		}

		/// <summary>
		/// Field 1 fills iCount and field 2 fills iBookID; a missing field leaves whatever value
		/// obj already held, or 0 on a fresh object.
		/// </summary>
		private static TrainingBookData Read(TrainingBookData obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (num != 2)
					{
						if (obj == null)
						{
							obj = new TrainingBookData();
							ProtoReader.NoteObject(obj, reader);
						}
						reader.SkipField();
					}
					else
					{
						if (obj == null)
						{
							obj = new TrainingBookData();
							ProtoReader.NoteObject(obj, reader);
						}
						obj.iBookID = reader.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						obj = new TrainingBookData();
						ProtoReader.NoteObject(obj, reader);
					}
					obj.iCount = reader.ReadInt32();
				}
			}
			if (obj == null)
			{
				obj = new TrainingBookData();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes kTrainingBookInfo as repeated field 1 of nested TrainingBookData messages; a null
		/// list writes nothing.
		/// </summary>
		private static void Write(TrainingBookInfo obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(TrainingBookInfo))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TrainingBookInfo), obj.GetType());
			}
			if (obj.kTrainingBookInfo == null)
			{
				return;
			}
			List<TrainingBookData>.Enumerator enumerator = obj.kTrainingBookInfo.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					TrainingBookData current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					sanguoSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}

		/// <summary>
		/// Builds or extends kTrainingBookInfo from consecutive field-1 sub-items, following the
		/// same append rule as the other list readers.
		/// </summary>
		private static TrainingBookInfo Read(TrainingBookInfo obj, ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num != 1)
				{
					if (obj == null)
					{
						obj = new TrainingBookInfo();
						ProtoReader.NoteObject(obj, reader);
					}
					reader.SkipField();
				}
				else
				{
					if (obj == null)
					{
						obj = new TrainingBookInfo();
						ProtoReader.NoteObject(obj, reader);
					}
					List<TrainingBookData> existing = obj.kTrainingBookInfo;
					List<TrainingBookData> list = existing;
					if (existing == null)
					{
						list = new List<TrainingBookData>();
					}
					int fieldNumber = reader.FieldNumber;
					do
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						TrainingBookData item = sanguoSerializer.Read((TrainingBookData)null, reader);
						ProtoReader.EndSubItem(token, reader);
						list.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					List<TrainingBookData> result = (existing == list) ? null : list;
					if (result != null)
					{
						obj.kTrainingBookInfo = result;
					}
				}
			}
			if (obj == null)
			{
				obj = new TrainingBookInfo();
				ProtoReader.NoteObject(obj, reader);
			}
			return obj;
		}

		/// <summary>
		/// Writes iGUID as field 1 and iIndex as field 2, skipping zeros, then the iBookID integer
		/// list as field 3.
		/// </summary>
		private static void Write(TrainingCardData obj, ProtoWriter writer)
		{
			if (obj.GetType() != typeof(TrainingCardData))
			{
				TypeModel.ThrowUnexpectedSubtype(typeof(TrainingCardData), obj.GetType());
			}
			int iGUID = obj.iGUID;
			if (iGUID != 0)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
				ProtoWriter.WriteInt32(iGUID, writer);
			}
			int iIndex = obj.iIndex;
			if (iIndex != 0)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(iIndex, writer);
			}
			// The early return skips only the list, because both scalar fields were written above.
			if (obj.iBookID == null)
			{
				return;
			}
			List<int>.Enumerator enumerator = obj.iBookID.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					// The list is written unpacked: each element gets its own header, so [5, 7]
					// becomes 0x18 0x05 0x18 0x07, and a zero element is still written because the
					// zero check applies only to the scalars.
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
	}
