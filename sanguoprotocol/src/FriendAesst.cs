/*
 * Holds the friend list together with friend points, their limit and gift counts.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
	///友军属性
	[ProtoContract]
	public class FriendAesst
	{
		[ProtoMember(1)]
		public List<FriendData> kFriendAesst;

		/// <summary>
		/// The required fields here are always written; the list and iFriendValue_KK may be absent.
		/// </summary>
		[ProtoMember(2,IsRequired = true)]
		public int iFriendValue;		// 友军点

		[ProtoMember(3,IsRequired = true)]
		public int iFriendLimit;		// 上限

		[ProtoMember(4,IsRequired = true)]
		public int iReciveGiftCount;		// 收礼的数量

		[ProtoMember(5)]
		public int iFriendValue_KK;		// KK 已经索要的增加率

		[ProtoMember(6,IsRequired = true)]
		public int iSendGiftCount;		// 送礼的数量

	}
}
