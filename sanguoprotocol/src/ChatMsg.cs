/*
 * Protobuf-net chat message with 21 optional fields: source and target ids and names, content,
 * rank, faction and server values, a ChatItem list, int and string parameter lists, and a nested
 * SelfAvatar.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ChatMsg
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int iChatType;
		
		[global::ProtoBuf.ProtoMember(2)]
		public int iSrcID;
		
		[global::ProtoBuf.ProtoMember(3)]
		public int iTargetID;
		
		[global::ProtoBuf.ProtoMember(4)]
		public string strSrcName;
		
		[global::ProtoBuf.ProtoMember(5)]
		public string strTargetName;
		
		[global::ProtoBuf.ProtoMember(6)]
		public string strContent;
		
		[global::ProtoBuf.ProtoMember(7)]
		public int iHeadCardID;
		
		[global::ProtoBuf.ProtoMember(8)]
		public int iZhanliLevel;
		
		[global::ProtoBuf.ProtoMember(9)]
		public int iRankType;
		
		[global::ProtoBuf.ProtoMember(10)]
		public int iRankNum;
		
		[global::ProtoBuf.ProtoMember(11)]
		public int iServerID;
		
		[global::ProtoBuf.ProtoMember(12)]
		public int iZhangong;
		
		/// <summary>
		/// Each ChatItem is written as a nested message; an empty list sends nothing, and the field
		/// may decode as null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13)]
		public List<ChatItem> items;
		
		[global::ProtoBuf.ProtoMember(14)]
		public List<int> iParams;
		
		/// <summary>
		/// iChatTime and iRecordID are 64-bit longs, unlike the other int fields, so they must not
		/// be narrowed to int.
		/// </summary>
		[global::ProtoBuf.ProtoMember(15)]
		public long iChatTime;
		
		[global::ProtoBuf.ProtoMember(16)]
		public long iRecordID;
		
		[global::ProtoBuf.ProtoMember(17)]
		public int iFaction;
		
		[global::ProtoBuf.ProtoMember(18)]
		public int iOfficer;
		
		[global::ProtoBuf.ProtoMember(19)]
		public List<string> strParams;
		
		/// <summary>
		/// A nested message; when it is left null it is not written at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(20)]
		public SelfAvatar avatarInfo;
		
		[global::ProtoBuf.ProtoMember(21)]
		public int iTargetServer;
		
	
	}
}
