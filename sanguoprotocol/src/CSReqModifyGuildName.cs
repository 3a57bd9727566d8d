/*
 * Request carrying the new guild name as a required string.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///修改帮会名字

	[ProtoContract]
	public class CSReqModifyGuildName
	{
		[ProtoMember(1,IsRequired = true)]
		public string new_name;

	}
}
