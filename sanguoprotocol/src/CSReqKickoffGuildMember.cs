/*
 * Request naming one guild member by a required uid.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///帮会内踢人

	[ProtoContract]
	public class CSReqKickoffGuildMember
	{
		[ProtoMember(1,IsRequired = true)]
		public uint member_uid;

	}
}
