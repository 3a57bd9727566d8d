/*
 * Wraps a list of global war room entries as one message.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class GlobalRoomList
	{
		[ProtoMember(1)]
		public List<GlobalWarRoomInfo> room_list;

	}
}
