/*
 * Request carrying the new guild description as one required string.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///修改帮会描述

	[ProtoContract]
	public class CSReqModifyGuildDesc
	{
		[ProtoMember(1,IsRequired = true)]
		public string new_desc;

	}
}
