/*
 * Request carrying two guild ids and a round index; all three fields are required, so they are
 * always serialized.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///获取工会战每日系统推荐玩家百人

	[ProtoContract]
	public class CSReqGuildWarRoundGlobalPlayerRanking
	{
		[ProtoMember(1,IsRequired = true)]
		public uint guild_id_a;

		[ProtoMember(2,IsRequired = true)]
		public uint guild_id_b;

		[ProtoMember(3,IsRequired = true)]
		public uint round_idx;

	}
}
