/*
 * Request carrying the required uid of one guild applicant.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///帮会内批准加入申请

	[ProtoContract]
	public class CSReqPassGuildApplicant
	{
		[ProtoMember(1,IsRequired = true)]
		public uint applicant_uid;

	}
}
