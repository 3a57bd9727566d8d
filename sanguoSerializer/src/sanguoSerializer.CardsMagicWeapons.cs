public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Serializes one SCDataCards as four numbered protobuf fields, in the order 1 to 4. A reader
	/// handles any field order, but writing in ascending order keeps the output canonical. Nested
	/// OneCard and ValuePair items go through their own Write overloads, wrapped in sub-item
	/// tokens.
	/// </summary>
	private static void Write(sanguoprotocol.SCDataCards value, ProtoBuf.ProtoWriter dest) {
		// Only the exact SCDataCards type is accepted. An instance of a derived class throws
		// instead of being written with this fixed field layout, which would silently drop the
		// derived members.
		if (value.GetType() != typeof(sanguoprotocol.SCDataCards)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDataCards), value.GetType());
		{
			// Unlike the int fields of OneMagicWeapon below, prototype is written even when it is
			// zero. For example, prototype 0 yields tag byte 0x08 (field 1, varint) followed by
			// 0x00, so the field is always present on the wire.
			int tmp = value.prototype;
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
		}
		{
			// A repeated message field is written as one field-2 entry per element, each
			// length-delimited. A null list writes nothing, and so does an empty list, because the
			// foreach never runs; the reader cannot tell these two cases apart.
			System.Collections.Generic.List<sanguoprotocol.OneCard> list = value.cards;
			if (list != null) {
				foreach (var tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					// StartSubItem reserves space for the length prefix and EndSubItem fills it in
					// once the nested Write has finished. Each StartSubItem must be paired with
					// exactly one EndSubItem on the same writer, or the length prefixes nest
					// incorrectly.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
					Write(tmp, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		{
			// Only null is skipped here. An empty array is still emitted as tag 0x1A with length
			// 0x00, so on read the field becomes a present but empty array.
			byte[] tmp = value.arrCollectFlag;
			if (tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteBytes(tmp, dest);
			}
		}
		{
			// The res list is written exactly like cards, as one length-delimited field-4 entry
			// per ValuePair.
			System.Collections.Generic.List<sanguoprotocol.ValuePair> list = value.res;
			if (list != null) {
				foreach (var tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
					Write(tmp, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}
	/// <summary>
	/// Rebuilds an SCDataCards by dispatching on each field number until the current message or
	/// sub-item ends. When value is non-null the fields are merged into that existing instance
	/// rather than into a new object.
	/// </summary>
	private static sanguoprotocol.SCDataCards Read(sanguoprotocol.SCDataCards value, ProtoBuf.ProtoReader source) {
		int num;
		// ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, so this
		// loop reads only this message's own fields and leaves the caller's EndSubItem positioned
		// correctly.
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				// The target object is created lazily, on the first field that is seen. NoteObject
				// registers it with the reader straight away so that reference tracking sees it
				// before any nested reads.
				if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.prototype = (source.ReadInt32());
				continue;
			}
			if (num == 2) {
				if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.SCDataCards obj = value;
				// origList remembers the list that was already on the object, so that later
				// occurrences of field 2 append to it instead of replacing it.
				System.Collections.Generic.List<sanguoprotocol.OneCard> list = obj.cards, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<sanguoprotocol.OneCard>(); }
				int field = source.FieldNumber;
				// The do/while consumes a run of consecutive field-2 entries in one pass.
				// TryReadFieldHeader advances only when the next header has the same field number;
				// otherwise control returns to the outer loop. Each element is read into a fresh
				// OneCard, because null is passed.
				do { ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.OneCard item = Read((sanguoprotocol.OneCard)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				// The property is assigned only when a new list had to be created. An existing
				// list has already been filled in place.
				if (!ReferenceEquals(origList, list)) { obj.cards = list; }
				continue;
			}
			if (num == 3) {
				if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.SCDataCards obj = value;
				// AppendBytes concatenates onto the current arrCollectFlag. For example, if field
				// 3 arrives twice, with 2 bytes and then 3 bytes, the result is a 5-byte array
				// rather than only the last value.
				byte[] bytes = ProtoBuf.ProtoReader.AppendBytes(value.arrCollectFlag, source);
				if (bytes != null) { obj.arrCollectFlag = bytes; }
				continue;
			}
			if (num == 4) {
				if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.SCDataCards obj = value;
				System.Collections.Generic.List<sanguoprotocol.ValuePair> list = obj.res, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<sanguoprotocol.ValuePair>(); }
				int field = source.FieldNumber;
				do { ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.ValuePair item = Read((sanguoprotocol.ValuePair)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (!ReferenceEquals(origList, list)) { obj.res = list; }
				continue;
			}
			// An unknown field number still forces the object into existence, and SkipField then
			// discards that field's payload according to its wire type. This lets newer senders
			// add fields without breaking the read.
			if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
			source.SkipField();
		}
		// A message with no fields at all, for example a zero-length sub-item, still returns a new
		// empty instance, so callers never receive null from this method.
		if (value == null) { sanguoprotocol.SCDataCards tmp = new sanguoprotocol.SCDataCards(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
		return value;
	}
	/// <summary>
	/// Serializes a weapon, omitting scalar fields that hold their default value. An int of 0 or a
	/// locked of false writes nothing, and the reader leaves such fields at whatever the object
	/// already holds.
	/// </summary>
	private static void Write(sanguoprotocol.OneMagicWeapon value, ProtoBuf.ProtoWriter dest) {
		if (value.GetType() != typeof(sanguoprotocol.OneMagicWeapon)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.OneMagicWeapon), value.GetType());
		{
			int tmp = value.guid;
			// Because of this zero check, guid 0 cannot be told apart from an absent guid on the
			// wire. A negative value is still written, and a varint-encoded negative int32 such as
			// -1 takes ten bytes.
			if (tmp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			int tmp = value.csvID;
			if (tmp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			// Repeated ints are written unpacked, with one header per element. For example,
			// baseAttrs [5, 7] becomes 0x18 0x05 0x18 0x07, where 0x18 is field 3 with wire type
			// varint.
			System.Collections.Generic.List<int> list = value.baseAttrs;
			if (list != null) {
				foreach (int tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
				}
			}
		}
		{
			System.Collections.Generic.List<int> list = value.ultraAttrs;
			if (list != null) {
				foreach (int tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
				}
			}
		}
		{
			System.Collections.Generic.List<int> list = value.ultraExps;
			if (list != null) {
				foreach (int tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
					ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
				}
			}
		}
		{
			int tmp = value.formulaID;
			if (tmp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			int tmp = value.enhanceLev;
			if (tmp != 0) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
			}
		}
		{
			bool tmp = value.locked;
			// A bool is written only when it is true, and then as the varint 1.
			if (tmp != false) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
			}
		}
		{
			// A null group writes nothing. A non-null group is always emitted, even when its own
			// contents serialize to zero bytes, in which case it appears as a length-0 sub-item.
			sanguoprotocol.ValueGroup tmp = value.mbaseAttrs;
			if (tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			sanguoprotocol.ValueGroup tmp = value.multraAttrs;
			if (tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
		{
			sanguoprotocol.ValueGroup tmp = value.smeltAttrs;
			if (tmp != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
				Write(tmp, dest);
				ProtoBuf.ProtoWriter.EndSubItem(token, dest);
			}
		}
	}
	/// <summary>
	/// Reads a weapon field by field, in the same lazy-create-and-merge style as the SCDataCards
	/// reader. Repeated int fields accept both the unpacked and the packed encoding, and the
	/// ValueGroup fields are merged into any group that already exists.
	/// </summary>
	private static sanguoprotocol.OneMagicWeapon Read(sanguoprotocol.OneMagicWeapon value, ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.guid = (source.ReadInt32());
				continue;
			}
			if (num == 2) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.csvID = (source.ReadInt32());
				continue;
			}
			if (num == 3) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				System.Collections.Generic.List<int> list = obj.baseAttrs, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				// The wire type decides the layout. A varint means a single unpacked element,
				// possibly followed by more entries with the same field number. WireType.String
				// means a packed block, such as 0x1A 0x02 0x05 0x07 for field 3 holding [5, 7].
				// Both layouts append to the same list.
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					// HasSubValue keeps returning true until the packed block's declared length is
					// used up. A zero-length packed block therefore adds nothing, but still
					// creates and assigns an empty list.
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.baseAttrs = list; }
				continue;
			}
			if (num == 4) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				System.Collections.Generic.List<int> list = obj.ultraAttrs, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.ultraAttrs = list; }
				continue;
			}
			if (num == 5) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				System.Collections.Generic.List<int> list = obj.ultraExps, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.ultraExps = list; }
				continue;
			}
			if (num == 6) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.formulaID = (source.ReadInt32());
				continue;
			}
			if (num == 7) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.enhanceLev = (source.ReadInt32());
				continue;
			}
			if (num == 8) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.locked = (source.ReadBoolean());
				continue;
			}
			if (num == 9) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				// The existing group is passed into Read, so a repeated field 9 merges into one
				// object instead of replacing it.
				sanguoprotocol.ValueGroup current = obj.mbaseAttrs;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.ValueGroup tmp2 = Read(current, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				// The result is stored only when it is non-null, which leaves any earlier group on
				// the object untouched if the read returns nothing.
				if (tmp2 != null) { obj.mbaseAttrs = tmp2; }
				continue;
			}
			if (num == 10) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				sanguoprotocol.ValueGroup current = obj.multraAttrs;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.ValueGroup tmp2 = Read(current, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (tmp2 != null) { obj.multraAttrs = tmp2; }
				continue;
			}
			if (num == 11) {
				if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneMagicWeapon obj = value;
				sanguoprotocol.ValueGroup current = obj.smeltAttrs;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.ValueGroup tmp2 = Read(current, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (tmp2 != null) { obj.smeltAttrs = tmp2; }
				continue;
			}
			if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
			source.SkipField();
		}
		if (value == null) { sanguoprotocol.OneMagicWeapon tmp = new sanguoprotocol.OneMagicWeapon(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
		return value;
	}
	/// <summary>
	/// Serializes the weapon list followed by lotReslist. Each element becomes its own
	/// length-delimited entry, and a null or empty list emits nothing.
	/// </summary>
	private static void Write(sanguoprotocol.SCDataMagicWeapons value, ProtoBuf.ProtoWriter dest) {
		if (value.GetType() != typeof(sanguoprotocol.SCDataMagicWeapons)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDataMagicWeapons), value.GetType());
		{
			System.Collections.Generic.List<sanguoprotocol.OneMagicWeapon> list = value.weapons;
			if (list != null) {
				foreach (var tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
					Write(tmp, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		{
			System.Collections.Generic.List<sanguoprotocol.OneAttachment> list = value.lotReslist;
			if (list != null) {
				foreach (var tmp in list) {
					ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
					Write(tmp, dest);
					ProtoBuf.ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
	}
	/// <summary>
	/// Reads the two repeated message fields. Runs of the same field number are consumed together,
	/// and separate runs append to the same list.
	/// </summary>
	private static sanguoprotocol.SCDataMagicWeapons Read(sanguoprotocol.SCDataMagicWeapons value, ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (value == null) { sanguoprotocol.SCDataMagicWeapons tmp = new sanguoprotocol.SCDataMagicWeapons(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.SCDataMagicWeapons obj = value;
				System.Collections.Generic.List<sanguoprotocol.OneMagicWeapon> list = obj.weapons, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<sanguoprotocol.OneMagicWeapon>(); }
				int field = source.FieldNumber;
				do { ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					// Each weapon is decoded with the OneMagicWeapon reader above, starting from
					// null. Every list element is therefore a new object, even when the list
					// itself already held entries.
					sanguoprotocol.OneMagicWeapon item = Read((sanguoprotocol.OneMagicWeapon)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (!ReferenceEquals(origList, list)) { obj.weapons = list; }
				continue;
			}
			if (num == 2) {
				if (value == null) { sanguoprotocol.SCDataMagicWeapons tmp = new sanguoprotocol.SCDataMagicWeapons(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.SCDataMagicWeapons obj = value;
				System.Collections.Generic.List<sanguoprotocol.OneAttachment> list = obj.lotReslist, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<sanguoprotocol.OneAttachment>(); }
				int field = source.FieldNumber;
				do { ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
					sanguoprotocol.OneAttachment item = Read((sanguoprotocol.OneAttachment)null, source);
					ProtoBuf.ProtoReader.EndSubItem(token, source);
					list.Add(item);
				} while (source.TryReadFieldHeader(field));
				if (!ReferenceEquals(origList, list)) { obj.lotReslist = list; }
				continue;
			}
			if (value == null) { sanguoprotocol.SCDataMagicWeapons tmp = new sanguoprotocol.SCDataMagicWeapons(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
			source.SkipField();
		}
		if (value == null) { sanguoprotocol.SCDataMagicWeapons tmp = new sanguoprotocol.SCDataMagicWeapons(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
		return value;
	}
	/// <summary>
	/// Reads a OneCard from its twelve numbered fields. Scalar fields overwrite the current value,
	/// repeated int fields append using either the packed or the unpacked encoding, and field 12
	/// merges into the existing rebelFateTalent group.
	/// </summary>
	private static sanguoprotocol.OneCard Read(sanguoprotocol.OneCard value, ProtoBuf.ProtoReader source) {
		int num;
		while ((num = source.ReadFieldHeader()) > 0) {
			if (num == 1) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.guid = (source.ReadInt32());
				continue;
			}
			if (num == 2) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.cardID = (source.ReadInt32());
				continue;
			}
			if (num == 3) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.caredLevel = (source.ReadInt32());
				continue;
			}
			if (num == 4) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.cardAdvLevel = (source.ReadInt32());
				continue;
			}
			if (num == 5) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneCard obj = value;
				System.Collections.Generic.List<int> list = obj.arrStoneLevel, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				// The dual-encoding handling here matches baseAttrs: a varint entry adds one
				// level, while a length-delimited entry adds every varint that fits within its
				// declared length.
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.arrStoneLevel = list; }
				continue;
			}
			if (num == 6) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneCard obj = value;
				System.Collections.Generic.List<int> list = obj.arrStoneStar, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.arrStoneStar = list; }
				continue;
			}
			if (num == 7) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				// ReadBoolean treats any nonzero varint as true, so a flag sent as 1 and one sent
				// as another nonzero value decode the same way.
				value.locked = (source.ReadBoolean());
				continue;
			}
			if (num == 8) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.juexingActive = (source.ReadBoolean());
				continue;
			}
			if (num == 9) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.juexingExp = (source.ReadInt32());
				continue;
			}
			if (num == 10) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneCard obj = value;
				System.Collections.Generic.List<int> list = obj.juexingTalent, origList = list;
				if (list == null) { list = new System.Collections.Generic.List<int>(); }
				if (source.WireType != ProtoBuf.WireType.String) {
					int field = source.FieldNumber;
					do { list.Add(source.ReadInt32());
					} while (source.TryReadFieldHeader(field));
				} else {
					ProtoBuf.SubItemToken token;
					token = ProtoBuf.ProtoReader.StartSubItem(source);
					while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source)) { list.Add(source.ReadInt32()); }
					ProtoBuf.ProtoReader.EndSubItem(token, source);
				}
				if (!ReferenceEquals(origList, list)) { obj.juexingTalent = list; }
				continue;
			}
			if (num == 11) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				value.schoolSkillId = (source.ReadInt32());
				continue;
			}
			if (num == 12) {
				if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
				sanguoprotocol.OneCard obj = value;
				// As with the weapon groups, the current rebelFateTalent instance is handed to
				// Read so that its contents can be merged, and a null result keeps the previous
				// value.
				sanguoprotocol.ValueGroup current = obj.rebelFateTalent;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				sanguoprotocol.ValueGroup tmp2 = Read(current, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (tmp2 != null) { obj.rebelFateTalent = tmp2; }
				continue;
			}
			// Unknown fields are skipped here too, so a card sent with extra fields still decodes
			// its known ones.
			if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
			source.SkipField();
		}
		if (value == null) { sanguoprotocol.OneCard tmp = new sanguoprotocol.OneCard(); ProtoBuf.ProtoReader.NoteObject(tmp, source); value = tmp; }
		return value;
	}
}
