/*
 * Request naming by required uid the guild member to preview.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///帮会内名片预览

	[ProtoContract]
	public class CSReqVisitGuildMember
	{
		[ProtoMember(1,IsRequired = true)]
		public uint visiting_uid;

	}
}
