/*
 * Request carrying the new guild notice as a required string.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///修改帮会公告

	[ProtoContract]
	public class CSReqModifyGuildNotice
	{
		[ProtoMember(1,IsRequired = true)]
		public string new_notice;

	}
}
