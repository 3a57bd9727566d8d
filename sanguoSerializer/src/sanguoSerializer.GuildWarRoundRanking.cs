#pragma warning disable CS1591, CS0612, CS3021

public sealed partial class sanguoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a CSReqGuildWarAct from the reader, or builds one if the caller passes null. Fields 1,
    /// 2, 4, 5 and 6 are single uint values. Field 3 is a uint list that may arrive packed or
    /// unpacked. If the same scalar field repeats, the last value read wins, because each
    /// occurrence simply overwrites the property.
    /// </summary>
    private static global::sanguoprotocol.CSReqGuildWarAct Read(global::sanguoprotocol.CSReqGuildWarAct instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
        // the loop; a positive result is the field number of the next value.
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      // An unknown field number still forces the instance to exist, then SkipField consumes that
      // field's payload according to its wire type, so newer senders can add fields without
      // breaking this reader.
      default:
          {
            if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                // This null check appears in every branch because the caller may pass null. The
                // first field seen, whichever it is, decides when the object is created and
                // registered with the reader.
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.building_id = source.ReadUInt32();
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.act_type = source.ReadUInt32();
                break;
              }
              case 3: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    // The existing list is kept in tmp48orig so the property is only reassigned
                    // when a new list had to be created. Values are appended, never cleared, so
                    // reading into an instance that already holds path_nodes extends that list.
                    var tmp48 = instance.path_nodes;
                    var tmp48orig = tmp48;
                    tmp48 = tmp48 ?? new global::System.Collections.Generic.List<uint>();
                    // Wire type String here means a packed list: one length-delimited block of
                    // varints. For example, a block holding the varints 7 and 12 appends both
                    // values in a single pass. HasSubValue returns false once the block's bytes
                    // are used up.
                    if (source.WireType == global::ProtoBuf.WireType.String)
                    {
                        var tmp46 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
                            tmp48.Add(source.ReadUInt32());
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp46, source);
                    }
                    else
                    {
                        // Unpacked form: each value carries its own field-3 header.
                        // TryReadFieldHeader consumes the next header only when it has this same
                        // field number, so three consecutive field-3 entries are read in one
                        // do-while, and the first different field is left for the outer loop.
                        int field = source.FieldNumber;
                        do
                        {
                            tmp48.Add(source.ReadUInt32());
                        } while (source.TryReadFieldHeader(field));
                    }
                    // Reference comparison: true only when the property was null and a fresh list
                    // was made above.
                    if (tmp48 != tmp48orig) instance.path_nodes = tmp48;
                break;
              }
              case 4: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.player_id = source.ReadUInt32();
                break;
              }
              case 5: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.guild_id = source.ReadUInt32();
                break;
              }
              case 6: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.server_id = source.ReadUInt32();
                break;
              }
            }
        }
        // Reached when the input had no fields at all and the caller passed null, so an empty
        // message still yields a default object rather than null.
        if(instance == null) { global::sanguoprotocol.CSReqGuildWarAct tmpInit = new global::sanguoprotocol.CSReqGuildWarAct(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Serializes SCViewBuilding in the order pair_info (1), building_state (2), each all_players
    /// entry (3), then each battle_pairs entry (4). Null members and null lists are omitted
    /// entirely. All four fields are length-delimited messages written by the overloads for their
    /// element types.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCViewBuilding instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        // Only the exact type is accepted. A subclass throws through ThrowUnexpectedSubtype
        // instead of being written with only the base fields.
        if (instance.GetType() != typeof(global::sanguoprotocol.SCViewBuilding))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCViewBuilding), instance.GetType());
        global::sanguoprotocol.GuildWarPairNode tmp17 = instance.pair_info;
        if (tmp17 != null)
        {
          global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
          // StartSubItem returns a token that EndSubItem needs in order to close the
          // length-prefixed block opened here. The nested Write must run between the two calls.
          var tmp18 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp17, dest);
          Write(tmp17, dest);
          global::ProtoBuf.ProtoWriter.EndSubItem(tmp18, dest);
        }
        global::sanguoprotocol.BuildingStateNode tmp19 = instance.building_state;
        if (tmp19 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            var tmp20 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp19, dest);
            Write(tmp19, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp20, dest);
        }
        System.Collections.Generic.List<global::sanguoprotocol.BuildingPlayerNode> tmp21 = instance.all_players;
        if (tmp21 != null)
        {
            // Repeated messages are written unpacked: every element gets its own field-3 header
            // and sub-item, so a list of three players produces three separate field-3 entries.
            foreach (global::sanguoprotocol.BuildingPlayerNode tmp23 in tmp21)
            {
            
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tmp24 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp23, dest);
                Write(tmp23, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp24, dest);
            }
        }
        System.Collections.Generic.List<global::sanguoprotocol.BuildingBattlePairNode> tmp25 = instance.battle_pairs;
        if (tmp25 != null)
        {
            foreach (global::sanguoprotocol.BuildingBattlePairNode tmp27 in tmp25)
            {
            
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                var tmp28 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp27, dest);
                Write(tmp27, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp28, dest);
            }
        }
    }
    /// <summary>
    /// Reads SCViewBuilding, merging into the given instance when one is supplied. The two single
    /// nested messages merge into any existing values, and the two repeated fields append new
    /// elements to their lists.
    /// </summary>
    private static global::sanguoprotocol.SCViewBuilding Read(global::sanguoprotocol.SCViewBuilding instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      default:
          {
            if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    // The current pair_info is passed into the nested Read, so a second field-1
                    // occurrence, or reading into an existing object, merges into that object
                    // instead of replacing it.
                    var tmp31 = instance.pair_info;
                    var tmp32 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // StartSubItem limits the reader to the embedded message's length, so the
                    // nested Read's header loop stops at the end of the embedded message and not
                    // at the end of the outer one.
                    var tmp33 = Read(tmp31, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp32, source);
                    // The result is assigned only when non-null; when the nested Read received
                    // null it creates and returns a new object.
                    if (tmp33 != null) instance.pair_info = tmp33;
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    var tmp34 = instance.building_state;
                    var tmp35 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var tmp36 = Read(tmp34, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp35, source);
                    if (tmp36 != null) instance.building_state = tmp36;
                break;
              }
              case 3: {
                if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    var tmp37 = instance.all_players;
                    var tmp37orig = tmp37;
                    // The list is created only when the property is null. Existing elements are
                    // kept and new ones appended after them.
                    tmp37 = tmp37 ?? new global::System.Collections.Generic.List<global::sanguoprotocol.BuildingPlayerNode>();
                    int field= source.FieldNumber;
                    do
                    {
                        var tmp38 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Null is passed so each element is a fresh object; passing an existing
                        // element would merge two players into one entry.
                        var tmp39 = Read((global::sanguoprotocol.BuildingPlayerNode)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp38, source);
                        tmp37.Add(tmp39);
                    } while (source.TryReadFieldHeader(field));
                    // Non-consecutive runs of field 3 reach this case again and keep appending to
                    // the same list, which is by then the instance's own.
                    if (tmp37 != tmp37orig) instance.all_players = tmp37;
                break;
              }
              case 4: {
                if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    var tmp40 = instance.battle_pairs;
                    var tmp40orig = tmp40;
                    tmp40 = tmp40 ?? new global::System.Collections.Generic.List<global::sanguoprotocol.BuildingBattlePairNode>();
                    // The do-while reads the element whose header is already consumed. It then
                    // keeps going while the next header is also field 4, so a run of consecutive
                    // pairs is decoded in one visit to this case.
                    int field= source.FieldNumber;
                    do
                    {
                        var tmp41 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp42 = Read((global::sanguoprotocol.BuildingBattlePairNode)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp41, source);
                        tmp40.Add(tmp42);
                    } while (source.TryReadFieldHeader(field));
                    if (tmp40 != tmp40orig) instance.battle_pairs = tmp40;
                break;
              }
            }
        }
        if(instance == null) { global::sanguoprotocol.SCViewBuilding tmpInit = new global::sanguoprotocol.SCViewBuilding(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Writes the three uint fields of CSReqGuildWarRoundGuildPlayerRanking as varints, always in
    /// order 1, 2, 3. Unlike GuildWarBattleFeed below, zero values are still written here, so a
    /// round_idx of 0 appears on the wire as a header followed by one zero byte.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if (instance.GetType() != typeof(global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking), instance.GetType());
        uint tmp16 = instance.guild_id_a;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp16, dest);
        uint tmp17 = instance.guild_id_b;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp17, dest);
        uint tmp18 = instance.round_idx;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp18, dest);
    }
    /// <summary>
    /// Each of the three fields overwrites its property as it arrives. Fields the input omits keep
    /// whatever the passed-in instance already held, or the new object's defaults.
    /// </summary>
    private static global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking Read(global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      default:
          {
            if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.guild_id_a = source.ReadUInt32();
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.guild_id_b = source.ReadUInt32();
                break;
              }
              case 3: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.round_idx = source.ReadUInt32();
                break;
              }
            }
        }
        if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Emits player_id as field 1, then every PlayerScores_a entry as field 2 and every
    /// PlayerScores_b entry as field 3. Each score is its own length-delimited sub-message. A null
    /// list emits nothing, and so does an empty one.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if (instance.GetType() != typeof(global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking), instance.GetType());
        uint tmp19 = instance.player_id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp19, dest);
        // The two score lists share element type and encoding; only the field number (2 or 3)
        // tells the reader which side a score belongs to.
        System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore> tmp20 = instance.PlayerScores_a;
        if (tmp20 != null)
        {
            foreach (global::sanguoprotocol.GuildWarPlayerScore tmp22 in tmp20)
            {
            
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmp23 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp22, dest);
                Write(tmp22, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp23, dest);
            }
        }
        System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore> tmp24 = instance.PlayerScores_b;
        if (tmp24 != null)
        {
            foreach (global::sanguoprotocol.GuildWarPlayerScore tmp26 in tmp24)
            {
            
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tmp27 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp26, dest);
                Write(tmp26, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp27, dest);
            }
        }
    }
    /// <summary>
    /// Rebuilds SCGuildWarRoundGuildPlayerRanking. player_id is overwritten by each occurrence,
    /// while the two score lists only ever grow, since elements are appended to any existing lists.
    /// </summary>
    private static global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking Read(global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      default:
          {
            if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.player_id = source.ReadUInt32();
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    // Field 2 fills PlayerScores_a; case 3 below is identical apart from targeting
                    // PlayerScores_b, so a change to one list's decoding belongs in both.
                    var tmp30 = instance.PlayerScores_a;
                    var tmp30orig = tmp30;
                    tmp30 = tmp30 ?? new global::System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore>();
                    int field= source.FieldNumber;
                    do
                    {
                        var tmp31 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each score is read into a new object, with the nested reader confined to
                        // that score's length by StartSubItem.
                        var tmp32 = Read((global::sanguoprotocol.GuildWarPlayerScore)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp31, source);
                        tmp30.Add(tmp32);
                    } while (source.TryReadFieldHeader(field));
                    if (tmp30 != tmp30orig) instance.PlayerScores_a = tmp30;
                break;
              }
              case 3: {
                if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    var tmp33 = instance.PlayerScores_b;
                    var tmp33orig = tmp33;
                    tmp33 = tmp33 ?? new global::System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore>();
                    int field= source.FieldNumber;
                    do
                    {
                        var tmp34 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp35 = Read((global::sanguoprotocol.GuildWarPlayerScore)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp34, source);
                        tmp33.Add(tmp35);
                    } while (source.TryReadFieldHeader(field));
                    if (tmp33 != tmp33orig) instance.PlayerScores_b = tmp33;
                break;
              }
            }
        }
        if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGuildPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Same layout as the guild ranking request above: three varints written unconditionally under
    /// fields 1 to 3, so zero identifiers are still sent.
    /// </summary>
    private static void Write(global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if (instance.GetType() != typeof(global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking), instance.GetType());
        uint tmp16 = instance.guild_id_a;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp16, dest);
        uint tmp17 = instance.guild_id_b;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp17, dest);
        uint tmp18 = instance.round_idx;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp18, dest);
    }
    /// <summary>
    /// Mirror of the Write above. Fields absent from the input leave the existing values, or zero
    /// on a newly created object.
    /// </summary>
    private static global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking Read(global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      default:
          {
            if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.guild_id_a = source.ReadUInt32();
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.guild_id_b = source.ReadUInt32();
                break;
              }
              case 3: {
                if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.round_idx = source.ReadUInt32();
                break;
              }
            }
        }
        if(instance == null) { global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.CSReqGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Writes player_id as field 1, then each PlayerScores entry as a separate length-delimited
    /// field-2 sub-message. A null list writes nothing after player_id.
    /// </summary>
    private static void Write(global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if (instance.GetType() != typeof(global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking), instance.GetType());
        uint tmp20 = instance.player_id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteUInt32(tmp20, dest);
        System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore> tmp21 = instance.PlayerScores;
        if (tmp21 != null)
        {
            foreach (global::sanguoprotocol.GuildWarPlayerScore tmp23 in tmp21)
            {
            
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmp24 = global::ProtoBuf.ProtoWriter.StartSubItem(tmp23, dest);
                Write(tmp23, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmp24, dest);
            }
        }
    }
    /// <summary>
    /// Reads player_id and appends each decoded field-2 score to PlayerScores, creating the list
    /// only when it is null.
    /// </summary>
    private static global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking Read(global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader())>0)
        {
            switch(num) {
      default:
          {
            if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
            source.SkipField();
            break;
          }
              case 1: {
                if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                instance.player_id = source.ReadUInt32();
                break;
              }
              case 2: {
                if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
                    // tmp31orig records whether a list already existed, so the property setter
                    // runs only when this case had to allocate a new list.
                    var tmp31 = instance.PlayerScores;
                    var tmp31orig = tmp31;
                    tmp31 = tmp31 ?? new global::System.Collections.Generic.List<global::sanguoprotocol.GuildWarPlayerScore>();
                    int field= source.FieldNumber;
                    do
                    {
                        var tmp32 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp33 = Read((global::sanguoprotocol.GuildWarPlayerScore)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp32, source);
                        tmp31.Add(tmp33);
                    } while (source.TryReadFieldHeader(field));
                    if (tmp31 != tmp31orig) instance.PlayerScores = tmp31;
                break;
              }
            }
        }
        if(instance == null) { global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking tmpInit = new global::sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking(); global::ProtoBuf.ProtoReader.NoteObject(tmpInit, source); instance = tmpInit; }
        return instance;
    }
    /// <summary>
    /// Serializes GuildWarBattleFeed with every field optional. The two strings are skipped when
    /// null, and the seven uint fields are skipped when zero, so a reader sees an omitted field and
    /// a zero value the same way. For example, a feed with only name_1 set and op_type 3 writes
    /// just field 1 and field 3.
    /// </summary>
    private static void Write(global::sanguoprotocol.GuildWarBattleFeed instance, global::ProtoBuf.ProtoWriter dest)
    {
        
        if (instance.GetType() != typeof(global::sanguoprotocol.GuildWarBattleFeed))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::sanguoprotocol.GuildWarBattleFeed), instance.GetType());
        string tmp10 = instance.name_1;
        // A null name is omitted; an empty, non-null string is still written, as a header plus a
        // zero length.
        if (tmp10 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp10, dest);
        }
        uint tmp11 = instance.guild_id_1;
        // A value of 0 writes no bytes at all, so any reader falls back to its default of zero for
        // guild_id_1.
        if (tmp11 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp11, dest);
        }
        uint tmp12 = instance.op_type;
        if (tmp12 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp12, dest);
        }
        string tmp13 = instance.name_2;
        if (tmp13 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp13, dest);
        }
        uint tmp14 = instance.guild_id_2;
        if (tmp14 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp14, dest);
        }
        uint tmp15 = instance.extra_data;
        if (tmp15 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp15, dest);
        }
        // time follows the same rule: a time of 0 is not sent.
        uint tmp16 = instance.time;
        if (tmp16 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp16, dest);
        }
        // extra_data_1 (field 8) and extra_data_2 (field 9) keep the zero-skip rule, so the field
        // numbers here must stay aligned with the reader of this message.
        uint tmp17 = instance.extra_data_1;
        if (tmp17 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp17, dest);
        }
        uint tmp18 = instance.extra_data_2;
        if (tmp18 != 0u)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteUInt32(tmp18, dest);
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021
