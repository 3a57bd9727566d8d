/*
 * Request carrying a region id and a season id, both optional ints.
 */
using ProtoBuf;
namespace sanguoprotocol
{
///购买挑战joking的机会
	[ProtoContract]
	public class CSTopteamBuyBetChance
	{
		[ProtoMember(1)]
		public int iRegionId;

		[ProtoMember(2)]
		public int iSeasonId;

	}
}
