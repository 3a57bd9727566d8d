/*
 * Four optional protobuf-net fields for bandit state; zero or false values are left out when
 * encoded.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class BanditInfo
	{
		[ProtoMember(1)]
		public uint uiSeasonEndTime { get; set; }
		[ProtoMember(2)]
		public int iTheme { get; set; }
		[ProtoMember(3)]
		public bool bIsHappy { get; set; }
		[ProtoMember(4)]
		public bool bNoticed { get; set; }
	}
}
