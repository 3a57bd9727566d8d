public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
  /// sub-item. Field 1 goes to prototype, field 2 to nGuideData, and any other field is skipped. If
  /// the caller passes an existing instance, fields on the wire overwrite its values and absent
  /// fields keep theirs, so the result is a merge rather than a fresh object.
  /// </summary>
  private static global::sanguoprotocol.SCDataGuide Read(global::sanguoprotocol.SCDataGuide value, global::ProtoBuf.ProtoReader reader) {
    int num;
    // Each pass consumes one field header, and the switch must then consume exactly that field's
    // payload; otherwise the next header read would start in the middle of a value.
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          // The instance is created lazily on the first field and registered with NoteObject, so
          // the reader's reference tracking sees the same object that is returned.
          if (value == null) {
            global::sanguoprotocol.SCDataGuide newref = new global::sanguoprotocol.SCDataGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // ReadInt32 decodes a varint, the encoding the matching writers use for this field.
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCDataGuide newref = new global::sanguoprotocol.SCDataGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nGuideData = reader.ReadInt32();
          break;
        // Unknown field numbers land here, and the object is still created, so a message holding
        // only unknown fields yields an instance rather than null.
        default:
          if (value == null) {
            global::sanguoprotocol.SCDataGuide newref = new global::sanguoprotocol.SCDataGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // SkipField uses the wire type from the header just read to step over the payload, which
          // lets the reader tolerate field numbers it does not know.
          reader.SkipField();
          break;
      }
    // An empty message, such as a zero-length sub-item with no headers at all, still returns a new
    // default instance, so this method does not return null.
    if (value == null) {
      global::sanguoprotocol.SCDataGuide newref = new global::sanguoprotocol.SCDataGuide();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes prototype as field 1 and eGuideType as field 2, both as varints, and writes them even
  /// when zero; prototype 5 with eGuideType 0 gives bytes 08 05 10 00. The value must be non-null,
  /// since GetType is called on it first.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSFinishGuide value, global::ProtoBuf.ProtoWriter dest) {
    // Only the exact type is accepted; a subclass instance makes ThrowUnexpectedSubtype throw
    // rather than being written with this layout.
    if (value.GetType() != typeof(global::sanguoprotocol.CSFinishGuide))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSFinishGuide), value.GetType());
    {
      int tmp = value.prototype;
      // The header byte is the field number shifted left three bits, ORed with the wire type, so
      // field 1 with Variant (0) gives 0x08. Int32 is written as a plain varint rather than
      // zigzag, so a negative value takes ten bytes while 5 takes one.
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      int tmp = value.eGuideType;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
  }
  
  /// <summary>
  /// Mirrors the Write above: field 1 fills prototype, field 2 fills eGuideType and other fields
  /// are skipped. Creation is lazy and values merge into an existing instance, as in the other Read
  /// overloads.
  /// </summary>
  private static global::sanguoprotocol.CSFinishGuide Read(global::sanguoprotocol.CSFinishGuide value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.CSFinishGuide newref = new global::sanguoprotocol.CSFinishGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.CSFinishGuide newref = new global::sanguoprotocol.CSFinishGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.eGuideType = reader.ReadInt32();
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.CSFinishGuide newref = new global::sanguoprotocol.CSFinishGuide();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.CSFinishGuide newref = new global::sanguoprotocol.CSFinishGuide();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// prototype is always written as field 1, while status is written unpacked with one field-2
  /// header per element, so status [3, 7] becomes 10 03 10 07 after the prototype. A null list and
  /// an empty list both write nothing for field 2, so the reader cannot tell them apart.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCTuituRewardAsset value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCTuituRewardAsset))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTuituRewardAsset), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    // The null check guards the foreach; list order is kept on the wire, and Read restores it.
    if (value.status != null)
      foreach (int val0 in value.status) {
        int tmp = val0;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
  }
  
  /// <summary>
  /// Reads prototype from field 1 and collects field 2 into status. It accepts both the packed
  /// form, one length-delimited block of varints, and the unpacked form, repeated varint fields,
  /// which is what Write produces.
  /// </summary>
  private static global::sanguoprotocol.SCTuituRewardAsset Read(global::sanguoprotocol.SCTuituRewardAsset value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCTuituRewardAsset newref = new global::sanguoprotocol.SCTuituRewardAsset();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCTuituRewardAsset newref = new global::sanguoprotocol.SCTuituRewardAsset();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // oldval0 starts as the current list and newref0 remembers it, so at the end the code
          // can tell whether a new list was created and must be stored back.
          global::sanguoprotocol.SCTuituRewardAsset obj0 = value;
          global::System.Collections.Generic.List<int> oldval0 = obj0.status;
          global::System.Collections.Generic.List<int> newref0 = oldval0;
          // When a status list already exists, new elements are appended to it; reading [3, 7]
          // into an instance that holds [1] gives [1, 3, 7].
          if (oldval0 == null)
            oldval0 = new global::System.Collections.Generic.List<int>();
          // A String wire type on a repeated int field means the packed encoding: one length
          // prefix followed by the varints.
          if (reader.WireType == global::ProtoBuf.WireType.String) {
            global::ProtoBuf.SubItemToken pos0 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // HasSubValue stays true while bytes remain inside the sub-item, so the loop stops
            // exactly at the end of the packed block.
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
              oldval0.Add(reader.ReadInt32());
            global::ProtoBuf.ProtoReader.EndSubItem(pos0, reader);
          }
          else {
            // In the unpacked case the current header is already consumed, so the first value is
            // read before checking for more. TryReadFieldHeader then consumes the next header only
            // if it carries the same field number, leaving any other header for the outer loop.
            int fieldNumber = reader.FieldNumber;
            do
              oldval0.Add(reader.ReadInt32());
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          // This is a reference comparison: the list is stored back only when it was freshly
          // created, because an existing list was filled in place.
          if (!(newref0 == oldval0))
            obj0.status = oldval0;
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCTuituRewardAsset newref = new global::sanguoprotocol.SCTuituRewardAsset();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.SCTuituRewardAsset newref = new global::sanguoprotocol.SCTuituRewardAsset();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes a single field, prototype as field 1, even when it is 0, giving bytes 08 00.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSDailyFreeDiamond value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.CSDailyFreeDiamond))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSDailyFreeDiamond), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
  }
  
  /// <summary>
  /// Reads prototype from field 1 and skips all other fields; an empty message still returns a new
  /// instance.
  /// </summary>
  private static global::sanguoprotocol.CSDailyFreeDiamond Read(global::sanguoprotocol.CSDailyFreeDiamond value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.CSDailyFreeDiamond newref = new global::sanguoprotocol.CSDailyFreeDiamond();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.CSDailyFreeDiamond newref = new global::sanguoprotocol.CSDailyFreeDiamond();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.CSDailyFreeDiamond newref = new global::sanguoprotocol.CSDailyFreeDiamond();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes prototype (field 1) and then nAdventureID (field 2) as varints. For example, prototype
  /// 2 and nAdventureID 300 give 08 02 10 AC 02, because 300 needs two varint bytes.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSAdventureRequest value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.CSAdventureRequest))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSAdventureRequest), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      int tmp = value.nAdventureID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
  }
  
  /// <summary>
  /// Reads prototype and nAdventureID from fields 1 and 2. If a field repeats on the wire, the last
  /// value read wins, since each occurrence overwrites the property.
  /// </summary>
  private static global::sanguoprotocol.CSAdventureRequest Read(global::sanguoprotocol.CSAdventureRequest value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.CSAdventureRequest newref = new global::sanguoprotocol.CSAdventureRequest();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.CSAdventureRequest newref = new global::sanguoprotocol.CSAdventureRequest();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nAdventureID = reader.ReadInt32();
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.CSAdventureRequest newref = new global::sanguoprotocol.CSAdventureRequest();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.CSAdventureRequest newref = new global::sanguoprotocol.CSAdventureRequest();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes prototype and nAdventureID as fields 1 and 2, then each entry of nAdventureResultList
  /// as its own unpacked field 3.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCAdventureResult value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCAdventureResult))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCAdventureResult), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      int tmp = value.nAdventureID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    // Field 3 is skipped entirely when the list is null; each unpacked entry uses header byte
    // 0x18.
    if (value.nAdventureResultList != null)
      foreach (int val0 in value.nAdventureResultList) {
        int tmp = val0;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
      }
  }
  
  /// <summary>
  /// Uses the same layout as the Write above. Field 3 entries are appended to nAdventureResultList
  /// in wire order, in either packed or unpacked form.
  /// </summary>
  private static global::sanguoprotocol.SCAdventureResult Read(global::sanguoprotocol.SCAdventureResult value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCAdventureResult newref = new global::sanguoprotocol.SCAdventureResult();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCAdventureResult newref = new global::sanguoprotocol.SCAdventureResult();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nAdventureID = reader.ReadInt32();
          break;
        case 3:
          if (value == null) {
            global::sanguoprotocol.SCAdventureResult newref = new global::sanguoprotocol.SCAdventureResult();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // The same list-merge steps as for status: reuse the existing list if there is one,
          // otherwise create one and remember that it must be stored.
          global::sanguoprotocol.SCAdventureResult obj0 = value;
          global::System.Collections.Generic.List<int> oldval0 = obj0.nAdventureResultList;
          global::System.Collections.Generic.List<int> newref0 = oldval0;
          if (oldval0 == null)
            oldval0 = new global::System.Collections.Generic.List<int>();
          // A packed block is a length-delimited run of varints under field 3.
          if (reader.WireType == global::ProtoBuf.WireType.String) {
            global::ProtoBuf.SubItemToken pos0 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
              oldval0.Add(reader.ReadInt32());
            global::ProtoBuf.ProtoReader.EndSubItem(pos0, reader);
          }
          else {
            // Consecutive field-3 entries are gathered in one pass. A field-3 entry that appears
            // after some other field starts a new pass through case 3 and appends to the same
            // list, which is by then stored on the object.
            int fieldNumber = reader.FieldNumber;
            do
              oldval0.Add(reader.ReadInt32());
            while (reader.TryReadFieldHeader(fieldNumber));
          }
          // Only a newly created list needs storing on the object.
          if (!(newref0 == oldval0))
            obj0.nAdventureResultList = oldval0;
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCAdventureResult newref = new global::sanguoprotocol.SCAdventureResult();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.SCAdventureResult newref = new global::sanguoprotocol.SCAdventureResult();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes prototype as field 1, then each OneTimeAdventure in kOneTimeAdventureList as a nested
  /// message under field 2, using the OneTimeAdventure Write overload below for its body.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCTimeAdventureInit value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCTimeAdventureInit))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTimeAdventureInit), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    if (value.kOneTimeAdventureList != null)
      foreach (global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure val0 in value.kOneTimeAdventureList) {
        // Nested messages use the String (length-delimited) wire type, so the header byte for
        // field 2 is 0x12.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        // StartSubItem opens a length-delimited frame whose length is known only after the body is
        // written. EndSubItem must be called with the same token to close it, and each Start needs
        // its matching End in nesting order.
        global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
        // Overload resolution on the element's static type picks the OneTimeAdventure Write. List
        // elements must be non-null, since that Write calls GetType on its argument.
        Write(val0, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
      }
  }
  
  /// <summary>
  /// Reads prototype from field 1 and builds kOneTimeAdventureList from repeated field-2
  /// sub-messages, appending to any list the instance already holds.
  /// </summary>
  private static global::sanguoprotocol.SCTimeAdventureInit Read(global::sanguoprotocol.SCTimeAdventureInit value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit newref = new global::sanguoprotocol.SCTimeAdventureInit();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit newref = new global::sanguoprotocol.SCTimeAdventureInit();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          global::sanguoprotocol.SCTimeAdventureInit obj0 = value;
          global::System.Collections.Generic.List<global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure> oldval0 = obj0.kOneTimeAdventureList;
          global::System.Collections.Generic.List<global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure> newref0 = oldval0;
          if (oldval0 == null)
            oldval0 = new global::System.Collections.Generic.List<global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure>();
          // The field number is saved so TryReadFieldHeader can keep reading adjacent entries of
          // the same field without going back to the outer switch.
          int fieldNumber = reader.FieldNumber;
          do {
            // StartSubItem reads the length prefix and limits the reader to that item. The nested
            // Read's ReadFieldHeader therefore returns 0 at the item's end instead of running into
            // the parent's fields.
            global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
            // Passing null makes the nested Read create a fresh OneTimeAdventure for every
            // element, so entries never merge into one another; an empty sub-item yields a default
            // entry.
            global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure item0 = Read((global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure)null, reader);
            global::ProtoBuf.ProtoReader.EndSubItem(token0, reader);
            oldval0.Add(item0);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          // The list is stored only when it was newly created; an existing list was appended to in
          // place.
          if (!(newref0 == oldval0))
            obj0.kOneTimeAdventureList = oldval0;
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit newref = new global::sanguoprotocol.SCTimeAdventureInit();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.SCTimeAdventureInit newref = new global::sanguoprotocol.SCTimeAdventureInit();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes nAdventureID as field 1 (int32 varint) and nInterval as field 2 (uint64 varint). Both
  /// are always written, so an all-default entry still costs four bytes: 08 00 10 00.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure), value.GetType());
    {
      int tmp = value.nAdventureID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      // nInterval is an unsigned 64-bit value; its varint takes one byte for values under 128 and
      // up to ten bytes for the largest values.
      ulong tmp = value.nInterval;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteUInt64(tmp, dest);
    }
  }
  
  /// <summary>
  /// Reads one nested entry: field 1 goes to nAdventureID, field 2 to nInterval, and other fields
  /// are skipped. The loop ends when the enclosing sub-item is exhausted.
  /// </summary>
  private static global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure Read(global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure newref = new global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nAdventureID = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure newref = new global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // ReadUInt64 matches the WriteUInt64 used for nInterval; values above the int range need
          // this 64-bit read.
          value.nInterval = reader.ReadUInt64();
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure newref = new global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure newref = new global::sanguoprotocol.SCTimeAdventureInit.OneTimeAdventure();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Writes prototype (1), the arrCardAdventureFlag bytes (2), nTopTaskAdventure (3),
  /// nTopForceAdventure (4), nTimeAdventureCount (5), and each SCOneTimeAdventure as a nested
  /// field-6 message. The integer fields are always written; the byte array and the list are
  /// written only when non-null.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCAdventureArchive value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCAdventureArchive))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCAdventureArchive), value.GetType());
    {
      int tmp = value.prototype;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    // A null array writes no field 2, while an empty array writes header 0x12 followed by length
    // 0.
    if (value.arrCardAdventureFlag != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      // WriteBytes emits the length prefix followed by the raw bytes; the array content is not
      // interpreted here.
      global::ProtoBuf.ProtoWriter.WriteBytes(value.arrCardAdventureFlag, dest);
    }
    {
      // Fields 3 to 5 follow the same varint pattern, with header bytes 0x18, 0x20 and 0x28.
      int tmp = value.nTopTaskAdventure;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      int tmp = value.nTopForceAdventure;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      int tmp = value.nTimeAdventureCount;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    // Each entry becomes a length-delimited field-6 message (header 0x32) whose body comes from
    // the SCOneTimeAdventure Write overload.
    if (value.kSCOneTimeAdventure != null)
      foreach (global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure val0 in value.kSCOneTimeAdventure) {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
        Write(val0, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
      }
  }
  
  /// <summary>
  /// Reads fields 1 to 6 into an existing or new instance. Bytes and list entries are added to what
  /// the instance already holds rather than replacing it, while the integer fields are overwritten.
  /// </summary>
  private static global::sanguoprotocol.SCAdventureArchive Read(global::sanguoprotocol.SCAdventureArchive value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.prototype = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          {
            global::sanguoprotocol.SCAdventureArchive obj0 = value;
            // AppendBytes concatenates the payload onto the current array: two field-2 occurrences
            // of 3 and 2 bytes give a 5-byte array. With a null current array, it returns just the
            // payload.
            byte[] val0 = global::ProtoBuf.ProtoReader.AppendBytes(value.arrCardAdventureFlag, reader);
            // The result is stored back because .NET arrays cannot grow in place, so a non-empty
            // append yields a different array.
            if (val0 != null)
              obj0.arrCardAdventureFlag = val0;
          }
          break;
        case 3:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nTopTaskAdventure = reader.ReadInt32();
          break;
        case 4:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nTopForceAdventure = reader.ReadInt32();
          break;
        case 5:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nTimeAdventureCount = reader.ReadInt32();
          break;
        case 6:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          {
            global::sanguoprotocol.SCAdventureArchive obj0 = value;
            // Follows the same pattern as the other list fields: reuse the existing list if
            // present, otherwise create one and remember that it must be stored back.
            global::System.Collections.Generic.List<global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure> oldval0 = obj0.kSCOneTimeAdventure;
            global::System.Collections.Generic.List<global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure> newref0 = oldval0;
            if (oldval0 == null)
              oldval0 = new global::System.Collections.Generic.List<global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure>();
            // Adjacent field-6 entries are consumed in one do-while. An entry arriving after
            // another field re-enters case 6 and appends to the same list.
            int fieldNumber = reader.FieldNumber;
            do {
              global::ProtoBuf.SubItemToken token0 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
              // A null argument makes each element a new SCOneTimeAdventure, read within the
              // bounds set by StartSubItem.
              global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure item0 = Read((global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure)null, reader);
              global::ProtoBuf.ProtoReader.EndSubItem(token0, reader);
              oldval0.Add(item0);
            }
            while (reader.TryReadFieldHeader(fieldNumber));
            // The reference check stores the list only when it was newly created.
            if (!(newref0 == oldval0))
              obj0.kSCOneTimeAdventure = oldval0;
          }
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    if (value == null) {
      global::sanguoprotocol.SCAdventureArchive newref = new global::sanguoprotocol.SCAdventureArchive();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
  
  /// <summary>
  /// Uses the same two-field layout as OneTimeAdventure: nAdventureID as int32 field 1 and
  /// nInterval as uint64 field 2, both always written.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure value, global::ProtoBuf.ProtoWriter dest) {
    if (value.GetType() != typeof(global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure), value.GetType());
    {
      int tmp = value.nAdventureID;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
    }
    {
      ulong tmp = value.nInterval;
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteUInt64(tmp, dest);
    }
  }
  
  /// <summary>
  /// Reads one field-6 entry of the archive: field 1 fills nAdventureID, field 2 fills nInterval,
  /// and other fields are skipped.
  /// </summary>
  private static global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure Read(global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure value, global::ProtoBuf.ProtoReader reader) {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
      switch (num) {
        case 1:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure newref = new global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          value.nAdventureID = reader.ReadInt32();
          break;
        case 2:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure newref = new global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          // This read matches the WriteUInt64 used for nInterval in the Write overload above.
          value.nInterval = reader.ReadUInt64();
          break;
        default:
          if (value == null) {
            global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure newref = new global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure();
            global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
            value = newref;
          }
          reader.SkipField();
          break;
      }
    // A zero-length sub-item reaches this point with value still null and returns a new default
    // entry, which the caller then adds to the list.
    if (value == null) {
      global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure newref = new global::sanguoprotocol.SCAdventureArchive.SCOneTimeAdventure();
      global::ProtoBuf.ProtoReader.NoteObject(newref, reader);
      value = newref;
    }
    return value;
  }
}
