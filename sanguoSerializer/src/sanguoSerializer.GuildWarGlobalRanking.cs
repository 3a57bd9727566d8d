/*
 * Writes and reads the guild war ranking and battle messages in the protobuf wire format, one pair
 * of static overloads per message type inside the partial serializer. Each Write emits fields in
 * ascending field-number order, and each Read loops over field headers and dispatches on the
 * number. Nested messages and list elements go into length-prefixed sub-items: the writer opens a
 * sub-item, calls the matching Write overload, then closes it, and the reader mirrors this with
 * StartSubItem, the matching Read overload and EndSubItem. A Write and the Read for the same type
 * must agree on every field number and wire type, or the data will not round-trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
public sealed partial class sanguoSerializer : TypeModel
{
  /// <summary>
  /// All three uint fields are always written, even when zero, so the stream size stays fixed apart
  /// from the name. guild_name is written only when it is non-null.
  /// </summary>
  private static void Write(sanguoprotocol.GuildWarBattleRlt obj, global::ProtoBuf.ProtoWriter writer)
  {
    // The type check must match exactly, so a subclass instance throws instead of being written
    // with only these four fields and losing its extra data.
    if(obj.GetType() != typeof(sanguoprotocol.GuildWarBattleRlt))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarBattleRlt), obj.GetType());
    uint num1 = obj.server_id;
    // Each uint is written as a base-128 varint, so values below 128 take one byte and 300 takes
    // two. Zero is still written as one byte plus its header.
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num1, writer);
    uint num2 = obj.guild_id;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num2, writer);
    string str = obj.guild_name;
    // A null name writes nothing at all, while an empty string still writes field 3 with a zero
    // length. The reader can tell these two cases apart.
    if(str != null)
    {
      ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(str, writer);
    }
    uint num3 = obj.battle_rlt;
    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num3, writer);
  }

  /// <summary>
  /// obj may be null or an instance supplied by the caller; fields found in the stream overwrite
  /// that instance's values and absent fields keep them. The loop ends when ReadFieldHeader returns
  /// zero or less, which marks the end of the current sub-item or of the input.
  /// </summary>
  private static sanguoprotocol.GuildWarBattleRlt Read(sanguoprotocol.GuildWarBattleRlt obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      if(field != 1)
      {
        if(field != 2)
        {
          if(field != 3)
          {
            if(field != 4)
            {
              // An unrecognised field still forces the instance into existence, then SkipField
              // uses the header's wire type to consume exactly that field's bytes, so the fields
              // after it are still read correctly.
              if(obj == null)
              {
                sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
                // The new instance is registered with the reader before any field is assigned to
                // it. The same lazy-create-and-note step is repeated in every branch below.
                ProtoReader.NoteObject(local, reader);
                obj = local;
              }
              reader.SkipField();
            }
            else
            {
              if(obj == null)
              {
                sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
                ProtoReader.NoteObject(local, reader);
                obj = local;
              }
              obj.battle_rlt = reader.ReadUInt32();
            }
          }
          else
          {
            if(obj == null)
            {
              sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
              ProtoReader.NoteObject(local, reader);
              obj = local;
            }
            string local1 = reader.ReadString();
            // A null result leaves any existing guild_name in place rather than clearing it.
            if(local1 != null)
              obj.guild_name = local1;
          }
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          obj.guild_id = reader.ReadUInt32();
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        obj.server_id = reader.ReadUInt32();
      }
    }
    // If the input had no fields at all, a default instance is still created and returned, so
    // callers never get null back from this method.
    if(obj == null)
    {
      sanguoprotocol.GuildWarBattleRlt local = new sanguoprotocol.GuildWarBattleRlt();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Writes the optional nested simple_info as field 1, then self_score as field 2, then one field
  /// 3 entry for each battle result in the list.
  /// </summary>
  private static void Write(sanguoprotocol.SCGuildWarGuildBattleInfo obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.SCGuildWarGuildBattleInfo))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarGuildBattleInfo), obj.GetType());
    sanguoprotocol.GuildWarGuildSimpleInfo local1 = obj.simple_info;
    if(local1 != null)
    {
      // A nested message uses the length-delimited wire type. StartSubItem returns a token, and
      // that token must go to the matching EndSubItem so the writer can fill in the length once
      // the nested Write has finished.
      ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      SubItemToken local2 = ProtoWriter.StartSubItem(local1, writer);
      sanguoSerializer.Write(local1, writer);
      ProtoWriter.EndSubItem(local2, writer);
    }
    uint num = obj.self_score;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num, writer);
    // The list is not packed: each element gets its own field 3 header and sub-item. A null list
    // and an empty list both write nothing, so a reader sees the same bytes for either.
    List<sanguoprotocol.GuildWarBattleRlt> local3 = obj.pair_battle_rlts;
    if(local3 != null)
    {
      using (List<sanguoprotocol.GuildWarBattleRlt>.Enumerator enumerator = local3.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          sanguoprotocol.GuildWarBattleRlt series;
          series = enumerator.Current;
          ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
          SubItemToken local5 = ProtoWriter.StartSubItem(series, writer);
          sanguoSerializer.Write(series, writer);
          ProtoWriter.EndSubItem(local5, writer);
        }
      }
    }
  }

  /// <summary>
  /// Reads field 1 into simple_info, field 2 into self_score and each field 3 into
  /// pair_battle_rlts. Any other field is skipped.
  /// </summary>
  private static sanguoprotocol.SCGuildWarGuildBattleInfo Read(sanguoprotocol.SCGuildWarGuildBattleInfo obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      SubItemToken token;
      if(field != 1)
      {
        if(field != 2)
        {
          if(field != 3)
          {
            if(obj == null)
            {
              sanguoprotocol.SCGuildWarGuildBattleInfo local = new sanguoprotocol.SCGuildWarGuildBattleInfo();
              ProtoReader.NoteObject(local, reader);
              obj = local;
            }
            reader.SkipField();
          }
          else
          {
            if(obj == null)
            {
              sanguoprotocol.SCGuildWarGuildBattleInfo local = new sanguoprotocol.SCGuildWarGuildBattleInfo();
              ProtoReader.NoteObject(local, reader);
              obj = local;
            }
            // Elements are appended to the list the object already holds, if it has one. Reading
            // into an existing instance therefore adds results to the list rather than replacing
            // it.
            List<sanguoprotocol.GuildWarBattleRlt> local1 = obj.pair_battle_rlts;
            List<sanguoprotocol.GuildWarBattleRlt> oldVal = local1;
            if(local1 == null)
              local1 = new List<sanguoprotocol.GuildWarBattleRlt>();
            // The current field number is kept so that TryReadFieldHeader consumes only the
            // headers that come straight after it with the same number. For example, three field 3
            // entries in a row are read in one pass of the do-while loop. If a field 2 comes
            // between them, the outer loop enters this branch again and appends to the
            // now-assigned list.
            int num = reader.FieldNumber;
            do
            {
              token = ProtoReader.StartSubItem(reader);
              // Each element is read with a null target, so every element is a fresh
              // GuildWarBattleRlt instance.
              sanguoprotocol.GuildWarBattleRlt local3 = sanguoSerializer.Read((sanguoprotocol.GuildWarBattleRlt) null, reader);
              ProtoReader.EndSubItem(token, reader);
              local1.Add(local3);
            }
            while(reader.TryReadFieldHeader(num));
            // The list is assigned back only when a new one was created here. When the existing
            // list was reused, the items are already in it.
            List<sanguoprotocol.GuildWarBattleRlt> local4 = oldVal == local1 ? null : local1;
            if(local4 != null)
              obj.pair_battle_rlts = local4;
          }
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.SCGuildWarGuildBattleInfo local = new sanguoprotocol.SCGuildWarGuildBattleInfo();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          obj.self_score = reader.ReadUInt32();
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.SCGuildWarGuildBattleInfo local = new sanguoprotocol.SCGuildWarGuildBattleInfo();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        sanguoprotocol.SCGuildWarGuildBattleInfo local5 = obj;
        // The current simple_info is handed to the GuildWarGuildSimpleInfo Read overload, so that
        // overload receives the prior value when field 1 occurs again.
        sanguoprotocol.GuildWarGuildSimpleInfo local6 = obj.simple_info;
        token = ProtoReader.StartSubItem(reader);
        sanguoprotocol.GuildWarGuildSimpleInfo local7 = sanguoSerializer.Read(local6, reader);
        ProtoReader.EndSubItem(token, reader);
        // A null result keeps the current simple_info rather than clearing it.
        if(local7 != null)
          local5.simple_info = local7;
      }
    }
    if(obj == null)
    {
      sanguoprotocol.SCGuildWarGuildBattleInfo local = new sanguoprotocol.SCGuildWarGuildBattleInfo();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Writes the seven score fields in order from 1 to 7. All of them are unconditional varints
  /// except guild_name at field 4, which is skipped when it is null.
  /// </summary>
  private static void Write(sanguoprotocol.GuildWarGuildScore obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.GuildWarGuildScore))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarGuildScore), obj.GetType());
    uint num1 = obj.rank;
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num1, writer);
    uint num2 = obj.server_id;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num2, writer);
    uint num3 = obj.guild_id;
    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num3, writer);
    string str = obj.guild_name;
    if(str != null)
    {
      ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(str, writer);
    }
    uint num4 = obj.win_count;
    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num4, writer);
    uint num5 = obj.self_score;
    ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num5, writer);
    uint num6 = obj.opponent_score;
    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num6, writer);
  }

  /// <summary>
  /// Dispatches field numbers 1 to 7 onto rank, server_id, guild_id, guild_name, win_count,
  /// self_score and opponent_score. Any other number is skipped, and a later duplicate of a field
  /// overwrites the earlier value.
  /// </summary>
  private static sanguoprotocol.GuildWarGuildScore Read(sanguoprotocol.GuildWarGuildScore obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      if(field != 1)
      {
        if(field != 2)
        {
          if(field != 3)
          {
            if(field != 4)
            {
              if(field != 5)
              {
                if(field != 6)
                {
                  if(field != 7)
                  {
                    if(obj == null)
                    {
                      sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
                      ProtoReader.NoteObject(local, reader);
                      obj = local;
                    }
                    reader.SkipField();
                  }
                  else
                  {
                    if(obj == null)
                    {
                      sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
                      ProtoReader.NoteObject(local, reader);
                      obj = local;
                    }
                    obj.opponent_score = reader.ReadUInt32();
                  }
                }
                else
                {
                  if(obj == null)
                  {
                    sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
                    ProtoReader.NoteObject(local, reader);
                    obj = local;
                  }
                  obj.self_score = reader.ReadUInt32();
                }
              }
              else
              {
                if(obj == null)
                {
                  sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
                  ProtoReader.NoteObject(local, reader);
                  obj = local;
                }
                obj.win_count = reader.ReadUInt32();
              }
            }
            else
            {
              if(obj == null)
              {
                sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
                ProtoReader.NoteObject(local, reader);
                obj = local;
              }
              // As with the battle result, a null string read leaves the existing guild_name
              // untouched.
              string local1 = reader.ReadString();
              if(local1 != null)
                obj.guild_name = local1;
            }
          }
          else
          {
            if(obj == null)
            {
              sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
              ProtoReader.NoteObject(local, reader);
              obj = local;
            }
            obj.guild_id = reader.ReadUInt32();
          }
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          obj.server_id = reader.ReadUInt32();
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        obj.rank = reader.ReadUInt32();
      }
    }
    if(obj == null)
    {
      sanguoprotocol.GuildWarGuildScore local = new sanguoprotocol.GuildWarGuildScore();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Writes each guild score as a field 1 sub-item, then guild_id as field 3. Field number 2 is not
  /// used by this type.
  /// </summary>
  private static void Write(sanguoprotocol.SCGuildWarGlobalGuildRanking obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.SCGuildWarGlobalGuildRanking))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarGlobalGuildRanking), obj.GetType());
    List<sanguoprotocol.GuildWarGuildScore> local1 = obj.GuildScores;
    if(local1 != null)
    {
      using (List<sanguoprotocol.GuildWarGuildScore>.Enumerator enumerator = local1.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          sanguoprotocol.GuildWarGuildScore series;
          series = enumerator.Current;
          // Each score is written as its own length-delimited entry under field 1, using the
          // GuildWarGuildScore overload above for its content.
          ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
          SubItemToken local5 = ProtoWriter.StartSubItem(series, writer);
          sanguoSerializer.Write(series, writer);
          ProtoWriter.EndSubItem(local5, writer);
        }
      }
    }
    // guild_id is written after the list and even when it is zero, so on the wire it always
    // follows the scores.
    uint num = obj.guild_id;
    ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num, writer);
  }

  /// <summary>
  /// Reads field 1 into the GuildScores list and field 3 into guild_id. A field 2 or any other
  /// number goes to SkipField.
  /// </summary>
  private static sanguoprotocol.SCGuildWarGlobalGuildRanking Read(sanguoprotocol.SCGuildWarGlobalGuildRanking obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      if(field != 1)
      {
        if(field != 3)
        {
          if(obj == null)
          {
            sanguoprotocol.SCGuildWarGlobalGuildRanking local = new sanguoprotocol.SCGuildWarGlobalGuildRanking();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          reader.SkipField();
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.SCGuildWarGlobalGuildRanking local = new sanguoprotocol.SCGuildWarGlobalGuildRanking();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          obj.guild_id = reader.ReadUInt32();
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.SCGuildWarGlobalGuildRanking local = new sanguoprotocol.SCGuildWarGlobalGuildRanking();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        sanguoprotocol.SCGuildWarGlobalGuildRanking local1 = obj;
        // Elements are appended to any list already present on obj. A new list is created only
        // when there is none.
        List<sanguoprotocol.GuildWarGuildScore> local2 = local1.GuildScores;
        List<sanguoprotocol.GuildWarGuildScore> oldVal = local2;
        if(local2 == null)
          local2 = new List<sanguoprotocol.GuildWarGuildScore>();
        // The same run-reading pattern as the battle info: consecutive field 1 headers are
        // consumed in one loop, and an interrupted run resumes on the next outer pass.
        int num = reader.FieldNumber;
        do
        {
          SubItemToken token = ProtoReader.StartSubItem(reader);
          sanguoprotocol.GuildWarGuildScore local4 = sanguoSerializer.Read((sanguoprotocol.GuildWarGuildScore) null, reader);
          ProtoReader.EndSubItem(token, reader);
          local2.Add(local4);
        }
        while(reader.TryReadFieldHeader(num));
        // Only a newly created list needs to be stored back on the object.
        List<sanguoprotocol.GuildWarGuildScore> local5 = oldVal == local2 ? null : local2;
        if(local5 != null)
          local1.GuildScores = local5;
      }
    }
    if(obj == null)
    {
      sanguoprotocol.SCGuildWarGlobalGuildRanking local = new sanguoprotocol.SCGuildWarGlobalGuildRanking();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Writes nine player score fields in order from 1 to 9. player_name at field 3 and guild_name at
  /// field 6 are written only when non-null, and the seven uint fields are always written.
  /// </summary>
  private static void Write(sanguoprotocol.GuildWarPlayerScore obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.GuildWarPlayerScore))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarPlayerScore), obj.GetType());
    uint num1 = obj.rank;
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num1, writer);
    uint num2 = obj.player_id;
    ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num2, writer);
    string str1 = obj.player_name;
    if(str1 != null)
    {
      ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(str1, writer);
    }
    uint num3 = obj.server_id;
    ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num3, writer);
    uint num4 = obj.guild_id;
    ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num4, writer);
    string str2 = obj.guild_name;
    if(str2 != null)
    {
      ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
      ProtoWriter.WriteString(str2, writer);
    }
    uint num5 = obj.total_win;
    ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num5, writer);
    uint num6 = obj.round_win;
    ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num6, writer);
    uint num7 = obj.round_contribution;
    ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num7, writer);
  }

  /// <summary>
  /// Dispatches field numbers 1 to 9 onto the matching properties, nesting one if per number.
  /// Unknown numbers are skipped and an empty input yields a default instance.
  /// </summary>
  private static sanguoprotocol.GuildWarPlayerScore Read(sanguoprotocol.GuildWarPlayerScore obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      if(field != 1)
      {
        if(field != 2)
        {
          if(field != 3)
          {
            if(field != 4)
            {
              if(field != 5)
              {
                if(field != 6)
                {
                  if(field != 7)
                  {
                    if(field != 8)
                    {
                      if(field != 9)
                      {
                        if(obj == null)
                        {
                          sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                          ProtoReader.NoteObject(local, reader);
                          obj = local;
                        }
                        reader.SkipField();
                      }
                      else
                      {
                        if(obj == null)
                        {
                          sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                          ProtoReader.NoteObject(local, reader);
                          obj = local;
                        }
                        obj.round_contribution = reader.ReadUInt32();
                      }
                    }
                    else
                    {
                      if(obj == null)
                      {
                        sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                        ProtoReader.NoteObject(local, reader);
                        obj = local;
                      }
                      obj.round_win = reader.ReadUInt32();
                    }
                  }
                  else
                  {
                    if(obj == null)
                    {
                      sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                      ProtoReader.NoteObject(local, reader);
                      obj = local;
                    }
                    obj.total_win = reader.ReadUInt32();
                  }
                }
                else
                {
                  if(obj == null)
                  {
                    sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                    ProtoReader.NoteObject(local, reader);
                    obj = local;
                  }
                  string local1 = reader.ReadString();
                  if(local1 != null)
                    obj.guild_name = local1;
                }
              }
              else
              {
                if(obj == null)
                {
                  sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                  ProtoReader.NoteObject(local, reader);
                  obj = local;
                }
                obj.guild_id = reader.ReadUInt32();
              }
            }
            else
            {
              if(obj == null)
              {
                sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
                ProtoReader.NoteObject(local, reader);
                obj = local;
              }
              obj.server_id = reader.ReadUInt32();
            }
          }
          else
          {
            if(obj == null)
            {
              sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
              ProtoReader.NoteObject(local, reader);
              obj = local;
            }
            // A null player_name read keeps the existing value.
            string local2 = reader.ReadString();
            if(local2 != null)
              obj.player_name = local2;
          }
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          obj.player_id = reader.ReadUInt32();
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        obj.rank = reader.ReadUInt32();
      }
    }
    if(obj == null)
    {
      sanguoprotocol.GuildWarPlayerScore local = new sanguoprotocol.GuildWarPlayerScore();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Writes player_id as field 1 first, then each player score as a field 2 sub-item. A null list
  /// writes only the player_id.
  /// </summary>
  private static void Write(sanguoprotocol.SCGuildWarGlobalPlayerRanking obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.SCGuildWarGlobalPlayerRanking))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGuildWarGlobalPlayerRanking), obj.GetType());
    uint num = obj.player_id;
    ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
    ProtoWriter.WriteUInt32(num, writer);
    List<sanguoprotocol.GuildWarPlayerScore> local1 = obj.PlayerScores;
    if(local1 != null)
    {
      using (List<sanguoprotocol.GuildWarPlayerScore>.Enumerator enumerator = local1.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          sanguoprotocol.GuildWarPlayerScore series;
          series = enumerator.Current;
          // Each score gets its own field 2 header because the list is not packed.
          ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
          SubItemToken local5 = ProtoWriter.StartSubItem(series, writer);
          sanguoSerializer.Write(series, writer);
          ProtoWriter.EndSubItem(local5, writer);
        }
      }
    }
  }

  /// <summary>
  /// Reads field 1 into player_id and each field 2 into PlayerScores, appending to any existing
  /// list. Other field numbers are skipped.
  /// </summary>
  private static sanguoprotocol.SCGuildWarGlobalPlayerRanking Read(sanguoprotocol.SCGuildWarGlobalPlayerRanking obj, global::ProtoBuf.ProtoReader reader)
  {
    int field;
    while((field = reader.ReadFieldHeader()) > 0)
    {
      if(field != 1)
      {
        if(field != 2)
        {
          if(obj == null)
          {
            sanguoprotocol.SCGuildWarGlobalPlayerRanking local = new sanguoprotocol.SCGuildWarGlobalPlayerRanking();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          reader.SkipField();
        }
        else
        {
          if(obj == null)
          {
            sanguoprotocol.SCGuildWarGlobalPlayerRanking local = new sanguoprotocol.SCGuildWarGlobalPlayerRanking();
            ProtoReader.NoteObject(local, reader);
            obj = local;
          }
          sanguoprotocol.SCGuildWarGlobalPlayerRanking local1 = obj;
          List<sanguoprotocol.GuildWarPlayerScore> local2 = local1.PlayerScores;
          List<sanguoprotocol.GuildWarPlayerScore> oldVal = local2;
          if(local2 == null)
            local2 = new List<sanguoprotocol.GuildWarPlayerScore>();
          // The run of consecutive field 2 headers is read in one do-while loop, creating a fresh
          // GuildWarPlayerScore for each entry.
          int num = reader.FieldNumber;
          do
          {
            SubItemToken token = ProtoReader.StartSubItem(reader);
            sanguoprotocol.GuildWarPlayerScore local4 = sanguoSerializer.Read((sanguoprotocol.GuildWarPlayerScore) null, reader);
            ProtoReader.EndSubItem(token, reader);
            local2.Add(local4);
          }
          while(reader.TryReadFieldHeader(num));
          // The list is stored back only if it was created here rather than reused from obj.
          List<sanguoprotocol.GuildWarPlayerScore> local5 = oldVal == local2 ? null : local2;
          if(local5 != null)
            local1.PlayerScores = local5;
        }
      }
      else
      {
        if(obj == null)
        {
          sanguoprotocol.SCGuildWarGlobalPlayerRanking local = new sanguoprotocol.SCGuildWarGlobalPlayerRanking();
          ProtoReader.NoteObject(local, reader);
          obj = local;
        }
        obj.player_id = reader.ReadUInt32();
      }
    }
    if(obj == null)
    {
      sanguoprotocol.SCGuildWarGlobalPlayerRanking local = new sanguoprotocol.SCGuildWarGlobalPlayerRanking();
      ProtoReader.NoteObject(local, reader);
      obj = local;
    }
    return obj;
  }

  /// <summary>
  /// Unlike the other writers in this class, each scalar field here is left out when it is zero.
  /// For example, building_id 0 adds no bytes, and a reader sees that field as absent.
  /// </summary>
  private static void Write(sanguoprotocol.CSReqGuildWarAct obj, global::ProtoBuf.ProtoWriter writer)
  {
    if(obj.GetType() != typeof(sanguoprotocol.CSReqGuildWarAct))
      TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGuildWarAct), obj.GetType());
    uint num1 = obj.building_id;
    if(num1 != 0U)
    {
      ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(num1, writer);
    }
    uint num2 = obj.act_type;
    if(num2 != 0U)
    {
      ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(num2, writer);
    }
    // path_nodes is written unpacked, as one field 3 varint for each element, and the zero check
    // does not apply to the elements. For example, the list [5, 0] writes two field 3 entries with
    // the values 5 and 0.
    List<uint> local1 = obj.path_nodes;
    if(local1 != null)
    {
      using (List<uint>.Enumerator enumerator = local1.GetEnumerator())
      {
        while (enumerator.MoveNext())
        {
          uint num3;
          num3 = enumerator.Current;
          ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
          ProtoWriter.WriteUInt32(num3, writer);
        }
      }
    }
    // player_id, guild_id and server_id follow the same rule as the first two fields: each is
    // written only when it is non-zero, and they appear in field order after the path.
    uint num4 = obj.player_id;
    if(num4 != 0U)
    {
      ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(num4, writer);
    }
    uint num5 = obj.guild_id;
    if(num5 != 0U)
    {
      ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(num5, writer);
    }
    uint num6 = obj.server_id;
    if(num6 != 0U)
    {
      ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      ProtoWriter.WriteUInt32(num6, writer);
    }
  }

}
