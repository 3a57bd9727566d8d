/*
 * Converts several sanguoprotocol message types to and from the protobuf wire format by driving
 * protobuf-net's ProtoReader and ProtoWriter directly. It has one Read for the battle frame, plus
 * a Write and Read pair each for user data, level progress and soldier tech. Each Read walks field
 * headers until the reader returns 0 and dispatches on the field number. It creates the target
 * object on the first field it meets, registers it with NoteObject and skips unknown fields.
 * Repeated fields are appended to any list the object already holds, and both packed and
 * one-value-per-header encodings are accepted. Each Write rejects subclasses, then emits fields in
 * ascending number order, wrapping each nested message in a sub-item and calling the matching
 * overload for it.
 */
using scg = global::System.Collections.Generic;
using global::ProtoBuf;
using global::ProtoBuf.Meta;


public sealed partial class sanguoSerializer : TypeModel
{
    /// <summary>
    /// Fills obj, or a new Frame when obj is null, from the current message or sub-item. Fields 1,
    /// 5 and 6 are scalars, where a later occurrence overwrites an earlier one. Fields 2, 3, 4 and
    /// 7 to 10 are lists that grow with every occurrence.
    /// </summary>
    private static global::sanguoprotocol.SCBattleResult.Frame Read(global::sanguoprotocol.SCBattleResult.Frame obj, ProtoReader reader)
    {
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, so this
        // loop reads exactly one message body.
        while (reader.ReadFieldHeader() > 0)
        {
        // Every handled case ends in continue, so only unrecognised field numbers fall through to
        // the skip below the switch.
        switch (reader.FieldNumber)        
        {
            case 1:
            // The object is built lazily and registered with the reader right after construction,
            // before any of its content is read. The same guard appears in every case so that
            // whichever field arrives first creates it.
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
            {obj.index = reader.ReadInt32();}
            
            continue;
            case 2:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // The list already on the object is reused, so incoming actions are appended
                    // to it rather than replacing it.
                    var fsactions = obj.actions;
            // Keeps the original reference so that, after reading, the code can tell whether a new
            // list had to be created.
            var fsactions__2=fsactions;
            if (fsactions==null)
                {fsactions = new global::System.Collections.Generic.List<global::sanguoprotocol.SCBattleResult.Action>();}
                    // The field number is captured so the do/while below consumes only directly
                    // following headers for the same field. Any other header is left for the outer
                    // loop.
                    int fsactions__1 = reader.FieldNumber;
            // Actions are always read one length-delimited sub-message per header. There is no
            // packed form for message types.
            do
            {SubItemToken fsactions__5 = ProtoReader.StartSubItem(reader);
            // Passing null makes the nested Read construct a fresh Action for each element.
            fsactions.Add(global::sanguoSerializer.Read((global::sanguoprotocol.SCBattleResult.Action)null, reader));
            ProtoReader.EndSubItem(fsactions__5, reader);}
            while(reader.TryReadFieldHeader(fsactions__1));
// If the list existed beforehand it was filled in place, so nothing is assigned; only a newly
// created list is stored on obj. For example, an existing list of 2 actions plus 3 incoming ones
// ends as the same list with 5 entries.
fsactions=(fsactions__2 == fsactions) ?(null):fsactions; if (fsactions != null) {obj.actions = fsactions;}
            continue;
            case 3:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Same append-to-existing pattern as actions, but for float values, which may
                    // arrive packed.
                    var fsredhp = obj.redhp;
            var fsredhp__2=fsredhp;
            if (fsredhp==null)
                {fsredhp = new global::System.Collections.Generic.List<float>();}
                    // WireType.String means a packed block of floats. Any other wire type means
                    // each float carries its own header, repeated while the field number stays the
                    // same.
                    if (reader.WireType != WireType.String)
                    {
                            int fsredhp__1 = reader.FieldNumber;        do
        {fsredhp.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsredhp__1));
            }
            else
            {
                // The token marks the end of the packed block so that EndSubItem can check that
                // the reader stopped exactly there.
                SubItemToken fsredhp__6 = ProtoReader.StartSubItem(reader);
                // Packed floats use the Fixed32 encoding, 4 bytes each, so a packed length of 12
                // yields three values.
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsredhp.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsredhp__6, reader);
            }
// Only a list created during this read is assigned back; a pre-existing list already holds the
// appended values.
fsredhp=(fsredhp__2 == fsredhp) ?(null):fsredhp; if (fsredhp != null) {obj.redhp = fsredhp;}
            continue;
            case 4:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Identical handling to redhp, for field 4.
                    var fsbluehp = obj.bluehp;
            var fsbluehp__2=fsbluehp;
            if (fsbluehp==null)
                {fsbluehp = new global::System.Collections.Generic.List<float>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsbluehp__1 = reader.FieldNumber;        do
        {fsbluehp.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsbluehp__1));
            }
            else
            {
                SubItemToken fsbluehp__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsbluehp.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsbluehp__6, reader);
            }
fsbluehp=(fsbluehp__2 == fsbluehp) ?(null):fsbluehp; if (fsbluehp != null) {obj.bluehp = fsbluehp;}
            continue;
            case 5:
            // A single float; if field 5 repeats, the last value read wins.
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
            {obj.redSideMorale = reader.ReadSingle();}
            
            continue;
            case 6:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
            {obj.blueSideMorale = reader.ReadSingle();}
            
            continue;
            case 7:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Field 7 follows the same packed-or-unpacked float list pattern as redhp.
                    var fsredForce = obj.redForce;
            var fsredForce__2=fsredForce;
            if (fsredForce==null)
                {fsredForce = new global::System.Collections.Generic.List<float>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsredForce__1 = reader.FieldNumber;        do
        {fsredForce.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsredForce__1));
            }
            else
            {
                SubItemToken fsredForce__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsredForce.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsredForce__6, reader);
            }
fsredForce=(fsredForce__2 == fsredForce) ?(null):fsredForce; if (fsredForce != null) {obj.redForce = fsredForce;}
            continue;
            case 8:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Field 8 follows the same float list pattern.
                    var fsredIntel = obj.redIntel;
            var fsredIntel__2=fsredIntel;
            if (fsredIntel==null)
                {fsredIntel = new global::System.Collections.Generic.List<float>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsredIntel__1 = reader.FieldNumber;        do
        {fsredIntel.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsredIntel__1));
            }
            else
            {
                SubItemToken fsredIntel__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsredIntel.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsredIntel__6, reader);
            }
fsredIntel=(fsredIntel__2 == fsredIntel) ?(null):fsredIntel; if (fsredIntel != null) {obj.redIntel = fsredIntel;}
            continue;
            case 9:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Field 9 follows the same float list pattern.
                    var fsblueForce = obj.blueForce;
            var fsblueForce__2=fsblueForce;
            if (fsblueForce==null)
                {fsblueForce = new global::System.Collections.Generic.List<float>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsblueForce__1 = reader.FieldNumber;        do
        {fsblueForce.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsblueForce__1));
            }
            else
            {
                SubItemToken fsblueForce__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsblueForce.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsblueForce__6, reader);
            }
fsblueForce=(fsblueForce__2 == fsblueForce) ?(null):fsblueForce; if (fsblueForce != null) {obj.blueForce = fsblueForce;}
            continue;
            case 10:
            if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
                    // Field 10 follows the same float list pattern.
                    var fsblueIntel = obj.blueIntel;
            var fsblueIntel__2=fsblueIntel;
            if (fsblueIntel==null)
                {fsblueIntel = new global::System.Collections.Generic.List<float>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsblueIntel__1 = reader.FieldNumber;        do
        {fsblueIntel.Add(reader.ReadSingle());}
            while(reader.TryReadFieldHeader(fsblueIntel__1));
            }
            else
            {
                SubItemToken fsblueIntel__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Fixed32, reader)) {fsblueIntel.Add(reader.ReadSingle());}
                ProtoReader.EndSubItem(fsblueIntel__6, reader);
            }
fsblueIntel=(fsblueIntel__2 == fsblueIntel) ?(null):fsblueIntel; if (fsblueIntel != null) {obj.blueIntel = fsblueIntel;}
            continue;
        }
        
        // Unknown fields still force the object into existence, so a message made only of unknown
        // fields yields an empty Frame rather than null.
        if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
        // Discards the unrecognised field's payload according to its wire type, keeping the reader
        // aligned on the next header.
        reader.SkipField();
        }if (obj==null) {obj=new global::sanguoprotocol.SCBattleResult.Frame();ProtoReader.NoteObject(obj, reader);}
        // Never null here: an empty body also reaches the creation guard just after the loop.
        return obj;

    }
/// <summary>
/// Serialises an SCDataUser as fields 1 to 8 in order. Scalar ints are written as varints, and the
/// optional avatar is written as a length-delimited sub-message.
/// </summary>
private static void Write(global::sanguoprotocol.SCDataUser obj, ProtoWriter writer)
    {
        // Only the exact type is accepted. Passing a subclass throws before anything is written.
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataUser))
        {
                TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCDataUser), obj.GetType());
        }
            // Fields 1 to 4 and 6 are written even when zero, so they are always present on the
            // wire.
            int valprototype = obj.prototype;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valprototype, writer);



            int valuiUID = obj.uiUID;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valuiUID, writer);



            int valuiPlayerID = obj.uiPlayerID;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valuiPlayerID, writer);



            int valavatarmodel = obj.avatarmodel;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valavatarmodel, writer);


            // A null name is omitted entirely, while an empty string is still written as a
            // zero-length field 5.
            if (obj.playername != null)
        {
            string valplayername = obj.playername;
        ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                        ProtoWriter.WriteString(valplayername, writer);

    }

            int valrealServerID = obj.realServerID;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valrealServerID, writer);


            // showCardID is written only when non-zero, so a zero value and an absent field read
            // back identically as 0.
            if (obj.showCardID != default(int))
        {
            int valshowCardID = obj.showCardID;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
                        ProtoWriter.WriteInt32(valshowCardID, writer);

    }

            // A null avatar writes nothing for field 8.
            if (obj.avatarInfo != null)
        {
            sanguoprotocol.SelfAvatar valavatarInfo = obj.avatarInfo;
        ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
                        // StartSubItem opens the length-delimited region and EndSubItem closes it.
                        // Both must bracket the nested Write to keep the length prefix correct.
                        SubItemToken token_avatarInfo = ProtoWriter.StartSubItem(valavatarInfo, writer);
                        // Overload resolution picks the Write that takes a SelfAvatar.
                        Write(valavatarInfo, writer);
            ProtoWriter.EndSubItem(token_avatarInfo, writer);
            
    }
    }

    /// <summary>
    /// Fills obj, or a new SCDataUser when obj is null. All int fields simply take the last value
    /// read.
    /// </summary>
    private static global::sanguoprotocol.SCDataUser Read(global::sanguoprotocol.SCDataUser obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
        switch (reader.FieldNumber)        
        {
            case 1:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.prototype = reader.ReadInt32();}
            
            continue;
            case 2:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.uiUID = reader.ReadInt32();}
            
            continue;
            case 3:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.uiPlayerID = reader.ReadInt32();}
            
            continue;
            case 4:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.avatarmodel = reader.ReadInt32();}
            
            continue;
            case 5:
            // Only a non-null string read from the stream replaces playername.
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {var x = reader.ReadString(); if (x != null) obj.playername = x;}
            
            continue;
            case 6:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.realServerID = reader.ReadInt32();}
            
            continue;
            case 7:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
            {obj.showCardID = reader.ReadInt32();}
            
            continue;
            case 8:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
                    // The existing avatar, if any, is handed to the nested Read, so incoming
                    // avatar fields merge into that instance instead of replacing it.
                    var fsavatarInfo = obj.avatarInfo;
            SubItemToken fsavatarInfo__1 = ProtoReader.StartSubItem(reader);
            // The nested Read returns the passed object when one existed, or a new SelfAvatar
            // otherwise.
            var fsavatarInfo__2 = global::sanguoSerializer.Read(fsavatarInfo, reader);
            ProtoReader.EndSubItem(fsavatarInfo__1, reader);
// Assigns the result back, which matters when obj had no avatar before this field.
if (fsavatarInfo__2 != null) {obj.avatarInfo = fsavatarInfo__2;}
            continue;
        }
        
        // Unknown field numbers still create the object, then their payload is skipped.
        if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
        reader.SkipField();
        }if (obj==null) {obj=new global::sanguoprotocol.SCDataUser();ProtoReader.NoteObject(obj, reader);}
        // The object is created after the loop when the body was empty, so the result is never
        // null.
        return obj;

    }
/// <summary>
/// Writes prototype, then five int lists as fields 2 to 6. Every list element gets its own field
/// header and no packed block is used.
/// </summary>
private static void Write(global::sanguoprotocol.SCDataLevels obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataLevels))
        {
                TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCDataLevels), obj.GetType());
        }
            // prototype is always written, even when zero.
            int valprototype = obj.prototype;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valprototype, writer);


            // A null list writes nothing. An empty list also writes nothing, because the loop has
            // no iterations.
            if (obj.normalopen != null)
        {
                var lst = obj.normalopen;
                        // One header per element: a normalopen of [3, 5] produces field 2 twice,
                        // first with 3 and then with 5.
                        foreach (var val in lst)
            {
                            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
                            ProtoWriter.WriteInt32(val, writer);

    }
    }
            // Field 3, same one-header-per-element encoding.
            if (obj.normalstars != null)
        {
                var lst = obj.normalstars;
                        foreach (var val in lst)
            {
                            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
                            ProtoWriter.WriteInt32(val, writer);

    }
    }
            // Field 4, same encoding.
            if (obj.hellstars != null)
        {
                var lst = obj.hellstars;
                        foreach (var val in lst)
            {
                            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
                            ProtoWriter.WriteInt32(val, writer);

    }
    }
            // Field 5, same encoding.
            if (obj.holidaystars != null)
        {
                var lst = obj.holidaystars;
                        foreach (var val in lst)
            {
                            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
                            ProtoWriter.WriteInt32(val, writer);

    }
    }
            // Field 6, same encoding.
            if (obj.banditstars != null)
        {
                var lst = obj.banditstars;
                        foreach (var val in lst)
            {
                            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
                            ProtoWriter.WriteInt32(val, writer);

    }
    }}

    /// <summary>
    /// Fills obj, or a new SCDataLevels when obj is null. Each list field appends to any list
    /// already present.
    /// </summary>
    private static global::sanguoprotocol.SCDataLevels Read(global::sanguoprotocol.SCDataLevels obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
        switch (reader.FieldNumber)        
        {
            case 1:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
            {obj.prototype = reader.ReadInt32();}
            
            continue;
            case 2:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
                    // The existing list is reused so new values are appended, and the original
                    // reference is kept to decide on reassignment.
                    var fsnormalopen = obj.normalopen;
            var fsnormalopen__2=fsnormalopen;
            if (fsnormalopen==null)
                {fsnormalopen = new global::System.Collections.Generic.List<int>();}
                    // Accepts a packed block (WireType.String) as well as the unpacked form that
                    // Write produces.
                    if (reader.WireType != WireType.String)
                    {
                            // Unpacked: keep reading ints while the next header carries the same
                            // field number.
                            int fsnormalopen__1 = reader.FieldNumber;        do
        {fsnormalopen.Add(reader.ReadInt32());}
            while(reader.TryReadFieldHeader(fsnormalopen__1));
            }
            else
            {
                SubItemToken fsnormalopen__6 = ProtoReader.StartSubItem(reader);
                // Packed ints are varints, so values are read until the sub-item's end is reached.
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) {fsnormalopen.Add(reader.ReadInt32());}
                ProtoReader.EndSubItem(fsnormalopen__6, reader);
            }
// Assigns back only when a new list was created; an existing list was already updated in place.
fsnormalopen=(fsnormalopen__2 == fsnormalopen) ?(null):fsnormalopen; if (fsnormalopen != null) {obj.normalopen = fsnormalopen;}
            continue;
            case 3:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
                    // Field 3, same packed-or-unpacked int list handling as normalopen.
                    var fsnormalstars = obj.normalstars;
            var fsnormalstars__2=fsnormalstars;
            if (fsnormalstars==null)
                {fsnormalstars = new global::System.Collections.Generic.List<int>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsnormalstars__1 = reader.FieldNumber;        do
        {fsnormalstars.Add(reader.ReadInt32());}
            while(reader.TryReadFieldHeader(fsnormalstars__1));
            }
            else
            {
                SubItemToken fsnormalstars__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) {fsnormalstars.Add(reader.ReadInt32());}
                ProtoReader.EndSubItem(fsnormalstars__6, reader);
            }
fsnormalstars=(fsnormalstars__2 == fsnormalstars) ?(null):fsnormalstars; if (fsnormalstars != null) {obj.normalstars = fsnormalstars;}
            continue;
            case 4:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
                    // Field 4, same int list handling.
                    var fshellstars = obj.hellstars;
            var fshellstars__2=fshellstars;
            if (fshellstars==null)
                {fshellstars = new global::System.Collections.Generic.List<int>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fshellstars__1 = reader.FieldNumber;        do
        {fshellstars.Add(reader.ReadInt32());}
            while(reader.TryReadFieldHeader(fshellstars__1));
            }
            else
            {
                SubItemToken fshellstars__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) {fshellstars.Add(reader.ReadInt32());}
                ProtoReader.EndSubItem(fshellstars__6, reader);
            }
fshellstars=(fshellstars__2 == fshellstars) ?(null):fshellstars; if (fshellstars != null) {obj.hellstars = fshellstars;}
            continue;
            case 5:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
                    // Field 5, same int list handling.
                    var fsholidaystars = obj.holidaystars;
            var fsholidaystars__2=fsholidaystars;
            if (fsholidaystars==null)
                {fsholidaystars = new global::System.Collections.Generic.List<int>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsholidaystars__1 = reader.FieldNumber;        do
        {fsholidaystars.Add(reader.ReadInt32());}
            while(reader.TryReadFieldHeader(fsholidaystars__1));
            }
            else
            {
                SubItemToken fsholidaystars__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) {fsholidaystars.Add(reader.ReadInt32());}
                ProtoReader.EndSubItem(fsholidaystars__6, reader);
            }
fsholidaystars=(fsholidaystars__2 == fsholidaystars) ?(null):fsholidaystars; if (fsholidaystars != null) {obj.holidaystars = fsholidaystars;}
            continue;
            case 6:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
                    // Field 6, same int list handling.
                    var fsbanditstars = obj.banditstars;
            var fsbanditstars__2=fsbanditstars;
            if (fsbanditstars==null)
                {fsbanditstars = new global::System.Collections.Generic.List<int>();}
                    if (reader.WireType != WireType.String)
                    {
                            int fsbanditstars__1 = reader.FieldNumber;        do
        {fsbanditstars.Add(reader.ReadInt32());}
            while(reader.TryReadFieldHeader(fsbanditstars__1));
            }
            else
            {
                SubItemToken fsbanditstars__6 = ProtoReader.StartSubItem(reader);
                while (ProtoReader.HasSubValue(WireType.Variant, reader)) {fsbanditstars.Add(reader.ReadInt32());}
                ProtoReader.EndSubItem(fsbanditstars__6, reader);
            }
fsbanditstars=(fsbanditstars__2 == fsbanditstars) ?(null):fsbanditstars; if (fsbanditstars != null) {obj.banditstars = fsbanditstars;}
            continue;
        }
        
        // Unknown fields still create the object before being skipped.
        if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
        reader.SkipField();
        }if (obj==null) {obj=new global::sanguoprotocol.SCDataLevels();ProtoReader.NoteObject(obj, reader);}
        // An empty body still yields a new, non-null SCDataLevels.
        return obj;

    }
/// <summary>
/// Writes prototype, then each soldier tech entry as its own length-delimited field 2 sub-message.
/// </summary>
private static void Write(global::sanguoprotocol.SCDataSoldiresTech obj, ProtoWriter writer)
    {
        // The exact type is required; a subclass throws before any output is written.
        if (obj.GetType() != typeof(global::sanguoprotocol.SCDataSoldiresTech))
        {
                TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCDataSoldiresTech), obj.GetType());
        }
            int valprototype = obj.prototype;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                    ProtoWriter.WriteInt32(valprototype, writer);


            // A null or empty list writes no field 2 at all.
            if (obj.soldires != null)
        {
                var lst = obj.soldires;
                        foreach (var val in lst)
            {
                            // Each element gets its own header and sub-item, so three entries
                            // produce field 2 three times.
                            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                        SubItemToken token_val = ProtoWriter.StartSubItem(val, writer);
                        // Overload resolution picks the Write that takes a OneSoldireTech.
                        Write(val, writer);
            ProtoWriter.EndSubItem(token_val, writer);


    }
    }}

    /// <summary>
    /// Fills obj, or a new SCDataSoldiresTech when obj is null. Soldier entries are appended to any
    /// existing list.
    /// </summary>
    private static global::sanguoprotocol.SCDataSoldiresTech Read(global::sanguoprotocol.SCDataSoldiresTech obj, ProtoReader reader)
    {
        while (reader.ReadFieldHeader() > 0)
        {
        switch (reader.FieldNumber)        
        {
            case 1:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataSoldiresTech();ProtoReader.NoteObject(obj, reader);}
            {obj.prototype = reader.ReadInt32();}
            
            continue;
            case 2:
            if (obj==null) {obj=new global::sanguoprotocol.SCDataSoldiresTech();ProtoReader.NoteObject(obj, reader);}
                    // The existing list is reused, and its original reference is kept to detect
                    // whether a new list was created.
                    var fssoldires = obj.soldires;
            var fssoldires__2=fssoldires;
            if (fssoldires==null)
                {fssoldires = new global::System.Collections.Generic.List<global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech>();}
                    // The loop below consumes only consecutive headers for this field number; a
                    // different header returns control to the outer loop.
                    int fssoldires__1 = reader.FieldNumber;
            do
            {SubItemToken fssoldires__5 = ProtoReader.StartSubItem(reader);
            // Each element is decoded into a fresh OneSoldireTech, because null is passed as the
            // target.
            fssoldires.Add(global::sanguoSerializer.Read((global::sanguoprotocol.SCDataSoldiresTech.OneSoldireTech)null, reader));
            ProtoReader.EndSubItem(fssoldires__5, reader);}
            while(reader.TryReadFieldHeader(fssoldires__1));
// Only a newly created list is stored. Entries read into a pre-existing list are already visible
// through obj.
fssoldires=(fssoldires__2 == fssoldires) ?(null):fssoldires; if (fssoldires != null) {obj.soldires = fssoldires;}
            continue;
        }
        
        // Unknown fields create the object if needed, then are skipped.
        if (obj==null) {obj=new global::sanguoprotocol.SCDataSoldiresTech();ProtoReader.NoteObject(obj, reader);}
        reader.SkipField();
        }if (obj==null) {obj=new global::sanguoprotocol.SCDataSoldiresTech();ProtoReader.NoteObject(obj, reader);}
        // Never null: an empty body is handled by the creation just after the loop.
        return obj;

    }
}
