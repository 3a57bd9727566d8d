/*
 * Protobuf-net request with a current point (posx, posz), a destination point (destposx, destposz)
 * and a mapid, all required.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	// C->S Client request message
	[global::ProtoBuf.ProtoContract()]
	public class CSMove
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public int prototype;
		
		/// <summary>
		/// Only x and z are carried; protobuf-net writes each float as a fixed 32-bit value.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public float posx;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public float posz;
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public float destposx;
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public float destposz;
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int mapid;
		
	
	}
}
