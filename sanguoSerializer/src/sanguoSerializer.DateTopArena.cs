/*
 * Converts several arena and room message types to and from the protobuf wire format, as methods
 * of a partial serializer class built on protobuf-net's TypeModel. Each Write rejects subclasses
 * by exact type check, then emits fields in ascending field-number order, skipping zero, false and
 * null values. Nested messages are framed between StartSubItem and EndSubItem tokens and handled
 * by calling the same class's Read or Write overload for that type, so one message can descend
 * through several of these methods. Each Read loops over field headers, creates its object lazily,
 * dispatches on the field number and skips unknown numbers, so it can either fill a new object or
 * merge into an existing one.
 */
using System;
using System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021, IDE0079
using sanguoprotocol;
  public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads a DateRoom from the current message scope. If a caller passes an existing instance,
    /// fields found in the stream overwrite or extend it and absent fields keep their old values.
    /// If null is passed, a new DateRoom is created on the first field, or after the loop when the
    /// scope is empty. Field 1 is the room id, 2 and 3 are single nested GlobalPlayer messages, 4
    /// is a repeated GlobalPlayer list, and 5 is a nested BattleInfo.
    /// </summary>
    private static sanguoprotocol.DateRoom Read(sanguoprotocol.DateRoom instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      // ReadFieldHeader returns zero or less when the current scope ends, at the end of a sub-item
      // or of the stream, which is what stops this loop for nested messages.
      while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch (fieldNumber)
        {
          // Unknown field numbers are consumed by SkipField instead of failing, so data carrying
          // fields this code does not know still reads; the instance is still created here so even
          // a message made only of unknown fields yields an object.
          default:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            source.SkipField();
            break;
          }
          case 1:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // If field 1 appears more than once, each occurrence overwrites the previous one, so
            // the last value on the wire wins.
            instance.iRoomId = source.ReadInt32();
            break;
          }
          case 2:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // The token from StartSubItem limits the nested Read to this sub-message's bytes and
            // must be handed back to EndSubItem after that Read returns.
            global::ProtoBuf.SubItemToken token_kRed = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // The current kRed is passed in so a second occurrence of field 2 merges into the
            // player already read instead of replacing it.
            sanguoprotocol.GlobalPlayer val_kRed = instance.kRed;
            val_kRed = sanguoSerializer.Read(val_kRed, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kRed, source);
            // kRed is assigned only when the nested Read returns non-null, so an existing player
            // is never cleared by this branch.
            if(val_kRed!=null) instance.kRed = val_kRed;
            break;
          }
          case 3:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_kBlue = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.GlobalPlayer val_kBlue = instance.kBlue;
            val_kBlue = sanguoSerializer.Read(val_kBlue, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kBlue, source);
            // Same merge-then-assign pattern as kRed, applied to the blue player on field 3.
            if(val_kBlue!=null) instance.kBlue = val_kBlue;
            break;
          }
          case 4:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // The viewer list is created on first use; when merging into an existing DateRoom, new
            // viewers are appended after any already present rather than replacing the list.
            var tmp_kViewer = instance.kViewer ?? (instance.kViewer = new global::System.Collections.Generic.List<sanguoprotocol.GlobalPlayer>());
            // The field number is captured so the do-while below can pull in consecutive elements
            // with the same number without returning to the outer switch.
            int num = source.FieldNumber;
            do
            {
              global::ProtoBuf.SubItemToken token_kViewer = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // Each element is read with a null instance, so every viewer becomes its own new
              // GlobalPlayer object.
              tmp_kViewer.Add(sanguoSerializer.Read((sanguoprotocol.GlobalPlayer)null, source));
              global::ProtoBuf.ProtoReader.EndSubItem(token_kViewer, source);
            } while (source.TryReadFieldHeader(num));
            break;
          }
          case 5:
          { if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_kBattleInfo = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.BattleInfo val_kBattleInfo = instance.kBattleInfo;
            val_kBattleInfo = sanguoSerializer.Read(val_kBattleInfo, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kBattleInfo, source);
            // The battle info is merged and assigned back under the same non-null rule as the
            // players.
            if(val_kBattleInfo!=null) instance.kBattleInfo = val_kBattleInfo;
            break;
          }
        }
        // Reached after the loop; an empty scope with a null instance still returns a new, empty
        // DateRoom rather than null.
        if(instance==null){instance = new sanguoprotocol.DateRoom(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
      return instance;
    }
    /// <summary>
    /// Writes an SCDateInfo, whose only field is the nested room on field 1. Passing a subclass
    /// makes ThrowUnexpectedSubtype raise, because only the exact type's layout is known here.
    /// </summary>
    private static void Write(sanguoprotocol.SCDateInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
      global::System.Type type = instance.GetType();
      if(type != typeof(sanguoprotocol.SCDateInfo)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCDateInfo), type);
      sanguoprotocol.DateRoom tmp_kRoom = instance.kRoom;
      // A null kRoom writes nothing at all, so the reader leaves kRoom untouched on its side.
      if (tmp_kRoom != null)
      {
        // Nested messages use WireType.String, the length-delimited wire type; StartSubItem and
        // EndSubItem produce the length prefix around the bytes Write emits between them.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token_kRoom = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_kRoom, dest);
        // Resolves to the DateRoom overload of Write by static type, which serializes the room's
        // own fields inside this sub-item.
        sanguoSerializer.Write(tmp_kRoom, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token_kRoom, dest);
      }
    }
    /// <summary>
    /// Reads an SCDateInfo using the same lazy-creation loop; field 1 is merged into any existing
    /// kRoom through the DateRoom Read above, and other numbers are skipped.
    /// </summary>
    private static sanguoprotocol.SCDateInfo Read(sanguoprotocol.SCDateInfo instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch (fieldNumber)
        {
          default:
          { if(instance==null){instance = new sanguoprotocol.SCDateInfo(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            source.SkipField();
            break;
          }
          case 1:
          { if(instance==null){instance = new sanguoprotocol.SCDateInfo(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_kRoom = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.DateRoom val_kRoom = instance.kRoom;
            val_kRoom = sanguoSerializer.Read(val_kRoom, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kRoom, source);
            // kRoom keeps its previous value if the nested Read yields null.
            if(val_kRoom!=null) instance.kRoom = val_kRoom;
            break;
          }
        }
        // An empty message still produces a non-null SCDateInfo.
        if(instance==null){instance = new sanguoprotocol.SCDateInfo(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
      return instance;
    }
    /// <summary>
    /// Writes a TopArenaRecord: nested battle data on field 1, score on 2 and a read flag on 3,
    /// each omitted when null, zero or false.
    /// </summary>
    private static void Write(sanguoprotocol.TopArenaRecord instance, global::ProtoBuf.ProtoWriter dest)
    {
      global::System.Type type = instance.GetType();
      if(type != typeof(sanguoprotocol.TopArenaRecord)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.TopArenaRecord), type);
      sanguoprotocol.BattleData tmp_kBattleData = instance.kBattleData;
      if (tmp_kBattleData != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token_kBattleData = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_kBattleData, dest);
        sanguoSerializer.Write(tmp_kBattleData, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token_kBattleData, dest);
      }
      int val_iScore = instance.iScore;
      // Default values are not written; a record with iScore 0 and bIsRead false carries only its
      // battle data, and a reader merging into an old record keeps that record's previous score
      // and flag.
      if(val_iScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // WriteInt32 writes a varint; by the protobuf encoding, a negative score such as -5 takes
        // ten bytes, while 300 takes two.
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iScore, dest);
      }
      bool val_bIsRead = instance.bIsRead;
      if(val_bIsRead != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        // A true flag is written as varint 1; false never reaches this line because of the default
        // check above.
        global::ProtoBuf.ProtoWriter.WriteBoolean(val_bIsRead, dest);
      }
    }
    /// <summary>
    /// Reads a TopArenaRecord; field 1 merges into existing battle data, 2 and 3 overwrite the
    /// score and flag, and unknown numbers are skipped.
    /// </summary>
    private static sanguoprotocol.TopArenaRecord Read(sanguoprotocol.TopArenaRecord instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch (fieldNumber)
        {
          default:
          { if(instance==null){instance = new sanguoprotocol.TopArenaRecord(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            source.SkipField();
            break;
          }
          case 1:
          { if(instance==null){instance = new sanguoprotocol.TopArenaRecord(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_kBattleData = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.BattleData val_kBattleData = instance.kBattleData;
            val_kBattleData = sanguoSerializer.Read(val_kBattleData, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kBattleData, source);
            // Battle data is only replaced when the nested Read returns an object.
            if(val_kBattleData!=null) instance.kBattleData = val_kBattleData;
            break;
          }
          case 2:
          { if(instance==null){instance = new sanguoprotocol.TopArenaRecord(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iScore = source.ReadInt32();
            break;
          }
          case 3:
          { if(instance==null){instance = new sanguoprotocol.TopArenaRecord(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // ReadBoolean reads the varint written by WriteBoolean on field 3.
            instance.bIsRead = source.ReadBoolean();
            break;
          }
        }
        // With no fields in the scope, a fresh TopArenaRecord with default values is returned.
        if(instance==null){instance = new sanguoprotocol.TopArenaRecord(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
      return instance;
    }
    /// <summary>
    /// Writes a TopArenaPlayer with seven scalar fields and a nested avatar on field 8; zero
    /// integers, null name and null avatar are all left out.
    /// </summary>
    private static void Write(sanguoprotocol.TopArenaPlayer instance, global::ProtoBuf.ProtoWriter dest)
    {
      global::System.Type type = instance.GetType();
      if(type != typeof(sanguoprotocol.TopArenaPlayer)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.TopArenaPlayer), type);
      int val_iPlayerId = instance.iPlayerId;
      // A player id of 0 is indistinguishable on the wire from an absent id, since both produce no
      // bytes.
      if(val_iPlayerId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iPlayerId, dest);
      }
      int val_iServerId = instance.iServerId;
      if(val_iServerId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iServerId, dest);
      }
      int val_iZhanli = instance.iZhanli;
      if(val_iZhanli != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iZhanli, dest);
      }
      int val_iScore = instance.iScore;
      if(val_iScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iScore, dest);
      }
      int val_iShowCard = instance.iShowCard;
      if(val_iShowCard != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iShowCard, dest);
      }
      string val_strName = instance.strName;
      // Only null is skipped: an empty name is non-null and is still written as field 6 with a
      // zero length prefix.
      if (val_strName != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
        // WriteString writes the string as UTF-8 bytes after a length prefix under the
        // length-delimited wire type.
        global::ProtoBuf.ProtoWriter.WriteString(val_strName, dest);
      }
      int val_iSeasonId = instance.iSeasonId;
      if(val_iSeasonId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iSeasonId, dest);
      }
      sanguoprotocol.SelfAvatar tmp_avatarInfo = instance.avatarInfo;
      if (tmp_avatarInfo != null)
      {
        // The avatar is framed as a nested sub-message on field 8, and its fields are written by
        // the SelfAvatar overload of Write.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token_avatarInfo = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_avatarInfo, dest);
        sanguoSerializer.Write(tmp_avatarInfo, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token_avatarInfo, dest);
      }
    }
    /// <summary>
    /// Reads a TopArenaPlayer; fields 1 to 7 overwrite scalars in place, field 8 merges into the
    /// existing avatar, and unknown numbers are skipped.
    /// </summary>
    private static sanguoprotocol.TopArenaPlayer Read(sanguoprotocol.TopArenaPlayer instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch (fieldNumber)
        {
          default:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            source.SkipField();
            break;
          }
          case 1:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iPlayerId = source.ReadInt32();
            break;
          }
          case 2:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iServerId = source.ReadInt32();
            break;
          }
          case 3:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iZhanli = source.ReadInt32();
            break;
          }
          case 4:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iScore = source.ReadInt32();
            break;
          }
          case 5:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iShowCard = source.ReadInt32();
            break;
          }
          case 6:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            string val_strName = source.ReadString();
            // The name is assigned only when ReadString returns non-null, so a null result keeps
            // any name already on the instance.
            if(val_strName!=null) instance.strName = val_strName;
            break;
          }
          case 7:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iSeasonId = source.ReadInt32();
            break;
          }
          case 8:
          { if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_avatarInfo = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.SelfAvatar val_avatarInfo = instance.avatarInfo;
            val_avatarInfo = sanguoSerializer.Read(val_avatarInfo, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_avatarInfo, source);
            // The avatar is replaced only when the nested Read returns non-null.
            if(val_avatarInfo!=null) instance.avatarInfo = val_avatarInfo;
            break;
          }
        }
        // An empty scope yields a new TopArenaPlayer with all fields at their defaults.
        if(instance==null){instance = new sanguoprotocol.TopArenaPlayer(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
      return instance;
    }
    /// <summary>
    /// Writes an SCTopArena, the largest message here, with twenty fields in ascending order:
    /// mostly int32 and bool scalars, one uint32, two nested messages on 12 and 17, and a repeated
    /// record list on 15. Every scalar is written only when it differs from its default.
    /// </summary>
    private static void Write(sanguoprotocol.SCTopArena instance, global::ProtoBuf.ProtoWriter dest)
    {
      global::System.Type type = instance.GetType();
      if(type != typeof(sanguoprotocol.SCTopArena)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCTopArena), type);
      int val_iOpType = instance.iOpType;
      if(val_iOpType != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iOpType, dest);
      }
      bool val_bFirstReward = instance.bFirstReward;
      // bFirstReward false writes nothing, so only true values appear on the wire.
      if(val_bFirstReward != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val_bFirstReward, dest);
      }
      int val_iBattleCount = instance.iBattleCount;
      if(val_iBattleCount != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iBattleCount, dest);
      }
      int val_iActiveReward = instance.iActiveReward;
      if(val_iActiveReward != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iActiveReward, dest);
      }
      int val_iRiseReward = instance.iRiseReward;
      if(val_iRiseReward != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iRiseReward, dest);
      }
      bool val_bIsNewSeason = instance.bIsNewSeason;
      if(val_bIsNewSeason != default(bool))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(val_bIsNewSeason, dest);
      }
      int val_iContinueWin = instance.iContinueWin;
      if(val_iContinueWin != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iContinueWin, dest);
      }
      int val_iSeasonId = instance.iSeasonId;
      if(val_iSeasonId != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iSeasonId, dest);
      }
      uint val_uiSeasonEndTime = instance.uiSeasonEndTime;
      // The unsigned value is written as a plain varint, so no sign handling applies; 0 is skipped
      // like the int fields.
      if(val_uiSeasonEndTime != default(uint))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(val_uiSeasonEndTime, dest);
      }
      int val_iBattleChance = instance.iBattleChance;
      if(val_iBattleChance != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iBattleChance, dest);
      }
      int val_iErrorCode = instance.iErrorCode;
      if(val_iErrorCode != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iErrorCode, dest);
      }
      // The battle summary on field 12 is written as a nested sub-message only when present.
      sanguoprotocol.BattleAbstract tmp_kBattleAbstract = instance.kBattleAbstract;
      if (tmp_kBattleAbstract != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token_kBattleAbstract = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_kBattleAbstract, dest);
        sanguoSerializer.Write(tmp_kBattleAbstract, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token_kBattleAbstract, dest);
      }
      int val_iMyScore = instance.iMyScore;
      if(val_iMyScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iMyScore, dest);
      }
      int val_iMaxScore = instance.iMaxScore;
      if(val_iMaxScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iMaxScore, dest);
      }
      // A null list and an empty list both produce no bytes, so a reader cannot tell them apart.
      if(instance.kTopArenaRecord != null)
      {
        global::System.Collections.Generic.List<sanguoprotocol.TopArenaRecord> tmp_kTopArenaRecord = instance.kTopArenaRecord;
        // Elements are written in list order, and that order is rebuilt on read because each one
        // is appended as it arrives; null elements are not filtered out here.
        foreach(sanguoprotocol.TopArenaRecord obj in tmp_kTopArenaRecord)
        {
          // Each element gets its own field-15 header and length-delimited body; the list is never
          // packed into a single field.
          ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
          global::ProtoBuf.SubItemToken token_kTopArenaRecord = global::ProtoBuf.ProtoWriter.StartSubItem(obj, dest);
          sanguoSerializer.Write(obj, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(token_kTopArenaRecord, dest);
        }
      }
      int val_iDailyWin = instance.iDailyWin;
      if(val_iDailyWin != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iDailyWin, dest);
      }
      // The avatar on field 17 uses the same SelfAvatar Write as TopArenaPlayer's field 8.
      sanguoprotocol.SelfAvatar tmp_avatarInfo = instance.avatarInfo;
      if (tmp_avatarInfo != null)
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
        global::ProtoBuf.SubItemToken token_avatarInfo = global::ProtoBuf.ProtoWriter.StartSubItem(tmp_avatarInfo, dest);
        sanguoSerializer.Write(tmp_avatarInfo, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(token_avatarInfo, dest);
      }
      int val_iTargetScore = instance.iTargetScore;
      if(val_iTargetScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iTargetScore, dest);
      }
      int val_iChanceBuyCount = instance.iChanceBuyCount;
      if(val_iChanceBuyCount != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iChanceBuyCount, dest);
      }
      int val_iInitScore = instance.iInitScore;
      if(val_iInitScore != default(int))
      {
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
        // Field 20 is the last written; any field number above 20 received by Read falls to the
        // default branch and is skipped.
        global::ProtoBuf.ProtoWriter.WriteInt32(val_iInitScore, dest);
      }
    }
    /// <summary>
    /// Reads an SCTopArena. Scalar fields overwrite, the nested summary and avatar merge into
    /// existing objects, the record list grows by appending, and unknown numbers are skipped.
    /// Because every field is optional on the wire, any field missing from the stream keeps its
    /// value from a passed-in instance, or its default on a new one.
    /// </summary>
    private static sanguoprotocol.SCTopArena Read(sanguoprotocol.SCTopArena instance, global::ProtoBuf.ProtoReader source)
    {
      int fieldNumber;
      while((fieldNumber = source.ReadFieldHeader()) > 0)
        switch (fieldNumber)
        {
          default:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            source.SkipField();
            break;
          }
          case 1:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iOpType = source.ReadInt32();
            break;
          }
          case 2:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.bFirstReward = source.ReadBoolean();
            break;
          }
          case 3:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iBattleCount = source.ReadInt32();
            break;
          }
          case 4:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iActiveReward = source.ReadInt32();
            break;
          }
          case 5:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iRiseReward = source.ReadInt32();
            break;
          }
          case 6:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.bIsNewSeason = source.ReadBoolean();
            break;
          }
          case 7:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iContinueWin = source.ReadInt32();
            break;
          }
          case 8:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iSeasonId = source.ReadInt32();
            break;
          }
          case 9:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // ReadUInt32 matches the WriteUInt32 used for field 9, so values above int.MaxValue
            // are read back unchanged.
            instance.uiSeasonEndTime = source.ReadUInt32();
            break;
          }
          case 10:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iBattleChance = source.ReadInt32();
            break;
          }
          case 11:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iErrorCode = source.ReadInt32();
            break;
          }
          case 12:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_kBattleAbstract = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.BattleAbstract val_kBattleAbstract = instance.kBattleAbstract;
            val_kBattleAbstract = sanguoSerializer.Read(val_kBattleAbstract, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_kBattleAbstract, source);
            // The summary is replaced only when the nested Read returns non-null.
            if(val_kBattleAbstract!=null) instance.kBattleAbstract = val_kBattleAbstract;
            break;
          }
          case 13:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iMyScore = source.ReadInt32();
            break;
          }
          case 14:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iMaxScore = source.ReadInt32();
            break;
          }
          case 15:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            // When merging into an existing SCTopArena, new records are appended after the old
            // ones; the list is created only if it was null.
            var tmp_kTopArenaRecord = instance.kTopArenaRecord ?? (instance.kTopArenaRecord = new global::System.Collections.Generic.List<sanguoprotocol.TopArenaRecord>());
            // The current field number, 15, drives the do-while so a run of consecutive records is
            // read in one pass.
            int num = source.FieldNumber;
            do
            {
              global::ProtoBuf.SubItemToken token_kTopArenaRecord = global::ProtoBuf.ProtoReader.StartSubItem(source);
              // Each record is read with a null instance, so each element is a separate new
              // TopArenaRecord built by the TopArenaRecord Read above.
              tmp_kTopArenaRecord.Add(sanguoSerializer.Read((sanguoprotocol.TopArenaRecord)null, source));
              global::ProtoBuf.ProtoReader.EndSubItem(token_kTopArenaRecord, source);
            } while (source.TryReadFieldHeader(num));
            break;
          }
          case 16:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iDailyWin = source.ReadInt32();
            break;
          }
          case 17:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            global::ProtoBuf.SubItemToken token_avatarInfo = global::ProtoBuf.ProtoReader.StartSubItem(source);
            sanguoprotocol.SelfAvatar val_avatarInfo = instance.avatarInfo;
            val_avatarInfo = sanguoSerializer.Read(val_avatarInfo, source);
            global::ProtoBuf.ProtoReader.EndSubItem(token_avatarInfo, source);
            // The avatar follows the same merge-and-assign-if-non-null rule as field 12.
            if(val_avatarInfo!=null) instance.avatarInfo = val_avatarInfo;
            break;
          }
          case 18:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iTargetScore = source.ReadInt32();
            break;
          }
          case 19:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iChanceBuyCount = source.ReadInt32();
            break;
          }
          case 20:
          { if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
            instance.iInitScore = source.ReadInt32();
            break;
          }
        }
        // An empty message still yields a non-null SCTopArena with every field at its default and
        // a null record list unless the constructor sets one.
        if(instance==null){instance = new sanguoprotocol.SCTopArena(); global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
      return instance;
    }
  }


#pragma warning restore CS1591, CS0612, CS3021, IDE0079
