public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads one SCResourceProduceAsset message, filling the passed instance or, when it is null,
    /// creating one as soon as the first field arrives. NoteObject registers each new object with
    /// the reader right after construction, before any nested reads. The final null check means an
    /// empty message still returns a new object, so the result is never null.
    /// </summary>
    private static sanguoprotocol.SCResourceProduceAsset Read(sanguoprotocol.SCResourceProduceAsset instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Any positive value is the field number of the next field in wire order.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	// Scalar fields are assigned rather than accumulated, so if the same field number
             	// appears twice in the stream, the last value wins.
             	instance.prototype = reader.ReadInt32();
             	break;
            case 2:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.successcount = reader.ReadInt32();
             	break;
            case 3:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.lastsuccesstime = reader.ReadInt64();
             	break;
            case 4:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.lastplundertime = reader.ReadInt64();
             	break;
            case 5:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.lastlosttime = reader.ReadInt64();
             	break;
            case 9:
            {
                if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// The existing arrUnit list is reused and new units are appended to it. Merging
				// into an instance that already holds units therefore keeps the old units ahead of
				// the new ones.
				System.Collections.Generic.List<sanguoprotocol.SCResourceProduceAsset.ResUnit> list = instance.arrUnit;
				System.Collections.Generic.List<sanguoprotocol.SCResourceProduceAsset.ResUnit> original = list;
				if (list == null)
					list = new System.Collections.Generic.List<sanguoprotocol.SCResourceProduceAsset.ResUnit>();
				// Keeps the current field number so that the loop below can consume back-to-back
				// repeats of field 9 without going through the outer switch again.
				int field2 = reader.FieldNumber;
				do {
					// Each unit is a length-delimited sub-message. StartSubItem limits the reader
					// to that unit's bytes, Read with a null ResUnit builds a fresh object, and
					// EndSubItem returns the reader to the outer message.
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					sanguoprotocol.SCResourceProduceAsset.ResUnit unit = Read((sanguoprotocol.SCResourceProduceAsset.ResUnit)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(unit);
				} while (reader.TryReadFieldHeader(field2));
				// The list is assigned back only when it was created here. A list that already
				// existed has been filled in place and needs no assignment.
				if (!object.ReferenceEquals(original, list))
					instance.arrUnit = list;
                break;
            }
            case 10:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iRefreshCount = reader.ReadInt32();
             	break;
            case 11:
            {
                if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// Uses the same pattern as arrUnit: it reuses or creates the arrTask list, reads
				// consecutive field-11 sub-messages and appends each task.
				System.Collections.Generic.List<sanguoprotocol.ResTask> list = instance.arrTask;
				System.Collections.Generic.List<sanguoprotocol.ResTask> original = list;
				if (list == null)
					list = new System.Collections.Generic.List<sanguoprotocol.ResTask>();
				int field2 = reader.FieldNumber;
				do {
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// The typed null cast selects the ResTask overload of Read, which builds a new
					// task for every element.
					sanguoprotocol.ResTask task = Read((sanguoprotocol.ResTask)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(task);
				} while (reader.TryReadFieldHeader(field2));
				if (!object.ReferenceEquals(original, list))
					instance.arrTask = list;
                break;
            }

                // Field numbers without a case, here 6 to 8 and anything above 11, are skipped. A
                // message carrying extra fields still parses, and those values are dropped.
                default:
					if (instance == null)
					{
						instance = new sanguoprotocol.SCResourceProduceAsset();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
            } // end of switch for switch on field
        } // end of while ReadFieldHeader()
		// Covers a message with no fields at all, including a zero-length sub-item, so callers
		// always receive an object.
		if (instance == null)
		{
			instance = new sanguoprotocol.SCResourceProduceAsset();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
        return instance;
    }

    /// <summary>
    /// Writes a ResUnit field by field with no default checks. All five fields go out even when
    /// they are zero, so every encoded unit carries fields 1 to 5. The item must be non-null,
    /// because GetType is called on it first.
    /// </summary>
    private static void Write(sanguoprotocol.SCResourceProduceAsset.ResUnit item, ProtoBuf.ProtoWriter writer)
    {
        // A derived type is rejected with an exception instead of being written as its base,
        // because this method only knows the base type's fields.
        if (item.GetType() != typeof(sanguoprotocol.SCResourceProduceAsset.ResUnit)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCResourceProduceAsset.ResUnit), item.GetType());

		int bValid = item.bValid;
		// Int32 values are written as varints. A negative value such as -1 takes ten bytes,
		// because it is sign-extended to 64 bits.
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(bValid, writer);
		int leftRes = item.leftRes;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(leftRes, writer);
		long harvesttime = item.harvesttime;
		// harvesttime is a 64-bit field written as a varint. The reader must use ReadInt64 for
		// field 3, as the ResUnit Read does.
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt64(harvesttime, writer);
		int iLevel = item.iLevel;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iLevel, writer);
		int iEventFlag = item.iEventFlag;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iEventFlag, writer);
    }

    /// <summary>
    /// Reads a ResUnit using the same lazy-creation loop as the outer message. Fields 1 to 5 map
    /// directly to the members that Write emits, and any other number is skipped.
    /// </summary>
    private static sanguoprotocol.SCResourceProduceAsset.ResUnit Read(sanguoprotocol.SCResourceProduceAsset.ResUnit instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	// Because Write always emits all five fields, a round trip sets every member here,
             	// even those that were zero.
             	instance.bValid = reader.ReadInt32();
             	break;
            case 2:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.leftRes = reader.ReadInt32();
             	break;
            case 3:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.harvesttime = reader.ReadInt64();
             	break;
            case 4:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iLevel = reader.ReadInt32();
             	break;
            case 5:
				if (instance == null)
				{
					instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iEventFlag = reader.ReadInt32();
             	break;

                default:
					if (instance == null)
					{
						instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					// Skipping is needed to move the reader past an unknown field's payload;
					// otherwise the next ReadFieldHeader would misread its bytes.
					reader.SkipField();
					break;
            } // end of switch for switch on field
        } // end of while ReadFieldHeader()
		// A unit sent as an empty sub-message still becomes an object, so the list in the parent
		// never receives null from this path.
		if (instance == null)
		{
			instance = new sanguoprotocol.SCResourceProduceAsset.ResUnit();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
        return instance;
    }

    /// <summary>
    /// Writes a LimitAsset. Fields that are null are left out entirely, and the element-type check
    /// guards against subclasses.
    /// </summary>
    private static void Write(sanguoprotocol.LimitAsset item, ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(sanguoprotocol.LimitAsset)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.LimitAsset), item.GetType());

		byte[] bitFlag = item.bitFlag;
		// A null bitFlag writes nothing, while an empty non-null array writes field 1 with a zero
		// length. The two cases therefore differ on the wire.
		if (bitFlag == null)
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteBytes(bitFlag, writer);
		}
		System.Collections.Generic.List<int> IntFlag = item.IntFlag;
		if (IntFlag == null)
			;
        else
		{
			// IntFlag is written unpacked, with one header and one varint per element. For [3, 7],
			// field 2 appears twice. An empty list writes nothing, which looks the same on the
			// wire as null.
			foreach (int part in IntFlag)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(part, writer);
			}
		}
    }

    private static sanguoprotocol.LimitAsset Read(sanguoprotocol.LimitAsset instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
                if (instance == null)
				{
					instance = new sanguoprotocol.LimitAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// AppendBytes is given the current array, so a second occurrence of field 1 is
				// added onto the bytes already read instead of replacing them.
				instance.bitFlag = ProtoBuf.ProtoReader.AppendBytes(instance.bitFlag, reader);
            	break;
            case 2:
            {
				if (instance == null)
				{
					instance = new sanguoprotocol.LimitAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				System.Collections.Generic.List<int> list = instance.IntFlag;
				System.Collections.Generic.List<int> original = list;
				if (list == null)
					list = new System.Collections.Generic.List<int>();
				// Both encodings of a repeated int are accepted. A length-delimited wire type
				// means a packed block of varints; a varint wire type means one value per header.
				if (reader.WireType == ProtoBuf.WireType.String)
				{
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// HasSubValue stays true while bytes remain inside the packed block. For a
					// block holding the varints 3 and 7, the loop adds both values and then stops.
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
						list.Add(reader.ReadInt32());
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				else
				{
					// In the unpacked form, the first value follows the header that was just read,
					// and TryReadFieldHeader pulls in further field-2 headers that come
					// immediately after.
					int field2 = reader.FieldNumber;
					do {
						list.Add(reader.ReadInt32());
					} while (reader.TryReadFieldHeader(field2));
				}
				// As with the other lists, a list that already existed is filled in place and only
				// a newly created one is assigned back.
				if (!object.ReferenceEquals(original, list))
					instance.IntFlag = list;
				break;
            }

                default:
					if (instance == null)
					{
						instance = new sanguoprotocol.LimitAsset();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
            } // end of switch for switch on field
        } // end of while ReadFieldHeader()
		if (instance == null)
		{
			instance = new sanguoprotocol.LimitAsset();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
        return instance;
    }

    /// <summary>
    /// Writes an EnemyItem. Fields 1 to 6 and 12 are always written. Fields 14 to 17 are written
    /// only when non-zero, and strings and the avatar only when non-null.
    /// </summary>
    private static void Write(sanguoprotocol.EnemyItem item, ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(sanguoprotocol.EnemyItem)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EnemyItem), item.GetType());

		int bNew = item.bNew;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(bNew, writer);
		int iEnemyPID = item.iEnemyPID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iEnemyPID, writer);
		long LastTime = item.LastTime;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt64(LastTime, writer);
		int iType = item.iType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iType, writer);
		int LostRes = item.LostRes;
		ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(LostRes, writer);
		int RecordID = item.RecordID;
		ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(RecordID, writer);
		// WarriorID is written unpacked as field 7. The reader below accepts this form as well as
		// a packed block.
		System.Collections.Generic.List<int> WarriorID = item.WarriorID;
		if (WarriorID == null)
			;
        else
		{
			foreach (int part in WarriorID)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
				ProtoBuf.ProtoWriter.WriteInt32(part, writer);
			}
		}
		// No fields numbered 8 to 11 are written, and the reader sends those numbers to its
		// default case, where they are skipped.
		int iMaxZhanli = item.iMaxZhanli;
		ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(iMaxZhanli, writer);
		string strName = item.strName;
		if (strName == null)
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(strName, writer);
		}
		int serverID = item.serverID;
		// A zero serverID is left out, so after a round trip the member keeps whatever value the
		// newly constructed object holds.
		if (serverID == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(serverID, writer);
		}
		int showCard = item.showCard;
		if (showCard == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(showCard, writer);
		}
		int iLostResTask = item.iLostResTask;
		if (iLostResTask == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(iLostResTask, writer);
		}
		int iLostRewardLevel = item.iLostRewardLevel;
		if (iLostRewardLevel == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(iLostRewardLevel, writer);
		}
		// avatarInfo is written as a nested message under field 18 only when it is present.
		sanguoprotocol.SelfAvatar avatarInfo = item.avatarInfo;
		if (avatarInfo == null)
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
			// StartSubItem and EndSubItem frame the avatar with its length prefix. The static type
			// SelfAvatar selects the matching Write overload.
			var token = ProtoBuf.ProtoWriter.StartSubItem(avatarInfo, writer);
			Write(avatarInfo, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
    }

    /// <summary>
    /// Reads an EnemyItem using the shared lazy-creation loop. It accepts both packed and unpacked
    /// WarriorID data and merges a nested avatar into any object already present.
    /// </summary>
    private static sanguoprotocol.EnemyItem Read(sanguoprotocol.EnemyItem instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.bNew = reader.ReadInt32();
             	break;
            case 2:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iEnemyPID = reader.ReadInt32();
             	break;
            case 3:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.LastTime = reader.ReadInt64();
             	break;
            case 4:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iType = reader.ReadInt32();
             	break;
            case 5:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.LostRes = reader.ReadInt32();
             	break;
            case 6:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.RecordID = reader.ReadInt32();
             	break;
            case 7:
            {
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// Existing WarriorID entries are kept, and the values read here are appended after
				// them.
				System.Collections.Generic.List<int> list = instance.WarriorID;
				System.Collections.Generic.List<int> original = list;
				if (list == null)
					list = new System.Collections.Generic.List<int>();
				// The wire type decides the decoding, in the same way as IntFlag in LimitAsset:
				// length-delimited means packed, anything else is read as repeated single varints.
				if (reader.WireType == ProtoBuf.WireType.String)
				{
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
						list.Add(reader.ReadInt32());
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
				}
				else
				{
					int field2 = reader.FieldNumber;
					do {
						list.Add(reader.ReadInt32());
					} while (reader.TryReadFieldHeader(field2));
				}
				if (!object.ReferenceEquals(original, list))
					instance.WarriorID = list;
				break;
            }
            case 12:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iMaxZhanli = reader.ReadInt32();
             	break;
            case 13:
                if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// The string is assigned as read. A repeated field 13 replaces the earlier value.
				instance.strName = reader.ReadString();
            	break;
            case 14:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.serverID = reader.ReadInt32();
             	break;
            case 15:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.showCard = reader.ReadInt32();
             	break;
            case 16:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iLostResTask = reader.ReadInt32();
             	break;
            case 17:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.iLostRewardLevel = reader.ReadInt32();
             	break;
            case 18:
            {
                if (instance == null)
				{
					instance = new sanguoprotocol.EnemyItem();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				// The current avatarInfo is handed to Read so that its fields are merged into the
				// existing object. When it is null, that Read is left to create one.
				var subBuilder = instance.avatarInfo;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
            	var avatar = Read(subBuilder, reader);
            	ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// Only a non-null result is stored, so a null return cannot clear an avatar that
				// was already set.
				if (avatar != null)
					instance.avatarInfo = avatar;
            	break;
            }

                default:
					if (instance == null)
					{
						instance = new sanguoprotocol.EnemyItem();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
            } // end of switch for switch on field
        } // end of while ReadFieldHeader()
		if (instance == null)
		{
			instance = new sanguoprotocol.EnemyItem();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
        return instance;
    }

    /// <summary>
    /// Writes an EnemyAsset as a list of enemy sub-messages followed by an optional reward count.
    /// </summary>
    private static void Write(sanguoprotocol.EnemyAsset item, ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(sanguoprotocol.EnemyAsset)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.EnemyAsset), item.GetType());

		System.Collections.Generic.List<sanguoprotocol.EnemyItem> arrEnemyItem = item.arrEnemyItem;
		if (arrEnemyItem == null)
			;
        else
		{
			// Each enemy becomes its own field-1 sub-message. Elements must be non-null, because
			// Write(EnemyItem) calls GetType on each one.
			foreach (sanguoprotocol.EnemyItem part in arrEnemyItem)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				var token = ProtoBuf.ProtoWriter.StartSubItem(part, writer);
                Write(part, writer);
				ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			}
		}
		int defenceRewardCount = item.defenceRewardCount;
		// A defenceRewardCount of zero is not written. Together with an empty or null list, that
		// gives an empty message.
		if (defenceRewardCount == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(defenceRewardCount, writer);
		}
    }

    /// <summary>
    /// Reads an EnemyAsset. Consecutive field-1 sub-messages are appended to arrEnemyItem, and
    /// field 2 sets the reward count.
    /// </summary>
    private static sanguoprotocol.EnemyAsset Read(sanguoprotocol.EnemyAsset instance, ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
            case 1:
            {
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
				System.Collections.Generic.List<sanguoprotocol.EnemyItem> list = instance.arrEnemyItem;
				System.Collections.Generic.List<sanguoprotocol.EnemyItem> original = list;
				if (list == null)
					list = new System.Collections.Generic.List<sanguoprotocol.EnemyItem>();
				// Keeps field number 1 so that the do-while loop can read every adjacent enemy
				// entry in one pass.
				int field2 = reader.FieldNumber;
				do {
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Passing a typed null builds a fresh EnemyItem for each element, so entries
					// never share an object.
					sanguoprotocol.EnemyItem enemy = Read((sanguoprotocol.EnemyItem)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					list.Add(enemy);
				} while (reader.TryReadFieldHeader(field2));
				if (!object.ReferenceEquals(original, list))
					instance.arrEnemyItem = list;
				break;
            }
            case 2:
				if (instance == null)
				{
					instance = new sanguoprotocol.EnemyAsset();
					ProtoBuf.ProtoReader.NoteObject(instance, reader);
				}
             	instance.defenceRewardCount = reader.ReadInt32();
             	break;

                default:
					if (instance == null)
					{
						instance = new sanguoprotocol.EnemyAsset();
						ProtoBuf.ProtoReader.NoteObject(instance, reader);
					}
					reader.SkipField();
					break;
            } // end of switch for switch on field
        } // end of while ReadFieldHeader()
		if (instance == null)
		{
			instance = new sanguoprotocol.EnemyAsset();
			ProtoBuf.ProtoReader.NoteObject(instance, reader);
		}
        return instance;
    }

    /// <summary>
    /// Writes an SSResProduceEnemyMsg where every field is optional: zero ints, a false flag and a
    /// null enemy are all left out. An object with only those values encodes to zero bytes. No
    /// field 3 is written.
    /// </summary>
    private static void Write(sanguoprotocol.SSResProduceEnemyMsg item, ProtoBuf.ProtoWriter writer)
    {
        if (item.GetType() != typeof(sanguoprotocol.SSResProduceEnemyMsg)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SSResProduceEnemyMsg), item.GetType());

		int targetPlayerID = item.targetPlayerID;
		if (targetPlayerID == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(targetPlayerID, writer);
		}
		int fromGetSoul = item.fromGetSoul;
		if (fromGetSoul == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fromGetSoul, writer);
		}
		bool fromWin = item.fromWin;
		// The flag is written only when true, so a decoder sees field 4 only with the value true.
		if (!fromWin)
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(fromWin, writer);
		}
		sanguoprotocol.EnemyItem enemyInfo = item.enemyInfo;
		if (enemyInfo == null)
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
			// enemyInfo is nested as a length-delimited field 5 and encoded by Write(EnemyItem)
			// above, including that method's subtype check.
			var token = ProtoBuf.ProtoWriter.StartSubItem(enemyInfo, writer);
			Write(enemyInfo, writer);
			ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
		int targetTaskId = item.targetTaskId;
		if (targetTaskId == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(targetTaskId, writer);
		}
		// targetTaskLevel follows the same rule as the other ints: zero is omitted, and any other
		// value goes out as field 7.
		int targetTaskLevel = item.targetTaskLevel;
		if (targetTaskLevel == default(int))
			;
		else
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(targetTaskLevel, writer);
		}
    }

}
