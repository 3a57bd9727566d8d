/*
 * Request carrying an optional new guild message string, left off the wire when null.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///修改帮会宣言

	[ProtoContract]
	public class CSReqModifyGuildMsg
	{
		[ProtoMember(1,IsRequired = false)]
		public string new_msg;

	}
}
