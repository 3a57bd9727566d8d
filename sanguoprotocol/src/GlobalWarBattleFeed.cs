/*
 * One guild war feed entry: two names with room ids, an operation type, a time, and three extra
 * uint values; all fields are optional.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战战报结构体定义
	[ProtoContract]
	public class GlobalWarBattleFeed
	{
		[ProtoMember(1)]
		public string name_1;

		[ProtoMember(2)]
		public uint room_id_1;

		[ProtoMember(3)]
		public uint op_type;		// 操作类型

		[ProtoMember(4)]
		public string name_2;

		[ProtoMember(5)]
		public uint room_id_2;

		[ProtoMember(6)]
		public uint extra_data;

		[ProtoMember(7)]
		public uint time;

		[ProtoMember(8)]
		public uint extra_data_1;

		[ProtoMember(9)]
		public uint extra_data_2;

	}
}
