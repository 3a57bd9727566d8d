/*
 * Reads a GameEvent from a protobuf stream, writes and reads a WarriorDesc, and writes an
 * EquipGrowth, all as static overloads on one partial TypeModel. Each Read method loops over field
 * headers until the reader reports the end of the current message or sub-item. It dispatches on
 * the field number, creates the target object on first need and skips numbers it does not know.
 * Each Write method emits fields in ascending number order. WarriorDesc's nested ValueGroup fields
 * are framed with StartSubItem/EndSubItem around calls to the ValueGroup overloads of Write and
 * Read, so those overloads must leave the writer or reader inside that frame.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

#pragma warning disable CS1591, CS0612, CS3021
public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills the given GameEvent, or a new one when instance is null, and returns it. Scalars are
    /// last-wins: a second field 1 overwrites the first. The six list fields are appended to, so
    /// reading into an object that already holds items merges rather than replaces. The result is
    /// never null, even for zero bytes of input.
    /// </summary>
    private static global::sanguoprotocol.GameEvent Read(global::sanguoprotocol.GameEvent instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which is
      // the only way out of the loop.
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            // The object is created lazily inside each case and registered with the reader through
            // NoteObject as soon as it exists, before any of its fields are set.
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            instance.eventtype = source.ReadInt32();
            continue;
          case 2:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var intparamTarget = instance; 
            // The existing list is reused when present, so items read here follow any items the
            // caller's object already held.
            List<int> oldIntparam = intparamTarget.intparam;
            var intparam = oldIntparam ?? new List<int>();
            // Two encodings are accepted for the same field. Unpacked uses one header per element
            // with wire type Variant. Packed uses one header with wire type String and a
            // length-prefixed run of varints, e.g. [1,2] as header, length 2, bytes 01 02.
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                int intparamField = source.FieldNumber;
                // The first element's header was already consumed by the outer loop.
                // TryReadFieldHeader consumes the next header only when it carries the same field
                // number, so a run of adjacent elements is read here and any other field is left
                // for the outer loop.
                do {
                    intparam.Add(source.ReadInt32());
                } while (source.TryReadFieldHeader(intparamField));
            } else
            {
                 // StartSubItem limits reading to the packed length. HasSubValue turns false at
                 // its end, and EndSubItem must follow to return the reader to the enclosing
                 // message; skipping it would misalign every later field.
                 SubItemToken intparamToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    intparam.Add(source.ReadInt32());}
                ProtoReader.EndSubItem(intparamToken, source);
            }
            // The reference differs only when a new list was allocated above; an existing list was
            // filled in place and needs no reassignment.
            if(oldIntparam != intparam) 
            {
                intparamTarget.intparam = intparam; 
            }
            continue;
          case 3:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var strparamTarget = instance; 
            List<global::System.String> oldStrparam = strparamTarget.strparam;
            var strparam = oldStrparam ?? new List<string>();
            // Strings have no packed branch: each element is length-delimited and carries its own
            // header, so only the repeated-header loop applies.
            int strparamField = source.FieldNumber;
            do {
                strparam.Add(source.ReadString());
            } while (source.TryReadFieldHeader(strparamField));
            if(oldStrparam != strparam) 
            {
                strparamTarget.strparam = strparam; 
            }
            continue;
          case 4:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var int64paramTarget = instance; 
            List<long> oldInt64param = int64paramTarget.int64param;
            // Same two-encoding pattern as field 2, with 64-bit reads into a List<long>.
            var int64param = oldInt64param ?? new List<long>();
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                int int64paramField = source.FieldNumber;
                do {
                    int64param.Add(source.ReadInt64());
                } while (source.TryReadFieldHeader(int64paramField));
            } else
            {
                 SubItemToken int64paramToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    int64param.Add(source.ReadInt64());}
                ProtoReader.EndSubItem(int64paramToken, source);
            }
            if(oldInt64param != int64param) 
            {
                int64paramTarget.int64param = int64param; 
            }
            continue;
          case 5:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var uintparamTarget = instance; 
            List<uint> oldUintparam = uintparamTarget.uintparam;
            // Same pattern again, read as unsigned 32-bit values.
            var uintparam = oldUintparam ?? new List<uint>();
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                int uintparamField = source.FieldNumber;
                do {
                    uintparam.Add(source.ReadUInt32());
                } while (source.TryReadFieldHeader(uintparamField));
            } else
            {
                 SubItemToken uintparamToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    uintparam.Add(source.ReadUInt32());}
                ProtoReader.EndSubItem(uintparamToken, source);
            }
            if(oldUintparam != uintparam) 
            {
                uintparamTarget.uintparam = uintparam; 
            }
            continue;
          case 6:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var uint64paramTarget = instance; 
            List<ulong> oldUint64param = uint64paramTarget.uint64param;
            // Same pattern, read as unsigned 64-bit values.
            var uint64param = oldUint64param ?? new List<ulong>();
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                int uint64paramField = source.FieldNumber;
                do {
                    uint64param.Add(source.ReadUInt64());
                } while (source.TryReadFieldHeader(uint64paramField));
            } else
            {
                 SubItemToken uint64paramToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    uint64param.Add(source.ReadUInt64());}
                ProtoReader.EndSubItem(uint64paramToken, source);
            }
            if(oldUint64param != uint64param) 
            {
                uint64paramTarget.uint64param = uint64param; 
            }
            continue;
          case 7:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
            var bytesparamTarget = instance; 
            List<byte[]> oldBytesparam = bytesparamTarget.bytesparam;
            var bytesparam = oldBytesparam ?? new List<byte[]>();
            int bytesparamField = source.FieldNumber;
            do {
                // AppendBytes with a null buffer returns a fresh array per element, so list
                // entries do not share storage.
                bytesparam.Add(ProtoBuf.ProtoReader.AppendBytes(null, source));
            } while (source.TryReadFieldHeader(bytesparamField));
            if(oldBytesparam != bytesparam) 
            {
                bytesparamTarget.bytesparam = bytesparam; 
            }
            continue;
        }
        // Only numbers with no matching case reach here, since every case ends in continue.
        // Creating the object first means a message holding only unknown fields still returns a
        // non-null instance.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
        // SkipField consumes the payload according to its wire type, keeping the reader aligned on
        // the next header.
        source.SkipField();
      }
      // Covers an empty message, where the loop body never ran.
      if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.GameEvent(), source); }
      return instance;
    }
    /// <summary>
    /// Writes a WarriorDesc. instance must be non-null, since GetType is called on it first. Fields
    /// 1 to 14 are written even when zero, while fields 16 to 31 are written only when they differ
    /// from their default. Lists and nested groups are written only when non-null, so the output
    /// size depends on which optional values are set.
    /// </summary>
    private static void Write(global::sanguoprotocol.WarriorDesc instance, global::ProtoBuf.ProtoWriter dest)
    {
      // Only the exact WarriorDesc type is accepted; a derived instance throws through
      // ThrowUnexpectedSubtype before anything is written.
      if(instance.GetType() != typeof(global::sanguoprotocol.WarriorDesc)) {ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.WarriorDesc), instance.GetType());}
      global::System.Int32 nForce = instance.nForce;
      // Field 1 with Variant wire type gives the one-byte header 0x08, and nForce 0 then adds
      // 0x00, so this field always costs at least two bytes.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      // A negative value such as -1 is written as a sign-extended varint and takes ten bytes;
      // non-negative values below 128 take one.
      ProtoBuf.ProtoWriter.WriteInt32(nForce, dest);
      global::System.Int32 nIntelligence = instance.nIntelligence;
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nIntelligence, dest);
      global::System.Int32 nTroops = instance.nTroops;
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nTroops, dest);
      global::System.Single fMorale = instance.fMorale;
      // Floats use Fixed32, four bytes after the header regardless of value.
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(fMorale, dest);
      global::System.Int32 nSkillID = instance.nSkillID;
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nSkillID, dest);
      global::System.Int32 nMiliType = instance.nMiliType;
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nMiliType, dest);
      global::System.Int32 nZhanfa = instance.nZhanfa;
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nZhanfa, dest);
      global::System.Single fStartPosX = instance.fStartPosX;
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(fStartPosX, dest);
      global::System.Single fStartPosY = instance.fStartPosY;
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(fStartPosY, dest);
      global::System.Int32 nNation = instance.nNation;
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nNation, dest);
      global::System.Int32 csvid = instance.csvid;
      ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(csvid, dest);
      global::System.Int32 nSkillPriority = instance.nSkillPriority;
      ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nSkillPriority, dest);
      global::System.Int32 nAdvLevel = instance.nAdvLevel;
      ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nAdvLevel, dest);
      global::System.Int32 nLevel = instance.nLevel;
      ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nLevel, dest);
      // The list is written unpacked, one header per element; a null or empty list emits nothing.
      // The reader's field 15 case accepts this form and the packed one.
      if(instance.passiveskills != null) foreach(var passiveSkill in instance.passiveskills)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(passiveSkill, dest);
      }
      global::System.Boolean hasMatchWeapon = instance.hasMatchWeapon;
     // Booleans are written only when true, so false and absent produce the same bytes and read
     // back identically.
     if(hasMatchWeapon)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteBoolean(hasMatchWeapon, dest);
     }
      global::System.Boolean summonedunit = instance.summonedunit;
     if(summonedunit)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteBoolean(summonedunit, dest);
     }
      global::System.Int32 gender = instance.gender;
     // From here on, zero-valued ints are omitted. A reader that starts from an existing object
     // keeps that object's old value instead of seeing a 0.
     if(gender != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(gender, dest);
     }
      global::System.Int32 ability = instance.ability;
     if(ability != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(ability, dest);
     }
      global::System.Single speed = instance.speed;
     // Floats are compared with 0; -0.0f equals 0.0f and is omitted too, while NaN compares
     // unequal and is written.
     if(speed != default(global::System.Single))
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(speed, dest);
     }
      global::System.Single attackRange = instance.attackRange;
     if(attackRange != default(global::System.Single))
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(attackRange, dest);
     }
      global::System.Int32 createEquipID = instance.createEquipID;
     if(createEquipID != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(createEquipID, dest);
     }
      global::System.Int32 masterGID = instance.masterGID;
     if(masterGID != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(masterGID, dest);
     }
     // Same unpacked per-element form as field 15; the matching read case accepts both encodings.
     if(instance.jianghun_passiveskills != null) foreach(var jianghunSkill in instance.jianghun_passiveskills)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(jianghunSkill, dest);
     }
      global::System.Boolean isJianghunActive = instance.is_jianghun_active;
     if(isJianghunActive)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteBoolean(isJianghunActive, dest);
     }
      global::System.Int32 nSoldierLevel = instance.nSoldierLevel;
     if(nSoldierLevel != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nSoldierLevel, dest);
     }
      // A null group writes nothing; otherwise header 27 with String wire type is followed by a
      // length-framed sub-message.
      global::sanguoprotocol.ValueGroup smeltAttrs = instance.smeltAttrs;
      if(smeltAttrs != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, dest);
         // StartSubItem opens a length-prefixed frame, and the token it returns must be handed
         // back to EndSubItem after the nested Write to close that same frame.
         ProtoBuf.SubItemToken smeltToken = ProtoBuf.ProtoWriter.StartSubItem(smeltAttrs, dest);
        Write(smeltAttrs, dest);
        ProtoBuf.ProtoWriter.EndSubItem(smeltToken, dest);
      }
      global::sanguoprotocol.ValueGroup kNewPassiveSkill = instance.kNewPassiveSkill;
      if(kNewPassiveSkill != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, dest);
         // Same framing as field 27, for the second ValueGroup.
         ProtoBuf.SubItemToken newPassiveToken = ProtoBuf.ProtoWriter.StartSubItem(kNewPassiveSkill, dest);
        Write(kNewPassiveSkill, dest);
        ProtoBuf.ProtoWriter.EndSubItem(newPassiveToken, dest);
      }
      global::System.Int32 nTrainingLevel = instance.nTrainingLevel;
     // Fields 29 to 31 follow the zero-omitted rule, written last in ascending number order.
     if(nTrainingLevel != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nTrainingLevel, dest);
     }
      global::System.Int32 nController = instance.nController;
     if(nController != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nController, dest);
     }
      global::System.Int32 nJoinRound = instance.nJoinRound;
     if(nJoinRound != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(nJoinRound, dest);
     }
    }
    /// <summary>
    /// Fills the given WarriorDesc, or a new one when instance is null, and returns it; never
    /// returns null. Fields may arrive in any order; the switch handles each independently. Scalars
    /// overwrite, lists append and nested groups merge into any group already present.
    /// </summary>
    private static global::sanguoprotocol.WarriorDesc Read(global::sanguoprotocol.WarriorDesc instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while ((fieldNumber = source.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            // Each scalar case writes straight to the object; repeated occurrences of the same
            // number keep the last value.
            instance.nForce = source.ReadInt32();
            continue;
          case 2:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nIntelligence = source.ReadInt32();
            continue;
          case 3:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nTroops = source.ReadInt32();
            continue;
          case 4:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.fMorale = source.ReadSingle();
            continue;
          case 5:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nSkillID = source.ReadInt32();
            continue;
          case 6:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nMiliType = source.ReadInt32();
            continue;
          case 7:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nZhanfa = source.ReadInt32();
            continue;
          case 8:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.fStartPosX = source.ReadSingle();
            continue;
          case 9:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.fStartPosY = source.ReadSingle();
            continue;
          case 10:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nNation = source.ReadInt32();
            continue;
          case 11:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.csvid = source.ReadInt32();
            continue;
          case 12:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nSkillPriority = source.ReadInt32();
            continue;
          case 13:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nAdvLevel = source.ReadInt32();
            continue;
          case 14:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nLevel = source.ReadInt32();
            continue;
          case 15:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            var passiveTarget = instance; 
            List<int> oldPassiveskills = passiveTarget.passiveskills;
            var passiveskills = oldPassiveskills ?? new List<int>();
            // Both unpacked and packed forms are read here, although the writer in this class
            // emits only the unpacked form.
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                // As in the GameEvent cases, adjacent elements with this number are drained in one
                // go; elements separated by other fields come back through the outer loop and
                // still append to the same list.
                int passiveField = source.FieldNumber;
                do {
                    passiveskills.Add(source.ReadInt32());
                } while (source.TryReadFieldHeader(passiveField));
            } else
            {
                 SubItemToken passiveToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    passiveskills.Add(source.ReadInt32());}
                ProtoReader.EndSubItem(passiveToken, source);
            }
            if(oldPassiveskills != passiveskills) 
            {
                passiveTarget.passiveskills = passiveskills; 
            }
            continue;
          case 16:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.hasMatchWeapon = source.ReadBoolean();
            continue;
          case 17:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.summonedunit = source.ReadBoolean();
            continue;
          case 18:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.gender = source.ReadInt32();
            continue;
          case 19:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.ability = source.ReadInt32();
            continue;
          case 20:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.speed = source.ReadSingle();
            continue;
          case 21:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.attackRange = source.ReadSingle();
            continue;
          case 22:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.createEquipID = source.ReadInt32();
            continue;
          case 23:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.masterGID = source.ReadInt32();
            continue;
          case 24:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            var jianghunTarget = instance; 
            List<int> oldJianghunSkills = jianghunTarget.jianghun_passiveskills;
            // A null list on the object is replaced with a new one; otherwise elements are added
            // to the existing list.
            var jianghunSkills = oldJianghunSkills ?? new List<int>();
            if(source.WireType != global::ProtoBuf.WireType.String)
            {
                int jianghunField = source.FieldNumber;
                do {
                    jianghunSkills.Add(source.ReadInt32());
                } while (source.TryReadFieldHeader(jianghunField));
            } else
            {
                 SubItemToken jianghunToken = ProtoReader.StartSubItem(source);
                while(ProtoReader.HasSubValue(WireType.Variant, source)) {
                    jianghunSkills.Add(source.ReadInt32());}
                ProtoReader.EndSubItem(jianghunToken, source);
            }
            if(oldJianghunSkills != jianghunSkills) 
            {
                jianghunTarget.jianghun_passiveskills = jianghunSkills; 
            }
            continue;
          case 25:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.is_jianghun_active = source.ReadBoolean();
            continue;
          case 26:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nSoldierLevel = source.ReadInt32();
            continue;
          case 27:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            var smeltTarget = instance;
             // The existing group is passed into the nested Read, so a second field 27, or a
             // caller-supplied object, is merged into rather than replaced.
             sanguoprotocol.ValueGroup oldSmeltAttrs = instance.smeltAttrs;
            // The sub-item bounds the nested Read to the length prefix, so its own header loop
            // ends at the frame boundary and not at the end of the outer message.
            SubItemToken smeltToken = ProtoReader.StartSubItem(source);
             sanguoprotocol.ValueGroup newSmeltAttrs = Read(oldSmeltAttrs, source);
            ProtoReader.EndSubItem(smeltToken, source);
            // Assignment happens only for a non-null result, so an existing group is never cleared
            // by this case.
            if(newSmeltAttrs != null) smeltTarget.smeltAttrs = newSmeltAttrs;
            continue;
          case 28:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            var newPassiveTarget = instance;
             // Same merge-into-existing handling as field 27, for the second ValueGroup field.
             sanguoprotocol.ValueGroup oldNewPassiveSkill = instance.kNewPassiveSkill;
            SubItemToken newPassiveToken = ProtoReader.StartSubItem(source);
             sanguoprotocol.ValueGroup newNewPassiveSkill = Read(oldNewPassiveSkill, source);
            ProtoReader.EndSubItem(newPassiveToken, source);
            if(newNewPassiveSkill != null) newPassiveTarget.kNewPassiveSkill = newNewPassiveSkill;
            continue;
          case 29:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nTrainingLevel = source.ReadInt32();
            continue;
          case 30:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nController = source.ReadInt32();
            continue;
          case 31:
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
            instance.nJoinRound = source.ReadInt32();
            continue;
        }
        // Unknown fields still force creation of the object and are then skipped whole.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
        source.SkipField();
      }
      // An empty message, or a frame holding zero bytes, still produces a fresh WarriorDesc.
      if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::sanguoprotocol.WarriorDesc(), source); }
      return instance;
    }
    /// <summary>
    /// Writes an EquipGrowth. Both fields are omitted at their defaults, so an instance with type 0
    /// and value 0 writes zero bytes. Inside a sub-item frame that would show up as a length of 0.
    /// </summary>
    private static void Write(global::sanguoprotocol.EquipGrowth instance, global::ProtoBuf.ProtoWriter dest)
    {
      // Exact-type check as for WarriorDesc; a null instance fails on GetType.
      if(instance.GetType() != typeof(global::sanguoprotocol.EquipGrowth)) {ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.EquipGrowth), instance.GetType());}
      global::System.Int32 type = instance.type;
     if(type != 0)
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(type, dest);
     }
      global::System.Single value = instance.value;
     // Float compared with 0: -0.0f is omitted, NaN is written as four Fixed32 bytes.
     if(value != default(global::System.Single))
     {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, dest);
      ProtoBuf.ProtoWriter.WriteSingle(value, dest);
     }
    }
}
#pragma warning restore CS1591, CS0612, CS3021
