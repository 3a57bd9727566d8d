/*
 * Protobuf-net read and write routines for a set of global-war messages, written as static
 * overloads on a TypeModel subclass and chosen by the static type of their argument. Each Write
 * emits fields in ascending field-number order, and wraps every nested message between
 * StartSubItem and EndSubItem so that it gets a length prefix. Each Read loops over field headers
 * until the reader reports zero. It creates the target object lazily on the first field, or at the
 * end if no field arrives, so callers always get a non-null result. When Read is given an existing
 * object, the incoming fields are merged into it rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using global::ProtoBuf.Meta;
public sealed partial class sanguoSerializer : TypeModel {
/// <summary>
/// Decodes a CSReqGlobalWarAct, filling the passed instance if there is one. Scalar fields simply
/// overwrite their previous value, while path_nodes is appended to.
/// </summary>
private static sanguoprotocol.CSReqGlobalWarAct Read(sanguoprotocol.CSReqGlobalWarAct instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
// ReadFieldHeader returns 0 at the end of the message or sub-item, and that is the only normal
// exit from this loop.
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
// The object is created only when a field is seen, and NoteObject registers it with the reader
// before any member is assigned. Every case repeats this guard because any field may arrive first.
case 1: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.building_id = source.ReadUInt32();
break;
case 2: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.act_type = source.ReadUInt32();
break;
case 3: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
// __dst keeps the original list reference. The check after the loop can then tell whether a new
// list had to be created.
var __pathNodes = instance.path_nodes;
List<global::System.UInt32> __dst = __pathNodes;
if (__pathNodes == null) {__pathNodes = new List<global::System.UInt32>();}
// Both the unpacked and packed repeated encodings are accepted. In the unpacked form, each value
// carries its own header, and the do-while keeps consuming headers with the same number. For
// example, three back-to-back field-3 entries of 5, 7 and 9 are added in one pass. The packed form
// arrives as one length-delimited block.
if (source.WireType != global::ProtoBuf.WireType.String) {int __field3 = source.FieldNumber; do {__pathNodes.Add(source.ReadUInt32()); } while (source.TryReadFieldHeader(__field3));} else {
SubItemToken to = global::ProtoBuf.ProtoReader.StartSubItem(source);
// HasSubValue stays true while unread bytes remain inside the packed block. Each ReadUInt32
// consumes one varint.
while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source)) {__pathNodes.Add(source.ReadUInt32());}
global::ProtoBuf.ProtoReader.EndSubItem(to, source);
}object __typed_dst = ReferenceEquals(__dst, __pathNodes) ? null : __pathNodes; if (__typed_dst != null) instance.path_nodes = (List<global::System.UInt32>)__typed_dst;
break;
case 4: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.player_id = source.ReadUInt32();
break;
case 5: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id = source.ReadUInt32();
break;
case 6: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.server_id = source.ReadUInt32();
break;
// Unknown field numbers are skipped instead of failing. This lets a message with extra fields
// still decode the fields it knows.
default: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
// A message with no fields at all still produces an instance with default member values.
if (instance == null) {instance = new sanguoprotocol.CSReqGlobalWarAct();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// Serializes SCGlobalWarViewBuilding. Any runtime subtype makes ThrowUnexpectedSubtype throw,
/// because only this exact type's layout is written here.
/// </summary>
private static void Write(sanguoprotocol.SCGlobalWarViewBuilding instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.SCGlobalWarViewBuilding)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarViewBuilding), type);
// A null nested message is left out entirely, so a reader merging into an existing object keeps
// its old pair_info.
if (instance.pair_info != null)
{
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
// The token from StartSubItem must be handed to EndSubItem after the nested Write. That call
// completes the length-prefixed block, so the two must stay paired.
SubItemToken __token = ProtoWriter.StartSubItem(instance.pair_info, dest);
Write(instance.pair_info, dest);
ProtoWriter.EndSubItem(__token, dest);
}
if (instance.building_state != null)
{
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
SubItemToken __token = ProtoWriter.StartSubItem(instance.building_state, dest);
Write(instance.building_state, dest);
ProtoWriter.EndSubItem(__token, dest);
}
// A null list and an empty list both produce no field-3 bytes on the wire.
if (instance.all_players != null)
{
List<sanguoprotocol.GlobalWarBuildingPlayerNode> _all_players = instance.all_players;
foreach(sanguoprotocol.GlobalWarBuildingPlayerNode _item in _all_players)
{ ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
SubItemToken __token = ProtoWriter.StartSubItem(_item, dest);
Write(_item, dest);
ProtoWriter.EndSubItem(__token, dest);
}
}
if (instance.battle_pairs != null)
{
List<sanguoprotocol.GlobalWarBuildingBattlePairNode> _battle_pairs = instance.battle_pairs;
foreach(sanguoprotocol.GlobalWarBuildingBattlePairNode _item in _battle_pairs)
{ ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
SubItemToken __token = ProtoWriter.StartSubItem(_item, dest);
Write(_item, dest);
ProtoWriter.EndSubItem(__token, dest);
}
}
}

private static sanguoprotocol.SCGlobalWarViewBuilding Read(sanguoprotocol.SCGlobalWarViewBuilding instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
case 1: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
// The existing pair_info is passed into the nested Read, so the incoming sub-message is merged
// into it rather than replacing it.
var __oldPairInfo = instance.pair_info;
SubItemToken __token1 = global::ProtoBuf.ProtoReader.StartSubItem(source);
var __pairInfo = Read(__oldPairInfo, source);
global::ProtoBuf.ProtoReader.EndSubItem(__token1, source);
// The value is assigned only when non-null, which keeps the previous reference otherwise.
if (__pairInfo != null) instance.pair_info = __pairInfo;
break;
case 2: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
var __oldBuildingState = instance.building_state;
SubItemToken __token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
var __buildingState = Read(__oldBuildingState, source);
global::ProtoBuf.ProtoReader.EndSubItem(__token2, source);
if (__buildingState != null) instance.building_state = __buildingState;
break;
case 3: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
var __all_players = instance.all_players;
List<sanguoprotocol.GlobalWarBuildingPlayerNode> __dst3 = __all_players;
if (__all_players == null) {__all_players = new List<sanguoprotocol.GlobalWarBuildingPlayerNode>();}
// Each element is decoded into a fresh object because null is passed as the target. Consecutive
// field-3 entries are all consumed within this single case.
int __field3 = source.FieldNumber; do {SubItemToken __token3 = global::ProtoBuf.ProtoReader.StartSubItem(source); var __player = Read((sanguoprotocol.GlobalWarBuildingPlayerNode)null, source); global::ProtoBuf.ProtoReader.EndSubItem(__token3, source); __all_players.Add(__player);} while (source.TryReadFieldHeader(__field3));
object __typed_dst3 = ReferenceEquals(__dst3, __all_players) ? null : __all_players; if (__typed_dst3 != null) instance.all_players = (List<sanguoprotocol.GlobalWarBuildingPlayerNode>)__typed_dst3;
break;
case 4: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
var __battle_pairs = instance.battle_pairs;
List<sanguoprotocol.GlobalWarBuildingBattlePairNode> __dst4 = __battle_pairs;
if (__battle_pairs == null) {__battle_pairs = new List<sanguoprotocol.GlobalWarBuildingBattlePairNode>();}
// This is the same repeated-message pattern as field 3, applied to battle_pairs under field 4.
int __field4 = source.FieldNumber; do {SubItemToken __token4 = global::ProtoBuf.ProtoReader.StartSubItem(source); var __pair = Read((sanguoprotocol.GlobalWarBuildingBattlePairNode)null, source); global::ProtoBuf.ProtoReader.EndSubItem(__token4, source); __battle_pairs.Add(__pair);} while (source.TryReadFieldHeader(__field4));
object __typed_dst4 = ReferenceEquals(__dst4, __battle_pairs) ? null : __battle_pairs; if (__typed_dst4 != null) instance.battle_pairs = (List<sanguoprotocol.GlobalWarBuildingBattlePairNode>)__typed_dst4;
break;
default: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
if (instance == null) {instance = new sanguoprotocol.SCGlobalWarViewBuilding();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// Writes GlobalWarBattleFeed, which consists only of optional scalars and strings. A value equal
/// to its default (zero for numbers, null for strings) is not written. When such a message is
/// merged into an existing object, that object's current value for the field is kept.
/// </summary>
private static void Write(sanguoprotocol.GlobalWarBattleFeed instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.GlobalWarBattleFeed)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.GlobalWarBattleFeed), type);
// Only a null string is omitted; any non-null value is written as a length-delimited field.
if (instance.name_1!= null) {
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
ProtoWriter.WriteString(instance.name_1, dest);
}
if (instance.room_id_1 != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_1, dest);}
if (instance.op_type != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.op_type, dest);}
if (instance.name_2!= null) {
ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
ProtoWriter.WriteString(instance.name_2, dest);
}
if (instance.room_id_2 != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_2, dest);}
if (instance.extra_data != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.extra_data, dest);}
if (instance.time != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.time, dest);}
if (instance.extra_data_1 != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.extra_data_1, dest);}
if (instance.extra_data_2 != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.extra_data_2, dest);}
}
/// <summary>
/// Mirrors the Write above, with field numbers 1 to 9 mapping one-to-one onto the same members.
/// </summary>
private static sanguoprotocol.GlobalWarBattleFeed Read(sanguoprotocol.GlobalWarBattleFeed instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
case 1: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
// The null check keeps name_1 unchanged unless ReadString actually returned a value.
string __name1 = source.ReadString();
if (__name1 != null) instance.name_1 = __name1;
break;
case 2: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_1 = source.ReadUInt32();
break;
case 3: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.op_type = source.ReadUInt32();
break;
case 4: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
string __name2 = source.ReadString();
if (__name2 != null) instance.name_2 = __name2;
break;
case 5: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_2 = source.ReadUInt32();
break;
case 6: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.extra_data = source.ReadUInt32();
break;
case 7: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.time = source.ReadUInt32();
break;
case 8: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.extra_data_1 = source.ReadUInt32();
break;
case 9: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.extra_data_2 = source.ReadUInt32();
break;
default: if(instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
if (instance == null) {instance = new sanguoprotocol.GlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// Unlike the feed writer, both room ids are always written, even when zero. A reader therefore
/// always sees fields 1 and 2.
/// </summary>
private static void Write(sanguoprotocol.CSReqGlobalWarBattleFeed instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.CSReqGlobalWarBattleFeed)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.CSReqGlobalWarBattleFeed), type);
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_a, dest);
ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_b, dest);
}
/// <summary>
/// Decodes the two room ids and skips anything else. If either field is missing, that id keeps its
/// default or its existing value.
/// </summary>
private static sanguoprotocol.CSReqGlobalWarBattleFeed Read(sanguoprotocol.CSReqGlobalWarBattleFeed instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
case 1: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_a = source.ReadUInt32();
break;
case 2: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_b = source.ReadUInt32();
break;
default: if(instance == null) {instance = new sanguoprotocol.CSReqGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
if (instance == null) {instance = new sanguoprotocol.CSReqGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// The two room ids are written unconditionally, followed by zero or more feed entries under field
/// 3, each its own length-prefixed sub-message.
/// </summary>
private static void Write(sanguoprotocol.SCGlobalWarBattleFeed instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.SCGlobalWarBattleFeed)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarBattleFeed), type);
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_a, dest);
ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.room_id_b, dest);
if (instance.feeds != null)
{
List<sanguoprotocol.GlobalWarBattleFeed> _feeds = instance.feeds;
foreach(sanguoprotocol.GlobalWarBattleFeed _item in _feeds)
{ ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
SubItemToken __token = ProtoWriter.StartSubItem(_item, dest);
Write(_item, dest);
ProtoWriter.EndSubItem(__token, dest);
}
}
}

/// <summary>
/// Reads the pair of room ids and the list of feeds. Feeds are appended to an existing list when
/// the instance already has one.
/// </summary>
private static sanguoprotocol.SCGlobalWarBattleFeed Read(sanguoprotocol.SCGlobalWarBattleFeed instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
case 1: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_a = source.ReadUInt32();
break;
case 2: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.room_id_b = source.ReadUInt32();
break;
case 3: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
var __feeds = instance.feeds;
List<sanguoprotocol.GlobalWarBattleFeed> __dst = __feeds;
if (__feeds == null) {__feeds = new List<sanguoprotocol.GlobalWarBattleFeed>();}
// Each feed is read through the GlobalWarBattleFeed Read overload with a null target, so each list
// entry is a new object.
int __field3 = source.FieldNumber; do {SubItemToken __token3 = global::ProtoBuf.ProtoReader.StartSubItem(source); var __feed = Read((sanguoprotocol.GlobalWarBattleFeed)null, source); global::ProtoBuf.ProtoReader.EndSubItem(__token3, source); __feeds.Add(__feed);} while (source.TryReadFieldHeader(__field3));
// The list is stored back only when it was created here, matching the pattern used for the other
// repeated fields.
object __typed_dst = ReferenceEquals(__dst, __feeds) ? null : __feeds; if (__typed_dst != null) instance.feeds = (List<sanguoprotocol.GlobalWarBattleFeed>)__typed_dst;
break;
default: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
if (instance == null) {instance = new sanguoprotocol.SCGlobalWarBattleFeed();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// player_id is always written. The strings are written only when non-null, and tired_layer and
/// buff_id only when non-zero.
/// </summary>
private static void Write(sanguoprotocol.SCGlobalWarNotifyPlayerBattle instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.SCGlobalWarNotifyPlayerBattle)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyPlayerBattle), type);
ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.player_id, dest);
if (instance.target_name!= null) {
ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
ProtoWriter.WriteString(instance.target_name, dest);
}
if (instance.tired_layer != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.tired_layer, dest);}
if (instance.battle_id!= null) {
ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
ProtoWriter.WriteString(instance.battle_id, dest);
}
if (instance.buff_id != default(System.UInt32)) {
ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
ProtoWriter.WriteUInt32(instance.buff_id, dest);}
}
/// <summary>
/// A zero tired_layer or buff_id, or a null target_name or battle_id, never appears on the wire
/// from the writer above. Those members therefore keep their prior or default values after reading.
/// </summary>
private static sanguoprotocol.SCGlobalWarNotifyPlayerBattle Read(sanguoprotocol.SCGlobalWarNotifyPlayerBattle instance, global::ProtoBuf.ProtoReader source) {
int fieldNumber;
while ((fieldNumber = source.ReadFieldHeader()) > 0) { switch (fieldNumber)
{
case 1: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.player_id = source.ReadUInt32();
break;
case 2: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
string __targetName = source.ReadString();
if (__targetName != null) instance.target_name = __targetName;
break;
case 3: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.tired_layer = source.ReadUInt32();
break;
case 4: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
// battle_id is carried as a string, not a number, and is assigned only when ReadString returns
// non-null.
string __battleId = source.ReadString();
if (__battleId != null) instance.battle_id = __battleId;
break;
case 5: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
instance.buff_id = source.ReadUInt32();
break;
default: if(instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);} source.SkipField(); break;
}
}
if (instance == null) {instance = new sanguoprotocol.SCGlobalWarNotifyPlayerBattle();global::ProtoBuf.ProtoReader.NoteObject(instance, source);}
 return instance; }
/// <summary>
/// The message has a single nested field. When conquere_info is null, nothing is written and the
/// message body is empty.
/// </summary>
private static void Write(sanguoprotocol.SCGlobalWarNotifyBuildingConquereState instance, global::ProtoBuf.ProtoWriter dest) { Type type = instance.GetType(); if (type != typeof(sanguoprotocol.SCGlobalWarNotifyBuildingConquereState)) TypeModel.ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCGlobalWarNotifyBuildingConquereState), type);
if (instance.conquere_info != null)
{
ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
// The nested conquere_info is wrapped as a length-delimited sub-item, using the same token pairing
// as the other nested writes.
SubItemToken __token = ProtoWriter.StartSubItem(instance.conquere_info, dest);
Write(instance.conquere_info, dest);
ProtoWriter.EndSubItem(__token, dest);
}
}
}
