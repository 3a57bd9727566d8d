/*
 * Serializes a group of protobuf messages for player diamond queries, player asset queries and
 * platform account queries, using protobuf-net's ProtoWriter and ProtoReader. Each message type
 * has a Write that emits numbered field headers and values, and a Read that rebuilds an instance
 * from those headers. Nested result lists are written as length-delimited sub-items: each element
 * is wrapped in StartSubItem/EndSubItem around a call to that element type's own Write or Read.
 * The Read methods create the message on its first field and register it with NoteObject, and they
 * return a fresh empty instance when the stream holds no fields. EPlayerAssetType is mapped to
 * fixed wire integers 1 through 11 in both directions.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using sanguoprotocol;

public sealed partial class sanguoSerializer : TypeModel
{
	/// <summary>
	/// Writes the player id as field 1 and then each list entry as its own field 2. Each entry is a
	/// length-delimited sub-message whose body comes from the GMOnePlayerDiamondQueryResult
	/// overload of Write.
	/// </summary>
	private static void Write(GMPlayerDiamondQueryResult message, ProtoWriter writer)
	{
		// Only the exact type can be written, so a subclass instance throws here instead of being
		// encoded with this layout.
		if (message.GetType() != typeof(GMPlayerDiamondQueryResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlayerDiamondQueryResult), message.GetType());
		}
		// Field 1 is written even when the id is zero, so a reader always sees the id.
		int nPlayerID = message.nPlayerID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nPlayerID, writer);
		// A null list writes nothing, and so does an empty one, so readers cannot tell the two
		// apart. Entries are not packed: three entries produce three separate field-2 headers.
		if (message.kResultList != null)
		{
			foreach (GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult value in message.kResultList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// The token from StartSubItem must be passed to EndSubItem after the nested Write,
				// so the writer can fill in the sub-message's length prefix.
				SubItemToken token = ProtoWriter.StartSubItem(value, writer);
				Write(value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, which marks the end of this message or
	/// sub-item. The passed message is updated in place; if it is null, an instance is created on
	/// the first field.
	/// </summary>
	private static GMPlayerDiamondQueryResult Read(GMPlayerDiamondQueryResult message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			// Unknown field numbers are skipped rather than rejected, but they still force the
			// message to be created.
			default:
				if (message == null)
				{
					GMPlayerDiamondQueryResult instance = new GMPlayerDiamondQueryResult();
					// NoteObject registers the new instance with the reader as soon as it exists,
					// before its fields are filled.
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
				if (message == null)
				{
					GMPlayerDiamondQueryResult instance2 = new GMPlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				message.nPlayerID = reader.ReadInt32();
				break;
			case 2:
				if (message == null)
				{
					GMPlayerDiamondQueryResult instance3 = new GMPlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance3, reader);
					message = instance3;
				}
				// Entries are appended to any list the message already holds, so reading into an
				// existing message extends its list rather than replacing it.
				GMPlayerDiamondQueryResult gMPlayerDiamondQueryResult = message;
				List<GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult> list = gMPlayerDiamondQueryResult.kResultList;
				List<GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult> obj = list;
				if (list == null)
				{
					list = new List<GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult>();
				}
				// Reading repeats while the next header has this same field number. For example,
				// three consecutive field-2 headers are consumed in one pass. If another field
				// comes between them, this case runs again and appends to the same list.
				int num = reader.FieldNumber;
				do
				{
					// Each entry is a sub-item; the null argument makes the element Read create a
					// fresh entry for every item.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult item = Read((GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(num));
				// The list is stored back only when a new one was created, meaning the message had
				// none. An existing list was already filled in place.
				List<GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult> list3 = (obj != list) ? list : null;
				if (list3 != null)
				{
					gMPlayerDiamondQueryResult.kResultList = list3;
				}
				break;
			}
		}
		// An empty stream still yields a usable message with default values instead of null.
		if (message == null)
		{
			GMPlayerDiamondQueryResult instance4 = new GMPlayerDiamondQueryResult();
			ProtoReader.NoteObject(instance4, reader);
			message = instance4;
		}
		return message;
	}

	/// <summary>
	/// Writes one diamond record. The integer fields and the 64-bit time are always written as
	/// varints, and the action-type string is written only when it is not null.
	/// </summary>
	private static void Write(GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult), message.GetType());
		}
		int nServerID = message.nServerID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nServerID, writer);
		string strActionType = message.strActionType;
		if (strActionType != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(strActionType, writer);
		}
		int nUseDiamond = message.nUseDiamond;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nUseDiamond, writer);
		int nGotDiamond = message.nGotDiamond;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nGotDiamond, writer);
		int nRemainDiamond = message.nRemainDiamond;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nRemainDiamond, writer);
		// nTime is unsigned 64-bit, so it is written with WriteUInt64. The read side must use
		// ReadUInt64 to match.
		ulong nTime = message.nTime;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
		ProtoWriter.WriteUInt64(nTime, writer);
	}

	/// <summary>
	/// Mirrors the Write above, field by field. Missing fields keep their default values, and
	/// unknown fields are skipped.
	/// </summary>
	private static GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult Read(GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance2 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				message.nServerID = reader.ReadInt32();
				break;
			case 2:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance3 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance3, reader);
					message = instance3;
				}
				GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult gMOnePlayerDiamondQueryResult = message;
				// The string is assigned only when ReadString returns non-null, so a null result
				// leaves any existing value in place.
				string text = reader.ReadString();
				if (text != null)
				{
					gMOnePlayerDiamondQueryResult.strActionType = text;
				}
				break;
			case 3:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance4 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance4, reader);
					message = instance4;
				}
				message.nUseDiamond = reader.ReadInt32();
				break;
			case 4:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance5 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance5, reader);
					message = instance5;
				}
				message.nGotDiamond = reader.ReadInt32();
				break;
			case 5:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance6 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance6, reader);
					message = instance6;
				}
				message.nRemainDiamond = reader.ReadInt32();
				break;
			case 6:
				if (message == null)
				{
					GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance7 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
					ProtoReader.NoteObject(instance7, reader);
					message = instance7;
				}
				message.nTime = reader.ReadUInt64();
				break;
			}
		}
		if (message == null)
		{
			GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult instance8 = new GMPlayerDiamondQueryResult.GMOnePlayerDiamondQueryResult();
			ProtoReader.NoteObject(instance8, reader);
			message = instance8;
		}
		return message;
	}

	/// <summary>
	/// Writes the enum as field 1, using a fixed wire number for each member; for example,
	/// PAT_PLAYER_DIAMOND becomes 2. The numbers come from this switch, not from the enum's
	/// underlying values.
	/// </summary>
	private static void Write(EPlayerAssetType value, ProtoWriter writer)
	{
		// The header is written before the switch, so an unmapped value throws only after field
		// 1's header is already in the output.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		switch (value)
		{
		case EPlayerAssetType.PAT_PLAYER_NAME:
			ProtoWriter.WriteInt32(1, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_DIAMOND:
			ProtoWriter.WriteInt32(2, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_CARD_SOUL:
			ProtoWriter.WriteInt32(3, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_MILI_ORDER:
			ProtoWriter.WriteInt32(4, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_TECH_POWER:
			ProtoWriter.WriteInt32(5, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_ARENA_LEVEL:
			ProtoWriter.WriteInt32(6, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_MAX_ZHANLI:
			ProtoWriter.WriteInt32(7, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_LAST_LOGIN:
			ProtoWriter.WriteInt32(8, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_LAST_LOGOUT:
			ProtoWriter.WriteInt32(9, writer);
			break;
		case EPlayerAssetType.PAT_PLAYER_DEVICE_INFO:
			ProtoWriter.WriteInt32(10, writer);
			break;
		case EPlayerAssetType.PAT_CREATE_TIME:
			ProtoWriter.WriteInt32(11, writer);
			break;
		// Any value outside the eleven listed members throws instead of writing a guessed number.
		default:
			ProtoWriter.ThrowEnumException(writer, value);
			break;
		}
	}

	/// <summary>
	/// Decodes field 1 back to an enum member, using the same numbers as the Write above. For
	/// example, wire value 3 gives PAT_PLAYER_CARD_SOUL, while 12 or 0 throws through
	/// ThrowEnumException. If field 1 never appears, the incoming value is returned unchanged.
	/// </summary>
	private static EPlayerAssetType Read(EPlayerAssetType value, ProtoReader reader)
	{
		// result starts at the enum's default and is replaced by the matched member before being
		// copied into value.
		EPlayerAssetType result = default(EPlayerAssetType);
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				reader.SkipField();
				break;
			case 1:
			{
				int num = reader.ReadInt32();
				if (num != 1)
				{
					if (num != 2)
					{
						if (num != 3)
						{
							if (num != 4)
							{
								if (num != 5)
								{
									if (num != 6)
									{
										if (num != 7)
										{
											if (num != 8)
											{
												if (num != 9)
												{
													if (num != 10)
													{
														if (num != 11)
														{
															reader.ThrowEnumException(typeof(EPlayerAssetType), num);
														}
														else
														{
															result = EPlayerAssetType.PAT_CREATE_TIME;
														}
													}
													else
													{
														result = EPlayerAssetType.PAT_PLAYER_DEVICE_INFO;
													}
												}
												else
												{
													result = EPlayerAssetType.PAT_PLAYER_LAST_LOGOUT;
												}
											}
											else
											{
												result = EPlayerAssetType.PAT_PLAYER_LAST_LOGIN;
											}
										}
										else
										{
											result = EPlayerAssetType.PAT_PLAYER_MAX_ZHANLI;
										}
									}
									else
									{
										result = EPlayerAssetType.PAT_PLAYER_ARENA_LEVEL;
									}
								}
								else
								{
									result = EPlayerAssetType.PAT_PLAYER_TECH_POWER;
								}
							}
							else
							{
								result = EPlayerAssetType.PAT_PLAYER_MILI_ORDER;
							}
						}
						else
						{
							result = EPlayerAssetType.PAT_PLAYER_CARD_SOUL;
						}
					}
					else
					{
						result = EPlayerAssetType.PAT_PLAYER_DIAMOND;
					}
				}
				else
				{
					result = EPlayerAssetType.PAT_PLAYER_NAME;
				}
				// If field 1 appears more than once, the last occurrence wins.
				value = result;
				break;
			}
			}
		}
		return value;
	}

	/// <summary>
	/// Writes the player id and then each requested asset type as a separate unpacked varint with
	/// field number 2. The list holds plain ints, not EPlayerAssetType values, so nothing here
	/// checks them against the enum.
	/// </summary>
	private static void Write(GMPlayerAssetQuery message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlayerAssetQuery))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlayerAssetQuery), message.GetType());
		}
		int nPlayerID = message.nPlayerID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nPlayerID, writer);
		if (message.kAssetTypeList != null)
		{
			foreach (int item in message.kAssetTypeList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(item, writer);
			}
		}
	}

	/// <summary>
	/// Reads a player asset query, appending field-2 integers to any existing kAssetTypeList.
	/// </summary>
	private static GMPlayerAssetQuery Read(GMPlayerAssetQuery message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				if (message == null)
				{
					GMPlayerAssetQuery instance = new GMPlayerAssetQuery();
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
				if (message == null)
				{
					GMPlayerAssetQuery instance2 = new GMPlayerAssetQuery();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				message.nPlayerID = reader.ReadInt32();
				break;
			case 2:
			{
				if (message == null)
				{
					GMPlayerAssetQuery instance3 = new GMPlayerAssetQuery();
					ProtoReader.NoteObject(instance3, reader);
					message = instance3;
				}
				GMPlayerAssetQuery gMPlayerAssetQuery = message;
				List<int> list = gMPlayerAssetQuery.kAssetTypeList;
				List<int> obj = list;
				if (list == null)
				{
					list = new List<int>();
				}
				// Accepts both wire encodings of a repeated int. A length-delimited field 2 is the
				// packed form, whose varints are read until the sub-item ends; for example, a
				// block holding 2 and 6 adds both. Any other wire type is the unpacked form, read
				// one value per header.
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
					// Consecutive unpacked field-2 headers are consumed in this single loop, as in
					// the list reads above.
					int num = reader.FieldNumber;
					do
					{
						list.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(num));
				}
				// As with the other lists, the list is written back only when it was newly created
				// here.
				List<int> list2 = (obj != list) ? list : null;
				if (list2 != null)
				{
					gMPlayerAssetQuery.kAssetTypeList = list2;
				}
				break;
			}
			}
		}
		if (message == null)
		{
			GMPlayerAssetQuery instance4 = new GMPlayerAssetQuery();
			ProtoReader.NoteObject(instance4, reader);
			message = instance4;
		}
		return message;
	}

	/// <summary>
	/// Writes the player id and then each asset entry as a length-delimited field 2, using the
	/// GMOnePlayerAsset overload of Write for each entry body.
	/// </summary>
	private static void Write(GMPlayerAssetQueryResult message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlayerAssetQueryResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlayerAssetQueryResult), message.GetType());
		}
		int nPlayerID = message.nPlayerID;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nPlayerID, writer);
		if (message.kPlayerAssetList != null)
		{
			foreach (GMPlayerAssetQueryResult.GMOnePlayerAsset value in message.kPlayerAssetList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(value, writer);
				Write(value, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
	}

	/// <summary>
	/// Reads an asset query result, appending every field-2 sub-message to kPlayerAssetList; the
	/// steps match the diamond result Read above.
	/// </summary>
	private static GMPlayerAssetQueryResult Read(GMPlayerAssetQueryResult message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				if (message == null)
				{
					GMPlayerAssetQueryResult instance = new GMPlayerAssetQueryResult();
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
				if (message == null)
				{
					GMPlayerAssetQueryResult instance2 = new GMPlayerAssetQueryResult();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				message.nPlayerID = reader.ReadInt32();
				break;
			case 2:
				if (message == null)
				{
					GMPlayerAssetQueryResult instance3 = new GMPlayerAssetQueryResult();
					ProtoReader.NoteObject(instance3, reader);
					message = instance3;
				}
				GMPlayerAssetQueryResult gMPlayerAssetQueryResult = message;
				List<GMPlayerAssetQueryResult.GMOnePlayerAsset> list = gMPlayerAssetQueryResult.kPlayerAssetList;
				List<GMPlayerAssetQueryResult.GMOnePlayerAsset> obj = list;
				if (list == null)
				{
					list = new List<GMPlayerAssetQueryResult.GMOnePlayerAsset>();
				}
				int num = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The explicit null cast selects the GMOnePlayerAsset overload of Read and
					// makes it create a new entry.
					GMPlayerAssetQueryResult.GMOnePlayerAsset item = Read((GMPlayerAssetQueryResult.GMOnePlayerAsset)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(num));
				List<GMPlayerAssetQueryResult.GMOnePlayerAsset> list3 = (obj != list) ? list : null;
				if (list3 != null)
				{
					gMPlayerAssetQueryResult.kPlayerAssetList = list3;
				}
				break;
			}
		}
		if (message == null)
		{
			GMPlayerAssetQueryResult instance4 = new GMPlayerAssetQueryResult();
			ProtoReader.NoteObject(instance4, reader);
			message = instance4;
		}
		return message;
	}

	/// <summary>
	/// Writes one asset entry: the type and the numeric value are always written, and the string
	/// value is written only when it is not null. An entry can therefore carry a number, a string
	/// or both.
	/// </summary>
	private static void Write(GMPlayerAssetQueryResult.GMOnePlayerAsset message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlayerAssetQueryResult.GMOnePlayerAsset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlayerAssetQueryResult.GMOnePlayerAsset), message.GetType());
		}
		// ePlayerAssetType is an int field, so it is written directly, without the mapping and
		// range check of the EPlayerAssetType Write.
		int ePlayerAssetType = message.ePlayerAssetType;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(ePlayerAssetType, writer);
		int nValue = message.nValue;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(nValue, writer);
		string strValue = message.strValue;
		if (strValue != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(strValue, writer);
		}
	}

	/// <summary>
	/// Reads one asset entry. Field 1 is taken as a raw int, so values outside 1 to 11 are accepted
	/// here, unlike in the EPlayerAssetType Read.
	/// </summary>
	private static GMPlayerAssetQueryResult.GMOnePlayerAsset Read(GMPlayerAssetQueryResult.GMOnePlayerAsset message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				if (message == null)
				{
					GMPlayerAssetQueryResult.GMOnePlayerAsset instance = new GMPlayerAssetQueryResult.GMOnePlayerAsset();
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
				if (message == null)
				{
					GMPlayerAssetQueryResult.GMOnePlayerAsset instance2 = new GMPlayerAssetQueryResult.GMOnePlayerAsset();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				message.ePlayerAssetType = reader.ReadInt32();
				break;
			case 2:
				if (message == null)
				{
					GMPlayerAssetQueryResult.GMOnePlayerAsset instance3 = new GMPlayerAssetQueryResult.GMOnePlayerAsset();
					ProtoReader.NoteObject(instance3, reader);
					message = instance3;
				}
				message.nValue = reader.ReadInt32();
				break;
			case 3:
				if (message == null)
				{
					GMPlayerAssetQueryResult.GMOnePlayerAsset instance4 = new GMPlayerAssetQueryResult.GMOnePlayerAsset();
					ProtoReader.NoteObject(instance4, reader);
					message = instance4;
				}
				GMPlayerAssetQueryResult.GMOnePlayerAsset gMOnePlayerAsset = message;
				string text = reader.ReadString();
				if (text != null)
				{
					gMOnePlayerAsset.strValue = text;
				}
				break;
			}
		}
		if (message == null)
		{
			GMPlayerAssetQueryResult.GMOnePlayerAsset instance5 = new GMPlayerAssetQueryResult.GMOnePlayerAsset();
			ProtoReader.NoteObject(instance5, reader);
			message = instance5;
		}
		return message;
	}

	/// <summary>
	/// Writes only the account id as field 1. When the id is null the message body is empty, and
	/// the Read below returns an instance whose id is unset.
	/// </summary>
	private static void Write(GMPlatformAccountQuery message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlatformAccountQuery))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlatformAccountQuery), message.GetType());
		}
		string strAccountID = message.strAccountID;
		if (strAccountID != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(strAccountID, writer);
		}
	}

	/// <summary>
	/// Reads the account id, skipping every other field number.
	/// </summary>
	private static GMPlatformAccountQuery Read(GMPlatformAccountQuery message, ProtoReader reader)
	{
		while (reader.ReadFieldHeader() > 0)
		{
			switch (reader.FieldNumber)
			{
			default:
				if (message == null)
				{
					GMPlatformAccountQuery instance = new GMPlatformAccountQuery();
					ProtoReader.NoteObject(instance, reader);
					message = instance;
				}
				reader.SkipField();
				break;
			case 1:
			{
				if (message == null)
				{
					GMPlatformAccountQuery instance2 = new GMPlatformAccountQuery();
					ProtoReader.NoteObject(instance2, reader);
					message = instance2;
				}
				GMPlatformAccountQuery gMPlatformAccountQuery = message;
				// The account id is assigned only when ReadString returns non-null.
				string text = reader.ReadString();
				if (text != null)
				{
					gMPlatformAccountQuery.strAccountID = text;
				}
				break;
			}
			}
		}
		if (message == null)
		{
			GMPlatformAccountQuery instance3 = new GMPlatformAccountQuery();
			ProtoReader.NoteObject(instance3, reader);
			message = instance3;
		}
		return message;
	}

	/// <summary>
	/// Writes the account id when it is not null, then each entry of kServerPlayerList as its own
	/// unpacked varint with field number 2. A null list writes nothing.
	/// </summary>
	private static void Write(GMPlatformAccountQueryResult message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GMPlatformAccountQueryResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GMPlatformAccountQueryResult), message.GetType());
		}
		string strAccountID = message.strAccountID;
		if (strAccountID != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(strAccountID, writer);
		}
		if (message.kServerPlayerList != null)
		{
			foreach (int item in message.kServerPlayerList)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
				ProtoWriter.WriteInt32(item, writer);
			}
		}
	}
}
