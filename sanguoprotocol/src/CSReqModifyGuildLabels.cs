/*
 * Request carrying new guild label ids; the list field is optional.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///修改帮会标签

	[ProtoContract]
	public class CSReqModifyGuildLabels
	{
		[ProtoMember(1,IsRequired = false)]
		public List<uint> new_labels;

	}
}
