/*
 * Encodes and decodes a set of protocol message types to and from the protobuf wire format using
 * protobuf-net's ProtoReader and ProtoWriter, with one static Write and one static Read overload
 * per type in the partial serializer model. Each Write checks the exact runtime type, then emits
 * fields in ascending field number. Most writers skip zero, false or null values. Child messages
 * are nested inside length-framed sub-items by calling the child type's own Write. Each Read loops
 * over field headers until the reader reports the end of the current message or sub-item, creates
 * the target object when it first needs one, registers it with the reader and returns it. For
 * nested reads the caller brackets the recursive call with StartSubItem and EndSubItem, and that
 * order must be kept.
 */
#pragma warning disable

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills group from fields 1 to 3. When group is non-null, the stream is merged into it: iGUID
	/// and iIndex are overwritten, and iBookID is appended to rather than replaced.
	/// </summary>
	static sanguoprotocol.TrainingCardData Read(sanguoprotocol.TrainingCardData group, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
		// ends the loop. A positive value is the field number of the next entry.
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created lazily and passed to NoteObject before any field is
				// stored, so the reader can track it. The same block repeats in every case, in the
				// unknown-field path and after the loop.
				if (group == null)
				{
					sanguoprotocol.TrainingCardData obj = new sanguoprotocol.TrainingCardData();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.iGUID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 2:
				if (group == null)
				{
					sanguoprotocol.TrainingCardData obj = new sanguoprotocol.TrainingCardData();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.iIndex = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 3:
				if (group == null)
				{
					sanguoprotocol.TrainingCardData obj = new sanguoprotocol.TrainingCardData();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.TrainingCardData obj = group;
					// An existing list is reused, so items already in iBookID stay in front of the
					// ones read here.
					System.Collections.Generic.List<int> list = obj.iBookID;
					System.Collections.Generic.List<int> oldList = list;
					if (list == null)
					{
						list = new System.Collections.Generic.List<int>();
					}
					// A length-delimited wire type means the integers are packed into one block.
					// Any other wire type means one integer per field header.
					if (((ProtoBuf.ProtoReader) source).WireType != ProtoBuf.WireType.String)
					{
						// TryReadFieldHeader consumes the next header only when it carries this
						// same field number, so a run of consecutive entries is read in one pass.
						// For example, headers 3, 3, 1 add two ints and leave field 1 for the
						// outer loop. A later non-adjacent field 3 re-enters this case and appends
						// to the same list.
						int i = ((ProtoBuf.ProtoReader) source).FieldNumber;
						do
						{
							list.Add(((ProtoBuf.ProtoReader) source).ReadInt32());
						}
						while (((ProtoBuf.ProtoReader) source).TryReadFieldHeader(i));
					}
					else
					{
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// HasSubValue reports whether bytes remain before the packed block ends.
						// An empty block adds nothing, but when iBookID was null it is still set
						// to a new empty list.
						while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
						{
							list.Add(((ProtoBuf.ProtoReader) source).ReadInt32());
						}
						ProtoBuf.ProtoReader.EndSubItem(token, source);
					}
					// The list is assigned back only when it was freshly created here. A reused
					// list was already changed in place.
					System.Collections.Generic.List<int> newList = (object) oldList == list ? null : list;
					if (newList != null)
					{
						obj.iBookID = newList;
					}
					continue;
				}
			}
			// Unknown field numbers reach this point. The object is still created, so a message
			// holding only unknown fields yields an instance. SkipField then discards the value
			// according to its wire type.
			if (group == null)
			{
				sanguoprotocol.TrainingCardData obj = new sanguoprotocol.TrainingCardData();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		// An empty message with no field headers at all still produces a new registered instance
		// rather than null.
		if (group == null)
		{
			sanguoprotocol.TrainingCardData obj = new sanguoprotocol.TrainingCardData();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Writes each element of kTrainingCardData as its own field-1 entry. A null list and an empty
	/// list both write nothing, so after a round trip a null list comes back as whatever the target
	/// already holds.
	/// </summary>
	static void Write(sanguoprotocol.TrainingCardInfo group, ProtoBuf.ProtoWriter sink)
	{
		// group must be non-null, because GetType is called on it. Only the exact declared type is
		// accepted: a derived instance throws through ThrowUnexpectedSubtype before any field is
		// written.
		if (((object) group).GetType() != typeof(sanguoprotocol.TrainingCardInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.TrainingCardInfo), ((object) group).GetType());
		}
		{
			System.Collections.Generic.List<sanguoprotocol.TrainingCardData> list = group.kTrainingCardData;
			if (list != null)
			{
				using (System.Collections.Generic.List<sanguoprotocol.TrainingCardData>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sanguoprotocol.TrainingCardData trainingCardData = enumerator.Current;
						// Field 1 uses the length-delimited wire type. StartSubItem and EndSubItem
						// wrap the TrainingCardData overload of Write so that the element's bytes
						// are framed with their length.
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(trainingCardData, sink);
						Write(trainingCardData, sink);
						ProtoBuf.ProtoWriter.EndSubItem(token, sink);
					}
				}
			}
		}
	}
	/// <summary>
	/// Collects field-1 entries into kTrainingCardData, decoding each one with the TrainingCardData
	/// Read above. Entries that are not adjacent in the stream re-enter case 1 and append to the
	/// same list.
	/// </summary>
	static sanguoprotocol.TrainingCardInfo Read(sanguoprotocol.TrainingCardInfo group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.TrainingCardInfo obj = new sanguoprotocol.TrainingCardInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.TrainingCardInfo obj = group;
					System.Collections.Generic.List<sanguoprotocol.TrainingCardData> list = obj.kTrainingCardData;
					System.Collections.Generic.List<sanguoprotocol.TrainingCardData> oldList = list;
					if (list == null)
					{
						list = new System.Collections.Generic.List<sanguoprotocol.TrainingCardData>();
					}
					int i = ((ProtoBuf.ProtoReader) source).FieldNumber;
					do
					{
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Passing null makes the nested Read create a fresh element for each entry
						// instead of merging into an earlier one. Fields of that element that are
						// absent from the stream keep their constructed values.
						sanguoprotocol.TrainingCardData item = Read((sanguoprotocol.TrainingCardData) null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (((ProtoBuf.ProtoReader) source).TryReadFieldHeader(i));
					System.Collections.Generic.List<sanguoprotocol.TrainingCardData> newList = (object) oldList == list ? null : list;
					if (newList != null)
					{
						obj.kTrainingCardData = newList;
					}
					continue;
				}
			}
			if (group == null)
			{
				sanguoprotocol.TrainingCardInfo obj = new sanguoprotocol.TrainingCardInfo();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.TrainingCardInfo obj = new sanguoprotocol.TrainingCardInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Unlike most writers in this file, this one writes nPackageID even when it is 0, so every
	/// encoded request carries field 1. For example, 0 encodes as the header byte 0x08 followed by
	/// 0x00.
	/// </summary>
	static void Write(sanguoprotocol.GiftPackageReq group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.GiftPackageReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GiftPackageReq), ((object) group).GetType());
		}
		{
			int packageId;
			packageId = group.nPackageID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
			ProtoBuf.ProtoWriter.WriteInt32(packageId, sink);
			return;
		}
	}
	/// <summary>
	/// A request without field 1 leaves nPackageID at whatever the new or passed-in object holds. A
	/// repeated field 1 overwrites the earlier value, so the last one wins.
	/// </summary>
	static sanguoprotocol.GiftPackageReq Read(sanguoprotocol.GiftPackageReq group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.GiftPackageReq obj = new sanguoprotocol.GiftPackageReq();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nPackageID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.GiftPackageReq obj = new sanguoprotocol.GiftPackageReq();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.GiftPackageReq obj = new sanguoprotocol.GiftPackageReq();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Uses the same single-field layout as GiftPackageReq and also writes field 1 unconditionally.
	/// In these bytes the two types differ only by which overload the caller chooses.
	/// </summary>
	static void Write(sanguoprotocol.GiftPackageRsp group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.GiftPackageRsp))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GiftPackageRsp), ((object) group).GetType());
		}
		{
			int packageId;
			packageId = group.nPackageID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
			ProtoBuf.ProtoWriter.WriteInt32(packageId, sink);
			return;
		}
	}
	/// <summary>
	/// Decodes the field-1 layout. Unknown fields are skipped, so bytes from a sender that adds
	/// extra fields still decode into nPackageID.
	/// </summary>
	static sanguoprotocol.GiftPackageRsp Read(sanguoprotocol.GiftPackageRsp group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.GiftPackageRsp obj = new sanguoprotocol.GiftPackageRsp();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nPackageID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.GiftPackageRsp obj = new sanguoprotocol.GiftPackageRsp();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.GiftPackageRsp obj = new sanguoprotocol.GiftPackageRsp();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// A third type with the same field-1 layout and the same unconditional write of nPackageID.
	/// </summary>
	static void Write(sanguoprotocol.GiftPackageBuyCountReset group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.GiftPackageBuyCountReset))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GiftPackageBuyCountReset), ((object) group).GetType());
		}
		{
			int packageId;
			packageId = group.nPackageID;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
			ProtoBuf.ProtoWriter.WriteInt32(packageId, sink);
			return;
		}
	}
	/// <summary>
	/// Mirrors the other single-field readers. If the stream is empty, a new instance is returned
	/// with nPackageID at its constructed value.
	/// </summary>
	static sanguoprotocol.GiftPackageBuyCountReset Read(sanguoprotocol.GiftPackageBuyCountReset group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.GiftPackageBuyCountReset obj = new sanguoprotocol.GiftPackageBuyCountReset();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nPackageID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.GiftPackageBuyCountReset obj = new sanguoprotocol.GiftPackageBuyCountReset();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.GiftPackageBuyCountReset obj = new sanguoprotocol.GiftPackageBuyCountReset();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Each field is written only when it differs from its zero value. An item with csvID 0, count
	/// 0 and rewarded false therefore encodes as a zero-length sub-item.
	/// </summary>
	static void Write(sanguoprotocol.PlayerReturnItem group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.PlayerReturnItem))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.PlayerReturnItem), ((object) group).GetType());
		}
		{
			int csvId;
			csvId = group.csvID;
			// Negative values are non-zero and are written. As a protobuf int32 varint, a negative
			// number such as -1 takes ten bytes after the header.
			if (csvId != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(csvId, sink);
			}
		}
		{
			int count;
			count = group.count;
			if (count != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(count, sink);
			}
		}
		{
			bool rewarded;
			rewarded = group.rewarded;
			if (rewarded)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, sink);
				// WriteBoolean encodes true as the varint 1. False never reaches this line because
				// of the check above.
				ProtoBuf.ProtoWriter.WriteBoolean(rewarded, sink);
			}
		}
	}
	/// <summary>
	/// Absent fields are not reset. Reading into an existing item keeps its old values for any
	/// field the stream omits, including zero or false values that the writer skipped.
	/// </summary>
	static sanguoprotocol.PlayerReturnItem Read(sanguoprotocol.PlayerReturnItem group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnItem obj = new sanguoprotocol.PlayerReturnItem();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.csvID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 2:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnItem obj = new sanguoprotocol.PlayerReturnItem();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.count = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 3:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnItem obj = new sanguoprotocol.PlayerReturnItem();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.rewarded = ((ProtoBuf.ProtoReader) source).ReadBoolean();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.PlayerReturnItem obj = new sanguoprotocol.PlayerReturnItem();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.PlayerReturnItem obj = new sanguoprotocol.PlayerReturnItem();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Writes fields 1 to 10 in order. Scalars are skipped when zero, callerName and avatarInfo
	/// when null, and returnItems becomes one field-8 sub-item per element.
	/// </summary>
	static void Write(sanguoprotocol.PlayerReturnMsg group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.PlayerReturnMsg))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.PlayerReturnMsg), ((object) group).GetType());
		}
		{
			int returnType;
			returnType = group.returnType;
			if (returnType != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(returnType, sink);
			}
		}
		{
			uint closeDate;
			closeDate = group.closeDate;
			// closeDate is unsigned, so WriteUInt32 never needs the ten-byte negative form. The
			// largest value, 4294967295, takes five varint bytes.
			if (closeDate != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteUInt32(closeDate, sink);
			}
		}
		{
			int callerPlayerId;
			callerPlayerId = group.callerPlayerID;
			if (callerPlayerId != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(callerPlayerId, sink);
			}
		}
		{
			int callerShowCard;
			callerShowCard = group.callerShowCard;
			if (callerShowCard != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(callerShowCard, sink);
			}
		}
		{
			string callerName = group.callerName;
			// Only null is skipped. An empty string is still written as field 5 with length 0, so
			// the reader stores an empty string instead of leaving callerName untouched.
			if (callerName != null)
			{
				string value = callerName;
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, sink);
				ProtoBuf.ProtoWriter.WriteString(value, sink);
			}
		}
		{
			int costMoney;
			costMoney = group.costMoney;
			if (costMoney != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(costMoney, sink);
			}
		}
		{
			int loginDays;
			loginDays = group.loginDays;
			if (loginDays != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(loginDays, sink);
			}
		}
		{
			System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> returnItems = group.returnItems;
			if (returnItems != null)
			{
				System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> list = returnItems;
				using (System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem>.Enumerator enumerator = list.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sanguoprotocol.PlayerReturnItem playerReturnItem = enumerator.Current;
						// Field 8 repeats once per element in list order. The reader rebuilds the
						// list by appending in that same order.
						ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, sink);
						ProtoBuf.SubItemToken itemToken = ProtoBuf.ProtoWriter.StartSubItem(playerReturnItem, sink);
						Write(playerReturnItem, sink);
						ProtoBuf.ProtoWriter.EndSubItem(itemToken, sink);
					}
				}
			}
		}
		{
			int passDays;
			passDays = group.passDays;
			if (passDays != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(passDays, sink);
			}
		}
		{
			sanguoprotocol.SelfAvatar avatarInfo = group.avatarInfo;
			// avatarInfo is nested as a field-10 sub-item and encoded by the SelfAvatar overload
			// of Write inside the StartSubItem and EndSubItem frame.
			if (avatarInfo != null)
			{
				sanguoprotocol.SelfAvatar avatar = avatarInfo;
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, sink);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(avatar, sink);
				Write(avatar, sink);
				ProtoBuf.ProtoWriter.EndSubItem(token, sink);
			}
		}
	}
	/// <summary>
	/// Decodes fields 1 to 10 into group. Scalars overwrite, returnItems is appended to, and
	/// avatarInfo is merged into its current object rather than replaced outright.
	/// </summary>
	static sanguoprotocol.PlayerReturnMsg Read(sanguoprotocol.PlayerReturnMsg group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.returnType = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 2:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.closeDate = ((ProtoBuf.ProtoReader) source).ReadUInt32();
				continue;
			case 3:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.callerPlayerID = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 4:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.callerShowCard = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 5:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.PlayerReturnMsg obj = group;
					// Only a non-null result of ReadString is stored. A null result leaves any
					// earlier callerName in place.
					string value = ((ProtoBuf.ProtoReader) source).ReadString();
					string callerName = value;
					if (value != null)
					{
						obj.callerName = callerName;
					}
					continue;
				}
			case 6:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.costMoney = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 7:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.loginDays = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 8:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.PlayerReturnMsg obj = group;
					// Existing entries are kept. Reading into a message that already holds two
					// return items from a stream that carries three produces a list of five.
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> list = obj.returnItems;
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> oldList = list;
					if (list == null)
					{
						list = new System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem>();
					}
					int i = ((ProtoBuf.ProtoReader) source).FieldNumber;
					do
					{
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						sanguoprotocol.PlayerReturnItem item = Read((sanguoprotocol.PlayerReturnItem) null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (((ProtoBuf.ProtoReader) source).TryReadFieldHeader(i));
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> newList = (object) oldList == list ? null : list;
					if (newList != null)
					{
						obj.returnItems = newList;
					}
					continue;
				}
			case 9:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.passDays = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 10:
				if (group == null)
				{
					sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.PlayerReturnMsg obj = group;
					// The current avatarInfo, possibly null, is passed to the SelfAvatar overload
					// of Read so nested fields can merge into it. The sub-item token keeps that
					// Read from going past field 10's bytes.
					sanguoprotocol.SelfAvatar oldAvatar = obj.avatarInfo;
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.SelfAvatar avatar = Read(oldAvatar, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					// The result is stored only when non-null. A null return leaves the previous
					// avatarInfo as it was.
					if (avatar != null)
					{
						obj.avatarInfo = avatar;
					}
					continue;
				}
			}
			if (group == null)
			{
				sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.PlayerReturnMsg obj = new sanguoprotocol.PlayerReturnMsg();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Writes progressItems as repeated field-1 sub-items with the PlayerReturnItem writer, then
	/// writes curDay and isOpen as field 2 and field 3 varints when they are non-zero.
	/// </summary>
	static void Write(sanguoprotocol.NewPlayerActiMsg group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.NewPlayerActiMsg))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.NewPlayerActiMsg), ((object) group).GetType());
		}
		{
			System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> progressItems = group.progressItems;
			if (progressItems != null)
			{
				using (System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem>.Enumerator enumerator = progressItems.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						sanguoprotocol.PlayerReturnItem playerReturnItem = enumerator.Current;
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, sink);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(playerReturnItem, sink);
						Write(playerReturnItem, sink);
						ProtoBuf.ProtoWriter.EndSubItem(token, sink);
					}
				}
			}
		}
		{
			int curDay;
			curDay = group.curDay;
			if (curDay != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(curDay, sink);
			}
		}
		{
			int isOpen;
			isOpen = group.isOpen;
			// isOpen is an int, not a bool, so any non-zero value, including a negative one, is
			// written exactly as it is.
			if (isOpen != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(isOpen, sink);
			}
		}
	}
	/// <summary>
	/// Rebuilds progressItems with the same append-then-assign-if-new steps as the returnItems case
	/// of PlayerReturnMsg, and uses the same PlayerReturnItem Read for each element.
	/// </summary>
	static sanguoprotocol.NewPlayerActiMsg Read(sanguoprotocol.NewPlayerActiMsg group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.NewPlayerActiMsg obj = new sanguoprotocol.NewPlayerActiMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				{
					sanguoprotocol.NewPlayerActiMsg obj = group;
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> list = obj.progressItems;
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> oldList = list;
					if (list == null)
					{
						list = new System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem>();
					}
					int i = ((ProtoBuf.ProtoReader) source).FieldNumber;
					do
					{
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
						// Each field-1 entry gets its own fresh PlayerReturnItem, because null is
						// passed as the target.
						sanguoprotocol.PlayerReturnItem item = Read((sanguoprotocol.PlayerReturnItem) null, source);
						ProtoBuf.ProtoReader.EndSubItem(token, source);
						list.Add(item);
					}
					while (((ProtoBuf.ProtoReader) source).TryReadFieldHeader(i));
					System.Collections.Generic.List<sanguoprotocol.PlayerReturnItem> newList = (object) oldList == list ? null : list;
					if (newList != null)
					{
						obj.progressItems = newList;
					}
					continue;
				}
			case 2:
				if (group == null)
				{
					sanguoprotocol.NewPlayerActiMsg obj = new sanguoprotocol.NewPlayerActiMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.curDay = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 3:
				if (group == null)
				{
					sanguoprotocol.NewPlayerActiMsg obj = new sanguoprotocol.NewPlayerActiMsg();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.isOpen = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.NewPlayerActiMsg obj = new sanguoprotocol.NewPlayerActiMsg();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		if (group == null)
		{
			sanguoprotocol.NewPlayerActiMsg obj = new sanguoprotocol.NewPlayerActiMsg();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
	/// <summary>
	/// Writes nCsvId, nSkillPriority and nZhanfa as varints and the two start positions as Fixed32
	/// floats, each one only when it is non-zero.
	/// </summary>
	static void Write(sanguoprotocol.TroopWarrior group, ProtoBuf.ProtoWriter sink)
	{
		if (((object) group).GetType() != typeof(sanguoprotocol.TroopWarrior))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.TroopWarrior), ((object) group).GetType());
		}
		{
			int csvId;
			csvId = group.nCsvId;
			if (csvId != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(csvId, sink);
			}
		}
		{
			float startPosX;
			startPosX = group.fStartPosX;
			// The comparison follows IEEE rules. -0f equals 0f and is skipped, so on read it
			// becomes whatever the target already holds. NaN is unequal to 0f and is written.
			if (startPosX != 0f)
			{
				// Fixed32 takes four bytes after the header. For example, 1.5f in field 2 costs
				// five bytes in total, starting with the header byte 0x15.
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, sink);
				ProtoBuf.ProtoWriter.WriteSingle(startPosX, sink);
			}
		}
		{
			float startPosY;
			startPosY = group.fStartPosY;
			if (startPosY != 0f)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, sink);
				ProtoBuf.ProtoWriter.WriteSingle(startPosY, sink);
			}
		}
		{
			int skillPriority;
			skillPriority = group.nSkillPriority;
			if (skillPriority != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(skillPriority, sink);
			}
		}
		{
			int zhanfa;
			zhanfa = group.nZhanfa;
			if (zhanfa != 0)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, sink);
				ProtoBuf.ProtoWriter.WriteInt32(zhanfa, sink);
			}
		}
	}
	/// <summary>
	/// Each field overwrites the matching member. Fields 2 and 3 are read with ReadSingle to match
	/// the Fixed32 encoding that Write uses.
	/// </summary>
	static sanguoprotocol.TroopWarrior Read(sanguoprotocol.TroopWarrior group, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = ((ProtoBuf.ProtoReader) source).ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (group == null)
				{
					sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nCsvId = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 2:
				if (group == null)
				{
					sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.fStartPosX = ((ProtoBuf.ProtoReader) source).ReadSingle();
				continue;
			case 3:
				if (group == null)
				{
					sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.fStartPosY = ((ProtoBuf.ProtoReader) source).ReadSingle();
				continue;
			case 4:
				if (group == null)
				{
					sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nSkillPriority = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			case 5:
				if (group == null)
				{
					sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
					group = obj;
				}
				group.nZhanfa = ((ProtoBuf.ProtoReader) source).ReadInt32();
				continue;
			}
			if (group == null)
			{
				sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
				group = obj;
			}
			((ProtoBuf.ProtoReader) source).SkipField();
		}
		// As in every Read here, a message with no fields yields a new TroopWarrior rather than
		// null.
		if (group == null)
		{
			sanguoprotocol.TroopWarrior obj = new sanguoprotocol.TroopWarrior();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
			group = obj;
		}
		return group;
	}
}
