/*
 * Protobuf-net message describing the client device and its sdk account: twelve required fields
 * (device identifier, model and name, channel, operating system, processor count and type, render
 * target count, memory size, sdk uid, uname and ipv4) and two optional strings, network and
 * QualityLevel.
 */
using ProtoBuf;

namespace sanguoprotocol
{
	[global::ProtoBuf.ProtoContract()]
	public class ClientInfo
	{
		// Fields
		[global::ProtoBuf.ProtoMember(1, IsRequired = true)]
		public string deviceUniqueIdentifier;
		
		[global::ProtoBuf.ProtoMember(2, IsRequired = true)]
		public int iChannelType;
		
		[global::ProtoBuf.ProtoMember(3, IsRequired = true)]
		public string deviceModel;
		
		[global::ProtoBuf.ProtoMember(4, IsRequired = true)]
		public string deviceName;
		
		[global::ProtoBuf.ProtoMember(5, IsRequired = true)]
		public string operatingSystem;
		
		[global::ProtoBuf.ProtoMember(6, IsRequired = true)]
		public int processorCount;
		
		[global::ProtoBuf.ProtoMember(7, IsRequired = true)]
		public string processorType;
		
		[global::ProtoBuf.ProtoMember(8, IsRequired = true)]
		public int supportedRenderTargetCount;
		
		[global::ProtoBuf.ProtoMember(9, IsRequired = true)]
		public int systemMemorySize;
		
		[global::ProtoBuf.ProtoMember(10, IsRequired = true)]
		public string sdkuid;
		
		[global::ProtoBuf.ProtoMember(11, IsRequired = true)]
		public string sdkuname;
		
		[global::ProtoBuf.ProtoMember(12, IsRequired = true)]
		public string sdkipv4;
		
		/// <summary>
		/// Tags 13 and 14 are optional, so a receiver gets null for them when the client leaves
		/// them unset.
		/// </summary>
		[global::ProtoBuf.ProtoMember(13)]
		public string network;
		
		[global::ProtoBuf.ProtoMember(14)]
		public string QualityLevel;
	
	}
}
