/*
 * Request pairing a required activity id with an optional list of card ids.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace sanguoprotocol
{
///抽卡 搅拌
	[ProtoContract]
	public class CSReqMixerLottery
	{
		[ProtoMember(1,IsRequired = true)]
		public int activity_id;			//activity_id =110

		[ProtoMember(2)]
		public List<int> card_list;		// 卡片的guid列表

	}
}
