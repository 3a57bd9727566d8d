/*
 * State of one contested building: its state and time left, two rooms with their player counts,
 * the owning room, and capture progress.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战占领模块的建筑状态结构
	[ProtoContract]
	public class GlobalWarBuildingStateNode
	{
		[ProtoMember(1)]
		public uint building_id;		// 建筑物ID

		[ProtoMember(2)]
		public uint building_state;		// 建筑状态

		[ProtoMember(3)]
		public uint building_state_left_time;		//建筑状态剩余时间

		[ProtoMember(4)]
		public uint room_id_a;		//房间A ID

		[ProtoMember(5)]
		public uint player_count_a;		//房间A人数

		[ProtoMember(6)]
		public uint room_id_b;		//房间B ID

		[ProtoMember(7)]
		public uint player_count_b;		//房间B人数

		[ProtoMember(8)]
		public uint owner_room_id;		//拥有者房间ID

		/// <summary>
		/// This is a nested message and may be null when the sender leaves it out.
		/// </summary>
		[ProtoMember(9)]
		public GlobalWarBuildingConquereState conquere_info;		//夺取信息

	}
}
