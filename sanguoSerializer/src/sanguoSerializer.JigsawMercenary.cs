/*
 * Serializes five protocol message types (JigsawItem, JigsawInfo, GameEvents, MercenaryItem,
 * MercenaryList) to and from the protobuf wire format through protobuf-net's ProtoWriter and
 * ProtoReader. Each type has a Write overload that emits its fields in tag order and a Read
 * overload that loops over incoming field headers, dispatches on the field number, and creates the
 * target object only when it first needs it. Nested messages and list elements are handled by
 * calling the matching overload for the element type, such as Write(GameEvent) or
 * Read(SelfAvatar), inside a StartSubItem/EndSubItem pair. GetKeyImpl maps a type to its index in
 * knownTypes.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
using System;
using System.Collections.Generic;


public sealed partial class sanguoSerializer : TypeModel {

    #pragma warning disable 675,612
    /// <summary>
    /// Writes JigsawItem's two uint32 fields as varints with tags 1 and 2, omitting any field equal
    /// to zero; a reader therefore sees a zero as absent and leaves the property at its default.
    /// </summary>
    private static void Write(JigsawItem obj, ProtoBuf.ProtoWriter writer)
    {
        // Only an exact JigsawItem is accepted; a subclass would throw through
        // ThrowUnexpectedSubtype, because this routine writes only JigsawItem's own fields.
        if(obj.GetType() != typeof(JigsawItem)) TypeModel.ThrowUnexpectedSubtype(typeof(JigsawItem), obj.GetType());
        // The do/while(false) body runs once; it gives each field its own scope so every block can
        // declare a local named val.
        do
        {
            UInt32 val = obj.iJigsawId;
            // Example: iJigsawId = 5 writes header byte 0x08 (field 1 shifted left 3, wire type 0)
            // followed by 0x05, while iJigsawId = 0 writes nothing.
            if(val != default(UInt32)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            UInt32 val = obj.iCurCell;
            if(val != default(UInt32)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteUInt32(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
    }
    /// <summary>
    /// obj is either null, meaning build a new instance, or an existing instance whose fields are
    /// overwritten by whatever the stream contains. The loop ends when ReadFieldHeader returns 0 at
    /// the end of the message or sub-item.
    /// </summary>
    private static JigsawItem Read(JigsawItem obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            // Unrecognised field numbers are skipped rather than rejected. The instance is still
            // created first, so a message made only of unknown fields yields an object.
            default:
            if(obj == null) {
                JigsawItem val = new JigsawItem();
                // The new instance is registered with the reader through NoteObject as soon as it
                // exists, before any of its fields are filled.
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
            break;
            case 2:
            if(obj == null) {
                JigsawItem val = new JigsawItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // If a field appears more than once, each read overwrites the previous one, so the
            // last value in the stream wins.
            obj.iCurCell = reader.ReadUInt32();
            break;
            case 1:
            if(obj == null) {
                JigsawItem val = new JigsawItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            obj.iJigsawId = reader.ReadUInt32();
            break;
        }
        // For empty input the loop body never runs; this block guarantees the method never returns
        // null.
        if(obj == null) {
            JigsawItem val = new JigsawItem();
            ProtoReader.NoteObject(val, reader);
            obj = val;
        }
        return obj;
    }
    #pragma warning restore 675,612


    #pragma warning disable 675,612
    /// <summary>
    /// Each element of items is written as a separate field-1 entry with length-delimited wire
    /// type; message elements have no packed form. A null list and an empty list both write
    /// nothing.
    /// </summary>
    private static void Write(JigsawInfo obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(JigsawInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(JigsawInfo), obj.GetType());
        do
        {
            List<JigsawItem> arr = obj.items;
            if(arr != null)
            {
                foreach (JigsawItem item in arr)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    // StartSubItem and EndSubItem bracket the nested write so the element's length
                    // prefix is produced; every token from StartSubItem must be passed back to
                    // EndSubItem.
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
    }
    private static JigsawInfo Read(JigsawInfo obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            default:
            if(obj == null) {
                JigsawInfo val = new JigsawInfo();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
            break;
            case 1:
            if(obj == null) {
                JigsawInfo val = new JigsawInfo();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // An existing items list is appended to rather than replaced, so merging into an
            // object that already holds entries concatenates the lists.
            JigsawInfo stuff = obj; var list = stuff.items;
            List<JigsawItem> metastack00 = list; if(list == null) list = new List<JigsawItem>();
            // TryReadFieldHeader consumes the next header only when it carries this same field
            // number, so adjacent field-1 entries are read in one pass. A later, non-adjacent
            // field-1 entry re-enters this case and appends to the same list.
            int num2 = reader.FieldNumber;
            do
            {
                List<JigsawItem> list2 = list;
                var val2 = ProtoReader.StartSubItem(reader);
                // Passing null makes each element a fresh JigsawItem instead of merging into an
                // earlier one.
                JigsawItem val3 = Read((JigsawItem)null, reader);
                ProtoReader.EndSubItem(val2, reader);
                list2.Add(val3);
            }
            while(reader.TryReadFieldHeader(num2));
            // The list is assigned back only when it was newly created. Example: items null with
            // two entries in the stream gives a new list of 2 that is stored; items already
            // holding 3 is extended in place to 5 with no reassignment.
            List<JigsawItem> metastack01 = metastack00 == list ? null : list;
            if(metastack01 != null) stuff.items = metastack01;
            break;
        }
        if(obj == null) {
            JigsawInfo val = new JigsawInfo();
            ProtoReader.NoteObject(val, reader);
            obj = val;
        }
        return obj;
    }
    #pragma warning restore 675,612


    #pragma warning disable 675,612
    /// <summary>
    /// int64param is written unpacked, one varint header per value under tag 2's predecessor tag 1,
    /// and items are written as length-delimited GameEvent messages under tag 2; null lists are
    /// skipped.
    /// </summary>
    private static void Write(GameEvents obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(GameEvents)) TypeModel.ThrowUnexpectedSubtype(typeof(GameEvents), obj.GetType());
        do
        {
            List<long> arr = obj.int64param;
            if(arr != null)
            {
                List<long> list = arr;
                foreach (long item in list)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    // WriteInt64 uses plain varint encoding, so a negative value such as -1 takes
                    // ten bytes on the wire.
                    ProtoWriter.WriteInt64(item, writer);
                }
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            List<GameEvent> arr = obj.items;
            if(arr != null)
            {
                foreach (GameEvent item in arr)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
    }
    private static GameEvents Read(GameEvents obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            default:
            if(obj == null) {
                GameEvents val = new GameEvents();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
            break;
            case 1:
            if(obj == null) {
                GameEvents val = new GameEvents();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            GameEvents stuff = obj; var list = stuff.int64param;
            List<long> metastack00 = list; if(list == null) list = new List<long>();
            // Both encodings of a repeated scalar are accepted: unpacked, with one varint per
            // field header, or packed, as a single length-delimited block. This writer emits the
            // unpacked form.
            if(reader.WireType != WireType.String) {
                int num2 = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadInt64());
                }
                while(reader.TryReadFieldHeader(num2));
            }
            else
            {
                var val2 = ProtoReader.StartSubItem(reader);
                // HasSubValue stays true while bytes remain inside the packed block, so reading
                // stops exactly at the block boundary before EndSubItem closes it.
                while(ProtoReader.HasSubValue(WireType.Variant, reader))
                {
                    list.Add(reader.ReadInt64());
                }
                ProtoReader.EndSubItem(val2, reader);
            }
            // As with the other lists, the result is stored on the object only if int64param was
            // null on entry.
            List<long> metastack01 = metastack00 == list ? null : list;
            if(metastack01 != null) stuff.int64param = metastack01;
            break;
            case 2:
            if(obj == null) {
                GameEvents val = new GameEvents();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // items follows the same append-then-assign-if-new rule as the lists above, reading
            // each element through Read(GameEvent).
            GameEvents stuff0 = obj; var list0 = stuff0.items;
            List<GameEvent> metastack02 = list0; if(list0 == null) list0 = new List<GameEvent>();
            int num3 = reader.FieldNumber;
            do
            {
                List<GameEvent> list2 = list0;
                var val2 = ProtoReader.StartSubItem(reader);
                GameEvent val3 = Read((GameEvent)null, reader);
                ProtoReader.EndSubItem(val2, reader);
                list2.Add(val3);
            }
            while(reader.TryReadFieldHeader(num3));
            List<GameEvent> metastack03 = metastack02 == list0 ? null : list0;
            if(metastack03 != null) stuff0.items = metastack03;
            break;
        }
        if(obj == null) {
            GameEvents val = new GameEvents();
            ProtoReader.NoteObject(val, reader);
            obj = val;
        }
        return obj;
    }
    #pragma warning restore 675,612


    #pragma warning disable 675,612
    /// <summary>
    /// Writes MercenaryItem's seven fields in tag order. The int fields are skipped when zero,
    /// while strName, strPlanName and avatarInfo are skipped only when null, so an empty string is
    /// still written.
    /// </summary>
    private static void Write(MercenaryItem obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(MercenaryItem)) TypeModel.ThrowUnexpectedSubtype(typeof(MercenaryItem), obj.GetType());
        do
        {
            Int32 val = obj.iPid;
            if(val != default(Int32)) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            Int32 val = obj.iZhanli;
            if(val != default(Int32)) {
                ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            string val = obj.strName;
            if(val != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            SelfAvatar val = obj.avatarInfo;
            if(val != null) {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                // avatarInfo is written as a nested SelfAvatar message by its own Write overload
                // inside a sub-item.
                SubItemToken token = ProtoWriter.StartSubItem(val, writer);
                Write(val, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            Int32 val = obj.iLeftCount;
            if(val != default(Int32)) {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            // iCsvCards is written unpacked, one field-6 header per value; Read accepts this form
            // or a packed block.
            List<int> arr = obj.iCsvCards;
            if(arr != null)
            {
                List<int> list = arr;
                foreach (int item in list)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(item, writer);
                }
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
        do
        {
            string val = obj.strPlanName;
            if(val != null) {
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                ProtoWriter.WriteString(val, writer);
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
    }
    /// <summary>
    /// Same lazy-create loop as the other readers, with one case per MercenaryItem field and
    /// unknown fields skipped.
    /// </summary>
    private static MercenaryItem Read(MercenaryItem obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            default:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
            break;
            case 1:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            obj.iPid = reader.ReadInt32();
            break;
            case 2:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            obj.iZhanli = reader.ReadInt32();
            break;
            case 3:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // The string is stored only when ReadString returns non-null; otherwise strName keeps
            // its previous value.
            MercenaryItem stuff = obj; var szVal = reader.ReadString();
            string metastack00 = szVal; if(szVal != null) stuff.strName = metastack00;
            break;
            case 4:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // The current avatarInfo is passed into Read, so a second field-4 entry merges into
            // the same SelfAvatar instead of replacing it. A null result leaves the existing value
            // untouched.
            MercenaryItem stuff0 = obj; SelfAvatar val0 = obj.avatarInfo;
            var val2_1 = ProtoReader.StartSubItem(reader);
            SelfAvatar val3_1 = Read(val0, reader);
            ProtoReader.EndSubItem(val2_1, reader);
            SelfAvatar metastack01 = val3_1; if(metastack01 != null) stuff0.avatarInfo = metastack01;
            break;
            case 5:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            obj.iLeftCount = reader.ReadInt32();
            break;
            case 6:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            MercenaryItem stuff1 = obj; var list = stuff1.iCsvCards;
            List<int> metastack02 = list; if(list == null) list = new List<int>();
            // Accepts both the unpacked and the packed encoding for iCsvCards, using the same
            // rules as int64param in GameEvents.
            if(reader.WireType != WireType.String) {
                int num2 = reader.FieldNumber;
                do
                {
                    list.Add(reader.ReadInt32());
                }
                while(reader.TryReadFieldHeader(num2));
            }
            else
            {
                var val2_2 = ProtoReader.StartSubItem(reader);
                while(ProtoReader.HasSubValue(WireType.Variant, reader))
                {
                    list.Add(reader.ReadInt32());
                }
                ProtoReader.EndSubItem(val2_2, reader);
            }
            // A newly created card list is stored on the object, while an existing one has already
            // been extended in place.
            List<int> metastack03 = metastack02 == list ? null : list;
            if(metastack03 != null) stuff1.iCsvCards = metastack03;
            break;
            case 7:
            if(obj == null) {
                MercenaryItem val = new MercenaryItem();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            // strPlanName follows the same non-null-only assignment rule as strName.
            MercenaryItem stuff2 = obj; var szVal2 = reader.ReadString();
            string metastack04 = szVal2; if(szVal2 != null) stuff2.strPlanName = metastack04;
            break;
        }
        if(obj == null) {
            MercenaryItem val = new MercenaryItem();
            ProtoReader.NoteObject(val, reader);
            obj = val;
        }
        return obj;
    }
    #pragma warning restore 675,612


    #pragma warning disable 675,612
    /// <summary>
    /// Writes each MercenaryItem in kItems as its own length-delimited field-1 entry. A null list
    /// writes nothing.
    /// </summary>
    private static void Write(MercenaryList obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(MercenaryList)) TypeModel.ThrowUnexpectedSubtype(typeof(MercenaryList), obj.GetType());
        do
        {
            List<MercenaryItem> arr = obj.kItems;
            if(arr != null)
            {
                foreach (MercenaryItem item in arr)
                {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        #pragma warning disable 162
        while(false);
        #pragma warning restore 162
    }
    /// <summary>
    /// Reads consecutive field-1 entries into kItems. Each element is built fresh through
    /// Read(MercenaryItem) and appended to the existing list, or to a new one.
    /// </summary>
    private static MercenaryList Read(MercenaryList obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) switch(num)
        {
            default:
            if(obj == null) {
                MercenaryList val = new MercenaryList();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            reader.SkipField();
            break;
            case 1:
            if(obj == null) {
                MercenaryList val = new MercenaryList();
                ProtoReader.NoteObject(val, reader);
                obj = val;
            }
            MercenaryList stuff = obj; var list = stuff.kItems;
            List<MercenaryItem> metastack00 = list; if(list == null) list = new List<MercenaryItem>();
            int num2 = reader.FieldNumber;
            do
            {
                List<MercenaryItem> list2 = list;
                var val2 = ProtoReader.StartSubItem(reader);
                MercenaryItem val3 = Read((MercenaryItem)null, reader);
                ProtoReader.EndSubItem(val2, reader);
                list2.Add(val3);
            }
            while(reader.TryReadFieldHeader(num2));
            // kItems is assigned only when it was null on entry; otherwise the original list
            // already holds the appended elements.
            List<MercenaryItem> metastack01 = metastack00 == list ? null : list;
            if(metastack01 != null) stuff.kItems = metastack01;
            break;
        }
        if(obj == null) {
            MercenaryList val = new MercenaryList();
            ProtoReader.NoteObject(val, reader);
            obj = val;
        }
        return obj;
    }
    #pragma warning restore 675,612



    /// <summary>
    /// Returns the position of type in knownTypes, or -1 when the type is not listed, as
    /// Array.IndexOf does.
    /// </summary>
    protected override int GetKeyImpl(Type type) { return Array.IndexOf(knownTypes, type); }
}
