/*
 * Converts the protocol message types in sanguoprotocol to and from the protobuf wire format. Each
 * type gets a static Write that streams its fields to a ProtoWriter and a Read that fills an
 * instance from a ProtoReader; GuildWarBidSimpleNode gets only a Write here. List messages nest
 * their element types: their Write and Read call the element overloads inside sub-item tokens, so
 * the outer stream and each element's length-delimited block stay in step. Read either fills the
 * instance it is given or creates one the first time a field arrives, and it returns a non-null
 * object even for an empty stream.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

using sanguoprotocol;
	public sealed partial class sanguoSerializer : TypeModel
	{
		/// <summary>
		/// Writes a ranking node as fields 1 to 5 in ascending field-number order. Fields holding
		/// their default value are left out entirely, so a node with every number zero and a null
		/// name writes zero bytes.
		/// </summary>
		private static void Write(sanguoprotocol.CardTransferBloodRankingNode obj, ProtoWriter dest)
		{
			// The per-field code below only knows this exact type, so an instance of a subclass is
			// handed to ThrowUnexpectedSubtype before any bytes are written.
			if (obj.GetType() != typeof(sanguoprotocol.CardTransferBloodRankingNode)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.CardTransferBloodRankingNode), obj.GetType());
			{
				uint __fieldData = obj.ranking;
				// Zero is the protobuf default and is skipped. For example, with ranking = 0 and
				// uid = 7, only field 2 is written, as the header byte 0x10 ((2 << 3) | 0)
				// followed by the varint 0x07. A reader therefore sees an absent field and an
				// explicit zero as the same thing.
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.uid;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.total_blood;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.server_id;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				string __fieldData = obj.name;
				// Only null is skipped. An empty string is not null, so it is still written as
				// header 0x2A ((5 << 3) | 2) with length 0.
				if (__fieldData != null)
				{
					ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
					ProtoWriter.WriteString(__fieldData, dest);
				}
			}
		}
		/// <summary>
		/// Reads a ranking node until ReadFieldHeader returns 0, which marks the end of the stream
		/// or of the enclosing sub-item. If obj is non-null, its fields are overwritten only where
		/// the stream carries them, so the method can merge into an existing instance. A null obj
		/// means a fresh node is created.
		/// </summary>
		private static sanguoprotocol.CardTransferBloodRankingNode Read(sanguoprotocol.CardTransferBloodRankingNode obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					// Field numbers this method does not know are skipped with SkipField rather
					// than rejected. This lets newer senders add fields without breaking this
					// reader, but the object is still created so that unknown-only input yields an
					// instance.
					default:
						{
							// The instance is created lazily on the first field and registered
							// with the reader through NoteObject right after construction, before
							// any of its fields are assigned. Every case below repeats this same
							// guard.
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.ranking = source.ReadUInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.uid = source.ReadUInt32();
						}
						break;
					case 3:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.total_blood = source.ReadUInt32();
						}
						break;
					case 4:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.server_id = source.ReadUInt32();
						}
						break;
					case 5:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							sanguoprotocol.CardTransferBloodRankingNode __fieldObj = obj;
							string newValue = source.ReadString();
							// A null from ReadString leaves any existing name untouched instead of
							// clearing it, so merging never replaces a name with null.
							if (newValue != null)
							{
								__fieldObj.name = newValue;
							}
						}
						break;
				}
			}
			// Reached when the stream had no fields at all and obj was passed as null. Creating
			// the node here guarantees callers, including the list readers that pass null, never
			// receive null.
			if (obj == null)
			{
				sanguoprotocol.CardTransferBloodRankingNode newobj = new sanguoprotocol.CardTransferBloodRankingNode();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes the ranking list: the version as field 1, then each node in list order as its own
		/// field 2. Each node is a separate length-delimited entry rather than one packed block,
		/// which is the standard protobuf encoding for repeated messages.
		/// </summary>
		private static void Write(sanguoprotocol.SCCardTransferBloodRankingList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.SCCardTransferBloodRankingList)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCCardTransferBloodRankingList), obj.GetType());
			{
				uint __fieldData = obj.version;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				List<sanguoprotocol.CardTransferBloodRankingNode> __fieldDataList = obj.rankings;
				// A null list writes nothing, so it cannot be told apart from an empty list on the
				// wire.
				if (__fieldDataList != null)
				{
					foreach (sanguoprotocol.CardTransferBloodRankingNode __fieldData in __fieldDataList)
					{
						ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
						// StartSubItem and EndSubItem bracket each nested Write so that the writer
						// can prefix the node's bytes with their length. The token returned here
						// must be passed back to EndSubItem for the same element before the next
						// header is written.
						SubItemToken token = ProtoWriter.StartSubItem(__fieldData, dest);
						Write(__fieldData, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads the ranking list, with version as field 1 and each field-2 entry becoming one
		/// CardTransferBloodRankingNode. Ranking entries are appended to whatever list obj already
		/// holds rather than replacing it.
		/// </summary>
		private static sanguoprotocol.SCCardTransferBloodRankingList Read(sanguoprotocol.SCCardTransferBloodRankingList obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodRankingList newobj = new sanguoprotocol.SCCardTransferBloodRankingList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodRankingList newobj = new sanguoprotocol.SCCardTransferBloodRankingList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.version = source.ReadUInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodRankingList newobj = new sanguoprotocol.SCCardTransferBloodRankingList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							sanguoprotocol.SCCardTransferBloodRankingList __fieldObj = obj;
							// An existing rankings list is reused and appended to, so reading into
							// a populated object adds to its nodes. Only a null list is replaced
							// by a new one.
							List<sanguoprotocol.CardTransferBloodRankingNode> __fieldDataList = __fieldObj.rankings;
							List<sanguoprotocol.CardTransferBloodRankingNode> __originalList = __fieldDataList;
							if (__fieldDataList == null) __fieldDataList = new List<sanguoprotocol.CardTransferBloodRankingNode>();
							// The field number of the header just read is kept so that the loop
							// below can keep consuming directly following entries with the same
							// number.
							int field = source.FieldNumber;
							// Consecutive field-2 entries are read in one pass. If entries are
							// interleaved, for example 2, 2, 1, 2, the first pass appends two
							// nodes, version is set, and the later field 2 re-enters this case and
							// appends to the same list (now attached), giving three nodes.
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(source);
								// The null cast picks the node overload of Read and forces a new
								// node for every element, so elements never share or overwrite one
								// another.
								__fieldDataList.Add(Read((sanguoprotocol.CardTransferBloodRankingNode)null, source));
								ProtoReader.EndSubItem(token, source);
							} while (source.TryReadFieldHeader(field));
							// The list is assigned back only when a new one was created here. An
							// existing list was already modified in place and needs no
							// reassignment.
							List<sanguoprotocol.CardTransferBloodRankingNode> newValue = __originalList == __fieldDataList ? null : __fieldDataList;
							if (newValue != null)
							{
								__fieldObj.rankings = newValue;
							}
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.SCCardTransferBloodRankingList newobj = new sanguoprotocol.SCCardTransferBloodRankingList();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes a blood node as fields 1 to 7. Zero numbers and a null name are omitted in the
		/// same way as for the ranking node. The field numbers differ from the ranking node's even
		/// for the shared uid, server_id and name, so the two node types are not wire-compatible.
		/// </summary>
		private static void Write(sanguoprotocol.CardTransferBloodNode obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.CardTransferBloodNode)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.CardTransferBloodNode), obj.GetType());
			{
				uint __fieldData = obj.uid;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.get_blood;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.server_id;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				string __fieldData = obj.name;
				if (__fieldData != null)
				{
					ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
					ProtoWriter.WriteString(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.get_card_soul;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.round_idx;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.time;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
		}
		/// <summary>
		/// Reads a blood node field by field, skipping unknown numbers and creating the node on
		/// demand. The result is never null.
		/// </summary>
		private static sanguoprotocol.CardTransferBloodNode Read(sanguoprotocol.CardTransferBloodNode obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.uid = source.ReadUInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.get_blood = source.ReadUInt32();
						}
						break;
					case 3:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.server_id = source.ReadUInt32();
						}
						break;
					case 4:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							sanguoprotocol.CardTransferBloodNode __fieldObj = obj;
							string newValue = source.ReadString();
							// As with the ranking node, a null string read from the stream leaves
							// name as it was.
							if (newValue != null)
							{
								__fieldObj.name = newValue;
							}
						}
						break;
					case 5:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.get_card_soul = source.ReadUInt32();
						}
						break;
					case 6:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.round_idx = source.ReadUInt32();
						}
						break;
					case 7:
						{
							if (obj == null)
							{
								sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.time = source.ReadUInt32();
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.CardTransferBloodNode newobj = new sanguoprotocol.CardTransferBloodNode();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes a hammer-beat message as five unsigned varint fields, each omitted when it is
		/// zero.
		/// </summary>
		private static void Write(sanguoprotocol.SCHammerBeat obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.SCHammerBeat)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCHammerBeat), obj.GetType());
			{
				uint __fieldData = obj.type;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.get_blood;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.get_card_soul;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.hammer_time;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.round_idx;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
		}
		/// <summary>
		/// Reads a hammer-beat message into obj, or into a new instance if obj is null. Fields
		/// missing from the stream keep their existing or default values.
		/// </summary>
		private static sanguoprotocol.SCHammerBeat Read(sanguoprotocol.SCHammerBeat obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.type = source.ReadUInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.get_blood = source.ReadUInt32();
						}
						break;
					case 3:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.get_card_soul = source.ReadUInt32();
						}
						break;
					case 4:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.hammer_time = source.ReadUInt32();
						}
						break;
					case 5:
						{
							if (obj == null)
							{
								sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.round_idx = source.ReadUInt32();
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.SCHammerBeat newobj = new sanguoprotocol.SCHammerBeat();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes the feed list. Field 1 is version, field 2 is one length-delimited entry per
		/// CardTransferBloodNode in cur_list, and fields 3 and 4 are the two 64-bit global totals,
		/// each omitted when zero.
		/// </summary>
		private static void Write(sanguoprotocol.SCCardTransferBloodFeedList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.SCCardTransferBloodFeedList)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.SCCardTransferBloodFeedList), obj.GetType());
			{
				uint __fieldData = obj.version;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				List<sanguoprotocol.CardTransferBloodNode> __fieldDataList = obj.cur_list;
				if (__fieldDataList != null)
				{
					foreach (sanguoprotocol.CardTransferBloodNode __fieldData in __fieldDataList)
					{
						ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(__fieldData, dest);
						Write(__fieldData, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
			{
				ulong __fieldData = obj.global_blood;
				// The totals are ulong and are written with WriteUInt64. A value above
				// uint.MaxValue, such as 5000000000, keeps all its bits, taking five varint bytes
				// instead of being truncated.
				if (__fieldData != default(ulong))
				{
					ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt64(__fieldData, dest);
				}
			}
			{
				ulong __fieldData = obj.global_card_soul;
				if (__fieldData != default(ulong))
				{
					ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt64(__fieldData, dest);
				}
			}
		}
		/// <summary>
		/// Reads the feed list. cur_list entries follow the same reuse-and-append rules as the
		/// ranking list reader, so repeated or interleaved field-2 entries accumulate into one
		/// list.
		/// </summary>
		private static sanguoprotocol.SCCardTransferBloodFeedList Read(sanguoprotocol.SCCardTransferBloodFeedList obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.version = source.ReadUInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							sanguoprotocol.SCCardTransferBloodFeedList __fieldObj = obj;
							// cur_list is appended to if it already exists, and a new list is
							// attached only when it was null.
							List<sanguoprotocol.CardTransferBloodNode> __fieldDataList = __fieldObj.cur_list;
							List<sanguoprotocol.CardTransferBloodNode> __originalList = __fieldDataList;
							if (__fieldDataList == null) __fieldDataList = new List<sanguoprotocol.CardTransferBloodNode>();
							int field = source.FieldNumber;
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(source);
								__fieldDataList.Add(Read((sanguoprotocol.CardTransferBloodNode)null, source));
								ProtoReader.EndSubItem(token, source);
							} while (source.TryReadFieldHeader(field));
							List<sanguoprotocol.CardTransferBloodNode> newValue = __originalList == __fieldDataList ? null : __fieldDataList;
							if (newValue != null)
							{
								__fieldObj.cur_list = newValue;
							}
						}
						break;
					case 3:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							// These totals are read with ReadUInt64 to match the 64-bit writer, so
							// values larger than 32 bits round-trip unchanged.
							obj.global_blood = source.ReadUInt64();
						}
						break;
					case 4:
						{
							if (obj == null)
							{
								sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.global_card_soul = source.ReadUInt64();
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.SCCardTransferBloodFeedList newobj = new sanguoprotocol.SCCardTransferBloodFeedList();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Unlike the other writers in this class, this one writes all four fields even when they
		/// are zero or false. An all-default result still produces four headers and values (8
		/// bytes), which a reader cannot distinguish from the omitted form except by size.
		/// </summary>
		private static void Write(sanguoprotocol.RepeatChallengeResult obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.RepeatChallengeResult)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.RepeatChallengeResult), obj.GetType());
			{
				int __fieldData = obj.iCardID;
				// WriteInt32 encodes a negative value such as -1 as a ten-byte varint, because it
				// is sign-extended to 64 bits and is not zigzag-encoded.
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteInt32(__fieldData, dest);
			}
			{
				bool __fieldData = obj.bGetItem;
				// The boolean is written as a varint, 1 for true and 0 for false.
				ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteBoolean(__fieldData, dest);
			}
			{
				int __fieldData = obj.iLevelId;
				ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteInt32(__fieldData, dest);
			}
			{
				int __fieldData = obj.iIndex;
				ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteInt32(__fieldData, dest);
			}
		}
		/// <summary>
		/// Reads a challenge result into obj, or into a new instance when obj is null. Since the
		/// writer always emits every field, input from it sets all four members, while input
		/// without some fields leaves those members unchanged.
		/// </summary>
		private static sanguoprotocol.RepeatChallengeResult Read(sanguoprotocol.RepeatChallengeResult obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.iCardID = source.ReadInt32();
						}
						break;
					case 2:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							// ReadBoolean takes the varint from field 2, so the value written as 1
							// above comes back as true.
							obj.bGetItem = source.ReadBoolean();
						}
						break;
					case 3:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.iLevelId = source.ReadInt32();
						}
						break;
					case 4:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							obj.iIndex = source.ReadInt32();
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.RepeatChallengeResult newobj = new sanguoprotocol.RepeatChallengeResult();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes kResult as repeated field 1, one length-delimited entry per result in list order.
		/// A null list writes nothing, so the message can be empty on the wire.
		/// </summary>
		private static void Write(sanguoprotocol.RepeatChallengeResultList obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.RepeatChallengeResultList)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.RepeatChallengeResultList), obj.GetType());
			{
				List<sanguoprotocol.RepeatChallengeResult> __fieldDataList = obj.kResult;
				if (__fieldDataList != null)
				{
					foreach (sanguoprotocol.RepeatChallengeResult __fieldData in __fieldDataList)
					{
						ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
						SubItemToken token = ProtoWriter.StartSubItem(__fieldData, dest);
						Write(__fieldData, dest);
						ProtoWriter.EndSubItem(token, dest);
					}
				}
			}
		}
		/// <summary>
		/// Reads the result list, appending one RepeatChallengeResult per field-1 entry. Any other
		/// field number is skipped.
		/// </summary>
		private static sanguoprotocol.RepeatChallengeResultList Read(sanguoprotocol.RepeatChallengeResultList obj, ProtoReader source)
		{
			int num;
			while ((num = source.ReadFieldHeader()) > 0)
			{
				switch (num)
				{
					default:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResultList newobj = new sanguoprotocol.RepeatChallengeResultList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							source.SkipField();
						}
						break;
					case 1:
						{
							if (obj == null)
							{
								sanguoprotocol.RepeatChallengeResultList newobj = new sanguoprotocol.RepeatChallengeResultList();
								ProtoReader.NoteObject(newobj, source);
								obj = newobj;
							}
							sanguoprotocol.RepeatChallengeResultList __fieldObj = obj;
							// An existing kResult list is kept and extended, and a new list is
							// attached only when the field was null. Reading the same bytes twice
							// into one object therefore doubles its entries.
							List<sanguoprotocol.RepeatChallengeResult> __fieldDataList = __fieldObj.kResult;
							List<sanguoprotocol.RepeatChallengeResult> __originalList = __fieldDataList;
							if (__fieldDataList == null) __fieldDataList = new List<sanguoprotocol.RepeatChallengeResult>();
							int field = source.FieldNumber;
							do
							{
								SubItemToken token = ProtoReader.StartSubItem(source);
								// Each element is read with a null target, so it is always a fresh
								// RepeatChallengeResult registered with the reader.
								__fieldDataList.Add(Read((sanguoprotocol.RepeatChallengeResult)null, source));
								ProtoReader.EndSubItem(token, source);
							} while (source.TryReadFieldHeader(field));
							List<sanguoprotocol.RepeatChallengeResult> newValue = __originalList == __fieldDataList ? null : __fieldDataList;
							if (newValue != null)
							{
								__fieldObj.kResult = newValue;
							}
						}
						break;
				}
			}
			if (obj == null)
			{
				sanguoprotocol.RepeatChallengeResultList newobj = new sanguoprotocol.RepeatChallengeResultList();
				ProtoReader.NoteObject(newobj, source);
				obj = newobj;
			}
			return obj;
		}
		/// <summary>
		/// Writes a bid summary as field 1 guild_id, field 2 name and field 3 bid_count, in that
		/// order, omitting a zero number or a null name.
		/// </summary>
		private static void Write(sanguoprotocol.GuildWarBidSimpleNode obj, ProtoWriter dest)
		{
			if (obj.GetType() != typeof(sanguoprotocol.GuildWarBidSimpleNode)) ThrowUnexpectedSubtype(typeof(sanguoprotocol.GuildWarBidSimpleNode), obj.GetType());
			{
				uint __fieldData = obj.guild_id;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
			{
				string __fieldData = obj.name;
				// A null name is left out, but an empty name is still written as a zero-length
				// string.
				if (__fieldData != null)
				{
					ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
					ProtoWriter.WriteString(__fieldData, dest);
				}
			}
			{
				uint __fieldData = obj.bid_count;
				if (__fieldData != default(uint))
				{
					ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
					ProtoWriter.WriteUInt32(__fieldData, dest);
				}
			}
		}
	}
