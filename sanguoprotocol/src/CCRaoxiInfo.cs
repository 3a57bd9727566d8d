/*
 * Protobuf-net message with six optional fields describing one trip from fromCity to tarCity, with
 * its times and its creator.
 */
using ProtoBuf;
using sanguoprotocol;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CCRaoxiInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public uint reachTime;
		
		[global::ProtoBuf.ProtoMember(2)]
		public int fromCity;
		
		[global::ProtoBuf.ProtoMember(3)]
		public int tarCity;
		
		/// <summary>
		/// goTime is a signed int while reachTime is a uint, so the two times use different wire
		/// types.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4)]
		public int goTime;
		
		[global::ProtoBuf.ProtoMember(5)]
		public int creatorID;
		
		[global::ProtoBuf.ProtoMember(6)]
		public string creatorName;
		
	
	}
}
