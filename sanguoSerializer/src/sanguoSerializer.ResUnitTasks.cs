/*
 * Serializes and deserializes resource-unit and resource-task protocol messages using
 * protobuf-net's ProtoWriter and ProtoReader, with one private static Write overload and usually
 * one Read overload per message type inside the sanguoSerializer type model. Each Write first
 * checks the exact runtime type and then emits the fields in ascending field-number order. Nested
 * messages are framed with StartSubItem and EndSubItem around a call to the matching Write
 * overload. Each Read loops over field headers until none remain, creates its target lazily,
 * registers it with NoteObject, and skips any field number it does not know. ResTask's Read calls
 * ResTaskCard's Read for each nested card.
 */
using System; using System.Collections.Generic; using ProtoBuf; using ProtoBuf.Meta; 
#pragma warning disable CS1591, CS0612, CS3021
public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Writes all three int32 fields as varints every time, zeros included. A value of 0 therefore
    /// still costs a header byte and a value byte, unlike ResTaskCard, which omits zeros.
    /// </summary>
    private static void Write(sanguoprotocol.CSOpenResUnit instance, ProtoBuf.ProtoWriter dest)
    {
        // The runtime type must match exactly, so a subclass instance is rejected by
        // ThrowUnexpectedSubtype. The instance must be non-null, because GetType is called on it
        // before anything else.
        if (instance.GetType() != typeof(sanguoprotocol.CSOpenResUnit)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSOpenResUnit), instance.GetType());
        int num1 = instance.prototype;
        // The header for field 1 with wire type Variant is the tag (1 << 3) | 0 = 8. For example,
        // prototype = 3 is written as the bytes 0x08 0x03. A negative int32 is written as a
        // ten-byte varint under standard protobuf int32 encoding.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num1, dest);
        int num2 = instance.unitindex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        int num3 = instance.ipaytype;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num3, dest);
    }
    /// <summary>
    /// The instance passed in may be null or an existing object. With an existing object, each
    /// field present in the input overwrites its member, and each absent field keeps its current
    /// value, which gives merge behaviour.
    /// </summary>
    private static sanguoprotocol.CSOpenResUnit Read(sanguoprotocol.CSOpenResUnit instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message, or at the end of the current
        // sub-item when called inside one. That ends the loop, so the method reads exactly one
        // message's fields.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        // The object is created on the first field that arrives and registered
                        // with the reader through NoteObject before any member is set. The same
                        // guard repeats in every case because any field can come first.
                        if (instance == null) { var tmp = new sanguoprotocol.CSOpenResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.prototype = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSOpenResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.unitindex = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSOpenResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.ipaytype = source.ReadInt32();
                    }
                    break;
                default:
                    {
                        // An unknown field number still forces the object to exist, and then its
                        // value is skipped according to its wire type. Newer senders with extra
                        // fields are therefore read without error.
                        if (instance == null) { var tmp = new sanguoprotocol.CSOpenResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        // When the input has no fields at all, a freshly constructed object is still returned.
        // Callers never get null from this method.
        if (instance == null) { var tmp = new sanguoprotocol.CSOpenResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Writes both int32 fields of CSHarvestResUnit unconditionally as varints on fields 1 and 2,
    /// in the same way as CSOpenResUnit.
    /// </summary>
    private static void Write(sanguoprotocol.CSHarvestResUnit instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSHarvestResUnit)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSHarvestResUnit), instance.GetType());
        int num1 = instance.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num1, dest);
        int num2 = instance.unitindex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
    }
    /// <summary>
    /// Reads fields 1 and 2 into prototype and unitindex, skips any other field number, and returns
    /// a new object when the input is empty.
    /// </summary>
    private static sanguoprotocol.CSHarvestResUnit Read(sanguoprotocol.CSHarvestResUnit instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSHarvestResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.prototype = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSHarvestResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.unitindex = source.ReadInt32();
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSHarvestResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.CSHarvestResUnit(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Writes prototype, attrtindex and cardguid as varint fields 1 to 3 and does not omit zeros.
    /// </summary>
    private static void Write(sanguoprotocol.CSSetResUnitAttribute instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSSetResUnitAttribute)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSSetResUnitAttribute), instance.GetType());
        int num1 = instance.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num1, dest);
        int num2 = instance.attrtindex;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        int num3 = instance.cardguid;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num3, dest);
    }
    /// <summary>
    /// Mirrors the Write above. Field 2 fills attrtindex and field 3 fills cardguid, and any other
    /// number is skipped.
    /// </summary>
    private static sanguoprotocol.CSSetResUnitAttribute Read(sanguoprotocol.CSSetResUnitAttribute instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSSetResUnitAttribute(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.prototype = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSSetResUnitAttribute(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.attrtindex = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSSetResUnitAttribute(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.cardguid = source.ReadInt32();
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSSetResUnitAttribute(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.CSSetResUnitAttribute(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Omits each field whose value is 0, so the reader leaves that member at its constructed
    /// default. For example, iGuid = 0 and iCsvId = 12 produce only the bytes 0x10 0x0C, and an
    /// all-zero card produces an empty payload.
    /// </summary>
    private static void Write(sanguoprotocol.ResTaskCard instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.ResTaskCard)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ResTaskCard), instance.GetType());
        int num1 = instance.iGuid;
        if (num1 != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num1, dest);
        }
        int num2 = instance.iCsvId;
        if (num2 != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
    }
    /// <summary>
    /// Because zero fields are omitted on write, a missing field 1 or 2 here means 0 for a new
    /// instance. For an existing instance, it means the prior value is kept.
    /// </summary>
    private static sanguoprotocol.ResTaskCard Read(sanguoprotocol.ResTaskCard instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTaskCard(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iGuid = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTaskCard(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iCsvId = source.ReadInt32();
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTaskCard(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.ResTaskCard(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Fields 1 (iTaskId) and 3 (iStartTime) are always written. Field 2 (iCsvTaskId) is written
    /// only when it is nonzero. The three lists are written element by element, each element with
    /// its own header.
    /// </summary>
    private static void Write(sanguoprotocol.ResTask instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.ResTask)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.ResTask), instance.GetType());
        int num1 = instance.iTaskId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num1, dest);
        int num2 = instance.iCsvTaskId;
        if (num2 != default(int))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num2, dest);
        }
        long num3 = instance.iStartTime;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        // iStartTime is a long and is written with WriteInt64 as a varint. The Read side uses
        // ReadInt64 for field 3 to match.
        ProtoWriter.WriteInt64(num3, dest);
        {
            // A null list writes nothing, and so does an empty list. The reader therefore cannot
            // tell an empty arrResCard from one that was never set.
            var arr = instance.arrResCard;
            if (arr != null)
            {
                foreach (var obj in arr)
                {
                    // WireType.String marks a length-delimited payload, which is how each nested
                    // card is framed.
                    ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
                    // StartSubItem opens the length-delimited block, and EndSubItem with the
                    // returned token closes it after the card's own Write has emitted its fields.
                    // Skipping EndSubItem would leave the length prefix unfinished and corrupt the
                    // rest of the stream.
                    var token = ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        {
            var arr = instance.iPlunderedLevel;
            if (arr != null)
            {
                foreach (var item in arr)
                {
                    // Elements are written unpacked, with one header per value. For example,
                    // iPlunderedLevel = [2, 4] becomes 0x28 0x02 0x28 0x04.
                    ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
            // The same local is reused because iCondId has the same element type as
            // iPlunderedLevel. Its values go out on field 6 with the same unpacked layout.
            arr = instance.iCondId;
            if (arr != null)
            {
                foreach (var item in arr)
                {
                    ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
    }
    /// <summary>
    /// Repeated fields 4 to 6 are appended to any list the instance already holds, so reading into
    /// an existing ResTask adds elements instead of replacing them.
    /// </summary>
    private static sanguoprotocol.ResTask Read(sanguoprotocol.ResTask instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iTaskId = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iCsvTaskId = source.ReadInt32();
                    }
                    break;
                case 3:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iStartTime = source.ReadInt64();
                    }
                    break;
                case 4:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        var obj_ = instance;
                        {
                            // The current list is remembered in __pbn__listorig so that the code
                            // can tell later whether a new list had to be created.
                            List<sanguoprotocol.ResTaskCard> arr = obj_.arrResCard;
                            var __pbn__listorig = arr;
                            if (arr == null) { arr = new List<sanguoprotocol.ResTaskCard>(); }
                            // The field number of the current header is saved so that the do/while
                            // loop keeps consuming only consecutive headers with the same number.
                            // A different number falls back to the outer switch.
                            var __pbn__fieldnumber = source.FieldNumber;
                            do
                            {
                                // Each card is its own sub-item. Passing default makes the nested
                                // Read create a fresh ResTaskCard for every element.
                                var tok = ProtoReader.StartSubItem(source);
                                arr.Add(Read(default(sanguoprotocol.ResTaskCard), source));
                                ProtoReader.EndSubItem(tok, source);
                            } while (source.TryReadFieldHeader(__pbn__fieldnumber));
                            // The list is assigned back only when it was newly created. An
                            // existing list was already filled in place, so reassigning it would
                            // change nothing.
                            var __pbn__arrres = arr != __pbn__listorig ? arr : null;
                            if (__pbn__arrres != null)
                            {
                                obj_.arrResCard = __pbn__arrres;
                            }
                        }
                    }
                    break;
                case 5:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        var obj_ = instance;
                        {
                            List<System.Int32> arr = obj_.iPlunderedLevel;
                            var __pbn__listorig = arr;
                            if (arr == null) { arr = new List<System.Int32>(); }
                            // Both encodings are accepted. An unpacked run carries a Variant
                            // header per value, such as 0x28 0x02 0x28 0x04. A packed block
                            // carries one String header and a length, such as 0x2A 0x02 0x02 0x04,
                            // which yields the same [2, 4].
                            if (source.WireType != WireType.String)
                            {
                                var __pbn__fieldnumber = source.FieldNumber;
                                do
                                {
                                    arr.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(__pbn__fieldnumber));
                            }
                            else
                            {
                                // Inside the packed block, HasSubValue stays true until the
                                // block's length is used up. Each pass reads one varint, and
                                // EndSubItem then returns the reader to the enclosing message.
                                var tok = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source)) arr.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(tok, source);
                            }
                            var __pbn__arrres = arr != __pbn__listorig ? arr : null;
                            if (__pbn__arrres != null)
                            {
                                obj_.iPlunderedLevel = __pbn__arrres;
                            }
                        }
                    }
                    break;
                case 6:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        var obj_ = instance;
                        {
                            // Uses the same dual-format list reading as field 5 and appends to an
                            // existing iCondId list when one is present.
                            List<System.Int32> arr = obj_.iCondId;
                            var __pbn__listorig = arr;
                            if (arr == null) { arr = new List<System.Int32>(); }
                            if (source.WireType != WireType.String)
                            {
                                var __pbn__fieldnumber = source.FieldNumber;
                                do
                                {
                                    arr.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(__pbn__fieldnumber));
                            }
                            else
                            {
                                var tok = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source)) arr.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(tok, source);
                            }
                            var __pbn__arrres = arr != __pbn__listorig ? arr : null;
                            if (__pbn__arrres != null)
                            {
                                obj_.iCondId = __pbn__arrres;
                            }
                        }
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.ResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// iTaskId is omitted when it is 0, and every card guid is written unpacked on field 2. A
    /// message with task 0 and no guids therefore serializes to nothing.
    /// </summary>
    private static void Write(sanguoprotocol.CSStartResTask instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSStartResTask)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSStartResTask), instance.GetType());
        int num1 = instance.iTaskId;
        if (num1 != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num1, dest);
        }
        {
            // A null or empty arrCardGuid writes no field-2 entries, and the reader then leaves
            // the instance's list as it was.
            var arr = instance.arrCardGuid;
            if (arr != null)
            {
                foreach (var item in arr)
                {
                    ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
                    ProtoWriter.WriteInt32(item, dest);
                }
            }
        }
    }
    /// <summary>
    /// Field 1 sets iTaskId. Field 2 accepts guids packed or unpacked and appends them to any
    /// existing arrCardGuid list.
    /// </summary>
    private static sanguoprotocol.CSStartResTask Read(sanguoprotocol.CSStartResTask instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSStartResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iTaskId = source.ReadInt32();
                    }
                    break;
                case 2:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSStartResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        var obj_ = instance;
                        {
                            List<System.Int32> arr = obj_.arrCardGuid;
                            var __pbn__listorig = arr;
                            if (arr == null) { arr = new List<System.Int32>(); }
                            // For example, guids [5, 7] sent unpacked arrive as two Variant
                            // headers. The first is read in this case, TryReadFieldHeader(2)
                            // consumes the second, and the loop then stops at the next different
                            // header.
                            if (source.WireType != WireType.String)
                            {
                                var __pbn__fieldnumber = source.FieldNumber;
                                do
                                {
                                    arr.Add(source.ReadInt32());
                                } while (source.TryReadFieldHeader(__pbn__fieldnumber));
                            }
                            else
                            {
                                var tok = ProtoReader.StartSubItem(source);
                                while (ProtoReader.HasSubValue(WireType.Variant, source)) arr.Add(source.ReadInt32());
                                ProtoReader.EndSubItem(tok, source);
                            }
                            var __pbn__arrres = arr != __pbn__listorig ? arr : null;
                            if (__pbn__arrres != null)
                            {
                                obj_.arrCardGuid = __pbn__arrres;
                            }
                        }
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSStartResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.CSStartResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Carries only iTaskId, which is skipped when it is 0. A task id of 0 therefore gives an empty
    /// payload, and the reader maps that back to 0.
    /// </summary>
    private static void Write(sanguoprotocol.CSFinishResTask instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSFinishResTask)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSFinishResTask), instance.GetType());
        int num1 = instance.iTaskId;
        if (num1 != default(int))
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num1, dest);
        }
    }
    /// <summary>
    /// Reads only field 1 into iTaskId and skips all other fields.
    /// </summary>
    private static sanguoprotocol.CSFinishResTask Read(sanguoprotocol.CSFinishResTask instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSFinishResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        instance.iTaskId = source.ReadInt32();
                    }
                    break;
                default:
                    {
                        if (instance == null) { var tmp = new sanguoprotocol.CSFinishResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                        source.SkipField();
                    }
                    break;
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.CSFinishResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// CSRefreshResTask has no serialized fields, so after the type check the payload is empty.
    /// </summary>
    private static void Write(sanguoprotocol.CSRefreshResTask instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.CSRefreshResTask)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSRefreshResTask), instance.GetType());
    }
    /// <summary>
    /// Every field header that arrives is skipped, so the result is always a default-constructed
    /// CSRefreshResTask, either newly created or the instance passed in.
    /// </summary>
    private static sanguoprotocol.CSRefreshResTask Read(sanguoprotocol.CSRefreshResTask instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            {
                if (instance == null) { var tmp = new sanguoprotocol.CSRefreshResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
                source.SkipField();
            }
        }
        if (instance == null) { var tmp = new sanguoprotocol.CSRefreshResTask(); ProtoReader.NoteObject(tmp, source); instance = tmp; }
        return instance;
    }
    /// <summary>
    /// Fields 1 to 5 are always written: prototype, successcount and three long timestamps. Field
    /// 10 is written only when nonzero, and fields 9 and 11 are repeated sub-messages. No field
    /// numbers between 5 and 9 are written by this method.
    /// </summary>
    private static void Write(sanguoprotocol.SCResourceProduceAsset instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(sanguoprotocol.SCResourceProduceAsset)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCResourceProduceAsset), instance.GetType());
        int num1 = instance.prototype;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num1, dest);
        int num2 = instance.successcount;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        // The three time fields are longs and use WriteInt64 on fields 3 to 5.
        long num3 = instance.lastsuccesstime;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt64(num3, dest);
        long num4 = instance.lastplundertime;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt64(num4, dest);
        long num5 = instance.lastlosttime;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt64(num5, dest);
        {
            // Each arrUnit element becomes a field-9 length-delimited block, and the Write
            // overload used for it is chosen by the list's element type. A null list writes
            // nothing.
            var arr = instance.arrUnit;
            if (arr != null)
            {
                foreach (var obj in arr)
                {
                    ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            // iRefreshCount is left out when it is 0, so a reader sees the field only for nonzero
            // counts.
            var num6 = instance.iRefreshCount;
            if (num6 != default(int))
            {
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                ProtoWriter.WriteInt32(num6, dest);
            }
            // arrTask elements are framed like arrUnit elements but under field 11, with the
            // nested Write again chosen by the element type.
            var arrTask = instance.arrTask;
            if (arrTask != null)
            {
                foreach (var obj in arrTask)
                {
                    ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(obj, dest);
                    Write(obj, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
