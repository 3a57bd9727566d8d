/*
 * Capture progress on one building: player count, speed, and remaining against total length, all
 * unsigned.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战建筑夺取信息
	[ProtoContract]
	public class GlobalWarBuildingConquereState
	{
		[ProtoMember(1)]
		public uint building_id;

		[ProtoMember(2)]
		public uint conquere_player_count;

		[ProtoMember(3)]
		public uint left_length;

		[ProtoMember(4)]
		public uint speed;

		[ProtoMember(5)]
		public uint total_length;

	}
}
