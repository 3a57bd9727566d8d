/*
 * Reads and writes protobuf wire data for a group of message types, using protobuf-net's
 * ProtoReader and ProtoWriter directly. Each Read loops over field headers, dispatches on the
 * field number, skips numbers it does not know, and creates its instance lazily, registering it
 * with the reader through NoteObject. Each Write first rejects subclasses and then emits fields in
 * ascending number order. SpecialAttack, Zhanfa and SkillCastQueue each carry a list of nested
 * Item messages as repeated field 1. Every element is framed as a length-delimited sub-item, and
 * the container's Read calls the matching Item Read inside the same StartSubItem/EndSubItem pair.
 * MiliRestraint holds three float lists and is read whether its values arrive packed or unpacked.
 */
#pragma warning disable CS1591, CS0612, CS3021
public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills row0, row1 and row2 from fields 1, 2 and 3. When a non-null instance is passed in,
    /// lists it already holds are appended to rather than replaced, so repeated occurrences of a
    /// field accumulate. The result is never null.
    /// </summary>
    private static sanguoprotocol.MiliRestraint Read(sanguoprotocol.MiliRestraint instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or of the sub-item the
        // caller opened, and that ends the loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            // Holds the list after reading so it can be compared by reference with the list the
            // instance started with.
            object actual;
            switch (fieldNumber)
            {
                case 1:
                    // Creating the object here rather than before the loop means the caller's
                    // instance, when one is given, is merged into instead of being replaced.
                    if (instance == null) { instance = new sanguoprotocol.MiliRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var row0 = instance.row0;
                    // Reusing an existing list makes values accumulate: if row0 already holds
                    // [1.5] and the stream carries 2.0, the result is [1.5, 2.0].
                    var tmp0 = row0 ?? new System.Collections.Generic.List<float>();
                    // A String wire type here means packed encoding: a single length-delimited
                    // block of consecutive 4-byte floats with no per-value headers.
                    if(source.WireType == ProtoBuf.WireType.String)
                    {
                        // StartSubItem limits reading to the block's declared length, and
                        // HasSubValue stays true while bytes remain, so a 12-byte block yields
                        // three floats. EndSubItem must receive the same token to restore the
                        // outer limit.
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, source)) tmp0.Add(source.ReadSingle());
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    }
                    else
                    {
                        // Unpacked form: the first header has already been consumed, so the
                        // do-while reads that value first. TryReadFieldHeader then takes the next
                        // header only when it carries the same field number, which gathers a
                        // consecutive run in one pass. A different header is left for the outer
                        // loop.
                        int fieldNum = source.FieldNumber;
                        do { tmp0.Add(source.ReadSingle()); } while (source.TryReadFieldHeader(fieldNum));
                    }
                    actual = tmp0;
                    // Assigns only when a new list was created; an existing list has already been
                    // changed in place.
                    if (!ReferenceEquals(row0, actual)) instance.row0 = tmp0;
                    continue;
                // Same packed-or-unpacked handling as field 1, targeting row1.
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.MiliRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var row1 = instance.row1;
                    var tmp1 = row1 ?? new System.Collections.Generic.List<float>();
                    if(source.WireType == ProtoBuf.WireType.String)
                    {
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, source)) tmp1.Add(source.ReadSingle());
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    }
                    else
                    {
                        int fieldNum = source.FieldNumber;
                        do { tmp1.Add(source.ReadSingle()); } while (source.TryReadFieldHeader(fieldNum));
                    }
                    actual = tmp1;
                    if (!ReferenceEquals(row1, actual)) instance.row1 = tmp1;
                    continue;
                // Same handling again, targeting row2.
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.MiliRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var row2 = instance.row2;
                    var tmp2 = row2 ?? new System.Collections.Generic.List<float>();
                    if(source.WireType == ProtoBuf.WireType.String)
                    {
                        var tok0 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Fixed32, source)) tmp2.Add(source.ReadSingle());
                        ProtoBuf.ProtoReader.EndSubItem(tok0, source);
                    }
                    else
                    {
                        int fieldNum = source.FieldNumber;
                        do { tmp2.Add(source.ReadSingle()); } while (source.TryReadFieldHeader(fieldNum));
                    }
                    actual = tmp2;
                    if (!ReferenceEquals(row2, actual)) instance.row2 = tmp2;
                    continue;
                // Unknown field numbers are skipped with their payload, and the instance is still
                // created so the return value is non-null.
                default:
                    if (instance == null) { instance = new sanguoprotocol.MiliRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        // Covers a message with no fields at all, for example a zero-length sub-item, which still
        // yields a fresh registered instance.
        if (instance == null) { instance = new sanguoprotocol.MiliRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes each element of items as its own field-1 entry. A null list and an empty list produce
    /// identical output: no bytes.
    /// </summary>
    private static void Write(sanguoprotocol.SpecialAttack obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted; a subclass throws, because only this type's fields are
        // written.
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SpecialAttack))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SpecialAttack), obj.GetType());
        if(obj.items != null)
        {
            System.Collections.Generic.List<sanguoprotocol.SpecialAttack.Item> typedValue = obj.items;
            for(int i = 0; i < typedValue.Count; i++)
            {
                sanguoprotocol.SpecialAttack.Item val0 = typedValue[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                // StartSubItem reserves the length prefix and EndSubItem fills it in after the
                // nested Write, so the item's size need not be known in advance.
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
                Write(val0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
        }
    }
    /// <summary>
    /// Appends every field-1 entry to items, reusing the existing list when the instance already
    /// has one.
    /// </summary>
    private static sanguoprotocol.SpecialAttack Read(sanguoprotocol.SpecialAttack instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            object actual;
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.SpecialAttack(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var items = instance.items;
                    var tmp0 = items ?? new System.Collections.Generic.List<sanguoprotocol.SpecialAttack.Item>();
                    int fieldNum0 = source.FieldNumber;
                    // Each pass opens one length-delimited entry and reads one Item into it. tmp1
                    // starts as null so the Item Read builds a fresh object. TryReadFieldHeader
                    // keeps looping while the following header is again field 1.
                    do { var tok0 = ProtoBuf.ProtoReader.StartSubItem(source); sanguoprotocol.SpecialAttack.Item tmp1 = null; tmp1 = Read(tmp1, source); ProtoBuf.ProtoReader.EndSubItem(tok0, source); tmp0.Add(tmp1); } while (source.TryReadFieldHeader(fieldNum0));
                    actual = tmp0;
                    // Assigns only when a new list was created; an existing list was appended to
                    // in place.
                    if (!ReferenceEquals(items, actual)) instance.items = tmp0;
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.SpecialAttack(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.SpecialAttack(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Both floats are always written, zeros included, as 4-byte fixed values. Each header here
    /// fits in one byte, so every item body is exactly 10 bytes.
    /// </summary>
    private static void Write(sanguoprotocol.SpecialAttack.Item obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SpecialAttack.Item))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SpecialAttack.Item), obj.GetType());
        var val0 = obj.fForce;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val0, dest);
        var val1 = obj.fRadius;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val1, dest);
    }
    /// <summary>
    /// Fields may arrive in any order. A repeated field overwrites the earlier value, and an absent
    /// field leaves whatever the constructor set.
    /// </summary>
    private static sanguoprotocol.SpecialAttack.Item Read(sanguoprotocol.SpecialAttack.Item instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.SpecialAttack.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fForce = source.ReadSingle();
                    continue;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.SpecialAttack.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fRadius = source.ReadSingle();
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.SpecialAttack.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.SpecialAttack.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Same framing as the SpecialAttack writer: one length-delimited field-1 entry per element of
    /// items, with nothing written for a null or empty list.
    /// </summary>
    private static void Write(sanguoprotocol.Zhanfa obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.Zhanfa))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.Zhanfa), obj.GetType());
        if(obj.items != null)
        {
            System.Collections.Generic.List<sanguoprotocol.Zhanfa.Item> typedValue = obj.items;
            for(int i = 0; i < typedValue.Count; i++)
            {
                sanguoprotocol.Zhanfa.Item val0 = typedValue[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
                Write(val0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
        }
    }
    /// <summary>
    /// Collects every field-1 entry into items, appending to an existing list when present and
    /// otherwise installing a new one.
    /// </summary>
    private static sanguoprotocol.Zhanfa Read(sanguoprotocol.Zhanfa instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            object actual;
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var items = instance.items;
                    var tmp0 = items ?? new System.Collections.Generic.List<sanguoprotocol.Zhanfa.Item>();
                    int fieldNum0 = source.FieldNumber;
                    // One Item is read per field-1 header, each inside its own sub-item bounds,
                    // until a header with another number appears.
                    do { var tok0 = ProtoBuf.ProtoReader.StartSubItem(source); sanguoprotocol.Zhanfa.Item tmp1 = null; tmp1 = Read(tmp1, source); ProtoBuf.ProtoReader.EndSubItem(tok0, source); tmp0.Add(tmp1); } while (source.TryReadFieldHeader(fieldNum0));
                    actual = tmp0;
                    if (!ReferenceEquals(items, actual)) instance.items = tmp0;
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.Zhanfa(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// nPath and nMiliType are written as varint int32 and fSpeed as a 4-byte float, all
    /// unconditionally. A negative int32 is sign-extended as a varint and so takes 10 bytes.
    /// </summary>
    private static void Write(sanguoprotocol.Zhanfa.Item obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.Zhanfa.Item))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.Zhanfa.Item), obj.GetType());
        var val0 = obj.nPath;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        var val1 = obj.nMiliType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
        var val2 = obj.fSpeed;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val2, dest);
    }
    /// <summary>
    /// Reads fields 1 to 3 in any order. Later duplicates overwrite earlier ones, and unknown
    /// numbers are skipped.
    /// </summary>
    private static sanguoprotocol.Zhanfa.Item Read(sanguoprotocol.Zhanfa.Item instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.nPath = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.nMiliType = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fSpeed = source.ReadSingle();
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.Zhanfa.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.Zhanfa.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Same list framing as the other containers: each element of items becomes one
    /// length-delimited field-1 entry.
    /// </summary>
    private static void Write(sanguoprotocol.SkillCastQueue obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SkillCastQueue))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SkillCastQueue), obj.GetType());
        if(obj.items != null)
        {
            System.Collections.Generic.List<sanguoprotocol.SkillCastQueue.Item> typedValue = obj.items;
            for(int i = 0; i < typedValue.Count; i++)
            {
                sanguoprotocol.SkillCastQueue.Item val0 = typedValue[i];
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                var tok0 = ProtoBuf.ProtoWriter.StartSubItem(val0, dest);
                Write(val0, dest);
                ProtoBuf.ProtoWriter.EndSubItem(tok0, dest);
            }
        }
    }
    /// <summary>
    /// Appends each field-1 sub-item to items; the list is replaced only when the instance had
    /// none.
    /// </summary>
    private static sanguoprotocol.SkillCastQueue Read(sanguoprotocol.SkillCastQueue instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            object actual;
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    var items = instance.items;
                    var tmp0 = items ?? new System.Collections.Generic.List<sanguoprotocol.SkillCastQueue.Item>();
                    int fieldNum0 = source.FieldNumber;
                    // tmp1 is reset to null on every pass, so each element is a distinct new Item
                    // rather than a merge into the previous one.
                    do { var tok0 = ProtoBuf.ProtoReader.StartSubItem(source); sanguoprotocol.SkillCastQueue.Item tmp1 = null; tmp1 = Read(tmp1, source); ProtoBuf.ProtoReader.EndSubItem(tok0, source); tmp0.Add(tmp1); } while (source.TryReadFieldHeader(fieldNum0));
                    actual = tmp0;
                    if (!ReferenceEquals(items, actual)) instance.items = tmp0;
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.SkillCastQueue(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// All four int32 values are always written as varints. For casterGID 5, skillID 300, castFrame
    /// 0 and side 1 the output is 08 05, 10 AC 02, 18 00, 20 01: 9 bytes. This is because 300 needs
    /// two varint bytes, the low seven bits 0x2C with the continuation bit set, followed by 0x02.
    /// </summary>
    private static void Write(sanguoprotocol.SkillCastQueue.Item obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.SkillCastQueue.Item))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SkillCastQueue.Item), obj.GetType());
        var val0 = obj.casterGID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val0, dest);
        var val1 = obj.skillID;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val1, dest);
        var val2 = obj.castFrame;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val2, dest);
        var val3 = obj.side;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(val3, dest);
    }
    /// <summary>
    /// Reads fields 1 to 4 as varint int32. An absent field keeps its current value, so on a new
    /// instance it stays at the constructor's value.
    /// </summary>
    private static sanguoprotocol.SkillCastQueue.Item Read(sanguoprotocol.SkillCastQueue.Item instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.casterGID = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.skillID = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.castFrame = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.side = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.SkillCastQueue.Item(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// The three ratio floats are always written. The three levels are written only when non-zero,
    /// so a zero level costs no bytes.
    /// </summary>
    private static void Write(sanguoprotocol.TechRestraint obj, ProtoBuf.ProtoWriter dest)
    {
        if (ReferenceEquals(obj.GetType(), typeof(sanguoprotocol.TechRestraint))) { } else ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.TechRestraint), obj.GetType());
        var val0 = obj.fQiangToQi;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val0, dest);
        var val1 = obj.fQiToGong;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val1, dest);
        var val2 = obj.fGongToQiang;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(val2, dest);
        {
            var val = obj.QiangLevel;
            // Skipping zero means a reader merging into an existing instance keeps its old level:
            // if QiangLevel was 3 there and the writer's value was 0, the result is still 3.
            if(val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            var val = obj.QiLevel;
            if(val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }
        {
            var val = obj.GongLevel;
            if(val != default(int))
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }
        }
    }
    /// <summary>
    /// Reads the ratio floats from fields 1 to 3 and the levels from fields 4 to 6. A level absent
    /// from the stream, including one the writer skipped because it was zero, keeps the instance's
    /// current value.
    /// </summary>
    private static sanguoprotocol.TechRestraint Read(sanguoprotocol.TechRestraint instance, ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fQiangToQi = source.ReadSingle();
                    continue;
                case 2:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fQiToGong = source.ReadSingle();
                    continue;
                case 3:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.fGongToQiang = source.ReadSingle();
                    continue;
                case 4:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.QiangLevel = source.ReadInt32();
                    continue;
                case 5:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.QiLevel = source.ReadInt32();
                    continue;
                case 6:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.GongLevel = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    continue;
            }
        }
        if (instance == null) { instance = new sanguoprotocol.TechRestraint(); ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

}
#pragma warning restore CS1591, CS0612, CS3021
