/*
 * One fight between players A and B: their ids, the winner id, the remaining time and a string
 * battle id.
 */
using System;
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战战斗信息
	[ProtoContract]
	public class GlobalWarBuildingBattlePairNode
	{
		[ProtoMember(1)]
		public uint player_id_A;

		[ProtoMember(2)]
		public uint player_id_B;

		[ProtoMember(3)]
		public uint winner_id;		// PID

		[ProtoMember(4)]
		public uint left_time;

		[ProtoMember(5)]
		public string battle_id;		// String  ID

	}
}
