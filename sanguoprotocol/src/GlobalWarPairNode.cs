/*
 * Pairing of two rooms with their battle scores; room infos and scores are required, while the
 * stage index and end time are optional.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///房间对阵信息
	[ProtoContract]
	public class GlobalWarPairNode
	{
		[ProtoMember(1,IsRequired = true)]
		public GlobalWarRoomSimpleInfo room_info_a;

		[ProtoMember(2,IsRequired = true)]
		public GlobalWarRoomSimpleInfo room_info_b;

		[ProtoMember(3,IsRequired = true)]
		public uint battle_score_a;

		[ProtoMember(4,IsRequired = true)]
		public uint battle_score_b;

		[ProtoMember(5)]
		public uint stage_idx;

		[ProtoMember(6)]
		public uint stage_end_time;

	}
}
