/*
 * Encodes and decodes two game message types, KungfuPlayer and KungfuRoom, in the protocol-buffers
 * wire format through protobuf-net's ProtoWriter and ProtoReader, as members of a partial
 * TypeModel class. Each Write method walks the object's members in ascending field-number order
 * and emits a header and value only for members that differ from their default of zero, false or
 * null. Int lists are written with one header per element, and nested messages are written as
 * length-prefixed sub-items by calling the matching Write overload between StartSubItem and
 * EndSubItem. The KungfuPlayer Read method loops over incoming field headers, creates its target
 * lazily, merges into any instance it is given, appends to existing lists, and accepts both packed
 * and unpacked int lists. Compiler warning 1591, about missing XML comments, is switched off for
 * the file and restored after the class.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
  /// <summary>
  /// Serializes one KungfuPlayer into writer at its current position, which is either the top level
  /// or inside a sub-item the caller has opened, as Write(KungfuRoom) does for kRed and kBlue.
  /// Fields come out as numbers 1 to 27 in ascending order. Number 9 is never written.
  /// </summary>
  private static void Write(sanguoprotocol.KungfuPlayer obj, ProtoBuf.ProtoWriter writer)
  {
    Type expected;
    expected = typeof(sanguoprotocol.KungfuPlayer);
    // Only the exact KungfuPlayer type is accepted, because this method writes only KungfuPlayer's
    // own members; a derived instance makes ThrowUnexpectedSubtype raise. A null obj fails on
    // GetType with a NullReferenceException before any bytes are written.
    if (obj.GetType() != expected)
      TypeModel.ThrowUnexpectedSubtype(expected, obj.GetType());
    int zhanli;
    zhanli = obj.iZhanli;
    // A zero is left out of the stream entirely, and Read then leaves iZhanli as the target
    // already holds it, which is 0 for a fresh object. Example: iZhanli 1200 writes a field-1
    // varint header followed by the varint of 1200, while iZhanli 0 writes no bytes at all.
    if(zhanli != 0)
    {
      // The header must come before the value. It packs the field number and the wire type into
      // one varint, (1 << 3) | 0 = 8 for this field, and the reader dispatches on it.
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      // A negative value is still written, because only zero is skipped. Under the standard int32
      // encoding it is a sign-extended varint of ten bytes.
      ProtoWriter.WriteInt32(zhanli, writer);
    }
    else
    {
    }
    int totalWin;
    totalWin = obj.iTotalWin;
    if(totalWin != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(totalWin, writer);
    }
    else
    {
    }
    int totalFail;
    totalFail = obj.iTotalFail;
    if(totalFail != 0)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(totalFail, writer);
    }
    else
    {
    }
    string str;
    str = obj.strName;
    // Only a null name is omitted. An empty name is not null, so it is written as a zero-length
    // string field.
    if(str != null)
    {
      // WireType.String marks a length-delimited field. WriteString supplies the length prefix and
      // the UTF-8 bytes.
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoWriter.WriteString(str, writer);
    }
    else
    {
    }
    // Fields 5 to 8 and the scalar ints after them follow the same rule as field 1: the value is
    // written only when it is non-zero.
    int playerId;
    playerId = obj.iPlayerId;
    if(playerId != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(playerId, writer);
    }
    else
    {
    }
    int avatarId;
    avatarId = obj.iAvatarID;
    if(avatarId != 0)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteInt32(avatarId, writer);
    }
    else
    {
    }
    int regionId;
    regionId = obj.iRegionId;
    if(regionId != 0)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(regionId, writer);
    }
    else
    {
    }
    int cliServerId;
    cliServerId = obj.iCliServerid;
    if(cliServerId != 0)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
      ProtoWriter.WriteInt32(cliServerId, writer);
    }
    else
    {
    }
    // kCurrentFail is written unpacked, so each element gets its own field-10 header. A list [3,
    // 0, 7] produces three header/value pairs, and unlike the scalar fields a zero element is
    // still written. A null list and an empty list both write nothing, so the reader cannot tell
    // them apart.
    List<int> currentFail;
    currentFail = obj.kCurrentFail;
    // This one enumerator variable is reused by every int list below. Each use starts from a fresh
    // GetEnumerator call and is disposed in its own finally, so the loops never overlap.
    List<int>.Enumerator enumerator;
    if(currentFail != null)
    {
      enumerator = currentFail.GetEnumerator();
      try
      {
        // Changing kCurrentFail while this loop runs makes List<int>'s enumerator throw
        // InvalidOperationException, and the finally still disposes it.
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    int state;
    state = obj.iState;
    if(state != 0)
    {
      ProtoWriter.WriteFieldHeader(11, WireType.Variant, writer);
      ProtoWriter.WriteInt32(state, writer);
    }
    else
    {
    }
    int serverId;
    serverId = obj.iServerId;
    if(serverId != 0)
    {
      ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
      ProtoWriter.WriteInt32(serverId, writer);
    }
    else
    {
    }
    // kPickedCards uses the same unpacked one-header-per-element layout, under field 13.
    List<int> pickedCards;
    pickedCards = obj.kPickedCards;
    if(pickedCards != null)
    {
      enumerator = pickedCards.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    // kPickedWeapons is written the same way, under field 14.
    List<int> pickedWeapons;
    pickedWeapons = obj.kPickedWeapons;
    if(pickedWeapons != null)
    {
      enumerator = pickedWeapons.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(14, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    List<sanguoprotocol.SimpleTroop> troopPlan;
    troopPlan = obj.kTroopPlan;
    // troopEnumerator walks the SimpleTroop list. token is shared between the troop sub-items here
    // and the avatar sub-item at the end of the method.
    List<sanguoprotocol.SimpleTroop>.Enumerator troopEnumerator;
    ProtoBuf.SubItemToken token;
    if(troopPlan != null)
    {
      troopEnumerator = troopPlan.GetEnumerator();
      try
      {
        while (troopEnumerator.MoveNext())
        {
          sanguoprotocol.SimpleTroop troop;
          troop = troopEnumerator.Current;
          // Each troop becomes its own length-delimited entry under a field-15 header.
          // StartSubItem opens a length prefix for the bytes that the nested Write(SimpleTroop)
          // produces, and EndSubItem closes it. These three calls must stay paired and in this
          // order for every element, or the prefix and the payload will disagree.
          ProtoWriter.WriteFieldHeader(15, WireType.String, writer);
          token = ProtoWriter.StartSubItem(troop, writer);
          // The static type of troop selects the Write(SimpleTroop) overload, not this method.
          Write(troop, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
      finally
      {
        troopEnumerator.Dispose();
      }
    }
    else
    {
    }
    int seasonId;
    seasonId = obj.iSeasonId;
    if(seasonId != 0)
    {
      ProtoWriter.WriteFieldHeader(16, WireType.Variant, writer);
      ProtoWriter.WriteInt32(seasonId, writer);
    }
    else
    {
    }
    int challCount;
    challCount = obj.iChallCount;
    if(challCount != 0)
    {
      ProtoWriter.WriteFieldHeader(17, WireType.Variant, writer);
      ProtoWriter.WriteInt32(challCount, writer);
    }
    else
    {
    }
    int vip;
    vip = obj.iVip;
    if(vip != 0)
    {
      ProtoWriter.WriteFieldHeader(18, WireType.Variant, writer);
      ProtoWriter.WriteInt32(vip, writer);
    }
    else
    {
    }
    // Fields 19, 20 and 21 repeat the unpacked list layout for the three card lists.
    List<int> warriorCardToChoose;
    warriorCardToChoose = obj.kWarriorCardToChoose;
    if(warriorCardToChoose != null)
    {
      enumerator = warriorCardToChoose.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(19, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    List<int> weaponCardToChoose;
    weaponCardToChoose = obj.kWeaponCardToChoose;
    if(weaponCardToChoose != null)
    {
      enumerator = weaponCardToChoose.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(20, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    List<int> warriorCardToLook;
    warriorCardToLook = obj.kWarriorCardToLook;
    if(warriorCardToLook != null)
    {
      enumerator = warriorCardToLook.GetEnumerator();
      try
      {
        while (enumerator.MoveNext())
        {
          int item;
          item = enumerator.Current;
          ProtoWriter.WriteFieldHeader(21, WireType.Variant, writer);
          ProtoWriter.WriteInt32(item, writer);
        }
      }
      finally
      {
        enumerator.Dispose();
      }
    }
    else
    {
    }
    bool rewarded;
    rewarded = obj.bRewarded;
    // A bool is written only when it is true, as varint 1. A false value is absent, and the reader
    // falls back to the target's value.
    if(rewarded)
    {
      ProtoWriter.WriteFieldHeader(22, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(rewarded, writer);
    }
    else
    {
    }
    // iPlayerStateEndTime is unsigned, so it is compared with 0u and written with WriteUInt32. A
    // value above int.MaxValue, such as 3000000000, stays positive on the wire as a five-byte
    // varint.
    uint playerStateEndTime;
    playerStateEndTime = obj.iPlayerStateEndTime;
    if(playerStateEndTime != 0u)
    {
      ProtoWriter.WriteFieldHeader(23, WireType.Variant, writer);
      ProtoWriter.WriteUInt32(playerStateEndTime, writer);
    }
    else
    {
    }
    int head;
    head = obj.iHead;
    if(head != 0)
    {
      ProtoWriter.WriteFieldHeader(24, WireType.Variant, writer);
      ProtoWriter.WriteInt32(head, writer);
    }
    else
    {
    }
    int continueWin;
    continueWin = obj.iContinueWin;
    if(continueWin != 0)
    {
      ProtoWriter.WriteFieldHeader(25, WireType.Variant, writer);
      ProtoWriter.WriteInt32(continueWin, writer);
    }
    else
    {
    }
    int continueWinCount;
    continueWinCount = obj.iContinueWinCount;
    if(continueWinCount != 0)
    {
      ProtoWriter.WriteFieldHeader(26, WireType.Variant, writer);
      ProtoWriter.WriteInt32(continueWinCount, writer);
    }
    else
    {
    }
    // avatarInfo is the last field, 27, and is nested through Write(SelfAvatar) inside its own
    // sub-item. When it is null nothing is written, and Read keeps whatever avatarInfo the target
    // already has.
    sanguoprotocol.SelfAvatar avatar;
    avatar = obj.avatarInfo;
    if(avatar != null)
    {
      ProtoWriter.WriteFieldHeader(27, WireType.String, writer);
      token = ProtoWriter.StartSubItem(avatar, writer);
      Write(avatar, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    else
    {
    }
  }
  /// <summary>
  /// Deserializes a KungfuPlayer from reader and returns it. It merges into obj when obj is
  /// non-null and creates a new instance otherwise. The loop runs until ReadFieldHeader returns 0,
  /// which happens at the end of the current message or of the enclosing sub-item. For scalar
  /// fields the last occurrence wins; list fields accumulate.
  /// </summary>
  private static sanguoprotocol.KungfuPlayer Read(sanguoprotocol.KungfuPlayer obj, ProtoBuf.ProtoReader reader)
  {
    int num;
    // The field number is matched by a nested chain of tests. Each matching branch first makes
    // sure obj exists, handing a new instance to NoteObject as it is created. Header order in the
    // stream does not matter. If field 2 arrives twice, first with 4 and then with 9, iTotalWin
    // ends as 9.
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      if(num != 1)
      {
        if(num != 2)
        {
          if(num != 3)
          {
            if(num != 4)
            {
              if(num != 5)
              {
                if(num != 6)
                {
                  if(num != 7)
                  {
                    if(num != 8)
                    {
                      if(num != 10)
                      {
                        if(num != 11)
                        {
                          if(num != 12)
                          {
                            if(num != 13)
                            {
                              if(num != 14)
                              {
                                if(num != 15)
                                {
                                  if(num != 16)
                                  {
                                    if(num != 17)
                                    {
                                      if(num != 18)
                                      {
                                        if(num != 19)
                                        {
                                          if(num != 20)
                                          {
                                            if(num != 21)
                                            {
                                              if(num != 22)
                                              {
                                                if(num != 23)
                                                {
                                                  if(num != 24)
                                                  {
                                                    if(num != 25)
                                                    {
                                                      if(num != 26)
                                                      {
                                                        if(num != 27)
                                                        {
                                                          // Every number not handled above reaches this
                                                          // branch, including 9 and anything above 27. The
                                                          // object is still created, and SkipField discards
                                                          // the payload so decoding can continue with the next
                                                          // header.
                                                          if(obj == null)
                                                            ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                          reader.SkipField();
                                                        }
                                                        else
                                                        {
                                                          // For field 27 the existing avatarInfo, which may be
                                                          // null, is passed to Read(SelfAvatar). A second
                                                          // field-27 entry therefore updates the same
                                                          // SelfAvatar instead of replacing it. The result is
                                                          // stored only when it is non-null.
                                                          if(obj == null)
                                                            ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                          sanguoprotocol.KungfuPlayer player;
                                                          player = obj;
                                                          sanguoprotocol.SelfAvatar currentAvatar;
                                                          currentAvatar = obj.avatarInfo;
                                                          SubItemToken token;
                                                          // StartSubItem limits the reader to the entry's
                                                          // length prefix, so the nested Read sees end-of-data
                                                          // at that boundary and its header loop stops there.
                                                          // EndSubItem must follow to restore the outer
                                                          // position.
                                                          token = ProtoReader.StartSubItem(reader);
                                                          sanguoprotocol.SelfAvatar readAvatar;
                                                          readAvatar = Read(currentAvatar, reader);
                                                          ProtoReader.EndSubItem(token, reader);
                                                          if(readAvatar != null)
                                                            player.avatarInfo = readAvatar;
                                                        }
                                                      }
                                                      else
                                                      {
                                                        if(obj == null)
                                                          ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                        // The scalar branches do not check the wire type
                                                        // before reading. They call ReadInt32 directly and
                                                        // assign the result, overwriting any earlier value.
                                                        obj.iContinueWinCount = reader.ReadInt32();
                                                      }
                                                    }
                                                    else
                                                    {
                                                      if(obj == null)
                                                        ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                      obj.iContinueWin = reader.ReadInt32();
                                                    }
                                                  }
                                                  else
                                                  {
                                                    if(obj == null)
                                                      ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                    obj.iHead = reader.ReadInt32();
                                                  }
                                                }
                                                else
                                                {
                                                  if(obj == null)
                                                    ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                  // Field 23 is read with ReadUInt32, matching the
                                                  // WriteUInt32 used for iPlayerStateEndTime.
                                                  obj.iPlayerStateEndTime = reader.ReadUInt32();
                                                }
                                              }
                                              else
                                              {
                                                if(obj == null)
                                                  ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                                // Field 22 is read with ReadBoolean. Because Write
                                                // emits it only when true, it normally arrives here
                                                // as true.
                                                obj.bRewarded = reader.ReadBoolean();
                                              }
                                            }
                                            else
                                            {
                                              if(obj == null)
                                                ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                              // Every int-list field uses this pattern, shown here
                                              // for field 21. The target's existing list is reused
                                              // and appended to, so merging into a populated
                                              // object adds to its entries. If kWarriorCardToLook
                                              // holds [1] and the stream carries field 21 three
                                              // times with 5, 6 and 7, the result is [1, 5, 6, 7].
                                              sanguoprotocol.KungfuPlayer player;
                                              player = obj;
                                              List<int> values;
                                              values = obj.kWarriorCardToLook;
                                              List<int> original;
                                              original = values;
                                              if(values == null)
                                                values = new List<int>();
                                              // A wire type other than String means the unpacked
                                              // form. The first element is read now, and then
                                              // TryReadFieldHeader consumes the next header only
                                              // if it carries the same field number. A consecutive
                                              // run of field-21 entries is therefore gathered in
                                              // one pass, while a later, non-adjacent run
                                              // re-enters this branch and appends.
                                              if(reader.WireType != WireType.String)
                                              {
                                                int fieldNumber;
                                                fieldNumber = reader.FieldNumber;
                                                do
                                                  values.Add(reader.ReadInt32());
                                                while (reader.TryReadFieldHeader(fieldNumber));
                                              }
                                              else
                                              {
                                                // The String wire type means the packed form, a
                                                // single length-delimited block of varints.
                                                // HasSubValue keeps the loop going until that block
                                                // is used up. Both forms are accepted, although
                                                // Write produces only the unpacked one.
                                                SubItemToken token;
                                                token = ProtoReader.StartSubItem(reader);
                                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                                  values.Add(reader.ReadInt32());
                                                ProtoReader.EndSubItem(token, reader);
                                              }
                                              List<int> assigned;
                                              // assigned is non-null only when a new list was
                                              // created here because the target's list was null.
                                              // Otherwise the existing list has already been
                                              // changed in place, and no assignment is needed.
                                              assigned = original != values ? values : null;
                                              if(assigned != null)
                                                player.kWarriorCardToLook = assigned;
                                            }
                                          }
                                          else
                                          {
                                            // Field 20 fills kWeaponCardToChoose with the same
                                            // append-and-assign pattern.
                                            if(obj == null)
                                              ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                            sanguoprotocol.KungfuPlayer player;
                                            player = obj;
                                            List<int> values;
                                            values = obj.kWeaponCardToChoose;
                                            List<int> original;
                                            original = values;
                                            if(values == null)
                                              values = new List<int>();
                                            if(reader.WireType != WireType.String)
                                            {
                                              int fieldNumber;
                                              fieldNumber = reader.FieldNumber;
                                              do
                                                values.Add(reader.ReadInt32());
                                              while (reader.TryReadFieldHeader(fieldNumber));
                                            }
                                            else
                                            {
                                              SubItemToken token;
                                              token = ProtoReader.StartSubItem(reader);
                                              while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                                values.Add(reader.ReadInt32());
                                              ProtoReader.EndSubItem(token, reader);
                                            }
                                            List<int> assigned;
                                            assigned = original != values ? values : null;
                                            if(assigned != null)
                                              player.kWeaponCardToChoose = assigned;
                                          }
                                        }
                                        else
                                        {
                                          // Field 19 fills kWarriorCardToChoose with the same
                                          // append-and-assign pattern.
                                          if(obj == null)
                                            ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                          sanguoprotocol.KungfuPlayer player;
                                          player = obj;
                                          List<int> values;
                                          values = obj.kWarriorCardToChoose;
                                          List<int> original;
                                          original = values;
                                          if(values == null)
                                            values = new List<int>();
                                          if(reader.WireType != WireType.String)
                                          {
                                            int fieldNumber;
                                            fieldNumber = reader.FieldNumber;
                                            do
                                              values.Add(reader.ReadInt32());
                                            while (reader.TryReadFieldHeader(fieldNumber));
                                          }
                                          else
                                          {
                                            SubItemToken token;
                                            token = ProtoReader.StartSubItem(reader);
                                            while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                              values.Add(reader.ReadInt32());
                                            ProtoReader.EndSubItem(token, reader);
                                          }
                                          List<int> assigned;
                                          assigned = original != values ? values : null;
                                          if(assigned != null)
                                            player.kWarriorCardToChoose = assigned;
                                        }
                                      }
                                      else
                                      {
                                        if(obj == null)
                                          ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                        obj.iVip = reader.ReadInt32();
                                      }
                                    }
                                    else
                                    {
                                      if(obj == null)
                                        ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                      obj.iChallCount = reader.ReadInt32();
                                    }
                                  }
                                  else
                                  {
                                    if(obj == null)
                                      ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                    obj.iSeasonId = reader.ReadInt32();
                                  }
                                }
                                else
                                {
                                  if(obj == null)
                                    ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                  // Field 15 entries are always read as length-delimited
                                  // sub-items. Unlike the int lists there is no packed branch,
                                  // which matches how Write emits troops.
                                  sanguoprotocol.KungfuPlayer player;
                                  player = obj;
                                  List<sanguoprotocol.SimpleTroop> troops;
                                  troops = obj.kTroopPlan;
                                  List<sanguoprotocol.SimpleTroop> original;
                                  original = troops;
                                  if(troops == null)
                                    troops = new List<sanguoprotocol.SimpleTroop>();
                                  {
                                    int fieldNumber;
                                    fieldNumber = reader.FieldNumber;
                                    do
                                    {
                                      List<sanguoprotocol.SimpleTroop> target;
                                      target = troops;
                                      SubItemToken token;
                                      token = ProtoReader.StartSubItem(reader);
                                      sanguoprotocol.SimpleTroop troop;
                                      // Each entry is read with a null target, so every one
                                      // becomes a new SimpleTroop appended to the list. An entry
                                      // is never merged into a troop that is already present.
                                      troop = Read((sanguoprotocol.SimpleTroop)null, reader);
                                      ProtoReader.EndSubItem(token, reader);
                                      target.Add(troop);
                                    }
                                    while (reader.TryReadFieldHeader(fieldNumber));
                                  }
                                  List<sanguoprotocol.SimpleTroop> assigned;
                                  assigned = original != troops ? troops : null;
                                  if(assigned != null)
                                    player.kTroopPlan = assigned;
                                }
                              }
                              else
                              {
                                // Field 14 fills kPickedWeapons with the int-list pattern.
                                if(obj == null)
                                  ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                                sanguoprotocol.KungfuPlayer player;
                                player = obj;
                                List<int> values;
                                values = obj.kPickedWeapons;
                                List<int> original;
                                original = values;
                                if(values == null)
                                  values = new List<int>();
                                if(reader.WireType != WireType.String)
                                {
                                  int fieldNumber;
                                  fieldNumber = reader.FieldNumber;
                                  do
                                    values.Add(reader.ReadInt32());
                                  while (reader.TryReadFieldHeader(fieldNumber));
                                }
                                else
                                {
                                  SubItemToken token;
                                  token = ProtoReader.StartSubItem(reader);
                                  while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                    values.Add(reader.ReadInt32());
                                  ProtoReader.EndSubItem(token, reader);
                                }
                                List<int> assigned;
                                assigned = original != values ? values : null;
                                if(assigned != null)
                                  player.kPickedWeapons = assigned;
                              }
                            }
                            else
                            {
                              // Field 13 fills kPickedCards with the int-list pattern.
                              if(obj == null)
                                ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                              sanguoprotocol.KungfuPlayer player;
                              player = obj;
                              List<int> values;
                              values = obj.kPickedCards;
                              List<int> original;
                              original = values;
                              if(values == null)
                                values = new List<int>();
                              if(reader.WireType != WireType.String)
                              {
                                int fieldNumber;
                                fieldNumber = reader.FieldNumber;
                                do
                                  values.Add(reader.ReadInt32());
                                while (reader.TryReadFieldHeader(fieldNumber));
                              }
                              else
                              {
                                SubItemToken token;
                                token = ProtoReader.StartSubItem(reader);
                                while (ProtoReader.HasSubValue(WireType.Variant, reader))
                                  values.Add(reader.ReadInt32());
                                ProtoReader.EndSubItem(token, reader);
                              }
                              List<int> assigned;
                              assigned = original != values ? values : null;
                              if(assigned != null)
                                player.kPickedCards = assigned;
                            }
                          }
                          else
                          {
                            if(obj == null)
                              ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                            obj.iServerId = reader.ReadInt32();
                          }
                        }
                        else
                        {
                          if(obj == null)
                            ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                          obj.iState = reader.ReadInt32();
                        }
                      }
                      else
                      {
                        // Field 10 fills kCurrentFail with the int-list pattern.
                        if(obj == null)
                          ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                        sanguoprotocol.KungfuPlayer player;
                        player = obj;
                        List<int> values;
                        values = obj.kCurrentFail;
                        List<int> original;
                        original = values;
                        if(values == null)
                          values = new List<int>();
                        if(reader.WireType != WireType.String)
                        {
                          int fieldNumber;
                          fieldNumber = reader.FieldNumber;
                          do
                            values.Add(reader.ReadInt32());
                          while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                          SubItemToken token;
                          token = ProtoReader.StartSubItem(reader);
                          while (ProtoReader.HasSubValue(WireType.Variant, reader))
                            values.Add(reader.ReadInt32());
                          ProtoReader.EndSubItem(token, reader);
                        }
                        List<int> assigned;
                        assigned = original != values ? values : null;
                        if(assigned != null)
                          player.kCurrentFail = assigned;
                      }
                    }
                    else
                    {
                      if(obj == null)
                        ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                      obj.iCliServerid = reader.ReadInt32();
                    }
                  }
                  else
                  {
                    if(obj == null)
                      ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                    obj.iRegionId = reader.ReadInt32();
                  }
                }
                else
                {
                  if(obj == null)
                    ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                  obj.iAvatarID = reader.ReadInt32();
                }
              }
              else
              {
                if(obj == null)
                  ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
                obj.iPlayerId = reader.ReadInt32();
              }
            }
            else
            {
              if(obj == null)
                ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
              // For field 4 the string is stored only when ReadString returns non-null. A second
              // field-4 entry overwrites the first.
              sanguoprotocol.KungfuPlayer player;
              player = obj;
              String name;
              name = reader.ReadString();
              if(name != null)
                player.strName = name;
            }
          }
          else
          {
            if(obj == null)
              ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
            obj.iTotalFail = reader.ReadInt32();
          }
        }
        else
        {
          if(obj == null)
            ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
          obj.iTotalWin = reader.ReadInt32();
        }
      }
      else
      {
        if(obj == null)
          ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
        obj.iZhanli = reader.ReadInt32();
      }
    }
    // Input with no fields at all, such as a zero-length sub-item for kRed, still yields a new
    // KungfuPlayer with default members. This method therefore never returns null.
    if(obj == null)
      ProtoReader.NoteObject(obj = new sanguoprotocol.KungfuPlayer(), reader);
    return obj;
  }
  /// <summary>
  /// Serializes one KungfuRoom under the same rules as the player writer: the exact type is
  /// required, default-valued members are skipped, and fields run from 1 to 10 in order. The red
  /// and blue players are nested through Write(KungfuPlayer), so each player's complete encoding
  /// becomes the payload of field 3 or field 4.
  /// </summary>
  private static void Write(sanguoprotocol.KungfuRoom obj, ProtoBuf.ProtoWriter writer)
  {
    Type expected;
    expected = typeof(sanguoprotocol.KungfuRoom);
    if (obj.GetType() != expected)
      TypeModel.ThrowUnexpectedSubtype(expected, obj.GetType());
    // iRoomId is a long, so it is compared with 0L and written with WriteInt64. A value such as
    // 5000000000, beyond the int range, still encodes as a single varint.
    long roomId;
    roomId = obj.iRoomId;
    if(roomId != 0L)
    {
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt64(roomId, writer);
    }
    else
    {
    }
    int masterServer;
    masterServer = obj.iMasterServer;
    if(masterServer != 0)
    {
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(masterServer, writer);
    }
    else
    {
    }
    sanguoprotocol.KungfuPlayer red;
    red = obj.kRed;
    // A null kRed writes nothing. Otherwise the whole player goes inside a length-prefixed
    // sub-item under field 3.
    if(red != null)
    {
      ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
      ProtoBuf.SubItemToken token;
      token = ProtoWriter.StartSubItem(red, writer);
      Write(red, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    else
    {
    }
    sanguoprotocol.KungfuPlayer blue;
    blue = obj.kBlue;
    // kBlue gets the same treatment under field 4, with its own token opened and closed around the
    // nested Write.
    if(blue != null)
    {
      ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
      ProtoBuf.SubItemToken token;
      token = ProtoWriter.StartSubItem(blue, writer);
      Write(blue, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    else
    {
    }
    int roomState;
    roomState = obj.iRoomState;
    if(roomState != 0)
    {
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(roomState, writer);
    }
    else
    {
    }
    // iStateEndTime is unsigned, so it is compared with 0u and written as a UInt32 varint.
    uint stateEndTime;
    stateEndTime = obj.iStateEndTime;
    if(stateEndTime != 0u)
    {
      ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
      ProtoWriter.WriteUInt32(stateEndTime, writer);
    }
    else
    {
    }
    bool fromWin;
    fromWin = obj.bFromWin;
    // bFromWin appears on the wire only when it is true.
    if(fromWin)
    {
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(fromWin, writer);
    }
    else
    {
    }
    sanguoprotocol.BattleInfo battleInfo;
    battleInfo = obj.kBattleInfo;
    // kBattleInfo is nested as field 8 through the Write(BattleInfo) overload, inside its own
    // sub-item.
    if(battleInfo != null)
    {
      ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
      ProtoBuf.SubItemToken token;
      token = ProtoWriter.StartSubItem(battleInfo, writer);
      Write(battleInfo, writer);
      ProtoWriter.EndSubItem(token, writer);
    }
    else
    {
    }
    int randomSeed;
    randomSeed = obj.iRandomSeed;
    // A seed of 0 is omitted like every other zero, so on the wire it cannot be told apart from an
    // unset seed.
    if(randomSeed != 0)
    {
      ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
      ProtoWriter.WriteInt32(randomSeed, writer);
    }
    else
    {
    }
    int buzhenFinish;
    buzhenFinish = obj.iBuzhenFinish;
    // iBuzhenFinish is the last field written for a room, under number 10, and only when it is
    // non-zero.
    if(buzhenFinish != 0)
    {
      ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
      ProtoWriter.WriteInt32(buzhenFinish, writer);
    }
    else
    {
    }
  }
}
#pragma warning restore 1591
