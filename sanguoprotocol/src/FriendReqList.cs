/*
 * Wraps a list of friend entries under a single field.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///友军列表
	[ProtoContract]
	public class FriendReqList
	{
		[ProtoMember(1)]
		public List<FriendData> kFriendReqList;

	}
}
