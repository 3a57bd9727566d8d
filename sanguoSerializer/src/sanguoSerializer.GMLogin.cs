/*
 * Encodes and decodes a set of login and client-info message types in protocol buffers wire
 * format, using protobuf-net's ProtoWriter and ProtoReader inside a partial TypeModel subclass.
 * Each Write method emits a type's fields in ascending field-number order, and the matching Read
 * method decodes the same field numbers. Each Read either fills a caller-supplied instance or
 * creates one on the first field it meets. Strings are optional on the wire and integers are
 * always written. Repeated fields are written one record per element, and on read they are
 * appended to whatever list the object already holds.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;
using System;
using System.Collections.Generic;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Writes the fourteen ClientInfo fields in order 1 to 14. Each value is preceded by a key of
	/// (field &lt;&lt; 3) | wireType. For example, field 1 as a string gives key 10, and field 2 as
	/// a varint gives key 16.
	/// </summary>
	private static void Write(ClientInfo obj, ProtoWriter writer)
	{
		// Only an instance of exactly ClientInfo passes; a derived type is handed to
		// ThrowUnexpectedSubtype before anything is written.
		if (obj.GetType() != typeof(ClientInfo))
		{
			ThrowUnexpectedSubtype(typeof(ClientInfo), obj.GetType());
		}
		string deviceUniqueIdentifier = obj.deviceUniqueIdentifier;
		// A null string is left out entirely, so a reader merging into an existing object keeps
		// its old value. An empty string is still written as a key followed by a zero length.
		if (deviceUniqueIdentifier != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(deviceUniqueIdentifier, writer);
		}
		// Integers are written even when zero, so field 2 always costs at least two bytes (key 16,
		// value 0). A negative int32 is encoded as a full ten-byte varint under the protobuf
		// standard.
		int iChannelType = obj.iChannelType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(iChannelType, writer);
		string deviceModel = obj.deviceModel;
		if (deviceModel != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(deviceModel, writer);
		}
		string deviceName = obj.deviceName;
		if (deviceName != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(deviceName, writer);
		}
		string operatingSystem = obj.operatingSystem;
		if (operatingSystem != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			ProtoWriter.WriteString(operatingSystem, writer);
		}
		int processorCount = obj.processorCount;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteInt32(processorCount, writer);
		string processorType = obj.processorType;
		if (processorType != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
			ProtoWriter.WriteString(processorType, writer);
		}
		int supportedRenderTargetCount = obj.supportedRenderTargetCount;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
		ProtoWriter.WriteInt32(supportedRenderTargetCount, writer);
		int systemMemorySize = obj.systemMemorySize;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
		ProtoWriter.WriteInt32(systemMemorySize, writer);
		string sdkuid = obj.sdkuid;
		if (sdkuid != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, writer);
			ProtoWriter.WriteString(sdkuid, writer);
		}
		string sdkuname = obj.sdkuname;
		if (sdkuname != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
			ProtoWriter.WriteString(sdkuname, writer);
		}
		string sdkipv = obj.sdkipv4;
		if (sdkipv != null)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.String, writer);
			ProtoWriter.WriteString(sdkipv, writer);
		}
		string network = obj.network;
		if (network != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, writer);
			ProtoWriter.WriteString(network, writer);
		}
		string qualityLevel = obj.QualityLevel;
		if (qualityLevel != null)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.String, writer);
			ProtoWriter.WriteString(qualityLevel, writer);
		}
	}

	/// <summary>
	/// Decodes a ClientInfo by reading field headers until ReadFieldHeader returns zero or less,
	/// which marks the end of the current message. Passing a non-null obj merges into it: fields
	/// present in the input overwrite, and absent ones keep their values.
	/// </summary>
	private static ClientInfo Read(ClientInfo obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The object is created lazily on the first field and registered with the reader
				// through NoteObject before any of its values are read. Every case repeats this so
				// whichever field arrives first creates the object.
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					// A null result does not clear a value already on a merged object.
					if (text != null)
					{
						obj.deviceUniqueIdentifier = text;
					}
					continue;
				}
			case 2:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				// If field 2 appears more than once, the last value read wins.
				obj.iChannelType = reader.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.deviceModel = text2;
					}
					continue;
				}
			case 4:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text3 = reader.ReadString();
					if (text3 != null)
					{
						obj.deviceName = text3;
					}
					continue;
				}
			case 5:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text4 = reader.ReadString();
					if (text4 != null)
					{
						obj.operatingSystem = text4;
					}
					continue;
				}
			case 6:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.processorCount = reader.ReadInt32();
				break;
			case 7:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text5 = reader.ReadString();
					if (text5 != null)
					{
						obj.processorType = text5;
					}
					continue;
				}
			case 8:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.supportedRenderTargetCount = reader.ReadInt32();
				break;
			case 9:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.systemMemorySize = reader.ReadInt32();
				break;
			case 10:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text6 = reader.ReadString();
					if (text6 != null)
					{
						obj.sdkuid = text6;
					}
					continue;
				}
			case 11:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text7 = reader.ReadString();
					if (text7 != null)
					{
						obj.sdkuname = text7;
					}
					continue;
				}
			case 12:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text8 = reader.ReadString();
					if (text8 != null)
					{
						obj.sdkipv4 = text8;
					}
					continue;
				}
			case 13:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text9 = reader.ReadString();
					if (text9 != null)
					{
						obj.network = text9;
					}
					continue;
				}
			case 14:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text10 = reader.ReadString();
					if (text10 != null)
					{
						obj.QualityLevel = text10;
					}
					continue;
				}
			// Unknown field numbers are skipped rather than rejected, so input that carries extra
			// fields still decodes the known ones.
			default:
				if (obj == null)
				{
					obj = new ClientInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			continue;
		}
		// Empty input still returns a fresh default ClientInfo, so this method never returns null.
		if (obj == null)
		{
			obj = new ClientInfo();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes two optional strings as fields 1 and 2; with both null, the message body is empty.
	/// </summary>
	private static void Write(ClientIdentifyInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(ClientIdentifyInfo))
		{
			ThrowUnexpectedSubtype(typeof(ClientIdentifyInfo), obj.GetType());
		}
		string deviceMac = obj.deviceMac;
		if (deviceMac != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(deviceMac, writer);
		}
		string deviceIfa = obj.deviceIfa;
		if (deviceIfa != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(deviceIfa, writer);
		}
	}

	/// <summary>
	/// Same lazy-create, skip-unknown loop as the ClientInfo reader, covering fields 1 and 2 only.
	/// </summary>
	private static ClientIdentifyInfo Read(ClientIdentifyInfo obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					obj = new ClientIdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.deviceMac = text;
					}
					continue;
				}
			case 2:
				if (obj == null)
				{
					obj = new ClientIdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.deviceIfa = text2;
					}
					continue;
				}
			default:
				if (obj == null)
				{
					obj = new ClientIdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
		}
		if (obj == null)
		{
			obj = new ClientIdentifyInfo();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Carries the same two strings as ClientIdentifyInfo, but at fields 2 and 3, with iFlag at
	/// field 1 and always written. Bytes from one of these types therefore do not map field for
	/// field onto the other.
	/// </summary>
	private static void Write(IdentifyInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(IdentifyInfo))
		{
			ThrowUnexpectedSubtype(typeof(IdentifyInfo), obj.GetType());
		}
		int iFlag = obj.iFlag;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(iFlag, writer);
		string deviceMac = obj.deviceMac;
		if (deviceMac != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(deviceMac, writer);
		}
		string deviceIfa = obj.deviceIfa;
		if (deviceIfa != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(deviceIfa, writer);
		}
	}

	/// <summary>
	/// Decodes iFlag as a varint and the two strings. An input lacking field 1 leaves iFlag at
	/// whatever the new or merged object already holds.
	/// </summary>
	private static IdentifyInfo Read(IdentifyInfo obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					obj = new IdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.iFlag = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					obj = new IdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.deviceMac = text;
					}
					continue;
				}
			case 3:
				if (obj == null)
				{
					obj = new IdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.deviceIfa = text2;
					}
					continue;
				}
			default:
				if (obj == null)
				{
					obj = new IdentifyInfo();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			continue;
		}
		if (obj == null)
		{
			obj = new IdentifyInfo();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes username, password and signature exactly as held, each only when non-null; no
	/// transformation is applied here.
	/// </summary>
	private static void Write(GMLoginRequest obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GMLoginRequest))
		{
			ThrowUnexpectedSubtype(typeof(GMLoginRequest), obj.GetType());
		}
		string username = obj.username;
		if (username != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(username, writer);
		}
		string password = obj.password;
		if (password != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(password, writer);
		}
		string signature = obj.signature;
		if (signature != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(signature, writer);
		}
	}

	/// <summary>
	/// Reads the three strings by field number. Any of them absent from the input stays null on a
	/// newly created object.
	/// </summary>
	private static GMLoginRequest Read(GMLoginRequest obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					obj = new GMLoginRequest();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.username = text;
					}
					continue;
				}
			case 2:
				if (obj == null)
				{
					obj = new GMLoginRequest();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.password = text2;
					}
					continue;
				}
			case 3:
				if (obj == null)
				{
					obj = new GMLoginRequest();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text3 = reader.ReadString();
					if (text3 != null)
					{
						obj.signature = text3;
					}
					continue;
				}
			default:
				if (obj == null)
				{
					obj = new GMLoginRequest();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
		}
		if (obj == null)
		{
			obj = new GMLoginRequest();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes head and charSet as optional string fields 1 and 2.
	/// </summary>
	private static void Write(GMCharSet obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GMCharSet))
		{
			ThrowUnexpectedSubtype(typeof(GMCharSet), obj.GetType());
		}
		string head = obj.head;
		if (head != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(head, writer);
		}
		string charSet = obj.charSet;
		if (charSet != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(charSet, writer);
		}
	}

	/// <summary>
	/// Same pattern as the other readers. A null string from the reader leaves the existing head or
	/// charSet untouched.
	/// </summary>
	private static GMCharSet Read(GMCharSet obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					obj = new GMCharSet();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.head = text;
					}
					continue;
				}
			case 2:
				if (obj == null)
				{
					obj = new GMCharSet();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text2 = reader.ReadString();
					if (text2 != null)
					{
						obj.charSet = text2;
					}
					continue;
				}
			default:
				if (obj == null)
				{
					obj = new GMCharSet();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
		}
		if (obj == null)
		{
			obj = new GMCharSet();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// The four integer fields (1, 2, 4) are always written, the string at 3 only when non-null,
	/// and then the two repeated fields follow.
	/// </summary>
	private static void Write(GMLoginResult obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GMLoginResult))
		{
			ThrowUnexpectedSubtype(typeof(GMLoginResult), obj.GetType());
		}
		int result = obj.result;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(result, writer);
		int dsignature = obj.dsignature;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(dsignature, writer);
		string signature = obj.signature;
		if (signature != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(signature, writer);
		}
		int charSetCount = obj.charSetCount;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(charSetCount, writer);
		// The list is written unpacked, with one key per element. For example, [3, 7] becomes
		// bytes 40, 3, 40, 7, since key (5 << 3) | 0 = 40. A null list and an empty list both
		// produce no bytes, so a reader cannot tell them apart.
		List<int> isignatureIndex = obj.isignatureIndex;
		if (isignatureIndex != null)
		{
			using (List<int>.Enumerator enumerator = isignatureIndex.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num = enumerator.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
					ProtoWriter.WriteInt32(num, writer);
				}
			}
		}
		// Each permission string becomes its own field-6 record, in list order.
		List<string> permission = obj.permission;
		if (permission != null)
		{
			using (List<string>.Enumerator enumerator2 = permission.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					string text = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
					ProtoWriter.WriteString(text, writer);
				}
			}
		}
	}

	/// <summary>
	/// Decodes GMLoginResult. Repeated fields 5 and 6 are appended to the lists already on the
	/// object, so merging into an existing result extends its lists instead of replacing them.
	/// </summary>
	private static GMLoginResult Read(GMLoginResult obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.result = reader.ReadInt32();
				break;
			case 2:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.dsignature = reader.ReadInt32();
				break;
			case 3:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					string text = reader.ReadString();
					if (text != null)
					{
						obj.signature = text;
					}
					continue;
				}
			case 4:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				obj.charSetCount = reader.ReadInt32();
				break;
			case 5:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					// list2 remembers the list the object held before reading. A new list is made
					// only when there was none, and existing entries are kept with new values
					// added after them.
					GMLoginResult gMLoginResult = obj;
					List<int> list = gMLoginResult.isignatureIndex;
					List<int> list2 = list;
					if (list == null)
					{
						list = new List<int>();
					}
					// Accepts the packed encoding as well. A field-5 record with the
					// length-delimited wire type holds back-to-back varints, read until
					// HasSubValue reports the end of that sub-item. For example, key 42, length 2,
					// then 3, 7 yields [3, 7].
					if (reader.WireType == WireType.String)
					{
						SubItemToken token = ProtoReader.StartSubItem(reader);
						while (ProtoReader.HasSubValue(WireType.Variant, reader))
						{
							list.Add(reader.ReadInt32());
						}
						ProtoReader.EndSubItem(token, reader);
					}
					else
					{
						// Unpacked encoding: the current value is read, then TryReadFieldHeader
						// consumes each directly following field-5 header, so a run like 40,3,40,7
						// is read in one pass. A later non-adjacent field-5 record comes back
						// through the switch and appends to the same list, because it is by then
						// stored on the object.
						int field = reader.FieldNumber;
						do
						{
							list.Add(reader.ReadInt32());
						}
						while (reader.TryReadFieldHeader(field));
					}
					// The list is assigned back only when it was newly created here; an existing
					// list was already filled in place.
					List<int> list3 = ((list2 != list) ? list : null);
					if (list3 != null)
					{
						gMLoginResult.isignatureIndex = list3;
					}
					continue;
				}
			case 6:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				{
					GMLoginResult gMLoginResult2 = obj;
					List<string> list4 = gMLoginResult2.permission;
					List<string> list5 = list4;
					if (list4 == null)
					{
						list4 = new List<string>();
					}
					// Strings are length-delimited, so there is no packed branch; consecutive
					// field-6 records are read as one run, as with the unpacked integers.
					int field2 = reader.FieldNumber;
					do
					{
						list4.Add(reader.ReadString());
					}
					while (reader.TryReadFieldHeader(field2));
					List<string> list6 = ((list5 != list4) ? list4 : null);
					if (list6 != null)
					{
						gMLoginResult2.permission = list6;
					}
					continue;
				}
			default:
				if (obj == null)
				{
					obj = new GMLoginResult();
					ProtoReader.NoteObject(obj, reader);
				}
				reader.SkipField();
				continue;
			}
			continue;
		}
		if (obj == null)
		{
			obj = new GMLoginResult();
			ProtoReader.NoteObject(obj, reader);
		}
		return obj;
	}

	/// <summary>
	/// Writes destServer and srcClient always, signature only when non-null, then intparam as
	/// unpacked field 4 (key 32 per element) and strparam as one field-5 string record per element.
	/// A null list writes nothing for that field.
	/// </summary>
	private static void Write(GMClientUpdateRequest obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(GMClientUpdateRequest))
		{
			ThrowUnexpectedSubtype(typeof(GMClientUpdateRequest), obj.GetType());
		}
		int destServer = obj.destServer;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(destServer, writer);
		int srcClient = obj.srcClient;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(srcClient, writer);
		string signature = obj.signature;
		if (signature != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(signature, writer);
		}
		List<int> intparam = obj.intparam;
		if (intparam != null)
		{
			using (List<int>.Enumerator enumerator = intparam.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					int num = enumerator.Current;
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
					ProtoWriter.WriteInt32(num, writer);
				}
			}
		}
		List<string> strparam = obj.strparam;
		if (strparam != null)
		{
			using (List<string>.Enumerator enumerator2 = strparam.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					string text = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
					ProtoWriter.WriteString(text, writer);
				}
			}
		}
	}
}
