/*
 * Serializes and deserializes several protocol messages with protobuf-net's ProtoReader and
 * ProtoWriter: a player-list update, a move request, a battle request, and a nested battle result
 * made of frames, actions and target details. Each Write emits field headers and values in
 * ascending field-number order. Each Read loops over incoming field headers until ReadFieldHeader
 * returns zero, filling an instance that it creates on demand. Nested messages and list items are
 * framed as length-delimited sub-items: writers wrap each child between StartSubItem and
 * EndSubItem and call the matching Write overload, and readers do the same around the matching
 * Read overload. The ProtoWriter or ProtoReader passed in is the only state these calls share, and
 * each StartSubItem is closed by its EndSubItem before the next sibling is handled.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class sanguoSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Reads field 1 as a run of length-delimited RemotePlayerInfo messages and skips every other
  /// field number. When instance is null and the payload holds no fields at all, an empty message
  /// is still created and returned, so the caller never gets null back.
  /// </summary>
  private static global::sanguoprotocol.SCViewPlayerAddList Read(global::sanguoprotocol.SCViewPlayerAddList instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. Inside a
    // sub-item, that end is set by the length prefix consumed in StartSubItem.
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          // The instance is created on the first field seen rather than up front, and NoteObject
          // registers it with the reader for protobuf-net's object tracking. The same block
          // repeats in every case and again after the loop.
          if (instance == null)
          {
            global::sanguoprotocol.SCViewPlayerAddList sCViewPlayerAddList = new global::sanguoprotocol.SCViewPlayerAddList();
            global::ProtoBuf.ProtoReader.NoteObject(sCViewPlayerAddList, tr);
            instance = sCViewPlayerAddList;
          }
          global::sanguoprotocol.SCViewPlayerAddList sCViewPlayerAddList1 = instance;
          // An existing list is appended to in place, and a new list is made only when the
          // property is null; reading into a reused instance therefore adds to the players it
          // already held.
          List<global::sanguoprotocol.RemotePlayerInfo> remotePlayerInfoList1 = sCViewPlayerAddList1.changedlist;
          List<global::sanguoprotocol.RemotePlayerInfo> remotePlayerInfoList2 = remotePlayerInfoList1;
          if (remotePlayerInfoList1 == null)
            remotePlayerInfoList2 = new List<global::sanguoprotocol.RemotePlayerInfo>();
          // The field number is kept so the do-while can consume consecutive headers of the same
          // field in one pass. For example, three back-to-back field-1 entries become three list
          // items before control returns to the outer loop.
          int fieldNumber = tr.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(tr);
            // Passing null makes the nested Read create a fresh RemotePlayerInfo. StartSubItem has
            // already limited the reader to this item's bytes, so the nested loop stops at the
            // item's end.
            global::sanguoprotocol.RemotePlayerInfo sub2 = Read((global::sanguoprotocol.RemotePlayerInfo) null, tr);
            global::ProtoBuf.ProtoReader.EndSubItem(token, tr);
            remotePlayerInfoList2.Add(sub2);
          }
          while (tr.TryReadFieldHeader(fieldNumber));
          // Only a newly created list is assigned back. When the existing list was filled in
          // place, the comparison yields null and the assignment is skipped, because the items are
          // already in the property's list.
          List<global::sanguoprotocol.RemotePlayerInfo> remotePlayerInfoList3 = remotePlayerInfoList2 == remotePlayerInfoList1 ? null : remotePlayerInfoList2;
          if (remotePlayerInfoList3 == null)
            continue;
          sCViewPlayerAddList1.changedlist = remotePlayerInfoList3;
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.SCViewPlayerAddList sCViewPlayerAddList = new global::sanguoprotocol.SCViewPlayerAddList();
            global::ProtoBuf.ProtoReader.NoteObject(sCViewPlayerAddList, tr);
            instance = sCViewPlayerAddList;
          }
          // Unknown field numbers are skipped according to their wire type, so a payload carrying
          // extra fields can still be read.
          tr.SkipField();
          continue;
      }
    // Reached with a null instance only when the message contained no fields, for example a
    // zero-length payload.
    if (instance == null)
    {
      global::sanguoprotocol.SCViewPlayerAddList sCViewPlayerAddList = new global::sanguoprotocol.SCViewPlayerAddList();
      global::ProtoBuf.ProtoReader.NoteObject(sCViewPlayerAddList, tr);
      instance = sCViewPlayerAddList;
    }
    return instance;
  }

  /// <summary>
  /// Writes all six fields unconditionally, zeros included: prototype and mapid as varints, and the
  /// four coordinates as 4-byte Fixed32 floats.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSMove instance, global::ProtoBuf.ProtoWriter pw)
  {
    // Only the exact CSMove type is accepted; a derived instance throws through
    // ThrowUnexpectedSubtype rather than being written with only the base fields. A null instance
    // throws a NullReferenceException at GetType.
    if (instance.GetType() != typeof (global::sanguoprotocol.CSMove))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.CSMove), instance.GetType());
    int num = instance.prototype;
    // Field 1 with wire type Variant has the one-byte header 0x08, so a prototype of 5 is written
    // as 0x08 0x05. A negative int32 takes ten bytes as a varint.
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num, pw);
    float num2 = instance.posx;
    // Field 2 as Fixed32 gives the header byte 0x15, followed by the float's four bytes in
    // little-endian order, five bytes in total whatever the value.
    ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num2, pw);
    float num3 = instance.posz;
    ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num3, pw);
    float num4 = instance.destposx;
    ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num4, pw);
    float num5 = instance.destposz;
    ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num5, pw);
    int num6 = instance.mapid;
    ProtoWriter.WriteFieldHeader(6, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num6, pw);
  }

  /// <summary>
  /// Each known field overwrites its property, so if a field number appears twice, the later value
  /// wins. Fields absent from the stream leave the property as the instance already had it.
  /// </summary>
  private static global::sanguoprotocol.CSMove Read(global::sanguoprotocol.CSMove instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          instance.prototype = tr.ReadInt32();
          continue;
        case 2:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          // ReadSingle consumes the four Fixed32 bytes written by Write(CSMove) for fields 2 to 5.
          instance.posx = tr.ReadSingle();
          continue;
        case 3:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          instance.posz = tr.ReadSingle();
          continue;
        case 4:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          instance.destposx = tr.ReadSingle();
          continue;
        case 5:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          instance.destposz = tr.ReadSingle();
          continue;
        case 6:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          instance.mapid = tr.ReadInt32();
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
            global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
            instance = csMove;
          }
          // Unknown fields still trigger creation of the instance before being skipped, so a
          // payload holding only unknown fields yields an instance with untouched properties.
          tr.SkipField();
          continue;
      }
    if (instance == null)
    {
      global::sanguoprotocol.CSMove csMove = new global::sanguoprotocol.CSMove();
      global::ProtoBuf.ProtoReader.NoteObject(csMove, tr);
      instance = csMove;
    }
    return instance;
  }

  /// <summary>
  /// Fields 1 to 3 are always written. autoDecomposeMWeapon is written only when true, so false
  /// adds no bytes and the reader sees the field as absent.
  /// </summary>
  private static void Write(global::sanguoprotocol.CSBattle instance, global::ProtoBuf.ProtoWriter pw)
  {
    if (instance.GetType() != typeof (global::sanguoprotocol.CSBattle))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.CSBattle), instance.GetType());
    int num = instance.prototype;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num, pw);
    int num2 = instance.battleType;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num2, pw);
    int num3 = instance.battleValue;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num3, pw);
    bool decompose = instance.autoDecomposeMWeapon;
    // When true, the output gains the header 0x20 and the value byte 0x01. When false, nothing is
    // written, and Read then leaves the property untouched.
    if (decompose)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, pw);
      ProtoWriter.WriteBoolean(decompose, pw);
    }
  }

  /// <summary>
  /// Mirrors Write(CSBattle): field 4 is read as a boolean when present; when it is absent, the
  /// property keeps whatever the new or passed-in instance held.
  /// </summary>
  private static global::sanguoprotocol.CSBattle Read(global::sanguoprotocol.CSBattle instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if (instance == null)
          {
            global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
            global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
            instance = csBattle;
          }
          instance.prototype = tr.ReadInt32();
          continue;
        case 2:
          if (instance == null)
          {
            global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
            global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
            instance = csBattle;
          }
          // battleType and battleValue are read as plain int32 varints, the same encoding Write
          // uses for them.
          instance.battleType = tr.ReadInt32();
          continue;
        case 3:
          if (instance == null)
          {
            global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
            global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
            instance = csBattle;
          }
          instance.battleValue = tr.ReadInt32();
          continue;
        case 4:
          if (instance == null)
          {
            global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
            global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
            instance = csBattle;
          }
          instance.autoDecomposeMWeapon = tr.ReadBoolean();
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
            global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
            instance = csBattle;
          }
          tr.SkipField();
          continue;
      }
    if (instance == null)
    {
      global::sanguoprotocol.CSBattle csBattle = new global::sanguoprotocol.CSBattle();
      global::ProtoBuf.ProtoReader.NoteObject(csBattle, tr);
      instance = csBattle;
    }
    return instance;
  }

  /// <summary>
  /// Writes prototype, then every frame as a repeated field 2, then redwin and battletype. The two
  /// trailing ints are always written, even when zero.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCBattleResult instance, global::ProtoBuf.ProtoWriter pw)
  {
    if (instance.GetType() != typeof (global::sanguoprotocol.SCBattleResult))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCBattleResult), instance.GetType());
    int num = instance.prototype;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num, pw);
    List<global::sanguoprotocol.SCBattleResult.Frame> frameList = instance.frames;
    // A null frame list writes no field 2, and so does an empty list, so a reader cannot tell the
    // two apart.
    if (frameList != null)
    {
      // The using block disposes the list enumerator. Changing frames while this runs would make
      // MoveNext throw, as List enumerators do.
      using (List<global::sanguoprotocol.SCBattleResult.Frame>.Enumerator enumerator = frameList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          global::sanguoprotocol.SCBattleResult.Frame instance1 = enumerator.Current;
          // Each frame gets its own field-2 header with wire type String, the length-delimited
          // type, with header byte 0x12. StartSubItem and EndSubItem bracket the body so the
          // writer can emit its byte length as the prefix.
          ProtoWriter.WriteFieldHeader(2, WireType.String, pw);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(instance1, pw);
          // Overload resolution picks Write(SCBattleResult.Frame) below. That method writes
          // actions through Write(Action), which in turn writes targets through
          // Write(TargetDetail).
          Write(instance1, pw);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, pw);
        }
      }
    }
    int num2 = instance.redwin;
    ProtoWriter.WriteFieldHeader(3, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num2, pw);
    int num3 = instance.battletype;
    ProtoWriter.WriteFieldHeader(4, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num3, pw);
  }

  /// <summary>
  /// Rebuilds the result, reading each field-2 entry as a length-delimited Frame through the Frame
  /// overload of Read. Fields 3 and 4 overwrite redwin and battletype, and unknown fields are
  /// skipped.
  /// </summary>
  private static global::sanguoprotocol.SCBattleResult Read(global::sanguoprotocol.SCBattleResult instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
            instance = scBattleResult;
          }
          instance.prototype = tr.ReadInt32();
          continue;
        case 2:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
            instance = scBattleResult;
          }
          global::sanguoprotocol.SCBattleResult scBattleResult1 = instance;
          // As with the player list, frames are appended to an existing list, so reading into a
          // reused instance adds to its frames rather than replacing them.
          List<global::sanguoprotocol.SCBattleResult.Frame> framelist1 = scBattleResult1.frames;
          List<global::sanguoprotocol.SCBattleResult.Frame> framelist2 = framelist1;
          if (framelist1 == null)
            framelist2 = new List<global::sanguoprotocol.SCBattleResult.Frame>();
          // The do-while keeps reading frames while the next header is again field 2.
          // TryReadFieldHeader consumes a header only when it matches, so a different field is
          // left for the outer loop.
          int fieldNumber = tr.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(tr);
            global::sanguoprotocol.SCBattleResult.Frame sub2 = Read((global::sanguoprotocol.SCBattleResult.Frame) null, tr);
            global::ProtoBuf.ProtoReader.EndSubItem(token, tr);
            framelist2.Add(sub2);
          }
          while (tr.TryReadFieldHeader(fieldNumber));
          // The new list is assigned only if it was created here; an in-place fill needs no
          // assignment.
          List<global::sanguoprotocol.SCBattleResult.Frame> frameList = framelist2 == framelist1 ? null : framelist2;
          if (frameList == null)
            continue;
          scBattleResult1.frames = frameList;
          continue;
        case 3:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
            instance = scBattleResult;
          }
          // redwin is read as an int32 varint; its meaning is left to the caller.
          instance.redwin = tr.ReadInt32();
          continue;
        case 4:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
            instance = scBattleResult;
          }
          instance.battletype = tr.ReadInt32();
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
            global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
            instance = scBattleResult;
          }
          tr.SkipField();
          continue;
      }
    if (instance == null)
    {
      global::sanguoprotocol.SCBattleResult scBattleResult = new global::sanguoprotocol.SCBattleResult();
      global::ProtoBuf.ProtoReader.NoteObject(scBattleResult, tr);
      instance = scBattleResult;
    }
    return instance;
  }

  /// <summary>
  /// warriorID and actionType are always written. actionValue, posx and posy are written only when
  /// nonzero, and the target list is written only when non-null, as one length-delimited field-4
  /// entry per target.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCBattleResult.Action instance, global::ProtoBuf.ProtoWriter pw)
  {
    if (instance.GetType() != typeof (global::sanguoprotocol.SCBattleResult.Action))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCBattleResult.Action), instance.GetType());
    int num = instance.warriorID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num, pw);
    int num2 = instance.actionType;
    ProtoWriter.WriteFieldHeader(2, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num2, pw);
    int num3 = instance.actionValue;
    // Zero is skipped, so a reader that finds no field 3 leaves actionValue as the instance had
    // it; with a fresh instance, that is the constructor's value.
    if (num3 != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, pw);
      ProtoWriter.WriteInt32(num3, pw);
    }
    List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail> targetDetailList = instance.targetWarriors;
    if (targetDetailList != null)
    {
      using (List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail>.Enumerator enumerator = targetDetailList.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          global::sanguoprotocol.SCBattleResult.Action.TargetDetail instance1 = enumerator.Current;
          // Each target is framed on its own under field 4, header byte 0x22, so targets can be
          // read back one sub-item at a time.
          ProtoWriter.WriteFieldHeader(4, WireType.String, pw);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(instance1, pw);
          Write(instance1, pw);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, pw);
        }
      }
    }
    float num4 = instance.posx;
    // The float is widened to double for the check: 0.0 and -0.0 both compare equal to zero and
    // are skipped, while NaN compares unequal and is written.
    if ((double) num4 != 0.0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, pw);
      ProtoWriter.WriteSingle(num4, pw);
    }
    float num5 = instance.posy;
    if ((double) num5 != 0.0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, pw);
      ProtoWriter.WriteSingle(num5, pw);
    }
  }

  /// <summary>
  /// Reads warriorID, actionType, actionValue, the target list and the two position floats, and
  /// skips any other field number.
  /// </summary>
  private static global::sanguoprotocol.SCBattleResult.Action Read(global::sanguoprotocol.SCBattleResult.Action instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          instance.warriorID = tr.ReadInt32();
          continue;
        case 2:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          instance.actionType = tr.ReadInt32();
          continue;
        case 3:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          // When Write skipped a zero actionValue, this case never runs for that message.
          instance.actionValue = tr.ReadInt32();
          continue;
        case 4:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          // Targets are appended to an existing list, or go into a new list that is assigned back
          // only if it was created here.
          global::sanguoprotocol.SCBattleResult.Action action1 = instance;
          List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail> targetDetaillist1 = action1.targetWarriors;
          List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail> targetDetaillist2 = targetDetaillist1;
          if (targetDetaillist1 == null)
            targetDetaillist2 = new List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail>();
          int fieldNumber = tr.FieldNumber;
          do
          {
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(tr);
            // Each target is read inside its own sub-item, so the nested Read stops at the
            // length-prefix boundary and cannot consume fields of the enclosing Action.
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail sub2 = Read((global::sanguoprotocol.SCBattleResult.Action.TargetDetail) null, tr);
            global::ProtoBuf.ProtoReader.EndSubItem(token, tr);
            targetDetaillist2.Add(sub2);
          }
          while (tr.TryReadFieldHeader(fieldNumber));
          List<global::sanguoprotocol.SCBattleResult.Action.TargetDetail> targetDetailList = targetDetaillist2 == targetDetaillist1 ? null : targetDetaillist2;
          if (targetDetailList == null)
            continue;
          action1.targetWarriors = targetDetailList;
          continue;
        case 5:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          // posx and posy arrive only when they were nonzero at write time; otherwise they keep
          // their prior value.
          instance.posx = tr.ReadSingle();
          continue;
        case 6:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          instance.posy = tr.ReadSingle();
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
            global::ProtoBuf.ProtoReader.NoteObject(action, tr);
            instance = action;
          }
          tr.SkipField();
          continue;
      }
    if (instance == null)
    {
      global::sanguoprotocol.SCBattleResult.Action action = new global::sanguoprotocol.SCBattleResult.Action();
      global::ProtoBuf.ProtoReader.NoteObject(action, tr);
      instance = action;
    }
    return instance;
  }

  /// <summary>
  /// targetID is always written; nSkillIndex, detailValue and nParam1 are written only when
  /// nonzero. For example, a targetID of 3 with everything else zero yields just the two bytes 0x08
  /// 0x03.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCBattleResult.Action.TargetDetail instance, global::ProtoBuf.ProtoWriter pw)
  {
    if (instance.GetType() != typeof (global::sanguoprotocol.SCBattleResult.Action.TargetDetail))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCBattleResult.Action.TargetDetail), instance.GetType());
    int num1 = instance.targetID;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num1, pw);
    int num2 = instance.nSkillIndex;
    if (num2 != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, pw);
      ProtoWriter.WriteInt32(num2, pw);
    }
    float num3 = instance.detailValue;
    // Uses the same double-widened test as Write(Action): negative zero is dropped and NaN is
    // kept.
    if ((double) num3 != 0.0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, pw);
      ProtoWriter.WriteSingle(num3, pw);
    }
    int num4 = instance.nParam1;
    if (num4 != 0)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, pw);
      ProtoWriter.WriteInt32(num4, pw);
    }
  }

  /// <summary>
  /// Reads up to four known fields and assigns only those present; any other number is skipped.
  /// </summary>
  private static global::sanguoprotocol.SCBattleResult.Action.TargetDetail Read(global::sanguoprotocol.SCBattleResult.Action.TargetDetail instance, global::ProtoBuf.ProtoReader tr)
  {
    int num;
    while ((num = tr.ReadFieldHeader()) > 0)
      switch (num)
      {
        case 1:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
            global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
            instance = targetDetail;
          }
          instance.targetID = tr.ReadInt32();
          continue;
        case 2:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
            global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
            instance = targetDetail;
          }
          instance.nSkillIndex = tr.ReadInt32();
          continue;
        case 3:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
            global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
            instance = targetDetail;
          }
          // detailValue is a Fixed32 float, matching the wire type Write uses for field 3.
          instance.detailValue = tr.ReadSingle();
          continue;
        case 4:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
            global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
            instance = targetDetail;
          }
          instance.nParam1 = tr.ReadInt32();
          continue;
        default:
          if (instance == null)
          {
            global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
            global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
            instance = targetDetail;
          }
          // Skipping keeps the reader aligned with the next header even for fields this method
          // does not know.
          tr.SkipField();
          continue;
      }
    if (instance == null)
    {
      global::sanguoprotocol.SCBattleResult.Action.TargetDetail targetDetail = new global::sanguoprotocol.SCBattleResult.Action.TargetDetail();
      global::ProtoBuf.ProtoReader.NoteObject(targetDetail, tr);
      instance = targetDetail;
    }
    return instance;
  }

  /// <summary>
  /// Writes index, then actions as length-delimited field-2 entries, then six float lists and two
  /// morale floats. The float lists are unpacked: each element carries its own Fixed32 header, five
  /// bytes per value, so a list of 4 hp values costs 20 bytes.
  /// </summary>
  private static void Write(global::sanguoprotocol.SCBattleResult.Frame instance, global::ProtoBuf.ProtoWriter pw)
  {
    if (instance.GetType() != typeof (global::sanguoprotocol.SCBattleResult.Frame))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::sanguoprotocol.SCBattleResult.Frame), instance.GetType());
    int num1 = instance.index;
    ProtoWriter.WriteFieldHeader(1, WireType.Variant, pw);
    ProtoWriter.WriteInt32(num1, pw);
    // Actions are written through Write(Action), each wrapped in its own sub-item under field 2,
    // header 0x12.
    List<global::sanguoprotocol.SCBattleResult.Action> sourceActionlist = instance.actions;
    if (sourceActionlist != null)
    {
      using (List<global::sanguoprotocol.SCBattleResult.Action>.Enumerator enumerator = sourceActionlist.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          global::sanguoprotocol.SCBattleResult.Action instance1 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(2, WireType.String, pw);
          global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(instance1, pw);
          Write(instance1, pw);
          global::ProtoBuf.ProtoWriter.EndSubItem(token, pw);
        }
      }
    }
    // redhp goes to field 3 and bluehp to field 4. A null list writes nothing, the same as an
    // empty one.
    List<float> numList1 = instance.redhp;
    if (numList1 != null)
    {
      using (List<float>.Enumerator enumerator = numList1.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          float num2 = enumerator.Current;
          // Field 3 with Fixed32 encodes as the header byte 0x1D, followed by the four float
          // bytes.
          ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, pw);
          ProtoWriter.WriteSingle(num2, pw);
        }
      }
    }
    List<float> numList2 = instance.bluehp;
    if (numList2 != null)
    {
      using (List<float>.Enumerator enumerator = numList2.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          float num2 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, pw);
          ProtoWriter.WriteSingle(num2, pw);
        }
      }
    }
    // Both morale values are always written, even at zero, and sit as fields 5 and 6 between the
    // hp lists and the force and intel lists, so field numbers stay ascending in the output.
    float num3 = instance.redSideMorale;
    ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num3, pw);
    float num4 = instance.blueSideMorale;
    ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, pw);
    ProtoWriter.WriteSingle(num4, pw);
    // redForce and redIntel use fields 7 and 8, and blueForce and blueIntel use fields 9 and 10,
    // each element with its own header.
    List<float> numList3 = instance.redForce;
    if (numList3 != null)
    {
      using (List<float>.Enumerator enumerator = numList3.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          float num2 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, pw);
          ProtoWriter.WriteSingle(num2, pw);
        }
      }
    }
    List<float> numList4 = instance.redIntel;
    if (numList4 != null)
    {
      using (List<float>.Enumerator enumerator = numList4.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          float num2 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, pw);
          ProtoWriter.WriteSingle(num2, pw);
        }
      }
    }
    List<float> numList5 = instance.blueForce;
    if (numList5 != null)
    {
      using (List<float>.Enumerator enumerator = numList5.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          float num2 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, pw);
          ProtoWriter.WriteSingle(num2, pw);
        }
      }
    }
    List<float> numList6 = instance.blueIntel;
    // The last list handles null with an early return; nothing follows it in this method, so no
    // other field is skipped by returning.
    if (numList6 == null)
      return;
    using (List<float>.Enumerator enumerator = numList6.GetEnumerator())
    {
      while (enumerator.MoveNext())
      {
        float num2 = enumerator.Current;
        // Field 10 with Fixed32 encodes as the header byte 0x55.
        ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, pw);
        ProtoWriter.WriteSingle(num2, pw);
      }
    }
  }
}
