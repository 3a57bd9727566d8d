/*
 * Converts several war-battle protocol messages to and from the protobuf wire format through
 * static Read and Write overloads on the serializer model. Each Read loops over field headers
 * until the reader reports none left, dispatches on the field number, and creates its target
 * object lazily, registering it with ProtoReader.NoteObject as soon as it exists. Nested messages
 * and list elements are bracketed by StartSubItem/EndSubItem and decoded or encoded by recursive
 * calls to the overload for their type. Each Write emits fields in ascending number order and
 * omits scalars equal to zero or false and references that are null, so reading that output leaves
 * omitted members at whatever the target already held.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Merges a CCGroupInfo from the reader into instance, or into a new object when instance is
	/// null, and returns it; the check after the loop guarantees a non-null result even for an
	/// empty message.
	/// </summary>
	private static sanguoprotocol.CCGroupInfo Read(sanguoprotocol.CCGroupInfo instance, ProtoReader source)
	{
		int tag;
		// ReadFieldHeader yields the next field number, and a value of zero or less ends this
		// message; each loop iteration handles exactly one field, or one run of a repeated field.
		while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
		{
			case 1:
				// Every case repeats the lazy creation so the object exists before its first
				// member is set. A scalar seen twice is simply overwritten, so the later seasonID
				// wins.
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source); instance.seasonID = source.ReadInt32(); break;
			case 2:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source); instance.stage = source.ReadInt32(); break;
			case 3:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source); instance.winFaction = source.ReadInt32(); break;
			case 4:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				// The existing selfInfo is passed into the nested Read, so a second field-4
				// occurrence merges into the same CCPlayer instead of replacing it. StartSubItem
				// confines the reader to the nested message's bytes and EndSubItem returns to the
				// outer message.
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCPlayer_site = instance;
				sanguoprotocol.CCPlayer sanguoprotocol_CCPlayer_val = instance.selfInfo;
				    SubItemToken sanguoprotocol_CCPlayer_token = ProtoReader.StartSubItem(source);
				    sanguoprotocol.CCPlayer sanguoprotocol_CCPlayer_newVal = Read(sanguoprotocol_CCPlayer_val, source);
				    ProtoReader.EndSubItem(sanguoprotocol_CCPlayer_token, source);
				// The member is assigned only when the nested Read produced an object, so an
				// existing selfInfo is never cleared here.
				if (sanguoprotocol_CCPlayer_newVal != null)
				{
				    sanguoprotocol_CCPlayer_site.selfInfo = sanguoprotocol_CCPlayer_newVal;
				} break;
			case 5:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCCity_site = instance;
				   // val0 keeps the list the object already had, so the code can later tell
				   // whether a new list must be attached. Elements are appended, so reading into
				   // an object that already has cities extends its list rather than replacing it.
				   System.Collections.Generic.List<sanguoprotocol.CCCity> sanguoprotocol_CCCity_val0 = sanguoprotocol_CCCity_site.citys, sanguoprotocol_CCCity_val = sanguoprotocol_CCCity_val0;
				   if (sanguoprotocol_CCCity_val == null) sanguoprotocol_CCCity_val = new System.Collections.Generic.List<sanguoprotocol.CCCity>();
				   // Elements are not packed: each carries its own header, and the loop keeps
				   // consuming while the next header has this same field number, so three adjacent
				   // field-5 entries are read in one pass of the outer switch.
				   int sanguoprotocol_CCCity_fieldNumber = source.FieldNumber;
				   do {
				      System.Collections.Generic.List<sanguoprotocol.CCCity> sanguoprotocol_CCCity_list = sanguoprotocol_CCCity_val;
				       SubItemToken sanguoprotocol_CCCity_token = ProtoReader.StartSubItem(source);
				       // Each element is read into a fresh object by passing a null instance, so
				       // elements are never merged with one another.
				       sanguoprotocol.CCCity sanguoprotocol_CCCity_newVal = Read((sanguoprotocol.CCCity)null, source);
				       ProtoReader.EndSubItem(sanguoprotocol_CCCity_token, source);
				       sanguoprotocol_CCCity_list.Add(sanguoprotocol_CCCity_newVal);
				   } while (source.TryReadFieldHeader(sanguoprotocol_CCCity_fieldNumber));
				   // FINALval is null when the existing list was reused, because that list is
				   // already attached. For example, citys null on entry leads to a new list, val0
				   // differs from val, and the new list is assigned; a non-null citys gives val0
				   // == val and nothing to assign.
				   System.Collections.Generic.List<sanguoprotocol.CCCity> sanguoprotocol_CCCity_FINALval = sanguoprotocol_CCCity_val0 == sanguoprotocol_CCCity_val ? null : sanguoprotocol_CCCity_val;
				if (sanguoprotocol_CCCity_FINALval != null) {
				    sanguoprotocol_CCCity_site.citys = sanguoprotocol_CCCity_FINALval;
				} break;
			// Field number 6 has no case, so it reaches the default branch and is skipped like any
			// unknown field.
			case 7:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCMoveTeam_site = instance;
				   // teams follows the same create-or-append pattern as citys.
				   System.Collections.Generic.List<sanguoprotocol.CCMoveTeam> sanguoprotocol_CCMoveTeam_val0 = sanguoprotocol_CCMoveTeam_site.teams, sanguoprotocol_CCMoveTeam_val = sanguoprotocol_CCMoveTeam_val0;
				   if (sanguoprotocol_CCMoveTeam_val == null) sanguoprotocol_CCMoveTeam_val = new System.Collections.Generic.List<sanguoprotocol.CCMoveTeam>();
				   int sanguoprotocol_CCMoveTeam_fieldNumber = source.FieldNumber;
				   do {
				      System.Collections.Generic.List<sanguoprotocol.CCMoveTeam> sanguoprotocol_CCMoveTeam_list = sanguoprotocol_CCMoveTeam_val;
				       SubItemToken sanguoprotocol_CCMoveTeam_token = ProtoReader.StartSubItem(source);
				       sanguoprotocol.CCMoveTeam sanguoprotocol_CCMoveTeam_newVal = Read((sanguoprotocol.CCMoveTeam)null, source);
				       ProtoReader.EndSubItem(sanguoprotocol_CCMoveTeam_token, source);
				       sanguoprotocol_CCMoveTeam_list.Add(sanguoprotocol_CCMoveTeam_newVal);
				   } while (source.TryReadFieldHeader(sanguoprotocol_CCMoveTeam_fieldNumber));
				   System.Collections.Generic.List<sanguoprotocol.CCMoveTeam> sanguoprotocol_CCMoveTeam_FINALval = sanguoprotocol_CCMoveTeam_val0 == sanguoprotocol_CCMoveTeam_val ? null : sanguoprotocol_CCMoveTeam_val;
				if (sanguoprotocol_CCMoveTeam_FINALval != null) {
				    sanguoprotocol_CCMoveTeam_site.teams = sanguoprotocol_CCMoveTeam_FINALval;
				} break;
			case 8:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source); instance.selfZhangong = source.ReadInt32(); break;
			case 9:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCFinalRewardInfo_site = instance;
				// rewardInfo here, and autoBuyBingli in case 10, are merged into any existing
				// object the same way as selfInfo.
				sanguoprotocol.CCFinalRewardInfo sanguoprotocol_CCFinalRewardInfo_val = instance.rewardInfo;
				    SubItemToken sanguoprotocol_CCFinalRewardInfo_token = ProtoReader.StartSubItem(source);
				    sanguoprotocol.CCFinalRewardInfo sanguoprotocol_CCFinalRewardInfo_newVal = Read(sanguoprotocol_CCFinalRewardInfo_val, source);
				    ProtoReader.EndSubItem(sanguoprotocol_CCFinalRewardInfo_token, source);
				if (sanguoprotocol_CCFinalRewardInfo_newVal != null)
				{
				    sanguoprotocol_CCFinalRewardInfo_site.rewardInfo = sanguoprotocol_CCFinalRewardInfo_newVal;
				} break;
			case 10:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCAutoBuyBingli_site = instance;
				sanguoprotocol.CCAutoBuyBingli sanguoprotocol_CCAutoBuyBingli_val = instance.autoBuyBingli;
				    SubItemToken sanguoprotocol_CCAutoBuyBingli_token = ProtoReader.StartSubItem(source);
				    sanguoprotocol.CCAutoBuyBingli sanguoprotocol_CCAutoBuyBingli_newVal = Read(sanguoprotocol_CCAutoBuyBingli_val, source);
				    ProtoReader.EndSubItem(sanguoprotocol_CCAutoBuyBingli_token, source);
				if (sanguoprotocol_CCAutoBuyBingli_newVal != null)
				{
				    sanguoprotocol_CCAutoBuyBingli_site.autoBuyBingli = sanguoprotocol_CCAutoBuyBingli_newVal;
				} break;
			case 11:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				sanguoprotocol.CCGroupInfo sanguoprotocol_CCRaoxiInfo_site = instance;
				   // If field-11 entries arrive in two separate runs, the first run attaches a new
				   // list, and the second finds it in val0, appends to it, and skips reassignment.
				   System.Collections.Generic.List<sanguoprotocol.CCRaoxiInfo> sanguoprotocol_CCRaoxiInfo_val0 = sanguoprotocol_CCRaoxiInfo_site.raoxiList, sanguoprotocol_CCRaoxiInfo_val = sanguoprotocol_CCRaoxiInfo_val0;
				   if (sanguoprotocol_CCRaoxiInfo_val == null) sanguoprotocol_CCRaoxiInfo_val = new System.Collections.Generic.List<sanguoprotocol.CCRaoxiInfo>();
				   int sanguoprotocol_CCRaoxiInfo_fieldNumber = source.FieldNumber;
				   do {
				      System.Collections.Generic.List<sanguoprotocol.CCRaoxiInfo> sanguoprotocol_CCRaoxiInfo_list = sanguoprotocol_CCRaoxiInfo_val;
				       SubItemToken sanguoprotocol_CCRaoxiInfo_token = ProtoReader.StartSubItem(source);
				       sanguoprotocol.CCRaoxiInfo sanguoprotocol_CCRaoxiInfo_newVal = Read((sanguoprotocol.CCRaoxiInfo)null, source);
				       ProtoReader.EndSubItem(sanguoprotocol_CCRaoxiInfo_token, source);
				       sanguoprotocol_CCRaoxiInfo_list.Add(sanguoprotocol_CCRaoxiInfo_newVal);
				   } while (source.TryReadFieldHeader(sanguoprotocol_CCRaoxiInfo_fieldNumber));
				   System.Collections.Generic.List<sanguoprotocol.CCRaoxiInfo> sanguoprotocol_CCRaoxiInfo_FINALval = sanguoprotocol_CCRaoxiInfo_val0 == sanguoprotocol_CCRaoxiInfo_val ? null : sanguoprotocol_CCRaoxiInfo_val;
				if (sanguoprotocol_CCRaoxiInfo_FINALval != null) {
				    sanguoprotocol_CCRaoxiInfo_site.raoxiList = sanguoprotocol_CCRaoxiInfo_FINALval;
				} break;
			default:
				// Unknown field numbers still force the object into existence, so a message
				// holding only unrecognized fields reads as an empty CCGroupInfo rather than null.
				// SkipField discards the value according to its wire type.
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
				source.SkipField(); break;
		}
		// Covers a zero-length message, where the loop body never runs.
		if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGroupInfo(), source);
		return instance;
	}
	/// <summary>
	/// Writes guildFlag as repeated field 1, one length-delimited entry per flag. A null list and
	/// an empty list both write nothing, so they cannot be told apart after a round trip.
	/// </summary>
	private static void Write(sanguoprotocol.CCGuildFlags instance, ProtoWriter dest)
	{
		// Only the exact type is accepted; an instance of a derived type goes to
		// ThrowUnexpectedSubtype. instance must be non-null, since GetType is called on it.
		if (instance.GetType() != typeof(sanguoprotocol.CCGuildFlags)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCGuildFlags), instance.GetType());

		    System.Collections.Generic.List<sanguoprotocol.CCGuildFlag> sanguoprotocol_CCGuildFlag_pos = instance.guildFlag;
		    if (sanguoprotocol_CCGuildFlag_pos != null)
		    {
		        foreach (sanguoprotocol.CCGuildFlag sanguoprotocol_CCGuildFlag_val in sanguoprotocol_CCGuildFlag_pos)
		        {
		            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
		            // StartSubItem opens a length-prefixed nested message, and EndSubItem closes
		            // it once the element's own Write has produced its bytes.
		            SubItemToken sanguoprotocol_CCGuildFlag_token = ProtoWriter.StartSubItem(sanguoprotocol_CCGuildFlag_val, dest);
		              Write(sanguoprotocol_CCGuildFlag_val, dest);
		              ProtoWriter.EndSubItem(sanguoprotocol_CCGuildFlag_token, dest);
		        }
		    }
	}
	/// <summary>
	/// Reads the layout the writer above produces: adjacent field-1 entries are appended to
	/// guildFlag, and a list is created only when the object has none.
	/// </summary>
	private static sanguoprotocol.CCGuildFlags Read(sanguoprotocol.CCGuildFlags instance, ProtoReader source)
	{
		int tag;
		while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
		{
			case 1:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGuildFlags(), source);
				sanguoprotocol.CCGuildFlags sanguoprotocol_CCGuildFlag_site = instance;
				   System.Collections.Generic.List<sanguoprotocol.CCGuildFlag> sanguoprotocol_CCGuildFlag_val0 = sanguoprotocol_CCGuildFlag_site.guildFlag, sanguoprotocol_CCGuildFlag_val = sanguoprotocol_CCGuildFlag_val0;
				   if (sanguoprotocol_CCGuildFlag_val == null) sanguoprotocol_CCGuildFlag_val = new System.Collections.Generic.List<sanguoprotocol.CCGuildFlag>();
				   int sanguoprotocol_CCGuildFlag_fieldNumber = source.FieldNumber;
				   do {
				      System.Collections.Generic.List<sanguoprotocol.CCGuildFlag> sanguoprotocol_CCGuildFlag_list = sanguoprotocol_CCGuildFlag_val;
				       SubItemToken sanguoprotocol_CCGuildFlag_token = ProtoReader.StartSubItem(source);
				       sanguoprotocol.CCGuildFlag sanguoprotocol_CCGuildFlag_newVal = Read((sanguoprotocol.CCGuildFlag)null, source);
				       ProtoReader.EndSubItem(sanguoprotocol_CCGuildFlag_token, source);
				       sanguoprotocol_CCGuildFlag_list.Add(sanguoprotocol_CCGuildFlag_newVal);
				   } while (source.TryReadFieldHeader(sanguoprotocol_CCGuildFlag_fieldNumber));
				   System.Collections.Generic.List<sanguoprotocol.CCGuildFlag> sanguoprotocol_CCGuildFlag_FINALval = sanguoprotocol_CCGuildFlag_val0 == sanguoprotocol_CCGuildFlag_val ? null : sanguoprotocol_CCGuildFlag_val;
				if (sanguoprotocol_CCGuildFlag_FINALval != null) {
				    sanguoprotocol_CCGuildFlag_site.guildFlag = sanguoprotocol_CCGuildFlag_FINALval;
				} break;
			default:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGuildFlags(), source);
				source.SkipField(); break;
		}
		if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCGuildFlags(), source);
		return instance;
	}
	/// <summary>
	/// Writes each member under fixed field numbers 1–8, the same numbers the matching Read
	/// dispatches on, so a number changed on one side alone breaks round trips.
	/// </summary>
	private static void Write(sanguoprotocol.CCBattleCreature instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.CCBattleCreature)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCBattleCreature), instance.GetType());

		int num;
		// Zero is omitted: the int is widened to long for the comparison, which does not change
		// the outcome. playerId 0 writes nothing and the reader keeps its prior value, while
		// playerId -5 is written as a variant, taking ten bytes as protobuf encodes negative int32
		// values.
		if ((num = instance.playerId) != 0L) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(num, dest); }

		int num2;
		if ((num2 = instance.miliType) != 0L) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(num2, dest); }

		int num3;
		if ((num3 = instance.maxBingli) != 0L) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(num3, dest); }

		int num4;
		if ((num4 = instance.bingli) != 0L) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest); ProtoWriter.WriteInt32(num4, dest); }

		    // playerName is written whenever it is non-null, so an empty string still produces a
		    // field-5 header with zero length, unlike zero numbers.
		    string sanguoprotocol_playerName_pos = instance.playerName;
		    if (sanguoprotocol_playerName_pos != null)
		    {
		        ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
		        ProtoWriter.WriteString(sanguoprotocol_playerName_pos, dest);
		    }

		int num5;
		if ((num5 = instance.posX) != 0L) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(num5, dest); }

		int num6;
		if ((num6 = instance.posY) != 0L) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(num6, dest); }

		int num7;
		if ((num7 = instance.zhanli) != 0L) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest); ProtoWriter.WriteInt32(num7, dest); }
	}
	/// <summary>
	/// Because Write omits zero values, a field that was zero on the sending side is simply absent
	/// here, and a reused instance keeps its previous value for that member.
	/// </summary>
	private static sanguoprotocol.CCBattleCreature Read(sanguoprotocol.CCBattleCreature instance, ProtoReader source)
	{
		int tag;
		while ((tag = source.ReadFieldHeader()) > 0) switch (tag)
		{
			case 1: // playerId
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.playerId = source.ReadInt32(); break;
			case 2: // miliType
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.miliType = source.ReadInt32(); break;
			case 3: // maxBingli
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.maxBingli = source.ReadInt32(); break;
			case 4: // bingli
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.bingli = source.ReadInt32(); break;
			case 5: // playerName
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source);
				sanguoprotocol.CCBattleCreature sanguoprotocol_playerName_site = instance;
				string sanguoprotocol_playerName_val = source.ReadString();
				if (sanguoprotocol_playerName_val != null)
				{
				    sanguoprotocol_playerName_site.playerName = sanguoprotocol_playerName_val;
				} break;
			case 6: // posX
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.posX = source.ReadInt32(); break;
			case 7: // posY
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.posY = source.ReadInt32(); break;
			case 8: // zhanli
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source); instance.zhanli = source.ReadInt32(); break;
			default:
				if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source);
				source.SkipField(); break;
		}
		if (instance == null) ProtoReader.NoteObject(instance = new sanguoprotocol.CCBattleCreature(), source);
		return instance;
	}
	/// <summary>
	/// Writes the from-side fields 1–4, then the tar-side fields 5–8, then the remaining fields
	/// 9–18, in ascending field order.
	/// </summary>
	private static void Write(sanguoprotocol.CCBattleData instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(sanguoprotocol.CCBattleData)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CCBattleData), instance.GetType());

		int num;
		if ((num = instance.fromFaction) != 0L) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(num, dest); }

		int num2;
		if ((num2 = instance.fromTeam) != 0L) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(num2, dest); }

		int num3;
		if ((num3 = instance.fromZhenxing) != 0L) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest); ProtoWriter.WriteInt32(num3, dest); }

		    // Each creature becomes its own length-delimited field-4 entry through the
		    // CCBattleCreature writer above. fromCreatures and tarCreatures share that writer but
		    // use field numbers 4 and 8, which is how a reader tells the two lists apart.
		    System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> sanguoprotocol_CCBattleCreature_pos = instance.fromCreatures;
		    if (sanguoprotocol_CCBattleCreature_pos != null)
		    {
		        foreach (sanguoprotocol.CCBattleCreature sanguoprotocol_CCBattleCreature_val in sanguoprotocol_CCBattleCreature_pos)
		        {
		            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
		            SubItemToken sanguoprotocol_CCBattleCreature_token = ProtoWriter.StartSubItem(sanguoprotocol_CCBattleCreature_val, dest);
		              Write(sanguoprotocol_CCBattleCreature_val, dest);
		              ProtoWriter.EndSubItem(sanguoprotocol_CCBattleCreature_token, dest);
		        }
		    }

		int num5;
		if ((num5 = instance.tarFaction) != 0L) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest); ProtoWriter.WriteInt32(num5, dest); }

		int num6;
		if ((num6 = instance.tarTeam) != 0L) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest); ProtoWriter.WriteInt32(num6, dest); }

		int num7;
		if ((num7 = instance.tarZhenxing) != 0L) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest); ProtoWriter.WriteInt32(num7, dest); }

		    System.Collections.Generic.List<sanguoprotocol.CCBattleCreature> sanguoprotocol_CCBattleCreature_pos2 = instance.tarCreatures;
		    if (sanguoprotocol_CCBattleCreature_pos2 != null)
		    {
		        foreach (sanguoprotocol.CCBattleCreature sanguoprotocol_CCBattleCreature_val2 in sanguoprotocol_CCBattleCreature_pos2)
		        {
		            ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
		            SubItemToken sanguoprotocol_CCBattleCreature_token2 = ProtoWriter.StartSubItem(sanguoprotocol_CCBattleCreature_val2, dest);
		              Write(sanguoprotocol_CCBattleCreature_val2, dest);
		              ProtoWriter.EndSubItem(sanguoprotocol_CCBattleCreature_token2, dest);
		        }
		    }

		int num9;
		if ((num9 = instance.tarYuanjunCnt) != 0L) { ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest); ProtoWriter.WriteInt32(num9, dest); }

		int num10;
		if ((num10 = instance.tarCityId) != 0L) { ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest); ProtoWriter.WriteInt32(num10, dest); }

		int num11;
		if ((num11 = instance.chengfang) != 0L) { ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest); ProtoWriter.WriteInt32(num11, dest); }

		bool flag12;
		// Booleans are written only when true, so false and absent read back the same.
		if ((flag12 = instance.tarAnyMore) != false) { ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest); ProtoWriter.WriteBoolean(flag12, dest); }

		    // qixieEnhance is written unpacked, one field-13 header per integer. A list [3, 0, 7]
		    // yields three entries including the zero, because the zero check applies only to
		    // single members.
		    System.Collections.Generic.List<int> sanguoprotocol_qixieEnhance_pos = instance.qixieEnhance;
		    if (sanguoprotocol_qixieEnhance_pos != null)
		    {
		        foreach (int sanguoprotocol_qixieEnhance_val in sanguoprotocol_qixieEnhance_pos)
		        {
		            ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
		            ProtoWriter.WriteInt32(sanguoprotocol_qixieEnhance_val, dest);
		        }
		    }

		bool flag13;
		if ((flag13 = instance.zhangongdouble) != false) { ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest); ProtoWriter.WriteBoolean(flag13, dest); }

		int num14;
		if ((num14 = instance.damageThreshold) != 0L) { ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest); ProtoWriter.WriteInt32(num14, dest); }

		float num15;
		// Floats use Fixed32, four bytes each, and the double below uses Fixed64, eight bytes. The
		// != 0 test skips both 0 and -0, while NaN compares unequal to zero and is written.
		if ((num15 = instance.damageReduceRate) != 0) { ProtoWriter.WriteFieldHeader(16, WireType.Fixed32, dest); ProtoWriter.WriteSingle(num15, dest); }

		float num16;
		if ((num16 = instance.tagedCityAddRate) != 0) { ProtoWriter.WriteFieldHeader(17, WireType.Fixed32, dest); ProtoWriter.WriteSingle(num16, dest); }

		double num17;
		if ((num17 = instance.zhangongReduceRate) != 0) { ProtoWriter.WriteFieldHeader(18, WireType.Fixed64, dest); ProtoWriter.WriteDouble(num17, dest); }
	}
}
