/*
 * Starts a resource task by task id with a list of card guids.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
///开始资源战略
	[ProtoContract]
	public class CSStartResTask
	{
		[ProtoMember(1)]
		public int iTaskId;				//-粮草的ProtoID

		[ProtoMember(2)]
		public List<int> arrCardGuid;		//卡片guid

	}
}
