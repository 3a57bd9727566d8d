/*
 * Protobuf-net request with the same tag layout as CSReqGuildWarAct, except that tag 5 holds
 * room_id here instead of guild_id.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CSReqGlobalWarAct
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint building_id;
		
		[global::ProtoBuf.ProtoMember(2)]
		public uint act_type;
		
		/// <summary>
		/// Repeated uints go on the wire in list order, so the path reaches the receiver as it was
		/// sent.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3)]
		public List<uint> path_nodes;
		
		[global::ProtoBuf.ProtoMember(4)]
		public uint player_id;
		
		[global::ProtoBuf.ProtoMember(5)]
		public uint room_id;
		
		[global::ProtoBuf.ProtoMember(6)]
		public uint server_id;
		
	
	}
}
