/*
 * Converts the sanguoprotocol GM messages to and from the protobuf wire format by driving
 * protobuf-net's ProtoWriter and ProtoReader directly, with one Write and one Read overload per
 * message type. Each Write first rejects subclasses, then emits fields in ascending field-number
 * order. Each Read loops over field headers until ReadFieldHeader returns 0, creates the target
 * object on the first field it meets, and skips field numbers it has no case for. Repeated fields
 * append to any list the object already holds. Nested OneCard entries are framed as
 * length-delimited sub-items and handed to the OneCard overloads.
 */
using System;
using ProtoBuf.Meta;
    using ProtoBuf;
    using ProtoBuf.Serializers;
    public sealed partial class sanguoSerializer : TypeModel
    {
        
        /// <summary>
        /// Fills obj from the reader, or builds a new GMClientUpdateRequest when obj is null.
        /// Passing an existing instance merges the wire data into it: scalar fields are
        /// overwritten, lists are appended to, and fields absent from the wire keep their current
        /// values.
        /// </summary>
        private static sanguoprotocol.GMClientUpdateRequest Read(sanguoprotocol.GMClientUpdateRequest obj, ProtoReader reader)
        {
            int num;
            // ReadFieldHeader returns the next field number and 0 once the current message or
            // sub-item is exhausted, which ends the loop. Fields may arrive in any order, so each
            // case stands alone.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        // The instance is created lazily. NoteObject registers it with the reader
                        // as soon as it exists so the reader can track the object under
                        // construction. Every case repeats this check because any field may be the
                        // first one on the wire.
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp1 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp1, reader);
                            obj = tmp1;
                        }
                        // A scalar is simply overwritten, so if field 1 appears twice in one
                        // message the last value wins.
                        obj.destServer = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp3 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp3, reader);
                            obj = tmp3;
                        }
                        obj.srcClient = reader.ReadInt32();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp5 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp5, reader);
                            obj = tmp5;
                        }
                        sanguoprotocol.GMClientUpdateRequest tmp8 = obj;
                        // A null string from the reader leaves signature unchanged rather than
                        // clearing it, so a merged instance keeps its earlier value.
                        string tmp7 = reader.ReadString();
                        if ((tmp7 == null)) {
                        }
                        else {
                            tmp8.signature = tmp7;
                        }
                        continue;
                    }
                    case 4: {
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp10 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp10, reader);
                            obj = tmp10;
                        }
                        sanguoprotocol.GMClientUpdateRequest tmp11 = obj;
                        // tmp14 keeps the list exactly as it was on entry. After reading,
                        // comparing it with tmp13 shows whether a fresh list had to be created and
                        // therefore must be stored back.
                        System.Collections.Generic.List<int> tmp13 = tmp11.intparam;
                        System.Collections.Generic.List<int> tmp14 = tmp13;
                        // A null intparam gets a new list. An existing list is appended to, not
                        // replaced: [1] followed by wire values 2 and 3 gives [1, 2, 3] in the
                        // same list object.
                        if ((tmp13 == null)) {
                            tmp13 = new System.Collections.Generic.List<int>();
                        }
                        // Ints are accepted in two layouts: unpacked, where each value carries its
                        // own Variant header, and packed, where one length-delimited block
                        // (reported as WireType.String) holds many values back to back.
                        if ((reader.WireType != WireType.String)) {
                            // len holds the current field number. TryReadFieldHeader(len) consumes
                            // the next header only if it repeats that number, so a consecutive run
                            // of unpacked values is gathered in one pass. A later, separated run
                            // re-enters this case and appends further.
                            int len = reader.FieldNumber;
                            do {
                                tmp13.Add(reader.ReadInt32());
                            }
                            while ((reader.TryReadFieldHeader(len)));
                        }
                        else {
                            // StartSubItem confines reading to the packed block. HasSubValue
                            // reports whether another Variant value remains before the block's
                            // end. EndSubItem then returns the reader to the enclosing message;
                            // skipping it would leave the reader's bounds wrong for later fields.
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            while ((ProtoReader.HasSubValue(WireType.Variant, reader) != false)) {
                                tmp13.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(tok, reader);
                        }
                        // Only a newly created list needs assigning. If tmp13 is still the entry
                        // list, the values were appended in place and tmp17 becomes null, so the
                        // assignment below is skipped.
                        System.Collections.Generic.List<int> tmp17 = ((tmp14 == tmp13) ? null : tmp13);
                        if ((tmp17 == null)) {
                        }
                        else {
                            tmp11.intparam = tmp17;
                        }
                        continue;
                    }
                    case 5: {
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp19 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp19, reader);
                            obj = tmp19;
                        }
                        sanguoprotocol.GMClientUpdateRequest tmp20 = obj;
                        System.Collections.Generic.List<string> tmp22 = tmp20.strparam;
                        System.Collections.Generic.List<string> tmp23 = tmp22;
                        if ((tmp22 == null)) {
                            tmp22 = new System.Collections.Generic.List<string>();
                        }
                        // Strings are always length-delimited and protobuf cannot pack them, so
                        // this case reads only the unpacked form: one string per field-5 header,
                        // collected while consecutive headers repeat field 5.
                        int len = reader.FieldNumber;
                        do {
                            tmp22.Add(reader.ReadString());
                        }
                        while ((reader.TryReadFieldHeader(len)));
                        // As with intparam, strparam is reassigned only when the list was created
                        // here. An existing list has already received the new strings.
                        System.Collections.Generic.List<string> tmp26 = ((tmp23 == tmp22) ? null : tmp22);
                        if ((tmp26 == null)) {
                        }
                        else {
                            tmp20.strparam = tmp26;
                        }
                        continue;
                    }
                    // Field numbers without a case are skipped, so a message may carry extra
                    // fields without breaking decoding. The object is still created first, so a
                    // message holding only unknown fields reads as a non-null instance.
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMClientUpdateRequest tmp28 = new sanguoprotocol.GMClientUpdateRequest();
                            ProtoReader.NoteObject(tmp28, reader);
                            obj = tmp28;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Reached when the loop saw no fields at all and no instance was passed in. An empty
            // message therefore decodes to a new default instance rather than to null.
            if ((obj == null)) {
                sanguoprotocol.GMClientUpdateRequest tmp30 = new sanguoprotocol.GMClientUpdateRequest();
                ProtoReader.NoteObject(tmp30, reader);
                obj = tmp30;
            }
            return obj;
        }
        
        /// <summary>
        /// obj must be non-null, because GetType is called on it before anything is written.
        /// </summary>
        private static void Write(sanguoprotocol.GMServerUpdateResult obj, ProtoWriter writer)
        {
            // Only the exact type is accepted. A subclass could carry fields this writer does not
            // emit, so it throws instead of dropping them silently.
            if ((obj.GetType() != typeof(sanguoprotocol.GMServerUpdateResult))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMServerUpdateResult), obj.GetType());
            }
            // destClient is written unconditionally, even when it is 0, so field 1 is always
            // present on the wire.
            int tmp1 = obj.destClient;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            System.Collections.Generic.List<int> tmp3 = obj.intparam;
            // A null intparam writes nothing. An empty list also writes nothing, so the reader
            // cannot tell the two apart; after a round trip, either one comes back as whatever
            // list the target already had.
            if ((tmp3 == null)) {
            }
            else {
                System.Collections.Generic.List<int>.Enumerator en = tmp3.GetEnumerator();
                try {
                    // Each int gets its own field-2 Variant header, which is the unpacked layout.
                    // The matching Read accepts both this layout and the packed one.
                    while ((en.MoveNext() != false)) {
                        int tmp4 = en.Current;
                        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(tmp4, writer);
                    }
                }
                finally {
                    ((System.IDisposable)(en)).Dispose();
                }
            }
            System.Collections.Generic.List<string> tmp5 = obj.strparam;
            if ((tmp5 == null)) {
            }
            else {
                System.Collections.Generic.List<string>.Enumerator en = tmp5.GetEnumerator();
                try {
                    while ((en.MoveNext() != false)) {
                        string tmp6 = en.Current;
                        // Each string is written as its own length-delimited field-3 entry. The
                        // Read side collects consecutive field-3 entries into strparam.
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        ProtoWriter.WriteString(tmp6, writer);
                    }
                }
                finally {
                    ((System.IDisposable)(en)).Dispose();
                }
            }
        }
        /// <summary>
        /// Uses the same merge rules as the GMClientUpdateRequest reader, with this type's layout:
        /// field 1 is destClient, field 2 is intparam (packed or unpacked) and field 3 is strparam.
        /// </summary>
        private static sanguoprotocol.GMServerUpdateResult Read(sanguoprotocol.GMServerUpdateResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMServerUpdateResult tmp31 = new sanguoprotocol.GMServerUpdateResult();
                            ProtoReader.NoteObject(tmp31, reader);
                            obj = tmp31;
                        }
                        // Overwrites destClient. If the field is absent, a new instance keeps its
                        // constructor default.
                        obj.destClient = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMServerUpdateResult tmp33 = new sanguoprotocol.GMServerUpdateResult();
                            ProtoReader.NoteObject(tmp33, reader);
                            obj = tmp33;
                        }
                        sanguoprotocol.GMServerUpdateResult tmp34 = obj;
                        System.Collections.Generic.List<int> tmp36 = tmp34.intparam;
                        System.Collections.Generic.List<int> tmp37 = tmp36;
                        if ((tmp36 == null)) {
                            tmp36 = new System.Collections.Generic.List<int>();
                        }
                        // A field-2 header with a non-String wire type starts an unpacked run. A
                        // String wire type means a packed block bounded by a sub-item.
                        if ((reader.WireType != WireType.String)) {
                            int len = reader.FieldNumber;
                            do {
                                tmp36.Add(reader.ReadInt32());
                            }
                            while ((reader.TryReadFieldHeader(len)));
                        }
                        else {
                            SubItemToken tok = ProtoReader.StartSubItem(reader);
                            while ((ProtoReader.HasSubValue(WireType.Variant, reader) != false)) {
                                tmp36.Add(reader.ReadInt32());
                            }
                            ProtoReader.EndSubItem(tok, reader);
                        }
                        // tmp37 is the list as it was on entry. If it is unchanged, the values
                        // went into the existing list and nothing is reassigned.
                        System.Collections.Generic.List<int> tmp40 = ((tmp37 == tmp36) ? null : tmp36);
                        if ((tmp40 == null)) {
                        }
                        else {
                            tmp34.intparam = tmp40;
                        }
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMServerUpdateResult tmp42 = new sanguoprotocol.GMServerUpdateResult();
                            ProtoReader.NoteObject(tmp42, reader);
                            obj = tmp42;
                        }
                        sanguoprotocol.GMServerUpdateResult tmp43 = obj;
                        System.Collections.Generic.List<string> tmp45 = tmp43.strparam;
                        System.Collections.Generic.List<string> tmp46 = tmp45;
                        if ((tmp45 == null)) {
                            tmp45 = new System.Collections.Generic.List<string>();
                        }
                        // Each consecutive field-3 header adds one string. A field-3 run separated
                        // by other fields re-enters this case and keeps appending to the same
                        // list.
                        int len = reader.FieldNumber;
                        do {
                            tmp45.Add(reader.ReadString());
                        }
                        while ((reader.TryReadFieldHeader(len)));
                        System.Collections.Generic.List<string> tmp49 = ((tmp46 == tmp45) ? null : tmp45);
                        if ((tmp49 == null)) {
                        }
                        else {
                            tmp43.strparam = tmp49;
                        }
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMServerUpdateResult tmp51 = new sanguoprotocol.GMServerUpdateResult();
                            ProtoReader.NoteObject(tmp51, reader);
                            obj = tmp51;
                        }
                        // Skips the value of any field number other than 1 to 3, using its wire
                        // type, so the loop can continue with the next header.
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Handles the empty-message case, where no field created the object, so the caller
            // never receives null.
            if ((obj == null)) {
                sanguoprotocol.GMServerUpdateResult tmp53 = new sanguoprotocol.GMServerUpdateResult();
                ProtoReader.NoteObject(tmp53, reader);
                obj = tmp53;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes only field 1, and only when signature is non-null. A null signature produces a
        /// zero-length message, which reads back as an instance whose signature keeps its default.
        /// </summary>
        private static void Write(sanguoprotocol.GameConnectGMRequest obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GameConnectGMRequest))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GameConnectGMRequest), obj.GetType());
            }
            string tmp1 = obj.signature;
            if ((tmp1 == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                ProtoWriter.WriteString(tmp1, writer);
            }
        }
        /// <summary>
        /// Field 1 is the only known field. Every other field number is skipped, and an empty
        /// message still yields a new instance.
        /// </summary>
        private static sanguoprotocol.GameConnectGMRequest Read(sanguoprotocol.GameConnectGMRequest obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GameConnectGMRequest tmp1 = new sanguoprotocol.GameConnectGMRequest();
                            ProtoReader.NoteObject(tmp1, reader);
                            obj = tmp1;
                        }
                        sanguoprotocol.GameConnectGMRequest tmp4 = obj;
                        // A null result from ReadString leaves signature unchanged, which matters
                        // when merging into an existing object.
                        string tmp3 = reader.ReadString();
                        if ((tmp3 == null)) {
                        }
                        else {
                            tmp4.signature = tmp3;
                        }
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GameConnectGMRequest tmp6 = new sanguoprotocol.GameConnectGMRequest();
                            ProtoReader.NoteObject(tmp6, reader);
                            obj = tmp6;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GameConnectGMRequest tmp9 = new sanguoprotocol.GameConnectGMRequest();
                ProtoReader.NoteObject(tmp9, reader);
                obj = tmp9;
            }
            return obj;
        }
        
        /// <summary>
        /// nOperationID and nClientID are always emitted, zeros included. strFileName is omitted
        /// only when null; an empty string is still written as a zero-length field 3.
        /// </summary>
        private static void Write(sanguoprotocol.GMMailFileCreate obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMMailFileCreate))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMMailFileCreate), obj.GetType());
            }
            int tmp1 = obj.nOperationID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            int tmp2 = obj.nClientID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp2, writer);
            string tmp3 = obj.strFileName;
            if ((tmp3 == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(tmp3, writer);
            }
        }
        /// <summary>
        /// Reads the three fields in any order. Fields absent from the wire keep the values obj
        /// already had, or the constructor defaults when a new instance is made here.
        /// </summary>
        private static sanguoprotocol.GMMailFileCreate Read(sanguoprotocol.GMMailFileCreate obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileCreate tmp0 = new sanguoprotocol.GMMailFileCreate();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nOperationID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileCreate tmp2 = new sanguoprotocol.GMMailFileCreate();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        obj.nClientID = reader.ReadInt32();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileCreate tmp4 = new sanguoprotocol.GMMailFileCreate();
                            ProtoReader.NoteObject(tmp4, reader);
                            obj = tmp4;
                        }
                        sanguoprotocol.GMMailFileCreate tmp7 = obj;
                        // The file name is assigned only when the reader returns a non-null
                        // string.
                        string tmp6 = reader.ReadString();
                        if ((tmp6 == null)) {
                        }
                        else {
                            tmp7.strFileName = tmp6;
                        }
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileCreate tmp9 = new sanguoprotocol.GMMailFileCreate();
                            ProtoReader.NoteObject(tmp9, reader);
                            obj = tmp9;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMMailFileCreate tmp11 = new sanguoprotocol.GMMailFileCreate();
                ProtoReader.NoteObject(tmp11, reader);
                obj = tmp11;
            }
            return obj;
        }
        
        /// <summary>
        /// Same wire layout as GMMailFileCreate, except that field 3 carries strContent and is
        /// likewise omitted when null.
        /// </summary>
        private static void Write(sanguoprotocol.GMMailFileData obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMMailFileData))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMMailFileData), obj.GetType());
            }
            int tmp1 = obj.nOperationID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            int tmp2 = obj.nClientID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp2, writer);
            string tmp3 = obj.strContent;
            if ((tmp3 == null)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                ProtoWriter.WriteString(tmp3, writer);
            }
        }
        /// <summary>
        /// Mirrors the GMMailFileCreate reader: ints at fields 1 and 2, with the field-3 string
        /// stored into strContent.
        /// </summary>
        private static sanguoprotocol.GMMailFileData Read(sanguoprotocol.GMMailFileData obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileData tmp0 = new sanguoprotocol.GMMailFileData();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nOperationID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileData tmp2 = new sanguoprotocol.GMMailFileData();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        obj.nClientID = reader.ReadInt32();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileData tmp4 = new sanguoprotocol.GMMailFileData();
                            ProtoReader.NoteObject(tmp4, reader);
                            obj = tmp4;
                        }
                        sanguoprotocol.GMMailFileData tmp7 = obj;
                        // A non-null string replaces strContent. A null one leaves the current
                        // content in place.
                        string tmp6 = reader.ReadString();
                        if ((tmp6 == null)) {
                        }
                        else {
                            tmp7.strContent = tmp6;
                        }
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileData tmp9 = new sanguoprotocol.GMMailFileData();
                            ProtoReader.NoteObject(tmp9, reader);
                            obj = tmp9;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMMailFileData tmp11 = new sanguoprotocol.GMMailFileData();
                ProtoReader.NoteObject(tmp11, reader);
                obj = tmp11;
            }
            return obj;
        }
        
        /// <summary>
        /// All three ints are written unconditionally. Each costs a one-byte header plus a varint,
        /// so the smallest message is 6 bytes. A negative int32 is sign-extended to a 10-byte
        /// varint, so nPackCount = -1 alone takes 11 bytes.
        /// </summary>
        private static void Write(sanguoprotocol.GMMailFileEnd obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMMailFileEnd))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMMailFileEnd), obj.GetType());
            }
            int tmp1 = obj.nOperationID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            int tmp2 = obj.nClientID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp2, writer);
            int tmp3 = obj.nPackCount;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp3, writer);
        }
        /// <summary>
        /// Reads nOperationID, nClientID and nPackCount from fields 1 to 3 in any order. Absent
        /// fields keep their prior values.
        /// </summary>
        private static sanguoprotocol.GMMailFileEnd Read(sanguoprotocol.GMMailFileEnd obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileEnd tmp0 = new sanguoprotocol.GMMailFileEnd();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nOperationID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileEnd tmp2 = new sanguoprotocol.GMMailFileEnd();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        obj.nClientID = reader.ReadInt32();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileEnd tmp4 = new sanguoprotocol.GMMailFileEnd();
                            ProtoReader.NoteObject(tmp4, reader);
                            obj = tmp4;
                        }
                        // nPackCount is read with ReadInt32, matching the Variant encoding used by
                        // the Write overload above.
                        obj.nPackCount = reader.ReadInt32();
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMMailFileEnd tmp6 = new sanguoprotocol.GMMailFileEnd();
                            ProtoReader.NoteObject(tmp6, reader);
                            obj = tmp6;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMMailFileEnd tmp8 = new sanguoprotocol.GMMailFileEnd();
                ProtoReader.NoteObject(tmp8, reader);
                obj = tmp8;
            }
            return obj;
        }
        
        /// <summary>
        /// Fields 1 to 3 are always written, while nTotal, nLeft and nFailed are omitted when 0.
        /// For example, nTotal = 5, nLeft = 0 and nFailed = 0 emits fields 1 to 4 only.
        /// </summary>
        private static void Write(sanguoprotocol.GMDealResult obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMDealResult))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMDealResult), obj.GetType());
            }
            int tmp1 = obj.nOperationID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            int tmp2 = obj.nClientID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp2, writer);
            int tmp3 = obj.nStatus;
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp3, writer);
            int tmp4 = obj.nTotal;
            // Zero is omitted because the reader leaves an absent field untouched. A zero
            // therefore comes back as 0 only when the target object starts at 0, as a new instance
            // would if its constructor leaves the field at its default.
            if ((tmp4 == 0)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tmp4, writer);
            }
            int tmp5 = obj.nLeft;
            if ((tmp5 == 0)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tmp5, writer);
            }
            int tmp6 = obj.nFailed;
            if ((tmp6 == 0)) {
            }
            else {
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                ProtoWriter.WriteInt32(tmp6, writer);
            }
        }
        /// <summary>
        /// Six known fields, each a plain int overwrite. Any field may be missing, and the optional
        /// fields 4 to 6 often are.
        /// </summary>
        private static sanguoprotocol.GMDealResult Read(sanguoprotocol.GMDealResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp0 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nOperationID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp2 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        obj.nClientID = reader.ReadInt32();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp4 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp4, reader);
                            obj = tmp4;
                        }
                        obj.nStatus = reader.ReadInt32();
                        continue;
                    }
                    case 4: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp6 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp6, reader);
                            obj = tmp6;
                        }
                        // nTotal, nLeft and nFailed are set only when their fields are present,
                        // which the writer guarantees only for non-zero values.
                        obj.nTotal = reader.ReadInt32();
                        continue;
                    }
                    case 5: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp8 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp8, reader);
                            obj = tmp8;
                        }
                        obj.nLeft = reader.ReadInt32();
                        continue;
                    }
                    case 6: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp10 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp10, reader);
                            obj = tmp10;
                        }
                        obj.nFailed = reader.ReadInt32();
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMDealResult tmp12 = new sanguoprotocol.GMDealResult();
                            ProtoReader.NoteObject(tmp12, reader);
                            obj = tmp12;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMDealResult tmp14 = new sanguoprotocol.GMDealResult();
                ProtoReader.NoteObject(tmp14, reader);
                obj = tmp14;
            }
            return obj;
        }
        
        /// <summary>
        /// Both ints are always written, so even a query with nServerID = 0 and nPlayerID = 0
        /// produces a 4-byte message.
        /// </summary>
        private static void Write(sanguoprotocol.GMPlayerCardQuery obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMPlayerCardQuery))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMPlayerCardQuery), obj.GetType());
            }
            int tmp1 = obj.nServerID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            int tmp2 = obj.nPlayerID;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp2, writer);
        }
        /// <summary>
        /// Reads nServerID from field 1 and nPlayerID from field 2. Anything else is skipped.
        /// </summary>
        private static sanguoprotocol.GMPlayerCardQuery Read(sanguoprotocol.GMPlayerCardQuery obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQuery tmp0 = new sanguoprotocol.GMPlayerCardQuery();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nServerID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQuery tmp2 = new sanguoprotocol.GMPlayerCardQuery();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        obj.nPlayerID = reader.ReadInt32();
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQuery tmp4 = new sanguoprotocol.GMPlayerCardQuery();
                            ProtoReader.NoteObject(tmp4, reader);
                            obj = tmp4;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMPlayerCardQuery tmp6 = new sanguoprotocol.GMPlayerCardQuery();
                ProtoReader.NoteObject(tmp6, reader);
                obj = tmp6;
            }
            return obj;
        }
        
        /// <summary>
        /// Writes nPlayerID, then bSuccess, then one sub-message per card. Fields 1 and 2 appear
        /// even when their values are 0 or false.
        /// </summary>
        private static void Write(sanguoprotocol.GMPlayerCardQueryResult obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMPlayerCardQueryResult))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMPlayerCardQueryResult), obj.GetType());
            }
            int tmp1 = obj.nPlayerID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
            bool tmp2 = obj.bSuccess;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            // A bool is encoded as a Variant 0 or 1, so false is still written explicitly rather
            // than left out.
            ProtoWriter.WriteBoolean(tmp2, writer);
            System.Collections.Generic.List<sanguoprotocol.OneCard> tmp3 = obj.kCardList;
            // A null kCardList writes no field 3. An empty list writes nothing either, so both
            // read back the same way.
            if ((tmp3 == null)) {
            }
            else {
                System.Collections.Generic.List<sanguoprotocol.OneCard>.Enumerator en = tmp3.GetEnumerator();
                try {
                    while ((en.MoveNext() != false)) {
                        sanguoprotocol.OneCard tmp4 = en.Current;
                        // Each card becomes its own length-delimited field-3 entry. StartSubItem
                        // opens a length-prefixed block, the OneCard Write fills it, and
                        // EndSubItem settles the length. The OneCard overload must therefore write
                        // into this same writer, between those two calls.
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                        SubItemToken token = ProtoWriter.StartSubItem(tmp4, writer);
                        Write(tmp4, writer);
                        ProtoWriter.EndSubItem(token, writer);
                    }
                }
                finally {
                    ((System.IDisposable)(en)).Dispose();
                }
            }
        }
        /// <summary>
        /// Reads nPlayerID, bSuccess and a merged card list. As in the other readers, cards are
        /// appended to an existing kCardList instead of replacing it.
        /// </summary>
        private static sanguoprotocol.GMPlayerCardQueryResult Read(sanguoprotocol.GMPlayerCardQueryResult obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQueryResult tmp1 = new sanguoprotocol.GMPlayerCardQueryResult();
                            ProtoReader.NoteObject(tmp1, reader);
                            obj = tmp1;
                        }
                        obj.nPlayerID = reader.ReadInt32();
                        continue;
                    }
                    case 2: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQueryResult tmp3 = new sanguoprotocol.GMPlayerCardQueryResult();
                            ProtoReader.NoteObject(tmp3, reader);
                            obj = tmp3;
                        }
                        // ReadBoolean reads the Variant that the Write overload produced: 0
                        // becomes false and 1 becomes true.
                        obj.bSuccess = reader.ReadBoolean();
                        continue;
                    }
                    case 3: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQueryResult tmp5 = new sanguoprotocol.GMPlayerCardQueryResult();
                            ProtoReader.NoteObject(tmp5, reader);
                            obj = tmp5;
                        }
                        sanguoprotocol.GMPlayerCardQueryResult tmp6 = obj;
                        System.Collections.Generic.List<sanguoprotocol.OneCard> tmp8 = tmp6.kCardList;
                        System.Collections.Generic.List<sanguoprotocol.OneCard> tmp9 = tmp8;
                        if ((tmp8 == null)) {
                            tmp8 = new System.Collections.Generic.List<sanguoprotocol.OneCard>();
                        }
                        // For each consecutive field-3 entry, StartSubItem bounds the reader to
                        // that card's bytes, so the OneCard Read stops at the card's end. Passing
                        // null makes it build a fresh OneCard every time instead of reusing one.
                        int len = reader.FieldNumber;
                        do {
                            SubItemToken token = ProtoReader.StartSubItem(reader);
                            sanguoprotocol.OneCard tmp12 = Read(((sanguoprotocol.OneCard)(null)), reader);
                            ProtoReader.EndSubItem(token, reader);
                            // The card is added only after EndSubItem has moved the reader past
                            // its bytes, so the next TryReadFieldHeader sees the header that
                            // follows the card.
                            tmp8.Add(tmp12);
                        }
                        while ((reader.TryReadFieldHeader(len)));
                        // kCardList is assigned only when the list was created here. An existing
                        // list already holds the appended cards.
                        System.Collections.Generic.List<sanguoprotocol.OneCard> tmp15 = ((tmp9 == tmp8) ? null : tmp8);
                        if ((tmp15 == null)) {
                        }
                        else {
                            tmp6.kCardList = tmp15;
                        }
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerCardQueryResult tmp17 = new sanguoprotocol.GMPlayerCardQueryResult();
                            ProtoReader.NoteObject(tmp17, reader);
                            obj = tmp17;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            if ((obj == null)) {
                sanguoprotocol.GMPlayerCardQueryResult tmp19 = new sanguoprotocol.GMPlayerCardQueryResult();
                ProtoReader.NoteObject(tmp19, reader);
                obj = tmp19;
            }
            return obj;
        }
        
        /// <summary>
        /// Emits only field 1. nPlayerID is written even when it is 0, so this message is never
        /// empty.
        /// </summary>
        private static void Write(sanguoprotocol.GMPlayerDiamondQuery obj, ProtoWriter writer)
        {
            if ((obj.GetType() != typeof(sanguoprotocol.GMPlayerDiamondQuery))) {
                TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GMPlayerDiamondQuery), obj.GetType());
            }
            int tmp1 = obj.nPlayerID;
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(tmp1, writer);
        }
        /// <summary>
        /// Single-field reader: field 1 sets nPlayerID, other fields are skipped, and an empty
        /// message yields a new default instance.
        /// </summary>
        private static sanguoprotocol.GMPlayerDiamondQuery Read(sanguoprotocol.GMPlayerDiamondQuery obj, ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                switch (num) {
                    case 1: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerDiamondQuery tmp0 = new sanguoprotocol.GMPlayerDiamondQuery();
                            ProtoReader.NoteObject(tmp0, reader);
                            obj = tmp0;
                        }
                        obj.nPlayerID = reader.ReadInt32();
                        continue;
                    }
                    default: {
                        if ((obj == null)) {
                            sanguoprotocol.GMPlayerDiamondQuery tmp2 = new sanguoprotocol.GMPlayerDiamondQuery();
                            ProtoReader.NoteObject(tmp2, reader);
                            obj = tmp2;
                        }
                        reader.SkipField();
                        continue;
                    }
                }
            }
            // Returns a new instance when no field was read, so callers of this overload never get
            // null.
            if ((obj == null)) {
                sanguoprotocol.GMPlayerDiamondQuery tmp4 = new sanguoprotocol.GMPlayerDiamondQuery();
                ProtoReader.NoteObject(tmp4, reader);
                obj = tmp4;
            }
            return obj;
        }
    }
