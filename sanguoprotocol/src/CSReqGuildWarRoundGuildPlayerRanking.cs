/*
 * Request with the same three required fields and tags as the global ranking request: a guild pair
 * plus a round.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///获取工会战个人贡献落榜榜单

	[ProtoContract]
	public class CSReqGuildWarRoundGuildPlayerRanking
	{
		[ProtoMember(1,IsRequired = true)]
		public uint guild_id_a;

		[ProtoMember(2,IsRequired = true)]
		public uint guild_id_b;

		[ProtoMember(3,IsRequired = true)]
		public uint round_idx;

	}
}
