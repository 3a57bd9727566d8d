/*
 * Request naming a target uid and an operation type, both required.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///帮会进行副职称号变更

	[ProtoContract]
	public class CSReqViceMasterTitleChange
	{
		[ProtoMember(1,IsRequired = true)]
		public uint op_uid;

		[ProtoMember(2,IsRequired = true)]
		public uint op_type;

	}
}
