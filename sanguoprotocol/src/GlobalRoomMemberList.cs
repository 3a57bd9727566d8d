/*
 * Wraps a list of global war room member entries as one message.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class GlobalRoomMemberList
	{
		[ProtoMember(1)]
		public List<GlobalWarRoomMemberInfo> member_list;

	}
}
