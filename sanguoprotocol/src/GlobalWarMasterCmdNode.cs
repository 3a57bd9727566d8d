/*
 * One guild war command: its id, type, target building and send time.
 */
using ProtoBuf;
namespace sanguoprotocol
{
	///工会战指令模块的连击结构信息
	[ProtoContract]
	public class GlobalWarMasterCmdNode
	{
		[ProtoMember(1)]
		public uint cmd_id;		//指令ID

		[ProtoMember(2)]
		public uint cmd_type;		// 指令类型

		[ProtoMember(3)]
		public uint building_id;		//建筑物ID

		[ProtoMember(4)]
		public uint send_time;		// 发送的时间

	}
}
