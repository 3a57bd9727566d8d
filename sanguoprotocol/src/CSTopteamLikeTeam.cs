/*
 * Request naming a team by region id and team id.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	[ProtoContract]
	public class CSTopteamLikeTeam
	{
		[ProtoMember(1)]
		public int iRegionId;

		[ProtoMember(2)]
		public int iTeamId;

	}
}
