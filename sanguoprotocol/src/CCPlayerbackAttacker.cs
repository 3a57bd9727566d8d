/*
 * Protobuf-net message pairing attackerFaction (tag 1) with attackerCity (tag 2); zero values are
 * left out.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class CCPlayerbackAttacker
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1)]
		public int attackerFaction;
		
		[global::ProtoBuf.ProtoMember(2)]
		public int attackerCity;
		
	
	}
}
